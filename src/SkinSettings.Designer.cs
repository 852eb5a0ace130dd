using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

namespace FollowerSkin
{
	[DebuggerNonUserCode]
	[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
	internal class SkinSettings
	{
		private static ResourceManager resourceMan;

		private static CultureInfo resourceCulture;

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static ResourceManager ResourceManager
		{
			get
			{
				if (object.ReferenceEquals(resourceMan, null))
				{
					ResourceManager resourceManager = new ResourceManager("FollowerSkin.SkinSettings", typeof(SkinSettings).Assembly);
					resourceMan = resourceManager;
				}
				return resourceMan;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static CultureInfo Culture
		{
			get
			{
				return resourceCulture;
			}
			set
			{
				resourceCulture = value;
			}
		}

		internal static string ColorButtonBackground => ResourceManager.GetString("ColorButtonBackground", resourceCulture);

		internal static string ColorButtonBorder => ResourceManager.GetString("ColorButtonBorder", resourceCulture);

		internal static string ColorMainBorder => ResourceManager.GetString("ColorMainBorder", resourceCulture);

		internal static string ColorMainWinGradiantPlayer => ResourceManager.GetString("ColorMainWinGradiantPlayer", resourceCulture);

		internal static string ColorMainWinGradiantPlayerEnd => ResourceManager.GetString("ColorMainWinGradiantPlayerEnd", resourceCulture);

		internal static string ColorMainWinGradiantPlayerStart => ResourceManager.GetString("ColorMainWinGradiantPlayerStart", resourceCulture);

		internal static string ColorMainWinGradiantVoIP => ResourceManager.GetString("ColorMainWinGradiantVoIP", resourceCulture);

		internal static string ColorMainWinGradiantVoIPEnd => ResourceManager.GetString("ColorMainWinGradiantVoIPEnd", resourceCulture);

		internal static string ColorMainWinGradiantVoIPStart => ResourceManager.GetString("ColorMainWinGradiantVoIPStart", resourceCulture);

		internal static string IntAppAnimationSpeedContract => ResourceManager.GetString("IntAppAnimationSpeedContract", resourceCulture);

		internal static string IntAppAnimationSpeedExpand => ResourceManager.GetString("IntAppAnimationSpeedExpand", resourceCulture);

		internal static string IntAppCornerRadiusMax => ResourceManager.GetString("IntAppCornerRadiusMax", resourceCulture);

		internal static string IntAppCornerRadiusMin => ResourceManager.GetString("IntAppCornerRadiusMin", resourceCulture);

		internal static string IntAppHeightExpand => ResourceManager.GetString("IntAppHeightExpand", resourceCulture);

		internal static string IntAppHeightMax => ResourceManager.GetString("IntAppHeightMax", resourceCulture);

		internal static string IntAppHeightMin => ResourceManager.GetString("IntAppHeightMin", resourceCulture);

		internal static string IntAppWidthMax => ResourceManager.GetString("IntAppWidthMax", resourceCulture);

		internal static string IntAppWidthMin => ResourceManager.GetString("IntAppWidthMin", resourceCulture);

		internal static string IntButtonHeight => ResourceManager.GetString("IntButtonHeight", resourceCulture);

		internal static string IntButtonWidth => ResourceManager.GetString("IntButtonWidth", resourceCulture);

		internal static string IntExpandColumnLen => ResourceManager.GetString("IntExpandColumnLen", resourceCulture);

		internal static string IntMainBorderThickness => ResourceManager.GetString("IntMainBorderThickness", resourceCulture);

		internal static string IntMainColumn1 => ResourceManager.GetString("IntMainColumn1", resourceCulture);

		internal static string IntMainColumn2 => ResourceManager.GetString("IntMainColumn2", resourceCulture);

		internal static string IntMainColumn3 => ResourceManager.GetString("IntMainColumn3", resourceCulture);

		internal static string IntMainColumn4 => ResourceManager.GetString("IntMainColumn4", resourceCulture);

		internal static string IntMenuButtonHeight => ResourceManager.GetString("IntMenuButtonHeight", resourceCulture);

		internal static string IntMenuButtonWidth => ResourceManager.GetString("IntMenuButtonWidth", resourceCulture);

		internal static string IntOverlayTopContractMaximixed => ResourceManager.GetString("IntOverlayTopContractMaximixed", resourceCulture);

		internal static string IntOverlayTopExpandMaximixed => ResourceManager.GetString("IntOverlayTopExpandMaximixed", resourceCulture);

		internal static string MarginInitialButtonMargin => ResourceManager.GetString("MarginInitialButtonMargin", resourceCulture);

		internal static string SettingCenterOverlay => ResourceManager.GetString("SettingCenterOverlay", resourceCulture);

		internal static string SettingIbnrOneClick => ResourceManager.GetString("SettingIbnrOneClick", resourceCulture);

		internal static string SettingIsGaldelio2016 => ResourceManager.GetString("SettingIsGaldelio2016", resourceCulture);

		internal static string SettingIsGaldelio2017 => ResourceManager.GetString("SettingIsGaldelio2017", resourceCulture);

		internal static string SettingIsCallario => ResourceManager.GetString("SettingIsCallario", resourceCulture);

		internal static string SettingIsDell => ResourceManager.GetString("SettingIsDell", resourceCulture);

		internal static string SettingIsEvritra => ResourceManager.GetString("SettingIsEvritra", resourceCulture);

		internal static string SettingMenuStyle => ResourceManager.GetString("SettingMenuStyle", resourceCulture);

		internal static string SettingShowExpandButton => ResourceManager.GetString("SettingShowExpandButton", resourceCulture);

		internal SkinSettings()
		{
		}
	}
}
