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
            for (int i = panel.Children.Count - 1; i >= 0; i--)
            {
                UIElement element = panel.Children[i];
                if (element == null || element.Visibility != Visibility.Visible)
                    continue;
                Point local = panel.TranslatePoint(p, element);
                if (new Rect(element.RenderSize).Contains(local))
                    return element;
            }
            return null;
        }

        /// <summary>
        /// Returns the appointment view under the point, or null.
        /// </summary>
        public static AppointmentView GetAppointmentViewAt(Panel panel, Point p)
        {
            for (int i = panel.Children.Count - 1; i >= 0; i--)
            {
                AppointmentView view = panel.Children[i] as AppointmentView;
                if (view == null || view.Visibility != Visibility.Visible)
                    continue;
                if (new Rect(view.RenderSize).Contains(panel.TranslatePoint(p, view)))
                    return view;
            }
            return null;
        }
    }
}
