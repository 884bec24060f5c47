// Small stand-in written for this project for the EWSoftware.PDI library's calendar reader:
// reads an iCalendar file with Ical.Net and exposes the events in the shape 004_RallaRex reads.
using System.IO;
using EWSoftware.PDI.Objects;
using Ical.Net;

namespace EWSoftware.PDI.Parser
{
    public class VCalendarParser
    {
        /// <summary>The calendar read by the last ParseFile, or null when the file held none.</summary>
        public VCalendar VCalendar { get; private set; }

        public void ParseFile(string path)
        {
            Calendar calendar = Calendar.Load(File.ReadAllText(path));
            VCalendar = calendar == null ? null : new VCalendar(calendar);
        }
    }
}
