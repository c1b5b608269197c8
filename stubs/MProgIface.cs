// Stand-in for the maker's own MProgIface library (not served anywhere). RegMgr keeps values
// under HKEY_CURRENT_USER\<root> (Mono keeps that key in a file). The maker's translation tables
// are not to be had: XL keeps the language index and returns every text unchanged.
using System.Windows.Forms;
using Microsoft.Win32;

namespace MProgIface
{
	public static class RegMgr
	{
		static string root = "";
		public static void SetRegRoot(string r)
		{
			root = r;
		}
		// 0 when the value is missing.
		public static int ReadInt(string name)
		{
			using (var key = Registry.CurrentUser.CreateSubKey(root))
				return System.Convert.ToInt32(key.GetValue(name, 0));
		}
		public static void WriteInt(string name, int value)
		{
			using (var key = Registry.CurrentUser.CreateSubKey(root))
				key.SetValue(name, value);
		}
	}
	public static class XL
	{
		public static int Lang;
		public static void MainDlg(Form f)
		{
			MainDlg(f, false, RegMgr.ReadInt("LangIndex"));
		}
		// Without the translation tables the form's texts stay as they are.
		public static void MainDlg(Form f, bool reload, int lang)
		{
			Lang = lang;
		}
		public static string T(string s)
		{
			return s;
		}
	}
}
