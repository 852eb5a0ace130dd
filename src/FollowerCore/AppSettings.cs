using System.Configuration;

namespace FollowerCore
{
	/// <summary>
	/// Settings read from the program's configuration file (appSettings).
	/// </summary>
	public static class AppSettings
	{
		public static bool IsSlice
		{
			get
			{
				bool isSlice;
				return bool.TryParse(ConfigurationManager.AppSettings["IsSlice"], out isSlice) && isSlice;
			}
		}
	}
}
