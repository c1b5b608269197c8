using System.Drawing;
using System.Windows.Forms;
using MProgIface;

namespace WelroTix
{
	static class Dialogs
	{
		// Gives the dialog its size and its OK and Cancel buttons; returns OK.
		internal static Button Layout(Form dlg, string title, params Control[] controls)
		{
			dlg.Text = title;
			dlg.ClientSize = new Size(400, 80);
			var ok = new Button { Text = "OK", Left = 230, Top = 45, DialogResult = DialogResult.OK };
			var cancel = new Button { Text = "Cancel", Left = 315, Top = 45, DialogResult = DialogResult.Cancel };
			dlg.Controls.AddRange(controls);
			dlg.Controls.AddRange(new Control[] { ok, cancel });
			dlg.AcceptButton = ok;
			dlg.CancelButton = cancel;
			return ok;
		}
	}

	// Asks for a folder, typed into target or chosen with the browse button.
	public class openfolder : Form
	{
		public TextBox target = new TextBox { Left = 10, Top = 12, Width = 300 };
		public openfolder()
		{
			var browse = new Button { Text = "...", Left = 320, Top = 10, Width = 70 };
			browse.Click += (s, e) =>
			{
				var fb = new FolderBrowserDialog { SelectedPath = target.Text };
				if (fb.ShowDialog() == DialogResult.OK)
					target.Text = fb.SelectedPath;
			};
			Dialogs.Layout(this, "Open folder", target, browse);
		}
	}

	// The language, saved as LangIndex.
	public class settingsdlg : Form
	{
		ComboBox lang = new ComboBox { Left = 10, Top = 12, Width = 200, DropDownStyle = ComboBoxStyle.DropDownList };
		public settingsdlg()
		{
			lang.Items.AddRange(new object[] { "Deutsch", "English" });
			lang.SelectedIndex = RegMgr.ReadInt("LangIndex");
			Dialogs.Layout(this, "Settings", lang).Click += (s, e) => RegMgr.WriteInt("LangIndex", lang.SelectedIndex);
		}
	}
}
