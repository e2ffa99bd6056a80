/*
 * Drives the Multiple dialog without a user. It builds a small search page from table fragments,
 * feeds that page or a list of pages to the dialog, then fires mouse and key events on its list
 * boxes. Each test checks the chosen page, the listed items and whether the form disposed itself.
 * Raise reaches Control's protected event methods, so each entry in Picks acts like a click,
 * double-click or Enter press. Each test builds its own dialog, and the tests that leave a form
 * open close it.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using MovieData;
using Xunit;

public class MultipleTests{
	/// <summary>
	/// The slots are: 0 the row number, 1 the key inside the link path, 2 the name, 3 the year, and
	/// 4 any trailing markup such as a type note; R always passes 1 as the row number.
	/// </summary>
	const string Row = "<tr><td valign=\"top\">{0}.</td><td valign=\"top\"><a href=\"/title/{1}/\">{2}</a> ({3}){4}</td></tr>";

	static string Table(string heading, params string[] rows){
		return "<p><b>" + heading + "</b> (Displaying results)<table>" + string.Concat(rows) + "</table></p>";
	}

	static string R(string key, string name, string year, string tail = ""){
		return string.Format(Row, 1, key, name, year, tail);
	}

	/// <summary>
	/// Four titles sit in three sections, with keys tt0000001 to tt0000004 and years 1991 to 1994
	/// in order, so index i of the expanded list should end in i + 1.
	/// </summary>
	static readonly string Search = "<html><body>"
		+ Table("Popular Titles", R("tt0000001", "Alpha", "1991"))
		+ Table("Titles (Exact Matches)", R("tt0000002", "Beta", "1992"), R("tt0000003", "Gamma", "1993"))
		+ Table("Titles (Partial Matches)", R("tt0000004", "Delta", "1994"))
		+ "</body></html>";

	static page P(string key, string name, string year){
		page p = new page();
		p.key = key;
		p.name = name;
		p.year = year;
		return p;
	}

	static void Raise(Control c, string method, EventArgs e){
		// OnClick, OnDoubleClick and OnKeyDown are protected, so reflection is how the test fires
		// them from outside; e is passed as the only argument.
		typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[]{ e });
	}

	static readonly Action<Control>[] Picks = {
		c => Raise(c, "OnClick", EventArgs.Empty),
		c => Raise(c, "OnDoubleClick", EventArgs.Empty),
		c => Raise(c, "OnKeyDown", new KeyEventArgs(Keys.Return))
	};

	[Fact]
	public void ImportedTitlesArePickedByClickDoubleClickOrEnter(){
		// A fresh dialog is built for each pick, because every pick is expected to dispose the
		// form.
		foreach(Action<Control> pick in Picks){
			Multiple m = new Multiple("");
			m.import(new List<page>{ P("tt0000001", "Alpha", "1991"), P("tt0000002", "Beta", "1992") });
			m.Show();
			// Before any pick, p already holds the first imported page.
			Assert.Equal("tt0000001", m.p.key);
			ListBox box = (ListBox)m.Controls["multipleBox"];
			Assert.Equal("Beta (1992)", box.GetItemText(box.Items[1]));
			// Index 1 is selected first so that the pick lands on Beta.
			box.SelectedIndex = 1;
			pick(box);
			Assert.Equal("tt0000002", m.p.key);
			Assert.True(m.IsDisposed);
		}
	}

	[Fact]
	public void GetMoreResultsListsThePagesTables(){
		Multiple m = new Multiple(Search);
		// The imported list differs from the page, so after More the second box must show the
		// page's four titles, and p is expected to be Alpha rather than the first imported page.
		m.import(new List<page>{ P("tt0000009", "Imported", "1999"), P("tt0000001", "Alpha", "1991") });
		m.Show();
		((Button)m.Controls["more"]).PerformClick();
		ListBox box = (ListBox)m.Controls["multipleBox2"];
		Assert.True(box.Visible);
		Assert.False(m.Controls["multipleBox"].Visible);
		Assert.Equal(4, box.Items.Count);
		string[] keys = { "tt0000001", "tt0000002", "tt0000003", "tt0000004" };
		string[] names = { "Alpha", "Beta", "Gamma", "Delta" };
		for(int i = 0; i < 4; i++){
			page p = (page)box.Items[i];
			Assert.Equal(keys[i], p.key);
			Assert.Equal(names[i], p.name);
			Assert.Equal("199" + (i + 1), p.year);
		}
		Assert.Equal("tt0000001", m.p.key);
		m.Close();
	}

	[Fact]
	public void ExpandedTitlesArePickedByClickOrEnter(){
		// Only click and Enter are checked on the expanded list; double-click is left out.
		foreach(Action<Control> pick in new[]{ Picks[0], Picks[2] }){
			Multiple m = new Multiple(Search);
			m.expand();
			m.Show();
			ListBox box = (ListBox)m.Controls["multipleBox2"];
			box.SelectedIndex = 2;
			pick(box);
			Assert.Equal("tt0000003", m.p.key);
			Assert.Equal("Gamma", m.p.name);
			Assert.True(m.IsDisposed);
		}
	}

	[Fact]
	public void ExpandSkipsGamesAndWorkingTitlesAndCleansNames(){
		// The rows test filtering: a (VG) tail and a working-title tail should be dropped, a
		// TV-series tail should set tv, and entities in names should be decoded, which leaves two
		// items.
		Multiple m = new Multiple(Table("Popular Titles",
			R("tt0000001", "Game", "2001", " (VG)"),
			R("tt0000002", "&quot;Show&quot;", "2002", " <small>(TV series)</small>"),
			R("tt0000003", "Draft", "2003", " <em>(working title)</em>"),
			R("tt0000004", "Tom &amp; Jerry", "2004")));
		m.expand();
		ListBox box = (ListBox)m.Controls["multipleBox2"];
		m.Show();
		Assert.Equal(2, box.Items.Count);
		page show = (page)box.Items[0];
		Assert.Equal("Show", show.name);
		Assert.True(show.tv);
		page film = (page)box.Items[1];
		Assert.Equal("Tom & Jerry", film.name);
		Assert.False(film.tv);
		m.Close();
	}

	[Fact]
	public void ExpandClosesByItselfOnOneResultOrNone(){
		// With a single result, expand is expected to pick it and dispose the form without waiting
		// for input.
		Multiple one = new Multiple(Table("Titles (Partial Matches)", R("tt0000004", "Delta", "1994")));
		one.Show();
		one.expand();
		Assert.True(one.IsDisposed);
		Assert.Equal("tt0000004", one.p.key);

		// With no result rows, expand disposes the form and leaves p with an empty key, even
		// though a page was imported.
		Multiple none = new Multiple("<html>No results</html>");
		none.import(new List<page>{ P("tt0000001", "Alpha", "1991") });
		none.Show();
		none.expand();
		Assert.True(none.IsDisposed);
		Assert.Equal("", none.p.key);
	}
}
