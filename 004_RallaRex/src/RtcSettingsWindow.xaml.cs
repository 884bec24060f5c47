/*
 * Plain property-only data holders: one wraps an RtcModeEnum value, and two pair a DisplayText
 * string with a float offset or a daylight-saving type.
 */
using Newtonsoft.Json;
using System.Windows;
using System.Windows.Controls;

namespace RallaRex
{
    public class RtcMode
    {
        public RtcModeEnum rtcModeEnum { get; set; }
    }

    public class UTCOffsets
    {
        public string DisplayText { get; set; }
        public float Value { get; set; }

    }
    public class DaylightSavingsAction
    {
        public string DisplayText { get; set; }
        public Repository.RepoConfig.Device_Rtc_DaylightSavingType_Enum ActionType { get; set; }
    }
}
