using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace DevComponents.WpfSchedule
{
    /// <summary>
    /// Represents the strip of view tabs (Day, Week, Month, Timeline) at the top of the
    /// CalendarView. The selected index is the selected view.
    /// </summary>
    [DesignTimeVisible(false)]
    public class TabHeaderControl : ListBox
    {
        static TabHeaderControl()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(TabHeaderControl), new FrameworkPropertyMetadata(typeof(TabHeaderControl)));
        }
    }
}
