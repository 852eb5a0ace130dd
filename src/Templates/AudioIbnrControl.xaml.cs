using FollowerCore;
using FollowerCore.Utilities;
using Microsoft.Win32;
using System.Windows;
using System.Windows.Controls;

namespace FollowerSkin.Templates
{
	public partial class AudioIbnrControl : UserControl
	{
		public AudioIbnrControl()
		{
			InitializeComponent();
			SetControlIbnr();
		}

		public void SetControlIbnr()
		{
			// Stays -1 if the read leaves it unchanged, which has the Active bit set and so shows
			// On.
			int ibnr = -1;
			RegistryUtils.ReadInt32(RegistryHive.LocalMachine, GlobalDefinitions.AppSyncKey, "IbnrStatus", ref ibnr);
			// Only the Active bit of the stored value is tested; other bits are ignored.
			if ((ibnr & (int)GlobalDefinitions.IbnrValues.Active) == (int)GlobalDefinitions.IbnrValues.Active)
			{
				radioIbnrOn.IsChecked = true;
			}
			else
			{
				radioIbnrOff.IsChecked = true;
			}
		}

		private void radioIbnrOff_Click(object sender, RoutedEventArgs e)
		{
			// Static hook; throws NullReferenceException if the host never assigned SetIbnrMode.
			SkinClass.SetIbnrMode(GlobalDefinitions.IbnrValues.Off, set: true, click: true);
		}

		private void radioIbnrOn_Click(object sender, RoutedEventArgs e)
		{
			SkinClass.SetIbnrMode(GlobalDefinitions.IbnrValues.On, set: true, click: true);
		}
	}
}
