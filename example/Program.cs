using System;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using MovieData;

/// <summary>
/// Does a caller's part for both dialogs: fills their fields, shows them and prints what they give back.
/// Usage: Example.exe search.html [key|title|year ...]
/// </summary>
static class Program{
	[STAThread]
	static void Main(string[] args){
		Options o = new Options();
		o.dSort = 2;
		o.expanded = false;
		o.choose = true;
		o.chk = true;
		o.upd = true;
		o.setLoc(Path.Combine(Path.GetTempPath(), "movies.dat"));
		o.upNowOption();
		o.ShowDialog();
		Console.WriteLine("rem={0} loc={1} dSort={2} expanded={3} choose={4} chk={5} upd={6} upnow={7}",
			o.rem, o.loc, o.dSort, o.expanded, o.choose, o.chk, o.upd, o.upnow);

		// The patterns in expand() don't cross line ends, so the page is handed on as one line.
		string text = File.ReadAllText(args[0]).Replace("\r", "").Replace("\n", "");
		Multiple m = new Multiple(text);
		if(args.Length > 1){
			List<page> pages = new List<page>();
			for(int i = 1; i < args.Length; i++){
				string[] f = args[i].Split('|');
				page p = new page();
				p.key = f[0];
				p.name = f[1];
				p.year = f[2];
				pages.Add(p);
			}
			m.import(pages);
		}
		else
			m.expand();
		if(!m.IsDisposed)
			m.ShowDialog();
		page c = m.p;
		Console.WriteLine("name={0} key={1} year={2} tv={3}", c.name, c.key, c.year, c.tv);
	}
}
