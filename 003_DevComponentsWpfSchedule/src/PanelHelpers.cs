using System.Windows;
using System.Windows.Controls;

namespace DevComponents.WpfSchedule
{
    /// <summary>
    /// Hit-tests the children of a panel.
    /// </summary>
    internal static class PanelHelpers
    {
        /// <summary>
        /// Returns the visible child under the point, the topmost one where children overlap, or null.
        /// </summary>
        /// <param name="panel">Panel whose children are tested.</param>
        /// <param name="p">Point relative to the panel.</param>
        public static UIElement GetElementAt(Panel panel, Point p)
        {
            return GetElementAt<UIElement>(panel, p);
        }

        /// <summary>
        /// Returns the appointment view under the point, or null.
        /// </summary>
        public static AppointmentView GetAppointmentViewAt(Panel panel, Point p)
        {
            return GetElementAt<AppointmentView>(panel, p);
        }

        private static T GetElementAt<T>(Panel panel, Point p) where T : UIElement
        {
            for (int i = panel.Children.Count - 1; i >= 0; i--)
            {
                T element = panel.Children[i] as T;
                if (element == null || element.Visibility != Visibility.Visible)
                    continue;
                if (new Rect(element.RenderSize).Contains(panel.TranslatePoint(p, element)))
                    return element;
            }
            return null;
        }
    }
}
