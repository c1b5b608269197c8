using System.Configuration;

namespace PxmlGen.Properties
{
	internal sealed class Settings : ApplicationSettingsBase
	{
		public static Settings Default { get; } = (Settings)Synchronized(new Settings());

		// Registry key under HKEY_CURRENT_USER that RegMgr keeps the program's values in.
		[ApplicationScopedSetting]
		[DefaultSettingValue(@"Software\PxmlGen")]
		public string reg_root
		{
			get { return (string)this["reg_root"]; }
		}
	}
}
