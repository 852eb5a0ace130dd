/*
 * Code-behind for menu item templates and two skinned buttons that show and change device state
 * stored as integers under the app's local-machine registry key. CustomMenu's load handler reads
 * ModeStatus, SspStatus and IbnrStatus to set a check mark, or to swap an item's caption and icon.
 * Its mouse-up handler passes the chosen value to SkinClass and flips toggle captions, so the next
 * click does the reverse. Both handlers identify an item only by the text in its cpContextMenu
 * presenter, so the captions act as keys. OverlayButton exposes integer dependency properties
 * whose change callbacks pick an icon and a grid column, and its SSP and IBNR callbacks share
 * static caches across every instance.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Microsoft.Win32;
using FollowerCore;
using FollowerCore.Utilities;
using FollowerCore.LocalizableStrings;

namespace FollowerSkin.Templates
{
    #region CLASS CustomMenu

    public partial class CustomMenu : ResourceDictionary
    {
        /// <summary>
        /// Assigned on every load, so it refers to the check image of whichever item loaded last;
        /// only the load handler reads it.
        /// </summary>
        private Image image = null;

        #region METHOD CustomMenu_Loaded

        /// <summary>
        /// Sender is the templated menu item, and its named parts are found by searching its visual
        /// tree. The mode, SSP and IBNR sections run in order and each compares the caption with
        /// its own strings, so at most one branch acts on a given item. The IBNR items start with
        /// the raw keys "IbnrThisCall" and "IbnrAlways", which are replaced below by localized
        /// captions. A later load of the same item therefore skips those blocks and keeps what the
        /// click handler set.
        /// </summary>
        private void CustomMenu_Loaded(object sender, RoutedEventArgs e)
        {
            ContentPresenter cp = FindChild<ContentPresenter>(sender as DependencyObject, "cpContextMenu");

            #region HANDLE Modes

            image = FindChild<Image>(sender as DependencyObject, "imgCheck");

            int mode = -1;
            RegistryUtils.ReadInt32(RegistryHive.LocalMachine, GlobalDefinitions.AppSyncKey, "ModeStatus", ref mode);
            // Clearing the Exclusive bits lets a stored value such as Movie combined with
            // Exclusive still compare equal to Movie, so the Movie item gets its check.
            mode &= ~(int)GlobalDefinitions.OutputModeValues.Exclusive;

            // Each branch shows the check only on the item whose mode matches. Hidden, not
            // Collapsed, keeps the image's layout space, so the caption does not shift when the
            // check appears.
            if ((string)cp.Content == NamedStrings.Movie)
            {
                image.Visibility = mode == (int)GlobalDefinitions.OutputModeValues.Movie ? Visibility.Visible : Visibility.Hidden;
            }
            else if ((string)cp.Content == NamedStrings.Music)
            {
                image.Visibility = mode == (int)GlobalDefinitions.OutputModeValues.Music ? Visibility.Visible : Visibility.Hidden;
            }
            else if ((string)cp.Content == NamedStrings.Voice)
            {
                image.Visibility = mode == (int)GlobalDefinitions.OutputModeValues.Voice ? Visibility.Visible : Visibility.Hidden;
            }

            #endregion

            #region HANDLE SSP Modes

            int ssp = -1;
            RegistryUtils.ReadInt32(RegistryHive.LocalMachine, GlobalDefinitions.AppSyncKey, "SspStatus", ref ssp);
            // Same stripping as for ModeStatus, so an exclusive SSP value still checks its
            // matching item.
            ssp &= ~(int)GlobalDefinitions.SspValues.Exclusive;

            if ((string)cp.Content == NamedStrings.OnlyMyVoice)
            {
                image.Visibility = ssp == (int)GlobalDefinitions.SspValues.OnlyMyVoice ? Visibility.Visible : Visibility.Hidden;
            }
            else if ((string)cp.Content == NamedStrings.Bypass)
            {
                image.Visibility = ssp == (int)GlobalDefinitions.SspValues.Bypass ? Visibility.Visible : Visibility.Hidden;
            }
            else if ((string)cp.Content == NamedStrings.MultipleVoices)
            {
                image.Visibility = ssp == (int)GlobalDefinitions.SspValues.MultipleVoices ? Visibility.Visible : Visibility.Hidden;
            }

            #endregion

            #region HANDLE This call IBNR

            // Only the template's raw key matches here. Once the caption has been replaced with
            // localized text, this block no longer applies to the item.
            if ((string)cp.Content == "IbnrThisCall")
            {
                int ibnr = -1;
                RegistryUtils.ReadInt32(RegistryHive.LocalMachine, GlobalDefinitions.AppSyncKey, "IbnrStatus", ref ibnr);

                ContentPresenter cpIcon = FindChild<ContentPresenter>(sender as DependencyObject, "cpMenuIcon");

                // All bits of TemporaryActive must be set. Other bits, such as Active, do not
                // affect the result, so a status holding both still counts as active.
                bool temporaryActive = ((ibnr & (int)GlobalDefinitions.IbnrValues.TemporaryActive) == (int)GlobalDefinitions.IbnrValues.TemporaryActive);
                (cpIcon.Content as Image).Source = temporaryActive ? new BitmapImage(new Uri("pack://application:,,,/FollowerSkin;component/Resources/IBNR-ON.png", UriKind.RelativeOrAbsolute)) :
                                                                     new BitmapImage(new Uri("pack://application:,,,/FollowerSkin;component/Resources/IBNR-OFF.png", UriKind.RelativeOrAbsolute));
                // The caption offers the opposite action, because the mouse-up handler matches on
                // these localized captions to decide what to send.
                cp.Content = temporaryActive ? NamedStrings.ThisCallIbnrDisable : NamedStrings.ThisCallIbnrEnable;

                // Toggle items never show the check, and their presenter margin is replaced with
                // fixed values.
                image.Visibility = Visibility.Hidden;
                cp.Margin = new Thickness(17, 0, 36, 0);
                // Returning here also skips the IbnrAlways block, which could not match this
                // caption anyway.
                return;
            }

            #endregion

            #region HANDLE Always IBNR

            // Tests the Active bit on its own, independent of TemporaryActive, so both IBNR items
            // can show the ON icon at the same time.
            if ((string)cp.Content == "IbnrAlways")
            {
                int ibnr = -1;
                RegistryUtils.ReadInt32(RegistryHive.LocalMachine, GlobalDefinitions.AppSyncKey, "IbnrStatus", ref ibnr);

                ContentPresenter cpIcon = FindChild<ContentPresenter>(sender as DependencyObject, "cpMenuIcon");

                // For example, a status with TemporaryActive set but Active clear gives the OFF
                // icon and the enable caption here, while the this-call item shows ON.
                bool active = ((ibnr & (int)GlobalDefinitions.IbnrValues.Active) == (int)GlobalDefinitions.IbnrValues.Active);
                (cpIcon.Content as Image).Source = active ? new BitmapImage(new Uri("pack://application:,,,/FollowerSkin;component/Resources/IBNR-ON.png", UriKind.RelativeOrAbsolute)) :
                                                            new BitmapImage(new Uri("pack://application:,,,/FollowerSkin;component/Resources/IBNR-OFF.png", UriKind.RelativeOrAbsolute));
                cp.Content = active ? NamedStrings.AlwaysDisableIbnr : NamedStrings.AlwaysEnableIbnr;

                image.Visibility = Visibility.Hidden;
                cp.Margin = new Thickness(17, 0, 36, 0);
                return;
            }

            #endregion
        }

        #endregion

        #region METHOD cpContextMenu_MouseUp

        /// <summary>
        /// Dispatches on the caption the load handler left in place. The radio-style mode and SSP
        /// items only call SkinClass, and their check mark is set only by the load handler. The
        /// toggle items also flip their caption and icon at once, so the next click sends the
        /// opposite value without re-reading the registry.
        /// </summary>
        private void cpContextMenu_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            ContentPresenter cp = FindChild<ContentPresenter>(sender as DependencyObject, "cpContextMenu");

            #region HANDLE Modes

            if ((string)cp.Content == NamedStrings.Movie)
            {
                SkinClass.SetOutputMode(GlobalDefinitions.OutputModeValues.Movie);
                return;
            }
            else if ((string)cp.Content == NamedStrings.Music)
            {
                SkinClass.SetOutputMode(GlobalDefinitions.OutputModeValues.Music);
                return;
            }
            else if ((string)cp.Content == NamedStrings.Voice)
            {
                SkinClass.SetOutputMode(GlobalDefinitions.OutputModeValues.Voice);
                return;
            }

            #endregion

            #region HANDLE SSP Modes

            // Each of the three SSP items switches the SSP mode from here.
            if ((string)cp.Content == NamedStrings.OnlyMyVoice)
            {
                SkinClass.SetSspMode(GlobalDefinitions.SspValues.OnlyMyVoice);
                return;
            }
            else if ((string)cp.Content == NamedStrings.MultipleVoices)
            {
                SkinClass.SetSspMode(GlobalDefinitions.SspValues.MultipleVoices);
                return;
            }
            else if ((string)cp.Content == NamedStrings.Bypass)
            {
                SkinClass.SetSspMode(GlobalDefinitions.SspValues.Bypass);
                return;
            }

            #endregion

            #region HANDLE Case This Call IBNR

            // Turning the this-call toggle off sends TemporaryBackToNormal, not Inactive; Inactive
            // is sent only by the always toggle.
            if ((string)cp.Content == NamedStrings.ThisCallIbnrDisable)
            {
                SkinClass.SetIbnrMode(GlobalDefinitions.IbnrValues.TemporaryBackToNormal, false, true);
                cp.Content = NamedStrings.ThisCallIbnrEnable;

                // The icon is set directly to the state just sent rather than read back from the
                // registry.
                ContentPresenter cpIcon = FindChild<ContentPresenter>(sender as DependencyObject, "cpMenuIcon");
                (cpIcon.Content as Image).Source = new BitmapImage(new Uri("pack://application:,,,/FollowerSkin;component/Resources/IBNR-OFF.png", UriKind.RelativeOrAbsolute));
                return;
            }
            else if ((string)cp.Content == NamedStrings.ThisCallIbnrEnable)
            {
                SkinClass.SetIbnrMode(GlobalDefinitions.IbnrValues.TemporaryActive, false, true);
                cp.Content = NamedStrings.ThisCallIbnrDisable;

                ContentPresenter cpIcon = FindChild<ContentPresenter>(sender as DependencyObject, "cpMenuIcon");
                (cpIcon.Content as Image).Source = new BitmapImage(new Uri("pack://application:,,,/FollowerSkin;component/Resources/IBNR-ON.png", UriKind.RelativeOrAbsolute));
                return;
            }

            #endregion

            #region HANDLE Always IBNR

            // The always toggle pairs Inactive with Active. A status that still holds
            // TemporaryActive is therefore untouched by this item's own bit test.
            if ((string)cp.Content == NamedStrings.AlwaysDisableIbnr)
            {
                SkinClass.SetIbnrMode(GlobalDefinitions.IbnrValues.Inactive, false, true);
                cp.Content = NamedStrings.AlwaysEnableIbnr;

                ContentPresenter cpIcon = FindChild<ContentPresenter>(sender as DependencyObject, "cpMenuIcon");
                (cpIcon.Content as Image).Source = new BitmapImage(new Uri("pack://application:,,,/FollowerSkin;component/Resources/IBNR-OFF.png", UriKind.RelativeOrAbsolute));
                return;
            }
            else if ((string)cp.Content == NamedStrings.AlwaysEnableIbnr)
            {
                SkinClass.SetIbnrMode(GlobalDefinitions.IbnrValues.Active, false, true);
                cp.Content = NamedStrings.AlwaysDisableIbnr;

                ContentPresenter cpIcon = FindChild<ContentPresenter>(sender as DependencyObject, "cpMenuIcon");
                (cpIcon.Content as Image).Source = new BitmapImage(new Uri("pack://application:,,,/FollowerSkin;component/Resources/IBNR-ON.png", UriKind.RelativeOrAbsolute));
                return;
            }

            #endregion
        }

        #endregion

        #region METHOD FindChild

        /// <summary>
        /// Depth-first, pre-order search of the visual tree that returns the first element of type
        /// T with the given Name, including depObj itself. A matching type with a different name
        /// does not stop the search; it continues into that element's children. Returns null for a
        /// null root or when nothing matches. Template parts exist in the visual tree only after
        /// the template is applied, which is why the callers search from Loaded.
        /// </summary>
        public T FindChild<T>(DependencyObject depObj, string childName)
            where T : DependencyObject
        {
            if (depObj == null) return null;

            if (depObj is T && ((FrameworkElement)depObj).Name == childName)
            {
                return depObj as T;
            }

            // Walks visual children only, so elements that are only in the logical tree are not
            // found.
            for (int i = 0; i < System.Windows.Media.VisualTreeHelper.GetChildrenCount(depObj); i++)
            {
                DependencyObject child = System.Windows.Media.VisualTreeHelper.GetChild(depObj, i);

                T childItem = FindChild<T>(child, childName);

                if (childItem != null) return childItem;
            }
            return null;
        }

        #endregion
    }

    #endregion

    #region CLASS ExpandButton

    public partial class ExpandButton : Button
    {
        public ExpandButton()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The image is chosen once, at load: Resizer when a DataContext is set, Detach when it is
        /// null. A later change of DataContext does not swap it.
        /// </summary>
        private void Button_Loaded(object sender, RoutedEventArgs e)
        {
            Border buttonBorder = FindChild<Border>(sender as DependencyObject, "ButtonBorder");

            string imageFile = (DataContext != null) ? "pack://application:,,,/FollowerSkin;component/Resources/Resizer.png" :
                                                       "pack://application:,,,/FollowerSkin;component/Resources/Detach.png";
            var image = new ImageBrush(new BitmapImage(new Uri(imageFile, UriKind.Absolute)));
            // Stretch.None draws the bitmap at its own pixel size, and nearest-neighbour scaling
            // keeps its edges hard if the brush is ever scaled.
            image.Stretch = Stretch.None;
            RenderOptions.SetBitmapScalingMode(image, BitmapScalingMode.NearestNeighbor);
            buttonBorder.Background = image;
        }

        /// <summary>
        /// Same search as CustomMenu.FindChild: pre-order, the root is included, and null means no
        /// match.
        /// </summary>
        public T FindChild<T>(DependencyObject depObj, string childName)
            where T : DependencyObject
        {
            if (depObj == null) return null;

            if (depObj is T && ((FrameworkElement)depObj).Name == childName)
            {
                return depObj as T;
            }

            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(depObj); i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(depObj, i);

                T childItem = FindChild<T>(child, childName);

                if (childItem != null) return childItem;
            }
            return null;
        }
    }

    #endregion

    #region CLASS OverlayButton

    public partial class OverlayButton : Button
    {
        public OverlayButton()
        {
            InitializeComponent();
        }

        #region METHOD Image Get/Set

        /// <summary>
        /// Has no callback of its own; the Mode, Ssp, Ibnr, Resizer and ButtonType callbacks write
        /// their chosen icon into it.
        /// </summary>
        public static readonly DependencyProperty ImageProperty
            = DependencyProperty.Register("Image", typeof(ImageSource), typeof(OverlayButton), new UIPropertyMetadata((PropertyChangedCallback)null));
        public ImageSource Image
        {
            get { return (ImageSource)GetValue(ImageProperty); }
            set { SetValue(ImageProperty, value); }
        }

        #endregion

        #region METHOD Mode Get/Set

        /// <summary>
        /// Registered as attached, so XAML can set it on any element, but the callback returns
        /// early unless the target is an OverlayButton. The default is 0, and WPF does not raise
        /// the callback for a default value, so a button whose Mode stays 0 gets no icon from this
        /// path.
        /// </summary>
        public static readonly DependencyProperty ModeProperty = DependencyProperty.RegisterAttached("Mode", typeof(int),
    typeof(OverlayButton), new UIPropertyMetadata(0, new PropertyChangedCallback(ModeChanged)));

        static void ModeChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            OverlayButton overlayButton = sender as OverlayButton;
            if (overlayButton == null)
            {
                return;
            }
            // Reads the property rather than e.NewValue, because ButtonTypeChanged calls this with
            // its own event args, whose value is the button type.
            GlobalDefinitions.OutputModeValues mode = (GlobalDefinitions.OutputModeValues)overlayButton.Mode;
            // Magic is tested by equality before the bit test, so a Magic value is never treated
            // as exclusive even if it shares the Exclusive bits.
            bool isExclusive = (mode != GlobalDefinitions.OutputModeValues.Magic) && ((mode & GlobalDefinitions.OutputModeValues.Exclusive) == GlobalDefinitions.OutputModeValues.Exclusive);
            if (isExclusive)
            {
                mode &= ~GlobalDefinitions.OutputModeValues.Exclusive;
            }

            // The off icon is shown for any exclusive mode and for Magic; otherwise the on icon
            // is shown.
            if (isExclusive || (mode == GlobalDefinitions.OutputModeValues.Magic))
            {
                overlayButton.Image = new BitmapImage(new Uri("pack://application:,,,/FollowerSkin;component/Resources/Mode-OFF.png", UriKind.RelativeOrAbsolute));
            }
            else
            {
                overlayButton.Image = new BitmapImage(new Uri("pack://application:,,,/FollowerSkin;component/Resources/Mode-ON.png", UriKind.RelativeOrAbsolute));
            }

            // Every mode-driven refresh places the button in grid column 3.
            Grid.SetColumn(overlayButton, 3);
        }

        public int Mode
        {
            get { return (int)GetValue(ModeProperty); }
            set { SetValue(ModeProperty, value); }
        }

        /// <summary>
        /// Static accessor pair that XAML needs for attached-property syntax.
        /// </summary>
        public static int GetMode(DependencyObject obj)
        {
            return (int)obj.GetValue(ModeProperty);
        }

        public static void SetMode(DependencyObject obj, int value)
        {
            obj.SetValue(ModeProperty, value);
        }

        #endregion

        #region METHOD Ssp Get/Set

        public static readonly DependencyProperty SspProperty = DependencyProperty.RegisterAttached("Ssp", typeof(int),
            typeof(OverlayButton), new UIPropertyMetadata(0, new PropertyChangedCallback(SspChanged)));

        /// <summary>
        /// Both fields are static, so the first SSP change on any button reads the registry and
        /// later changes on all buttons share lastSsp.
        /// </summary>
        private static bool firstSspAccess = true;
        private static int lastSsp = -1;
        /// <summary>
        /// Has two icon paths. On the first call, for an exclusive value or for Magic, the icon
        /// comes from SspStatus in the registry, using the SSP-Bypass, SSP-OMV and SSP-MV images.
        /// Otherwise it comes from the property value, using the SSP-OFF, SSP-OnlyMyVoice and
        /// SSP-Conference images. Either path then sets column 2 and the enabled state from
        /// MicStatus.
        /// </summary>
        static void SspChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            OverlayButton overlayButton = sender as OverlayButton;
            if (overlayButton == null)
            {
                return;
            }
            // Like ModeChanged, reads the property itself, because this callback is also reached
            // from ButtonTypeChanged.
            GlobalDefinitions.SspValues mode = (GlobalDefinitions.SspValues)overlayButton.Ssp;
            bool isExclusive = (mode != GlobalDefinitions.SspValues.Magic) && ((mode & GlobalDefinitions.SspValues.Exclusive) == GlobalDefinitions.SspValues.Exclusive);
            if (isExclusive)
            {
                mode &= ~GlobalDefinitions.SspValues.Exclusive;
            }

            if (firstSspAccess || isExclusive || (mode == GlobalDefinitions.SspValues.Magic))
            {
                RegistryUtils.ReadInt32(RegistryHive.LocalMachine, GlobalDefinitions.AppSyncKey, "SspStatus", ref lastSsp);
                // Clears the Exclusive bits before the switch, so an exclusive stored value still
                // selects its base icon.
                lastSsp &= ~(int)GlobalDefinitions.SspValues.Exclusive;
                firstSspAccess = false;

                switch (lastSsp)
                {
                    case (int)GlobalDefinitions.SspValues.Bypass:
                        overlayButton.Image = new BitmapImage(new Uri("pack://application:,,,/FollowerSkin;component/Resources/SSP-Bypass.png", UriKind.RelativeOrAbsolute));
                        break;
                    case (int)GlobalDefinitions.SspValues.OnlyMyVoice:
                        overlayButton.Image = new BitmapImage(new Uri("pack://application:,,,/FollowerSkin;component/Resources/SSP-OMV.png", UriKind.RelativeOrAbsolute));
                        break;
                    case (int)GlobalDefinitions.SspValues.MultipleVoices:
                        overlayButton.Image = new BitmapImage(new Uri("pack://application:,,,/FollowerSkin;component/Resources/SSP-MV.png", UriKind.RelativeOrAbsolute));
                        break;
                    // Any stored value other than the three handled ones is replaced by
                    // OnlyMyVoice and written back to SspStatus, so later reads of the key find a
                    // handled value.
                    default:
                        {
                            lastSsp = (int)GlobalDefinitions.SspValues.OnlyMyVoice;
                            RegistryUtils.WriteInt32(RegistryHive.LocalMachine, GlobalDefinitions.AppSyncKey, "SspStatus", lastSsp);

                            overlayButton.Image = new BitmapImage(new Uri("pack://application:,,,/FollowerSkin;component/Resources/SSP-OMV.png", UriKind.RelativeOrAbsolute));
                            break;
                        }
                }
            }
            else
            {
                switch (mode)
                {
                    case GlobalDefinitions.SspValues.Bypass:
                        overlayButton.Image = new BitmapImage(new Uri("pack://application:,,,/FollowerSkin;component/Resources/SSP-OFF.png", UriKind.RelativeOrAbsolute));
                        break;
                    case GlobalDefinitions.SspValues.OnlyMyVoice:
                        overlayButton.Image = new BitmapImage(new Uri("pack://application:,,,/FollowerSkin;component/Resources/SSP-OnlyMyVoice.png", UriKind.RelativeOrAbsolute));
                        break;
                    case GlobalDefinitions.SspValues.MultipleVoices:
                        overlayButton.Image = new BitmapImage(new Uri("pack://application:,,,/FollowerSkin;component/Resources/SSP-Conference.png", UriKind.RelativeOrAbsolute));
                        break;
                    // An unhandled property value also falls back to OnlyMyVoice, but only in the
                    // local value and the cache; the registry is not written on this path.
                    default:
                        {
                            mode = GlobalDefinitions.SspValues.OnlyMyVoice;
                            overlayButton.Image = new BitmapImage(new Uri("pack://application:,,,/FollowerSkin;component/Resources/SSP-OnlyMyVoice.png", UriKind.RelativeOrAbsolute));
                            break;
                        }
                }
                lastSsp = (int)mode;
            }

            Grid.SetColumn(overlayButton, 2);

            // Starts at -1 before the read fills it by ref. With Out the tooltip is set, and the
            // button is enabled only for In. Any other value, including -1 if nothing was
            // assigned, disables the button and leaves its tooltip unchanged.
            int modeMic = -1;
            RegistryUtils.ReadInt32(RegistryHive.LocalMachine, GlobalDefinitions.AppSyncKey, "MicStatus", ref modeMic);
            if (modeMic == (int)GlobalDefinitions.MicValues.Out)
            {
                overlayButton.ToolTip = NamedStrings.ExternalMicSsp;
            }
            overlayButton.IsEnabled = (modeMic == (int)GlobalDefinitions.MicValues.In);
        }

        /// <summary>
        /// Updates the button when the mic state changes, without touching the registry. In clears
        /// the tooltip and enables the button; any other value sets the tooltip and disables it.
        /// </summary>
        public void MicPlugStatusChanged(GlobalDefinitions.MicValues mic)
        {
            this.ToolTip = (mic == GlobalDefinitions.MicValues.In) ? null : NamedStrings.ExternalMicSsp;
            this.IsEnabled = (mic == GlobalDefinitions.MicValues.In);
        }

        public int Ssp
        {
            get { return (int)GetValue(SspProperty); }
            set { SetValue(SspProperty, value); }
        }

        public static int GetSsp(DependencyObject obj)
        {
            return (int)obj.GetValue(SspProperty);
        }

        public static void SetSsp(DependencyObject obj, int value)
        {
            obj.SetValue(SspProperty, value);
        }

        #endregion

        #region METHOD Ibnr Get/Set

        /// <summary>
        /// The default is 0 and the callback does not run for the default, so the IBNR icon is
        /// first drawn when Ibnr or ButtonType is set.
        /// </summary>
        public static readonly DependencyProperty IbnrProperty = DependencyProperty.RegisterAttached("Ibnr", typeof(int),
            typeof(OverlayButton), new UIPropertyMetadata(0, new PropertyChangedCallback(IbnrChanged)));

        /// <summary>
        /// This flag is shared by all buttons.
        /// </summary>
        private static bool firstIbnrAccess = true;
        private static int lastIbnr = -1;
        /// <summary>
        /// Same two-path scheme as SspChanged. The registry path uses the IBNR2 images and the
        /// property path uses the IBNR images. The rules for ON differ between the paths, as shown
        /// on each branch.
        /// </summary>
        static void IbnrChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            OverlayButton overlayButton = sender as OverlayButton;
            if (overlayButton == null)
            {
                return;
            }
            GlobalDefinitions.IbnrValues mode = (GlobalDefinitions.IbnrValues)overlayButton.Ibnr;
            bool isExclusive = (mode != GlobalDefinitions.IbnrValues.Magic) && ((mode & GlobalDefinitions.IbnrValues.Exclusive) == GlobalDefinitions.IbnrValues.Exclusive);
            if (isExclusive)
            {
                mode &= ~GlobalDefinitions.IbnrValues.Exclusive;
            }

            if (firstIbnrAccess || isExclusive || (mode == GlobalDefinitions.IbnrValues.Magic))
            {
                RegistryUtils.ReadInt32(RegistryHive.LocalMachine, GlobalDefinitions.AppSyncKey, "IbnrStatus", ref lastIbnr);
                lastIbnr &= ~(int)GlobalDefinitions.IbnrValues.Exclusive;
                firstIbnrAccess = false;

                // Exact comparison after stripping Exclusive: ON only for TemporaryActive alone or
                // the sum of TemporaryActive and Active. Any other stored combination, such as
                // Active alone, gives IBNR2-OFF.
                if ((lastIbnr == (int)GlobalDefinitions.IbnrValues.TemporaryActive) ||
                    (lastIbnr == ((int)GlobalDefinitions.IbnrValues.TemporaryActive + (int)GlobalDefinitions.IbnrValues.Active)))
                {
                    overlayButton.Image = new BitmapImage(new Uri("pack://application:,,,/FollowerSkin;component/Resources/IBNR2-ON.png", UriKind.RelativeOrAbsolute));
                }
                else
                {
                    overlayButton.Image = new BitmapImage(new Uri("pack://application:,,,/FollowerSkin;component/Resources/IBNR2-OFF.png", UriKind.RelativeOrAbsolute));
                }
            }
            else
            {
                // Bit tests rather than equality: ON needs the Active bit set and the
                // TemporaryBackToNormal bit clear. For example, Active combined with
                // TemporaryBackToNormal shows IBNR-OFF.
                if (((int)mode & (int)GlobalDefinitions.IbnrValues.Active) == (int)GlobalDefinitions.IbnrValues.Active &&
                    ((int)mode & (int)GlobalDefinitions.IbnrValues.TemporaryBackToNormal) != (int)GlobalDefinitions.IbnrValues.TemporaryBackToNormal)
                {
                    overlayButton.Image = new BitmapImage(new Uri("pack://application:,,,/FollowerSkin;component/Resources/IBNR-ON.png", UriKind.RelativeOrAbsolute));
                }
                else
                {
                    overlayButton.Image = new BitmapImage(new Uri("pack://application:,,,/FollowerSkin;component/Resources/IBNR-OFF.png", UriKind.RelativeOrAbsolute));
                }

                lastIbnr = (int)mode;
            }

            // Every IBNR refresh places the button in grid column 1.
            Grid.SetColumn(overlayButton, 1);
        }

        public int Ibnr
        {
            get { return (int)GetValue(IbnrProperty); }
            set { SetValue(IbnrProperty, value); }
        }

        public static int GetIbnr(DependencyObject obj)
        {
            return (int)obj.GetValue(IbnrProperty);
        }

        public static void SetIbnr(DependencyObject obj, int value)
        {
            obj.SetValue(IbnrProperty, value);
        }

        #endregion

        #region METHOD Resizer Get/Set

        /// <summary>
        /// The default of -1 means that setting 0 still counts as a change and fires the callback.
        /// The callback ignores the value and always sets the Resizer image.
        /// </summary>
        public static readonly DependencyProperty ResizerProperty = DependencyProperty.RegisterAttached("Resizer", typeof(int),
            typeof(OverlayButton), new UIPropertyMetadata(-1, new PropertyChangedCallback(ResizerChanged)));

        static void ResizerChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            OverlayButton overlayButton = sender as OverlayButton;
            if (overlayButton == null)
            {
                return;
            }

            overlayButton.Image = new BitmapImage(new Uri("pack://application:,,,/FollowerSkin;component/Resources/Resizer.png", UriKind.RelativeOrAbsolute));
        }

        public int Resizer
        {
            get { return (int)GetValue(ResizerProperty); }
            set { SetValue(ResizerProperty, value); }
        }

        #endregion

        #region METHOD ButtonType Get/Set

        public static readonly DependencyProperty ButtonTypeProperty = DependencyProperty.RegisterAttached("ButtonType", typeof(int),
            typeof(OverlayButton), new UIPropertyMetadata(-1, new PropertyChangedCallback(ButtonTypeChanged)));

        /// <summary>
        /// Routes by the new button type to the matching refresh: 0 IBNR, 1 mode, 2 SSP, 3 resizer;
        /// any other value does nothing. The default of -1 lets XAML setting 0 fire this. Each
        /// target reads its own property, not e.NewValue. For example, ButtonType 0 with Ibnr unset
        /// reads Ibnr as 0, and on first access the icon comes from IbnrStatus in the registry.
        /// </summary>
        static void ButtonTypeChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            OverlayButton overlayButton = sender as OverlayButton;
            if (overlayButton == null)
            {
                return;
            }

            if ((int)e.NewValue == 0)
            {
                // Routing here also clears the shared first-access flag, so later IBNR changes on
                // any button use the property path unless the value is exclusive or Magic.
                IbnrChanged(sender, e);
            }
            else if ((int)e.NewValue == 1)
            {
                ModeChanged(sender, e);
            }
            else if ((int)e.NewValue == 2)
            {
                SspChanged(sender, e);
            }
            else if ((int)e.NewValue == 3)
            {
                ResizerChanged(sender, e);
            }
        }

        public int ButtonType
        {
            get { return (int)GetValue(ButtonTypeProperty); }
            set { SetValue(ButtonTypeProperty, value); }
        }

        public static int GetButtonType(DependencyObject obj)
        {
            return (int)obj.GetValue(ButtonTypeProperty);
        }

        public static void SetButtonType(DependencyObject obj, int value)
        {
            obj.SetValue(ButtonTypeProperty, value);
        }

        #endregion
    }

    #endregion
}
