/*
 * A dialog that edits a set of public option fields. setLoc pushes the values already in those
 * fields into the controls, and the fields are read back after the form closes. Checkbox and radio
 * handlers write each change straight into the fields, while rem and loc are copied from their
 * controls only when the form closes. Two pairs of checkboxes are linked, so the second box of
 * each pair is disabled and its field forced false whenever the first box is cleared.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace MovieData{
public class Options : Form{
	#region Variables
	/// <summary>
	/// These defaults for rem, expanded and chk agree with the state that button2 restores.
	/// </summary>
	public bool rem = true;
	public bool max, choose, upd;
	/// <summary>
	/// Sort index from 0 to 3, matching radioSort1 to radioSort4 in setLoc and in the radio
	/// handlers.
	/// </summary>
	public int dSort;
	public bool upnow;
	public bool expanded = true;
	public bool chk = true;
	public int x = -1;
	public int y = -1;
	public string loc = "";
	#endregion

	#region Containers
	private System.ComponentModel.IContainer components;		// Required designer variable.
	private Button button1;
	private Button button2;
	private CheckBox checkLocation;
	private TextBox textBox1;
	private Button fileButton;
	private SaveFileDialog saveFileDialog1;
	private RadioButton radioSort1;
	private RadioButton radioSort2;
	private RadioButton radioSort3;
	private RadioButton radioSort4;
	private Label label1;
	private CheckBox checkExpand;
	private CheckBox checkAlways;
	private CheckBox updBox;
	private CheckBox chkBox;
	private Button upNowButton;
	#endregion

	#region Constructor
	public Options(){
		InitializeComponent();
	}
	#endregion

	#region Methods and Events
	void button1_Click(object sender, System.EventArgs e){
		Close();
	}

	/// <summary>
	/// Only the controls are reset here. Boxes whose value changes fire their handlers, which
	/// update the fields, while rem is read from checkLocation when the form closes.
	/// </summary>
	void button2_Click(object sender, System.EventArgs e){
		checkLocation.Checked = true;
		radioSort1.Checked = true;
		checkAlways.Checked = false;
		checkExpand.Checked = true;
		chkBox.Checked = true;
		updBox.Checked = false;
	}

	/// <summary>
	/// Setting Checked fires CheckedChanged, and those handlers write back into the fields. That is
	/// why checkAlways is set before checkExpand: when checkExpand turns true, its handler reads
	/// checkAlways into choose, which already matches. choose is then forced false if expanded is
	/// off and applied again. chk and upd follow the same steps.
	/// </summary>
	public void setLoc(string s){
		textBox1.Text = s;
		// A dSort outside 0 to 3 leaves the radio buttons untouched.
		switch(dSort){
			case 0: radioSort1.Checked = true; break;
			case 1: radioSort2.Checked = true; break;
			case 2: radioSort3.Checked = true; break;
			case 3: radioSort4.Checked = true; break;
		}
		checkAlways.Checked = choose;
		checkExpand.Checked = expanded;
		if(expanded == false){
			checkAlways.Enabled = false;
			choose = false;
		}
		checkAlways.Checked = choose;
		updBox.Checked = upd;
		chkBox.Checked = chk;
		if(chk == false){
			updBox.Enabled = false;
			upd = false;
		}
		updBox.Checked = upd;
	}

	void fileButton_Click(object sender, System.EventArgs e){
		string folderName = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\Sydefen\\MovieData";
		// CreateDirectory does nothing if the folder exists. Creating it lets the dialog open in
		// that folder.
		Directory.CreateDirectory(folderName);
		saveFileDialog1.InitialDirectory = folderName;
		saveFileDialog1.Title = "Select a File";
		saveFileDialog1.FileName = "default.sydefenMD";
		saveFileDialog1.Filter = "Sydefen Movie Data files|*.sydefenMD";
		// Cancel keeps the previous path. OverwritePrompt is off, so picking an existing file
		// raises no prompt.
		if(saveFileDialog1.ShowDialog() != DialogResult.Cancel)
			textBox1.Text = saveFileDialog1.FileName;
	}

	/// <summary>
	/// rem and loc change only here, so they reflect the controls whether the form closes through
	/// Done, Update Now or the title bar.
	/// </summary>
	void OptionsFormClosing(object sender, FormClosingEventArgs e){
		rem = checkLocation.Checked;
		loc = textBox1.Text;
	}

	void radioSort2_CheckedChanged(object sender, System.EventArgs e){
		dSort = 1;
	}

	void radioSort3_CheckedChanged(object sender, System.EventArgs e){
		dSort = 2;
	}

	void radioSort4_CheckedChanged(object sender, System.EventArgs e){
		dSort = 3;
	}

	void radioSort1_CheckedChanged(object sender, System.EventArgs e){
		dSort = 0;
	}

	/// <summary>
	/// Re-enabling this box reruns the checkAlways handler, so choose is restored from its box
	/// instead of staying false.
	/// </summary>
	void checkExpand_CheckedChanged(object sender, System.EventArgs e){
		if(checkExpand.Checked == true){
			checkAlways.Enabled = true;
			expanded = true;
			checkAlways_CheckedChanged(sender, e);
		}
		else{
			expanded = false;
			checkAlways.Enabled = false;
			choose = false;
		}
	}

	void checkAlways_CheckedChanged(object sender, System.EventArgs e){
		if(checkAlways.Checked==true)
			choose = true;
		else
			choose = false;
	}

	/// <summary>
	/// Re-enabling this box reruns the updBox handler, so upd is restored from its box instead of
	/// staying false.
	/// </summary>
	void chkBox_CheckedChanged(object sender, System.EventArgs e){
		if(chkBox.Checked == true){
			updBox.Enabled = true;
			chk = true;
			updBox_CheckedChanged(sender, e);
		}
		else{
			chk = false;
			updBox.Enabled = false;
			upd = false;
		}
	}

	void updBox_CheckedChanged(object sender, System.EventArgs e){
		if(updBox.Checked == true)
			upd = true;
		else
			upd = false;
	}

	/// <summary>
	/// upnow is the only sign that this button was pressed, and the button stays hidden until
	/// upNowOption is called.
	/// </summary>
	void upNowButton_Click(object sender, System.EventArgs e){
		upnow = true;
		Close();
	}

	public void upNowOption(){
		upNowButton.Visible = true;
	}
	#endregion

	#region Designer generated code
	protected override void Dispose(bool disposing){
		if (disposing){
			if (components != null) 
				components.Dispose();
		}
		base.Dispose (disposing);
	}

	/// <summary>
	/// checkLocation starts checked and upNowButton starts hidden. FormClosing is wired to
	/// OptionsFormClosing here.
	/// </summary>
	void InitializeComponent(){
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Options));
		this.button1 = new System.Windows.Forms.Button();
		this.button2 = new System.Windows.Forms.Button();
		this.checkLocation = new System.Windows.Forms.CheckBox();
		this.textBox1 = new System.Windows.Forms.TextBox();
		this.fileButton = new System.Windows.Forms.Button();
		this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
		this.radioSort1 = new System.Windows.Forms.RadioButton();
		this.radioSort2 = new System.Windows.Forms.RadioButton();
		this.radioSort3 = new System.Windows.Forms.RadioButton();
		this.radioSort4 = new System.Windows.Forms.RadioButton();
		this.label1 = new System.Windows.Forms.Label();
		this.checkExpand = new System.Windows.Forms.CheckBox();
		this.checkAlways = new System.Windows.Forms.CheckBox();
		this.updBox = new System.Windows.Forms.CheckBox();
		this.chkBox = new System.Windows.Forms.CheckBox();
		this.upNowButton = new System.Windows.Forms.Button();
		this.SuspendLayout();
		//
		// button1
		//
		this.button1.Location = new System.Drawing.Point(310, 225);
		this.button1.Name = "button1";
		this.button1.Size = new System.Drawing.Size(87, 23);
		this.button1.TabIndex = 8;
		this.button1.Text = "Done";
		this.button1.UseVisualStyleBackColor = true;
		this.button1.Click += new System.EventHandler(this.button1_Click);
		//
		// button2
		//
		this.button2.Location = new System.Drawing.Point(217, 225);
		this.button2.Name = "button2";
		this.button2.Size = new System.Drawing.Size(87, 23);
		this.button2.TabIndex = 7;
		this.button2.Text = "Reset Options";
		this.button2.UseVisualStyleBackColor = true;
		this.button2.Click += new System.EventHandler(this.button2_Click);
		//
		// checkLocation
		//
		this.checkLocation.AutoSize = true;
		this.checkLocation.Checked = true;
		this.checkLocation.CheckState = System.Windows.Forms.CheckState.Checked;
		this.checkLocation.Location = new System.Drawing.Point(12, 225);
		this.checkLocation.Margin = new System.Windows.Forms.Padding(0);
		this.checkLocation.Name = "checkLocation";
		this.checkLocation.Size = new System.Drawing.Size(164, 17);
		this.checkLocation.TabIndex = 6;
		this.checkLocation.Text = "Remember Screen Location?";
		this.checkLocation.UseVisualStyleBackColor = true;
		//
		// textBox1
		//
		this.textBox1.Location = new System.Drawing.Point(12, 170);
		this.textBox1.Name = "textBox1";
		this.textBox1.Size = new System.Drawing.Size(385, 20);
		this.textBox1.TabIndex = 5;
		//
		// fileButton
		//
		this.fileButton.Location = new System.Drawing.Point(12, 141);
		this.fileButton.Name = "fileButton";
		this.fileButton.Size = new System.Drawing.Size(178, 23);
		this.fileButton.TabIndex = 4;
		this.fileButton.Text = "Select Default Save Location";
		this.fileButton.UseVisualStyleBackColor = true;
		this.fileButton.Click += new System.EventHandler(this.fileButton_Click);
		//
		// saveFileDialog1
		//
		this.saveFileDialog1.OverwritePrompt = false;
		//
		// radioSort1
		//
		this.radioSort1.AutoSize = true;
		this.radioSort1.Location = new System.Drawing.Point(28, 29);
		this.radioSort1.Name = "radioSort1";
		this.radioSort1.Size = new System.Drawing.Size(83, 17);
		this.radioSort1.TabIndex = 1;
		this.radioSort1.TabStop = true;
		this.radioSort1.Text = "Alphabetical";
		this.radioSort1.UseVisualStyleBackColor = true;
		this.radioSort1.CheckedChanged += new System.EventHandler(this.radioSort1_CheckedChanged);
		//
		// radioSort2
		//
		this.radioSort2.AutoSize = true;
		this.radioSort2.Location = new System.Drawing.Point(28, 48);
		this.radioSort2.Name = "radioSort2";
		this.radioSort2.Size = new System.Drawing.Size(80, 17);
		this.radioSort2.TabIndex = 33;
		this.radioSort2.TabStop = true;
		this.radioSort2.Text = "IMDb rating";
		this.radioSort2.UseVisualStyleBackColor = true;
		this.radioSort2.CheckedChanged += new System.EventHandler(this.radioSort2_CheckedChanged);
		//
		// radioSort3
		//
		this.radioSort3.AutoSize = true;
		this.radioSort3.Location = new System.Drawing.Point(28, 67);
		this.radioSort3.Name = "radioSort3";
		this.radioSort3.Size = new System.Drawing.Size(81, 17);
		this.radioSort3.TabIndex = 34;
		this.radioSort3.TabStop = true;
		this.radioSort3.Text = "Your ratings";
		this.radioSort3.UseVisualStyleBackColor = true;
		this.radioSort3.CheckedChanged += new System.EventHandler(this.radioSort3_CheckedChanged);
		//
		// radioSort4
		//
		this.radioSort4.AutoSize = true;
		this.radioSort4.Location = new System.Drawing.Point(28, 86);
		this.radioSort4.Name = "radioSort4";
		this.radioSort4.Size = new System.Drawing.Size(90, 17);
		this.radioSort4.TabIndex = 35;
		this.radioSort4.TabStop = true;
		this.radioSort4.Text = "Year released";
		this.radioSort4.UseVisualStyleBackColor = true;
		this.radioSort4.CheckedChanged += new System.EventHandler(this.radioSort4_CheckedChanged);
		//
		// label1
		//
		this.label1.AutoSize = true;
		this.label1.Location = new System.Drawing.Point(13, 10);
		this.label1.Name = "label1";
		this.label1.Size = new System.Drawing.Size(95, 13);
		this.label1.TabIndex = 36;
		this.label1.Text = "Default sort criteria";
		//
		// checkExpand
		//
		this.checkExpand.AutoSize = true;
		this.checkExpand.Location = new System.Drawing.Point(171, 24);
		this.checkExpand.Name = "checkExpand";
		this.checkExpand.Size = new System.Drawing.Size(172, 17);
		this.checkExpand.TabIndex = 2;
		this.checkExpand.Text = "Always return expanded results";
		this.checkExpand.UseVisualStyleBackColor = true;
		this.checkExpand.CheckedChanged += new System.EventHandler(this.checkExpand_CheckedChanged);
		//
		// checkAlways
		//
		this.checkAlways.AutoSize = true;
		this.checkAlways.Location = new System.Drawing.Point(197, 45);
		this.checkAlways.Name = "checkAlways";
		this.checkAlways.Size = new System.Drawing.Size(214, 17);
		this.checkAlways.TabIndex = 3;
		this.checkAlways.Text = "Always require movie title to be selected";
		this.checkAlways.UseVisualStyleBackColor = true;
		this.checkAlways.CheckedChanged += new System.EventHandler(this.checkAlways_CheckedChanged);
		//
		// updBox
		//
		this.updBox.AutoSize = true;
		this.updBox.Location = new System.Drawing.Point(197, 107);
		this.updBox.Name = "updBox";
		this.updBox.Size = new System.Drawing.Size(198, 17);
		this.updBox.TabIndex = 38;
		this.updBox.Text = "Automatically Update to new version";
		this.updBox.UseVisualStyleBackColor = true;
		this.updBox.CheckedChanged += new System.EventHandler(this.updBox_CheckedChanged);
		//
		// chkBox
		//
		this.chkBox.AutoSize = true;
		this.chkBox.Location = new System.Drawing.Point(171, 86);
		this.chkBox.Name = "chkBox";
		this.chkBox.Size = new System.Drawing.Size(137, 17);
		this.chkBox.TabIndex = 37;
		this.chkBox.Text = "Check for new versions";
		this.chkBox.UseVisualStyleBackColor = true;
		this.chkBox.CheckedChanged += new System.EventHandler(this.chkBox_CheckedChanged);
		//
		// upNowButton
		//
		this.upNowButton.Location = new System.Drawing.Point(291, 141);
		this.upNowButton.Name = "upNowButton";
		this.upNowButton.Size = new System.Drawing.Size(106, 23);
		this.upNowButton.TabIndex = 39;
		this.upNowButton.Text = "Update Now";
		this.upNowButton.UseVisualStyleBackColor = true;
		this.upNowButton.Visible = false;
		this.upNowButton.Click += new System.EventHandler(this.upNowButton_Click);
		//
		// Options
		//
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.ClientSize = new System.Drawing.Size(409, 264);
		this.Controls.Add(this.upNowButton);
		this.Controls.Add(this.updBox);
		this.Controls.Add(this.chkBox);
		this.Controls.Add(this.checkAlways);
		this.Controls.Add(this.checkExpand);
		this.Controls.Add(this.label1);
		this.Controls.Add(this.radioSort4);
		this.Controls.Add(this.radioSort3);
		this.Controls.Add(this.radioSort2);
		this.Controls.Add(this.radioSort1);
		this.Controls.Add(this.fileButton);
		this.Controls.Add(this.textBox1);
		this.Controls.Add(this.checkLocation);
		this.Controls.Add(this.button2);
		this.Controls.Add(this.button1);
		this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.Name = "Options";
		this.ShowInTaskbar = false;
		this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
		this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
		this.Text = "Options";
		this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OptionsFormClosing);
		this.ResumeLayout(false);
		this.PerformLayout();
	}
	#endregion
}
}
