using System.Windows;
using System.Windows.Media;

namespace DevComponents.WpfSchedule.Themes
{
    /// <summary>
    /// Base of the calendar colour dictionaries that CalendarView merges into a view to show an
    /// owner's calendar in its own colour. It holds the view colours of Generic.xaml recoloured
    /// from one base colour, under the same ScheduleColors keys.
    /// </summary>
    public abstract class CalendarColorResources : ResourceDictionary
    {
        protected CalendarColorResources(byte r, byte g, byte b)
        {
            Color baseColor = Color.FromRgb(r, g, b);
            Color border = Shade(baseColor, 0.8);
            Add("ViewBorder", border);
            Add(ScheduleColors.MonthWeekDayBorder, border);
            Add("HeaderBackground", Tint(baseColor, 0.65));
            Add("HeaderForeground", Shade(baseColor, 0.4));
            Add("WorkHourBackground", Tint(baseColor, 0.92));
            Add("NonWorkHourBackground", Tint(baseColor, 0.78));
            Add("SelectionBackground", Tint(baseColor, 0.45));
            Add("InactiveDayBackground", Tint(baseColor, 0.82));
        }

        private void Add(string key, Color color)
        {
            SolidColorBrush brush = new SolidColorBrush(color);
            brush.Freeze();
            Add(new ComponentResourceKey(typeof(ScheduleColors), key), brush);
        }

        /// <summary>Mixes the colour with white; amount 1 gives white.</summary>
        private static Color Tint(Color c, double amount)
        {
            return Color.FromRgb((byte)(c.R + (255 - c.R) * amount), (byte)(c.G + (255 - c.G) * amount), (byte)(c.B + (255 - c.B) * amount));
        }

        /// <summary>Darkens the colour; factor 1 keeps it.</summary>
        private static Color Shade(Color c, double factor)
        {
            return Color.FromRgb((byte)(c.R * factor), (byte)(c.G * factor), (byte)(c.B * factor));
        }
    }

    /// <summary>Green calendar colours.</summary>
    public class GreenCalendar : CalendarColorResources
    {
        public GreenCalendar() : base(0x5E,0x9E,0x39) { }
    }

    /// <summary>Maroon calendar colours.</summary>
    public class MaroonCalendar : CalendarColorResources
    {
        public MaroonCalendar() : base(0x9E,0x3A,0x56) { }
    }

    /// <summary>Steel calendar colours.</summary>
    public class SteelCalendar : CalendarColorResources
    {
        public SteelCalendar() : base(0x5B,0x7A,0x99) { }
    }

    /// <summary>Teal calendar colours.</summary>
    public class TealCalendar : CalendarColorResources
    {
        public TealCalendar() : base(0x2E,0x94,0x8F) { }
    }

    /// <summary>Purple calendar colours.</summary>
    public class PurpleCalendar : CalendarColorResources
    {
        public PurpleCalendar() : base(0x7D,0x5B,0xB5) { }
    }

    /// <summary>Olive calendar colours.</summary>
    public class OliveCalendar : CalendarColorResources
    {
        public OliveCalendar() : base(0x8C,0x8F,0x3A) { }
    }

    /// <summary>Red calendar colours.</summary>
    public class RedCalendar : CalendarColorResources
    {
        public RedCalendar() : base(0xC7,0x3B,0x3B) { }
    }

    /// <summary>DarkPeach calendar colours.</summary>
    public class DarkPeachCalendar : CalendarColorResources
    {
        public DarkPeachCalendar() : base(0xC7,0x7B,0x4E) { }
    }

    /// <summary>DarkSteel calendar colours.</summary>
    public class DarkSteelCalendar : CalendarColorResources
    {
        public DarkSteelCalendar() : base(0x4A,0x5D,0x73) { }
    }

    /// <summary>DarkGreen calendar colours.</summary>
    public class DarkGreenCalendar : CalendarColorResources
    {
        public DarkGreenCalendar() : base(0x3A,0x6E,0x3A) { }
    }

    /// <summary>Yellow calendar colours.</summary>
    public class YellowCalendar : CalendarColorResources
    {
        public YellowCalendar() : base(0xD1,0xA8,0x1F) { }
    }

}
