// Stand-in for the maker's own MProgUtils library (not served anywhere): message boxes and
// file dialog helpers, only the members that the program calls.
using System.Windows.Forms;

namespace MProgUtils
{
	public static class MsgBox
	{
		public static void Show(string s)
		{
			MessageBox.Show(s);
		}
		public static void ShowF(string fmt, params object[] args)
		{
			MessageBox.Show(string.Format(fmt, args));
		}
		public static void ShowFErr(string fmt, params object[] args)
		{
			MessageBox.Show(string.Format(fmt, args), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
		}
	}
	public static class Util
	{
		// The chosen path, or null when the dialog is cancelled.
		public static string OpenFileDlg(string filter, string title, string initialDir)
		{
			var dlg = new OpenFileDialog { Filter = filter, Title = title, InitialDirectory = initialDir };
			return dlg.ShowDialog() == DialogResult.OK ? dlg.FileName : null;
		}
		public static string GetExePath()
		{
			return Application.StartupPath;
		}
	}
}
