/*
 * Checks the registry helpers against a scratch key under HKEY_CURRENT_USER, the IsSlice
 * configuration value, and the numeric ties between enum members that the controls rely on. Each
 * registry test removes the scratch key in finally, so a failed assertion leaves nothing behind
 * for the next run.
 */
using FollowerCore;
using FollowerCore.Utilities;
using Microsoft.Win32;
using Xunit;

namespace FollowerTests
{
	public class FollowerCoreTests
	{
		private const string TestKey = @"Software\FollowerTests";

		[Fact]
		public void RegistryUtils_WriteThenRead_GivesValueBack()
		{
			try
			{
				// 0x40000002 is Exclusive plus Multiple, so the round trip shows that a flagged
				// value survives storage as a DWORD.
				RegistryUtils.WriteInt32(RegistryHive.CurrentUser, TestKey, "SspStatus", 0x40000002);
				int value = -1;
				RegistryUtils.ReadInt32(RegistryHive.CurrentUser, TestKey, "SspStatus", ref value);
				Assert.Equal(0x40000002, value);
			}
			finally
			{
				// False stops DeleteSubKeyTree from throwing when the key was never created.
				Registry.CurrentUser.DeleteSubKeyTree(TestKey, false);
			}
		}

		[Fact]
		public void RegistryUtils_Read_LeavesCallersValue_WhenKeyOrValueIsMissingOrNotADword()
		{
			try
			{
				int value = -1;
				// The scratch key does not exist yet, so the read finds no subkey and leaves -1.
				RegistryUtils.ReadInt32(RegistryHive.CurrentUser, TestKey, "MicStatus", ref value);
				Assert.Equal(-1, value);

				using (RegistryKey key = Registry.CurrentUser.CreateSubKey(TestKey))
				{
					// This is stored as a string value, not a DWORD, so ReadInt32 must ignore it
					// even though the text is a number.
					key.SetValue("IbnrStatus", "256");
				}
				// Now the key exists but has no MicStatus value.
				RegistryUtils.ReadInt32(RegistryHive.CurrentUser, TestKey, "MicStatus", ref value);
				Assert.Equal(-1, value);
				RegistryUtils.ReadInt32(RegistryHive.CurrentUser, TestKey, "IbnrStatus", ref value);
				Assert.Equal(-1, value);
			}
			finally
			{
				Registry.CurrentUser.DeleteSubKeyTree(TestKey, false);
			}
		}

		[Fact]
		public void AppSettings_IsSlice_IsReadFromTheConfigurationFile()
		{
			// tests/App.config sets IsSlice to true; the program's own App.config sets it to false.
			Assert.True(AppSettings.IsSlice);
		}

		[Fact]
		public void EnumValues_AgreeWithWhatTheControlsCompare()
		{
			// AudioSspControl clears the literal bit 0x40000000 where the menu clears Exclusive.
			Assert.Equal(0x40000000, (int)GlobalDefinitions.SspValues.Exclusive);
			Assert.Equal((int)GlobalDefinitions.SspValues.Exclusive, (int)GlobalDefinitions.OutputModeValues.Exclusive);
			Assert.Equal((int)GlobalDefinitions.SspValues.Exclusive, (int)GlobalDefinitions.IbnrValues.Exclusive);
			// 0x40000080 & 0x40000000 = 0x40000000, so each Magic carries the Exclusive bit.
			Assert.Equal(0x40000000, (int)GlobalDefinitions.OutputModeValues.Magic & 0x40000000);
			Assert.Equal(0x40000000, (int)GlobalDefinitions.SspValues.Magic & 0x40000000);
			Assert.Equal(0x40000000, (int)GlobalDefinitions.IbnrValues.Magic & 0x40000000);

			// AudioIbnrControl shows On for bit 0x100; the panel sends On and Off, the menu Active and Inactive.
			Assert.Equal(0x100, (int)GlobalDefinitions.IbnrValues.Active);
			Assert.Equal(GlobalDefinitions.IbnrValues.Active, GlobalDefinitions.IbnrValues.On);
			Assert.Equal(0, (int)GlobalDefinitions.IbnrValues.Off);
			Assert.Equal(GlobalDefinitions.IbnrValues.Inactive, GlobalDefinitions.IbnrValues.Off);
			// 0x200 & (0x100 | 0x400) = 0x200 & 0x500 = 0, so the temporary bit overlaps neither
			// the lasting bit nor the other temporary bit.
			Assert.Equal(0, (int)(GlobalDefinitions.IbnrValues.TemporaryActive & (GlobalDefinitions.IbnrValues.Active | GlobalDefinitions.IbnrValues.TemporaryBackToNormal)));

			// The SSP panel, the menu and the SSP button read the same SspStatus under other names.
			Assert.Equal(GlobalDefinitions.SspValues.Master, GlobalDefinitions.SspValues.OnlyMyVoice);
			Assert.Equal(GlobalDefinitions.SspValues.Multiple, GlobalDefinitions.SspValues.MultipleVoices);
			Assert.Equal(GlobalDefinitions.SspValues.None, GlobalDefinitions.SspValues.Bypass);
			Assert.Equal(GlobalDefinitions.MicValues.Plugged, GlobalDefinitions.MicValues.In);
		}
	}
}
