/*
 * Shows a dialog that lets the user pick one page entry and stores the pick in the public field p
 * before the form closes. import fills the first list. The Get more results button calls expand,
 * which parses the text s given to the constructor into a new list and shows it in a second list
 * box in place of the first. A single click, a double click or the Return key on either list takes
 * the selected item and closes the form, so p is meant to be read after the dialog is gone.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace MovieData{

public class Multiple : Form{
	#region Variables
	/// <summary>
	/// Holds the result of the dialog. import and expand set it to the first entry by default, a
	/// user selection replaces it, and expand blanks its key when no rows are found.
	/// </summary>
	public page p;
	/// <summary>
	/// Only the constructor sets this text, and only expand searches it.
	/// </summary>
	private string s;
	List<page> pages;
	#endregion

	#region Containers
	private System.ComponentModel.IContainer components;
	private ListBox multipleBox;
	private ListBox multipleBox2;
	private Button more;
	#endregion

	#region Constructor
	public Multiple(string s){
		InitializeComponent();
		this.StartPosition = FormStartPosition.CenterParent;
		pages = new List<page>(); 
		this.s = s;
	}
	#endregion

	#region Methods
	/// <summary>
	/// The first element becomes the default choice, so the list must hold at least one entry or
	/// the index throws.
	/// </summary>
	public void import(List<page> pages){
		this.pages = pages;
		multipleBox.DataSource = this.pages;
		p = pages[0];
	}

	/// <summary>
	/// A single click counts as a confirmed choice, so selecting any row closes the dialog at once.
	/// </summary>
	void multipleBox_Click(object sender, EventArgs e){
		multipleBox_DoubleClick(sender, e);
	}

	void multipleBox_DoubleClick(object sender, EventArgs e){
		p = (page)multipleBox.SelectedItem;
		Close();
	}

	void multipleBox2_Click(object sender, EventArgs e){
		multipleBox2_DoubleClick(sender, e);
	}

	void multipleBox2_DoubleClick(object sender, EventArgs e){
		p = (page)multipleBox2.SelectedItem;
		Close();
	}

	/// <summary>
	/// Return confirms the current selection the same way a double click does.
	/// </summary>
	void multipleBox_KeyDown(object sender, KeyEventArgs e){
		if(e.KeyCode == Keys.Return)
			multipleBox_DoubleClick(sender, e);
	}

	void multipleBox2_KeyDown(object sender, KeyEventArgs e){
		if(e.KeyCode == Keys.Return)
			multipleBox2_DoubleClick(sender, e);
	}

	/// <summary>
	/// Builds the choices from three sections of s, in order: popular titles, exact matches, then
	/// partial matches. Each regex takes the first table after its heading. When a heading is
	/// absent, Groups[0] is empty and that section adds nothing. Without RegexOptions.Singleline,
	/// the heading and its table must sit on one line.
	/// </summary>
	public void expand(){
		more.Visible = false;
		// The expanded list holds the rows found here alone, not the titles handed to import.
		pages = new List<page>();
		page entry;
		entry = new page();
		Regex r = new Regex("Popular Titles.*?<table>(.*?)</table>");
		Match m = r.Match(s);
		entry.name = m.Groups[0].Value;
		r = new Regex("<tr>(.*?)</tr>");
		MatchCollection mc = r.Matches(entry.name);
		int pos;
		foreach(Match m1 in mc){
			entry.name = m1.Groups[1].Value;
			// Rows that mention (VG) or a working title are left out.
			if(!entry.name.Contains("(VG)</td>") && !entry.name.Contains("(VG)<br>") && !entry.name.Contains("(working title)</em>")){
				// Only the text from the last top-aligned cell onward is kept, since that cell
				// holds the link and the year.
				pos = entry.name.LastIndexOf("<td valign=\"top\">");
				entry.name = entry.name.Substring(pos, entry.name.Length - pos);
				pos = entry.name.LastIndexOf("<a href=\"/title/");
				// 16 is the length of the link prefix up to /title/, so the key is the nine
				// characters that follow it.
				pos += 16;
				entry.key = entry.name.Substring(pos, 9);
				if(entry.name.Contains("<small>(TV series)</small>"))
					entry.tv = true;
				else
					entry.tv = false;
				pos = entry.name.LastIndexOf("</a>");
				// Skips the four characters of </a> plus two more. For </a> (1999) the next four
				// characters are 1999.
				pos += 6;
				entry.year = entry.name.Substring(pos, 4);
				// The greedy .* runs to the last > before </a>, so the group holds only the link
				// text.
				r = new Regex(".*>(.*?)</a>");
				m = r.Match(entry.name);
				entry.name = m.Groups[1].Value;
				entry.name = System.Web.HttpUtility.HtmlDecode(m.Groups[1].Value);
				// Quotes become spaces and are then trimmed, so &quot;Friends&quot; decodes to
				// "Friends" and ends as Friends.
				entry.name = entry.name.Replace("\"", " ");
				entry.name = entry.name.Trim();
				pages.Add(entry);
			}
		}

		entry = new page();
		r = new Regex("Titles \\(Exact Matches\\).*?\\<table\\>(.*?)\\</table\\>");
		m = r.Match(s);
		entry.name = m.Groups[0].Value;
		r = new Regex("<tr>(.*?)</tr>");
		mc = r.Matches(entry.name);
		foreach(Match m1 in mc){
			entry.name = m1.Groups[1].Value;
			if(!entry.name.Contains("(VG)</td>") && !entry.name.Contains("(VG)<br>") && !entry.name.Contains("(working title)</em>")){
				pos = entry.name.LastIndexOf("<td valign=\"top\">");
				entry.name = entry.name.Substring(pos, entry.name.Length - pos);
				pos = entry.name.LastIndexOf("<a href=\"/title/");
				pos += 16;
				entry.key = entry.name.Substring(pos, 9);
				if(entry.name.Contains("<small>(TV series)</small>") == true)
					entry.tv = true;
				else
					entry.tv = false;
				pos = entry.name.LastIndexOf("</a>");
				pos += 6;
				entry.year = entry.name.Substring(pos, 4);
				r = new Regex(".*>(.*?)</a>");
				m = r.Match(entry.name);
				entry.name = m.Groups[1].Value;
				entry.name = System.Web.HttpUtility.HtmlDecode(m.Groups[1].Value);
				entry.name = entry.name.Replace("\"", " ");
				entry.name = entry.name.Trim();
				pages.Add(entry);
			}
		}

		r = new Regex("Titles \\(Partial Matches\\).*?\\<table\\>(.*?)\\</table\\>");
		m = r.Match(s);
		entry.name = m.Groups[0].Value;
		r = new Regex("<tr>(.*?)</tr>");
		mc = r.Matches(entry.name);
		foreach(Match m1 in mc){
			entry.name = m1.Groups[1].Value;
			if(!entry.name.Contains("(VG)</td>") && !entry.name.Contains("(VG)<br>") && !entry.name.Contains("(working title)</em>")){
				pos = entry.name.LastIndexOf("<td valign=\"top\">");
				entry.name = entry.name.Substring(pos, entry.name.Length - pos);
				pos = entry.name.LastIndexOf("<a href=\"/title/");
				pos += 16;
				entry.key = entry.name.Substring(pos, 9);
				if(entry.name.Contains("<small>(TV series)</small>"))
					entry.tv = true;
				else
					entry.tv = false;
				pos = entry.name.LastIndexOf("</a>");
				pos += 6;
				entry.year = entry.name.Substring(pos, 4);
				r = new Regex(".*>(.*?)</a>");
				m = r.Match(entry.name);
				entry.name = m.Groups[1].Value;
				entry.name = System.Web.HttpUtility.HtmlDecode(m.Groups[1].Value);
				entry.name = entry.name.Replace("\"", " ");
				entry.name = entry.name.Trim();
				pages.Add(entry);
			}
		}
		// With no rows, the current choice's key is blanked before closing. With exactly one row,
		// the form closes with that row already chosen.
		if(pages.Count == 0){
			p.key = "";
			Close();
		}
		else
			p = pages[0];
		if(pages.Count == 1)
			Close();
		// The second list takes the first one's place on the form.
		multipleBox2.DataSource = pages;
		multipleBox.Visible = false;
		multipleBox2.Visible = true;
	}

	void more_Click(object sender, EventArgs e){
		expand();
	}
	#endregion

#region Designer generated code
protected override void Dispose( bool disposing ){
	if( disposing ) {
		if ( components != null ) {
			components.Dispose();
		}
	}
	base.Dispose( disposing );
}

/// <summary>
/// Both lists start at the same point. The second is hidden at first and is tall enough to cover
/// the area where the more button sits.
/// </summary>
void InitializeComponent(){
	this.multipleBox = new System.Windows.Forms.ListBox();
	this.multipleBox2 = new System.Windows.Forms.ListBox();
	this.more = new System.Windows.Forms.Button();
	this.SuspendLayout();
	//
	// multipleBox
	//
	this.multipleBox.FormattingEnabled = true;
	this.multipleBox.Location = new System.Drawing.Point(4, 2);
	this.multipleBox.Name = "multipleBox";
	this.multipleBox.Size = new System.Drawing.Size(376, 137);
	this.multipleBox.TabIndex = 0;
	this.multipleBox.DoubleClick += new System.EventHandler(multipleBox_DoubleClick);
	this.multipleBox.Click += new System.EventHandler(multipleBox_Click);
	this.multipleBox.KeyDown += new System.Windows.Forms.KeyEventHandler(multipleBox_KeyDown);
	//
	// multipleBox2
	//
	this.multipleBox2.FormattingEnabled = true;
	this.multipleBox2.Location = new System.Drawing.Point(4, 2);
	this.multipleBox2.Name = "multipleBox2";
	this.multipleBox2.Size = new System.Drawing.Size(376, 160);
	this.multipleBox2.TabIndex = 0;
	this.multipleBox2.DoubleClick += new System.EventHandler(multipleBox2_DoubleClick);
	this.multipleBox2.Click += new System.EventHandler(multipleBox2_Click);
	this.multipleBox2.Visible = false;
	this.multipleBox2.KeyDown += new System.Windows.Forms.KeyEventHandler(multipleBox2_KeyDown);
	//
	// more
	//
	this.more.Location = new System.Drawing.Point(4, 139);
	this.more.Name = "more";
	this.more.Size = new System.Drawing.Size(376, 23);
	this.more.TabIndex = 1;
	this.more.Text = "Get more results";
	this.more.UseVisualStyleBackColor = true;
	this.more.Click += new System.EventHandler(more_Click);
	//
	// Multiple
	//
	this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
	this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
	this.ClientSize = new System.Drawing.Size(384, 164);
	this.Controls.Add(this.more);
	this.Controls.Add(this.multipleBox);
	this.Controls.Add(this.multipleBox2);
	this.MaximizeBox = false;
	this.MinimizeBox = false;
	this.Name = "Multiple";
	this.ShowIcon = false;
	this.ShowInTaskbar = false;
	this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
	this.Text = "Multiple titles found";
	this.ResumeLayout(false);
}
#endregion
}
}
