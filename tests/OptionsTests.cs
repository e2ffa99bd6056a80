/*
 * Checks the Options dialog one field at a time. Open sets the public preference fields, calls
 * setLoc with a fixed path and shows the form; tests then change controls by name and read the
 * fields back. Buttons are driven through PerformClick. button1 closes the dialog and copies rem
 * and loc, and button2 restores the defaults. One test answers the save-file dialog from a timer,
 * because that dialog blocks the calling thread.
 */
using System;
using System.IO;
using System.Windows.Forms;
using MovieData;
using Xunit;

public class OptionsTests{
	static Options Open(int dSort, bool expanded, bool choose, bool chk, bool upd){
		Options o = new Options();
		o.dSort = dSort;
		o.expanded = expanded;
		o.choose = choose;
		o.chk = chk;
		o.upd = upd;
		o.setLoc("/data/movies.dat");
		o.Show();
		return o;
	}

	static T Get<T>(Form f, string name) where T : Control{
		return (T)f.Controls[name];
	}

	[Fact]
	public void SetLocShowsTheCallersPreferences(){
		Options o = Open(2, true, true, true, true);
		// dSort 2 maps to radioSort3, since the radio numbers run one above the index.
		Assert.True(Get<RadioButton>(o, "radioSort3").Checked);
		Assert.True(Get<CheckBox>(o, "checkExpand").Checked);
		Assert.True(Get<CheckBox>(o, "checkAlways").Checked);
		Assert.True(Get<CheckBox>(o, "chkBox").Checked);
		Assert.True(Get<CheckBox>(o, "updBox").Checked);
		Assert.Equal("/data/movies.dat", Get<TextBox>(o, "textBox1").Text);
		o.Close();
	}

	[Fact]
	public void ControlsSetTheFields(){
		Options o = Open(0, true, false, true, false);
		// The order makes each click change dSort from its previous value (0 to 3, 1, 2, 0, 3), so
		// a click that did nothing would fail.
		string[] sorts = { "radioSort4", "radioSort2", "radioSort3", "radioSort1", "radioSort4" };
		int[] values = { 3, 1, 2, 0, 3 };
		for(int i = 0; i < sorts.Length; i++){
			Get<RadioButton>(o, sorts[i]).PerformClick();
			Assert.Equal(values[i], o.dSort);
		}
		Get<CheckBox>(o, "checkAlways").Checked = true;
		Get<CheckBox>(o, "updBox").Checked = true;
		Assert.True(o.choose);
		Assert.True(o.upd);
		Get<CheckBox>(o, "checkExpand").Checked = false;
		Get<CheckBox>(o, "chkBox").Checked = false;
		Assert.False(o.expanded);
		Assert.False(o.chk);
		o.Close();
	}

	[Fact]
	public void ResetRestoresTheDefaults(){
		Options o = Open(3, false, false, false, false);
		// rem is still expected to be true at the end, even though checkLocation is cleared here.
		Get<CheckBox>(o, "checkLocation").Checked = false;
		Get<Button>(o, "button2").PerformClick();
		Get<Button>(o, "button1").PerformClick();
		Assert.Equal(0, o.dSort);
		Assert.True(o.expanded);
		Assert.False(o.choose);
		Assert.True(o.chk);
		Assert.False(o.upd);
		Assert.True(o.rem);
	}

	[Fact]
	public void SaveLocationComesFromTheFileDialog(){
		Options o = Open(0, true, false, true, false);
		string folder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
		bool answered = false;
		// A Windows Forms timer fires on the message loop that the modal dialog keeps running. The
		// tick can therefore answer that dialog while the fileButton click is still blocked,
		// checking every 500 ms.
		Timer t = new Timer();
		t.Interval = 500;
		t.Tick += delegate{
			foreach(Form f in Application.OpenForms){
				// Skips the dialogs under test and hidden forms, so only the newly opened dialog
				// is answered.
				if(f is Options || f is Multiple || !f.Visible)
					continue;
				t.Stop();
				answered = true;
				f.AcceptButton.PerformClick();
				return;
			}
		};
		t.Start();
		Get<Button>(o, "fileButton").PerformClick();
		string path = Get<TextBox>(o, "textBox1").Text;
		Assert.True(answered);
		// The chosen path is expected to lie under the application-data folder, in a directory
		// that already exists.
		Assert.StartsWith(folder, path);
		Assert.True(Directory.Exists(Path.GetDirectoryName(path)));
		Get<Button>(o, "button1").PerformClick();
		Assert.Equal(path, o.loc);
	}

	[Fact]
	public void DoneReadsRemAndLoc(){
		Options o = Open(0, true, false, true, false);
		Get<CheckBox>(o, "checkLocation").Checked = false;
		Get<TextBox>(o, "textBox1").Text = "/other/list.dat";
		Get<Button>(o, "button1").PerformClick();
		Assert.False(o.rem);
		Assert.Equal("/other/list.dat", o.loc);
		Assert.False(o.Visible);
	}

	[Fact]
	public void UpdateNowShowsOnlyWhenOffered(){
		Options o = Open(0, true, false, true, false);
		Button up = Get<Button>(o, "upNowButton");
		// upNowButton stays hidden until upNowOption is called; clicking it then sets upnow and
		// hides the form.
		Assert.False(up.Visible);
		o.upNowOption();
		Assert.True(up.Visible);
		up.PerformClick();
		Assert.True(o.upnow);
		Assert.False(o.Visible);
	}

	/// <summary>
	/// Off in the main box forces the dependent option off and disables its box; on again re-reads it.
	/// </summary>
	[Fact]
	public void MainBoxOffForcesItsDependentOff(){
		// choose and upd are passed as true, yet Dependent first expects them to be false, because
		// their main boxes start off.
		Options o = Open(0, false, true, false, true);
		Dependent(o, "checkExpand", "checkAlways", () => o.choose);
		Dependent(o, "chkBox", "updBox", () => o.upd);
		o.Close();
	}

	static void Dependent(Options o, string main, string dependent, Func<bool> field){
		CheckBox parent = Get<CheckBox>(o, main), box = Get<CheckBox>(o, dependent);
		Assert.False(field());
		Assert.False(box.Checked);
		Assert.False(box.Enabled);
		parent.Checked = true;
		box.Checked = true;
		// The dependent box is checked just before the parent is cleared. Because the field
		// returns to true when the parent is re-checked, the box's checked state is expected to
		// survive while it is disabled.
		parent.Checked = false;
		Assert.False(field());
		Assert.False(box.Enabled);
		parent.Checked = true;
		Assert.True(field());
		Assert.True(box.Enabled);
	}
}
