using System.Windows;
using System.Windows.Markup;
using System.Windows.Threading;
using Microsoft.Win32;
using FollowerSkin;
using FollowerSkin.Templates;
using FollowerCore;
using FollowerCore.Utilities;

namespace AppFollower
{
    #region CLASS ToolTip

    public partial class ToolTip : ResourceDictionary
    {
    }

    #endregion
}
