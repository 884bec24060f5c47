using System.Windows;
using RallaRex.Usercontrols;

namespace RallaRex.Helpers
{
    /// <summary>
    /// Tree searches shared by the windows; the bodies stand in RemoteWindow_TabItem.
    /// </summary>
    public static class Helper_ViewController
    {
        public static T FindVisualParent<T>(DependencyObject child) where T : DependencyObject
        {
            return RemoteWindow_TabItem.FindVisualParent<T>(child);
        }

        public static T FindLogicalParent<T>(DependencyObject child) where T : DependencyObject
        {
            return RemoteWindow_TabItem.FindLogicalParent<T>(child);
        }
    }
}
