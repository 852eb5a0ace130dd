using Microsoft.Win32;

namespace FollowerCore.Utilities
{
	public static class RegistryUtils
	{
		/// <summary>
		/// Leaves value as it was when the key or the value is missing or is not a DWORD.
		/// </summary>
		public static void ReadInt32(RegistryHive hive, string key, string name, ref int value)
		{
			using (RegistryKey baseKey = RegistryKey.OpenBaseKey(hive, RegistryView.Default))
			using (RegistryKey subKey = baseKey.OpenSubKey(key))
			{
				object data = subKey?.GetValue(name);
				if (data is int)
				{
					value = (int)data;
				}
			}
		}

		public static void WriteInt32(RegistryHive hive, string key, string name, int value)
		{
			using (RegistryKey baseKey = RegistryKey.OpenBaseKey(hive, RegistryView.Default))
			using (RegistryKey subKey = baseKey.CreateSubKey(key))
			{
				subKey.SetValue(name, value, RegistryValueKind.DWord);
			}
		}
	}
}
