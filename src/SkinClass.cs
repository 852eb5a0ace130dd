/*
 * Animates the main window between a narrow contracted layout and a wide expanded one, using
 * widths, heights, corner radii, colours and durations parsed from resource strings. Each
 * transition starts two storyboards together: one slides Left by half the width difference so the
 * window stays centred, and one animates Width. When the width storyboard finishes, the new
 * direction is reported through the static AnimationCompleted hook. Both methods return the target
 * height at once, before either animation ends.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Threading;

namespace FollowerSkin
{
	public class SkinClass
	{
		public delegate void AnimationCompletedDelegate(bool expand);

		public delegate void SetIbnrModeDelegate(FollowerCore.GlobalDefinitions.IbnrValues newMode, bool set, bool click);

		public delegate void SetOutputModeDelegate(FollowerCore.GlobalDefinitions.OutputModeValues newMode);

		public delegate void SetSspModeDelegate(FollowerCore.GlobalDefinitions.SspValues newMode);

		/// <summary>
		/// These static hooks are shared by all instances. The template controls' click handlers
		/// call SetSspMode and SetIbnrMode without a null check, so assign them before those
		/// controls are used.
		/// </summary>
		public static SetOutputModeDelegate SetOutputMode;

		public static SetSspModeDelegate SetSspMode;

		public static SetIbnrModeDelegate SetIbnrMode;

		/// <summary>
		/// Checked for null before each call, so leaving it unassigned is allowed.
		/// </summary>
		public static AnimationCompletedDelegate AnimationCompleted;

		private Window mainWindow;

		private FollowerCore.GlobalDefinitions.AppTypes AppType;

		public SkinClass(Window win, FollowerCore.GlobalDefinitions.AppTypes type)
		{
			mainWindow = win;
			AppType = type;
		}

		public int ContractFollower(Border bdr, Image img, bool maximized)
		{
			double beforeLeft = mainWindow.Left;
			// Integer division halves the width change. For example, a max of 400 and a min of 100
			// move Left right by 150, and a difference of 301 also gives 150.
			double afterLeft = beforeLeft + (System.Convert.ToInt32(SkinSettings.IntAppWidthMax) - System.Convert.ToInt32(SkinSettings.IntAppWidthMin)) / 2;
			// FillBehavior.Stop drops the animated value when the animation ends, so Left would
			// snap back to beforeLeft without the Completed handler below.
			DoubleAnimation leftAnimation = new DoubleAnimation
			{
				FillBehavior = FillBehavior.Stop,
				From = beforeLeft,
				To = afterLeft,
				Duration = new Duration(TimeSpan.FromMilliseconds(System.Convert.ToInt32(SkinSettings.IntAppAnimationSpeedContract)))
			};
			Storyboard leftStoryboard = new Storyboard();
			leftStoryboard.Children.Add(leftAnimation);
			Storyboard.SetTarget(leftAnimation, mainWindow);
			Storyboard.SetTargetProperty(leftAnimation, new PropertyPath("(Left)"));
			// Writes the end position as the window's own Left once the animation has released the
			// property.
			leftStoryboard.Completed += delegate
			{
				mainWindow.Left = afterLeft;
			};
			leftStoryboard.Begin();
			DoubleAnimation widthAnimation = new DoubleAnimation
			{
				From = System.Convert.ToInt32(SkinSettings.IntAppWidthMax),
				To = System.Convert.ToInt32(SkinSettings.IntAppWidthMin),
				Duration = new Duration(TimeSpan.FromMilliseconds(System.Convert.ToInt32(SkinSettings.IntAppAnimationSpeedContract)))
			};
			Storyboard widthStoryboard = new Storyboard();
			widthStoryboard.Children.Add(widthAnimation);
			Storyboard.SetTarget(widthAnimation, mainWindow);
			Storyboard.SetTargetProperty(widthAnimation, new PropertyPath("(Width)"));
			widthStoryboard.Completed += delegate
			{
				// The final contracted layout is queued at Background priority, so it runs after
				// higher-priority dispatcher work that is already pending.
				Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Background, (Action)delegate
				{
					mainWindow.Height = System.Convert.ToInt32(SkinSettings.IntAppHeightMin) + 1;
					mainWindow.Width = System.Convert.ToInt32(SkinSettings.IntAppWidthMin) - 12;
					bdr.CornerRadius = new CornerRadius(System.Convert.ToInt32(SkinSettings.IntAppCornerRadiusMin));
					// A VoIP app gets the VoIP solid colour, and every other AppType gets the
					// Player colour.
					bdr.Background = ((AppType == FollowerCore.GlobalDefinitions.AppTypes.VoIP) ? new SolidColorBrush((Color)ColorConverter.ConvertFromString(SkinSettings.ColorMainWinGradiantVoIP)) : new SolidColorBrush((Color)ColorConverter.ConvertFromString(SkinSettings.ColorMainWinGradiantPlayer)));
					if (AnimationCompleted != null)
					{
						AnimationCompleted(expand: false);
					}
				});
			};
			widthStoryboard.Begin();
			// Returned straight away, while both storyboards may still be running.
			return System.Convert.ToInt32(SkinSettings.IntAppHeightMin);
		}

		public int ExpandFollower(Border bdr, Image img, bool maximized)
		{
			// If the window is already at full width, nothing changes and only the expanded height
			// is returned.
			if (mainWindow.Width != System.Convert.ToInt32(SkinSettings.IntAppWidthMax))
			{
				LinearGradientBrush linearGradientBrush = new LinearGradientBrush();
				linearGradientBrush.StartPoint = new Point(0.0, 0.0);
				linearGradientBrush.EndPoint = new Point(1.0, 1.0);
				// Here a Player app takes the Player colours and every other AppType takes the
				// VoIP colours.
				Color startColor = (AppType == FollowerCore.GlobalDefinitions.AppTypes.Player) ? ((Color)ColorConverter.ConvertFromString(SkinSettings.ColorMainWinGradiantPlayerStart)) : ((Color)ColorConverter.ConvertFromString(SkinSettings.ColorMainWinGradiantVoIPStart));
				Color endColor = (AppType == FollowerCore.GlobalDefinitions.AppTypes.Player) ? ((Color)ColorConverter.ConvertFromString(SkinSettings.ColorMainWinGradiantPlayerEnd)) : ((Color)ColorConverter.ConvertFromString(SkinSettings.ColorMainWinGradiantVoIPEnd));
				// The start colour sits near the start point and the end colour at the end point.
				linearGradientBrush.GradientStops.Add(new GradientStop(startColor, 0.1));
				linearGradientBrush.GradientStops.Add(new GradientStop(endColor, 1.0));
				bdr.Background = linearGradientBrush;
				// Unlike contraction, the background, height and corner radius change before the
				// width animation starts rather than after it.
				mainWindow.Height = System.Convert.ToInt32(SkinSettings.IntAppHeightMax) + 1;
				bdr.CornerRadius = new CornerRadius(System.Convert.ToInt32(SkinSettings.IntAppCornerRadiusMax));
				double beforeLeft = mainWindow.Left;
				// This mirrors the contract offset, moving Left back by half the width difference
				// so the widening stays centred.
				double afterLeft = beforeLeft - (System.Convert.ToInt32(SkinSettings.IntAppWidthMax) - System.Convert.ToInt32(SkinSettings.IntAppWidthMin)) / 2;
				DoubleAnimation leftAnimation = new DoubleAnimation
				{
					FillBehavior = FillBehavior.Stop,
					From = beforeLeft,
					To = afterLeft,
					Duration = new Duration(TimeSpan.FromMilliseconds(System.Convert.ToInt32(SkinSettings.IntAppAnimationSpeedExpand)))
				};
				Storyboard leftStoryboard = new Storyboard();
				leftStoryboard.Children.Add(leftAnimation);
				Storyboard.SetTarget(leftAnimation, mainWindow);
				Storyboard.SetTargetProperty(leftAnimation, new PropertyPath("(Left)"));
				leftStoryboard.Completed += delegate
				{
					mainWindow.Left = afterLeft;
				};
				leftStoryboard.Begin();
				DoubleAnimation widthAnimation = new DoubleAnimation
				{
					From = System.Convert.ToInt32(SkinSettings.IntAppWidthMin),
					To = System.Convert.ToInt32(SkinSettings.IntAppWidthMax),
					Duration = new Duration(TimeSpan.FromMilliseconds(System.Convert.ToInt32(SkinSettings.IntAppAnimationSpeedExpand)))
				};
				Storyboard widthStoryboard = new Storyboard();
				widthStoryboard.Children.Add(widthAnimation);
				Storyboard.SetTarget(widthAnimation, mainWindow);
				Storyboard.SetTargetProperty(widthAnimation, new PropertyPath("(Width)"));
				// Unlike contraction, the final width is set directly in the Completed handler
				// instead of being queued on the dispatcher.
				widthStoryboard.Completed += delegate
				{
					mainWindow.Width = System.Convert.ToInt32(SkinSettings.IntAppWidthMax);
					if (AnimationCompleted != null)
					{
						AnimationCompleted(expand: true);
					}
				};
				widthStoryboard.Begin();
			}
			return System.Convert.ToInt32(SkinSettings.IntAppHeightMax);
		}
	}
}
