using System.Windows;

namespace AppFollower
{
    #region CLASS App

    public partial class App : Application
    {
    }

    #endregion
}
