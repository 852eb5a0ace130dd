/*
 * Shows the SSP mode as three radio buttons. On construction it reads SspStatus from the registry
 * and checks the matching button, and each click sends its mode through SkinClass.SetSspMode.
 * MicPlugStatusChanged enables all three buttons only while the mic is plugged.
 */
using FollowerCore;
using FollowerCore.Utilities;
using Microsoft.Win32;
using System.Windows;
using System.Windows.Controls;

namespace FollowerSkin.Templates
{
	public partial class AudioSspControl : UserControl
	{
		public AudioSspControl()
		{
			InitializeComponent();
			SetControlSsp();
		}

		public void SetControlSsp()
		{
			int ssp = -1;
			RegistryUtils.ReadInt32(RegistryHive.LocalMachine, GlobalDefinitions.AppSyncKey, "SspStatus", ref ssp);
			// Clears the Exclusive bit before matching, so that flag does not affect which mode is
			// shown.
			ssp &= ~(int)GlobalDefinitions.SspValues.Exclusive;
			switch ((GlobalDefinitions.SspValues)ssp)
			{
			// Any value that is neither Multiple nor None lands here, including a read that leaves
			// -1, and checks My Voice.
			default:
				radioMyVoice.IsChecked = true;
				break;
			case GlobalDefinitions.SspValues.Multiple:
				radioMultiple.IsChecked = true;
				break;
			case GlobalDefinitions.SspValues.None:
				radioBypass.IsChecked = true;
				break;
			}
			// On Slice the My Voice button is hidden and its grid column is set to zero width, so
			// the layout keeps no empty slot.
			if (AppSettings.IsSlice)
			{
				radioMyVoice.Visibility = Visibility.Collapsed;
				colMyVoice.Width = new GridLength(0.0);
			}
		}

		public void MicPlugStatusChanged(GlobalDefinitions.MicValues mic)
		{
			radioMyVoice.IsEnabled = (mic == GlobalDefinitions.MicValues.Plugged);
			radioMultiple.IsEnabled = (mic == GlobalDefinitions.MicValues.Plugged);
			radioBypass.IsEnabled = (mic == GlobalDefinitions.MicValues.Plugged);
		}

		private void radioMyVoice_Click(object sender, RoutedEventArgs e)
		{
			// The My Voice button maps to the Master mode.
			SkinClass.SetSspMode(GlobalDefinitions.SspValues.Master);
		}

		private void radioMultiple_Click(object sender, RoutedEventArgs e)
		{
			SkinClass.SetSspMode(GlobalDefinitions.SspValues.Multiple);
		}

		private void radioBypass_Click(object sender, RoutedEventArgs e)
		{
			SkinClass.SetSspMode(GlobalDefinitions.SspValues.None);
		}
	}
}
