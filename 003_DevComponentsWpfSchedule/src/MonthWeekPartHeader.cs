using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace DevComponents.WpfSchedule
{
    /// <summary>
    /// Represents the row of seven day cells above a month week (dates) or above the month view
    /// (day names). The template's PART_Days panel holds the seven cells in day order.
    /// </summary>
    [DesignTimeVisible(false)]
    public class MonthWeekPartHeader : Control
    {
        static MonthWeekPartHeader()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MonthWeekPartHeader), new FrameworkPropertyMetadata(typeof(MonthWeekPartHeader)));
        }

        public static readonly DependencyProperty Day1ContentProperty = DependencyProperty.Register("Day1Content", typeof(object), typeof(MonthWeekPartHeader));
        public static readonly DependencyProperty Day2ContentProperty = DependencyProperty.Register("Day2Content", typeof(object), typeof(MonthWeekPartHeader));
        public static readonly DependencyProperty Day3ContentProperty = DependencyProperty.Register("Day3Content", typeof(object), typeof(MonthWeekPartHeader));
        public static readonly DependencyProperty Day4ContentProperty = DependencyProperty.Register("Day4Content", typeof(object), typeof(MonthWeekPartHeader));
        public static readonly DependencyProperty Day5ContentProperty = DependencyProperty.Register("Day5Content", typeof(object), typeof(MonthWeekPartHeader));
        public static readonly DependencyProperty Day6ContentProperty = DependencyProperty.Register("Day6Content", typeof(object), typeof(MonthWeekPartHeader));
        public static readonly DependencyProperty Day7ContentProperty = DependencyProperty.Register("Day7Content", typeof(object), typeof(MonthWeekPartHeader));

        /// <summary>Gets or sets the content of the first day cell.</summary>
        public object Day1Content { get { return GetValue(Day1ContentProperty); } set { SetValue(Day1ContentProperty, value); } }
        /// <summary>Gets or sets the content of the second day cell.</summary>
        public object Day2Content { get { return GetValue(Day2ContentProperty); } set { SetValue(Day2ContentProperty, value); } }
        /// <summary>Gets or sets the content of the third day cell.</summary>
        public object Day3Content { get { return GetValue(Day3ContentProperty); } set { SetValue(Day3ContentProperty, value); } }
        /// <summary>Gets or sets the content of the fourth day cell.</summary>
        public object Day4Content { get { return GetValue(Day4ContentProperty); } set { SetValue(Day4ContentProperty, value); } }
        /// <summary>Gets or sets the content of the fifth day cell.</summary>
        public object Day5Content { get { return GetValue(Day5ContentProperty); } set { SetValue(Day5ContentProperty, value); } }
        /// <summary>Gets or sets the content of the sixth day cell.</summary>
        public object Day6Content { get { return GetValue(Day6ContentProperty); } set { SetValue(Day6ContentProperty, value); } }
        /// <summary>Gets or sets the content of the seventh day cell.</summary>
        public object Day7Content { get { return GetValue(Day7ContentProperty); } set { SetValue(Day7ContentProperty, value); } }

        public static readonly DependencyProperty IsWeekHeaderProperty = DependencyProperty.Register("IsWeekHeader", typeof(bool), typeof(MonthWeekPartHeader),
            new FrameworkPropertyMetadata(false));
        /// <summary>Gets or sets whether this is the header of a month week (dates) rather than of the month view (day names).</summary>
        public bool IsWeekHeader
        {
            get { return (bool)GetValue(IsWeekHeaderProperty); }
            set { SetValue(IsWeekHeaderProperty, value); }
        }

        public static readonly DependencyProperty TodayDayProperty = DependencyProperty.Register("TodayDay", typeof(int), typeof(MonthWeekPartHeader),
            new FrameworkPropertyMetadata(0));
        /// <summary>Gets or sets the cell (1 to 7) marked as today; 0 marks none.</summary>
        public int TodayDay
        {
            get { return (int)GetValue(TodayDayProperty); }
            set { SetValue(TodayDayProperty, value); }
        }

        private Panel _DaysPanel;
        /// <summary>Gets the template panel that holds the seven day cells, or null before the template is applied.</summary>
        public Panel DaysPanel
        {
            get { return _DaysPanel; }
        }

        public override void OnApplyTemplate()
        {
            _DaysPanel = GetTemplateChild("PART_Days") as Panel;
            base.OnApplyTemplate();
        }
    }

    /// <summary>
    /// Represents the bar on the left of a month week that names the week's dates.
    /// </summary>
    [DesignTimeVisible(false)]
    public class MonthWeekPartSideBar : ContentControl
    {
        static MonthWeekPartSideBar()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MonthWeekPartSideBar), new FrameworkPropertyMetadata(typeof(MonthWeekPartSideBar)));
        }
    }

    /// <summary>
    /// Keeps the logical tree in step with the visual children for AppointmentView elements of a
    /// MonthWeekPart. The logical parent is set before the add, and cleared after the remove.
    /// </summary>
    public class MonthWeekPartUIElementCollection : UIElementCollection
    {
        private MonthWeekPart _LogicalParent;

        public MonthWeekPartUIElementCollection(UIElement visualParent, FrameworkElement logicalParent)
            : base(visualParent, null)
        {
            _LogicalParent = logicalParent as MonthWeekPart;
        }

        public override int Add(UIElement element)
        {
            if (_LogicalParent != null && element is AppointmentView)
                _LogicalParent.SetLogicalParent(element);
            return base.Add(element);
        }

        public override void Remove(UIElement element)
        {
            base.Remove(element);
            if (_LogicalParent != null && element is AppointmentView)
                _LogicalParent.ClearLogicalParent(element);
        }
    }
}
