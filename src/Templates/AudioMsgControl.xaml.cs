/*
 * Hosts a message panel whose Close button calls the CloseMsgWindow callback when a host has
 * assigned one; otherwise the click does nothing.
 */
using System.Windows;
using System.Windows.Controls;

namespace FollowerSkin.Templates
{
	public partial class AudioMsgControl : UserControl
	{

		public delegate void CloseMsgWindowDelegate();

		public CloseMsgWindowDelegate CloseMsgWindow;

		public AudioMsgControl()
		{
			InitializeComponent();
		}

		private void Close_Click(object sender, RoutedEventArgs e)
		{
			if (CloseMsgWindow != null)
			{
				CloseMsgWindow();
			}
		}
	}
}
