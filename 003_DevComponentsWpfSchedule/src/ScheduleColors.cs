using System;
using System.Windows;
using System.Windows.Media;

namespace DevComponents.WpfSchedule
{
    /// <summary>
    /// Holds the colour scheme of the schedule controls. Brushes are published under
    /// ComponentResourceKey(typeof(ScheduleColors), key). Themes/Generic.xaml holds the
    /// Office2007Blue scheme; ChangeColorScheme merges the colours of another visual style into
    /// the application resources.
    /// </summary>
    public static class ScheduleColors
    {
        #region Resource keys
        /// <summary>Prefix of the appointment brushes: Appointment + category colour + Background or Border.</summary>
        public const string Appointment = "Appointment";
        /// <summary>Prefix of the condensed timeline line brushes: CondensedLine + category colour.</summary>
        public const string CondensedLine = "CondensedLine";
        /// <summary>Brush of the day borders in the month view.</summary>
        public const string MonthWeekDayBorder = "MonthWeekDayBorder";
        /// <summary>Background of the resize handles of the selected appointment.</summary>
        public const string SelectionBoxBackground = "SelectionBoxBackground";
        /// <summary>Pen of the resize handles of the selected appointment.</summary>
        public const string SelectionBoxPen = "SelectionBoxPen";
        /// <summary>Pen of the outline of the selected appointment.</summary>
        public const string SelectionPen = "SelectionPen";
        #endregion

        #region Events
        /// <summary>
        /// Occurs when the visual style has been changed.
        /// </summary>
        public static readonly WeakEvent<EventArgs> VisualStyleChanged = new WeakEvent<EventArgs>();
        #endregion

        #region Properties
        private static eEffectiveScheduleStyle _EffectiveStyle = eEffectiveScheduleStyle.Office2007;
        /// <summary>
        /// Gets the effective style of the visual style last applied.
        /// </summary>
        public static eEffectiveScheduleStyle EffectiveStyle
        {
            get { return _EffectiveStyle; }
        }
        #endregion

        #region Colour tables
        /// <summary>
        /// Keys of the view colours that change with the visual style, in the column order of
        /// the tables below.
        /// </summary>
        private static readonly string[] _StyleKeys = { "ViewBorder", "HeaderBackground", "HeaderForeground", "TodayBackground",
            "WorkHourBackground", "NonWorkHourBackground", "SelectionBackground", "InactiveDayBackground", MonthWeekDayBorder };

        private static string[] GetColorTable(eScheduleVisualStyle style)
        {
            switch (style)
            {
                case eScheduleVisualStyle.Office2007Black:
                    return new[] { "#FF9199A4", "#FFE3E5E9", "#FF000000", "#FFF9CC5D", "#FFFFFFFF", "#FFEAEBEE", "#FFA8B2BE", "#FFD5D8DD", "#FF9199A4" };
                case eScheduleVisualStyle.Office2007Silver:
                    return new[] { "#FFA5ACB5", "#FFE5E9EF", "#FF3B3B3B", "#FFF9CC5D", "#FFFFFFFF", "#FFEDEFF2", "#FFB9C3CF", "#FFDDE1E6", "#FFA5ACB5" };
                case eScheduleVisualStyle.Office2010Silver:
                    return new[] { "#FFB6BAC0", "#FFEFF1F4", "#FF3B3B3B", "#FFFDE59A", "#FFFFFFFF", "#FFF0F1F3", "#FFC5CCD6", "#FFE3E6EA", "#FFB6BAC0" };
                case eScheduleVisualStyle.Office2010Blue:
                    return new[] { "#FF9DB4D1", "#FFDCE7F5", "#FF1E395B", "#FFFDE59A", "#FFFFFFFF", "#FFE8EFF8", "#FFB3CBE8", "#FFD5E1F0", "#FF9DB4D1" };
                case eScheduleVisualStyle.Office2010Black:
                    return new[] { "#FF7F8388", "#FFD6D9DD", "#FF000000", "#FFFDE59A", "#FFFFFFFF", "#FFE4E5E7", "#FFA9AEB4", "#FFCBCED2", "#FF7F8388" };
                case eScheduleVisualStyle.Office2013:
                case eScheduleVisualStyle.Office2016:
                    return new[] { "#FFD4D4D4", "#FFFFFFFF", "#FF444444", "#FFCDE6F7", "#FFFFFFFF", "#FFF3F3F3", "#FFCDE6F7", "#FFF3F3F3", "#FFD4D4D4" };
            }
            // Office2007Blue is the scheme of Themes/Generic.xaml.
            return null;
        }

        private static ResourceDictionary _MergedColors;
        #endregion

        #region Methods
        /// <summary>
        /// Applies the colours of the visual style to the schedule controls of the application and
        /// raises VisualStyleChanged. Without a running Application only the style is recorded.
        /// </summary>
        /// <param name="style">Visual style to apply.</param>
        public static void ChangeColorScheme(eScheduleVisualStyle style)
        {
            _EffectiveStyle = CalendarView.GetEffectiveStyle(style);

            ResourceDictionary rd = null;
            string[] table = GetColorTable(style);
            if (table != null)
            {
                rd = new ResourceDictionary();
                for (int i = 0; i < _StyleKeys.Length; i++)
                {
                    SolidColorBrush brush = new SolidColorBrush((Color)ColorConverter.ConvertFromString(table[i]));
                    brush.Freeze();
                    rd.Add(new ComponentResourceKey(typeof(ScheduleColors), _StyleKeys[i]), brush);
                }
            }

            // The scheme merged last is replaced; Office2007Blue leaves the Generic.xaml colours in force.
            if (Application.Current != null)
            {
                ResourceDictionary resources = Application.Current.Resources;
                if (_MergedColors != null)
                    resources.MergedDictionaries.Remove(_MergedColors);
                _MergedColors = rd;
                if (rd != null)
                    resources.MergedDictionaries.Add(rd);
            }

            VisualStyleChanged.FireEvent(null, EventArgs.Empty);
        }
        #endregion
    }
}
