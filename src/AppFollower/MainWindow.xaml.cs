/*
 * Hosts the follower window. The constructor wires the skin's callbacks and the message control's
 * close callback, then seeds both mic controls from MicStatus. The expand button asks the skin to
 * expand or contract, and the skin later calls AnimationCompleted to show or collapse the expanded
 * panel. Mode changes come back through the Set callbacks, and each one writes a single registry
 * value before it updates its button and panel.
 */
using System.Windows;
using Microsoft.Win32;
using FollowerSkin;
using FollowerCore;
using FollowerCore.Utilities;

namespace AppFollower
{
    #region CLASS MainWindow

    /// <summary>
    /// The follower window: it hands its border to the skin, which animates it, and meets the
    /// audio service through the values under GlobalDefinitions.AppSyncKey.
    /// </summary>
    public partial class MainWindow : Window
    {
        private readonly SkinClass skin;

        private bool expanded = false;

        public MainWindow()
        {
            InitializeComponent();

            skin = new SkinClass(this, GlobalDefinitions.AppTypes.Player);
            // These are static members of SkinClass, so every skin shares them, and a later
            // window's constructor replaces this window's handlers.
            SkinClass.AnimationCompleted = AnimationCompleted;
            SkinClass.SetOutputMode = SetOutputMode;
            SkinClass.SetSspMode = SetSspMode;
            SkinClass.SetIbnrMode = SetIbnrMode;
            msgControl.CloseMsgWindow = CloseMsgWindow;

            // The value stays -1 when MicStatus is missing or is not a DWORD. That value matches
            // neither Out nor In, and it is passed to both controls as it is.
            int mic = -1;
            RegistryUtils.ReadInt32(RegistryHive.LocalMachine, GlobalDefinitions.AppSyncKey, "MicStatus", ref mic);
            sspControl.MicPlugStatusChanged((GlobalDefinitions.MicValues)mic);
            sspButton.MicPlugStatusChanged((GlobalDefinitions.MicValues)mic);
        }

        #region METHOD expandButton_Click

        private void expandButton_Click(object sender, RoutedEventArgs e)
        {
            if (expanded)
            {
                skin.ContractFollower(mainBorder, imgFollower, false);
            }
            else
            {
                skin.ExpandFollower(mainBorder, imgFollower, false);
            }
            // The flag flips at once, not when the animation ends, so a second click before
            // AnimationCompleted calls the opposite skin method.
            expanded = !expanded;
        }

        #endregion

        #region METHOD AnimationCompleted

        private void AnimationCompleted(bool expand)
        {
            // The panel follows the flag that the skin reports, not the expanded field.
            expandedPanel.Visibility = expand ? Visibility.Visible : Visibility.Collapsed;
        }

        #endregion

        #region METHODS Set Modes

        // Each mode is written whole to the registry, where the audio service reads it, and then
        // shown on the matching button and panel.
        private void SetOutputMode(GlobalDefinitions.OutputModeValues newMode)
        {
            RegistryUtils.WriteInt32(RegistryHive.LocalMachine, GlobalDefinitions.AppSyncKey, "ModeStatus", (int)newMode);
            modeButton.Mode = (int)newMode;
        }

        private void SetSspMode(GlobalDefinitions.SspValues newMode)
        {
            RegistryUtils.WriteInt32(RegistryHive.LocalMachine, GlobalDefinitions.AppSyncKey, "SspStatus", (int)newMode);
            sspButton.Ssp = (int)newMode;
            sspControl.SetControlSsp();
        }

        private void SetIbnrMode(GlobalDefinitions.IbnrValues newMode, bool set, bool click)
        {
            RegistryUtils.WriteInt32(RegistryHive.LocalMachine, GlobalDefinitions.AppSyncKey, "IbnrStatus", (int)newMode);
            ibnrButton.Ibnr = (int)newMode;
            ibnrControl.SetControlIbnr();
        }

        #endregion

        #region METHOD CloseMsgWindow

        private void CloseMsgWindow()
        {
            msgControl.Visibility = Visibility.Collapsed;
        }

        #endregion
    }

    #endregion
}
