/*
 * Holds the settings and display state of one priority entry: its name and level, six numeric
 * audio parameters, a paging flag, eight zone flags with matching styles, and a status text with
 * its colour. Per-parameter enable flags and spin-control settings (limits, default, step, format,
 * tooltip) travel with the same object. Only status and status_color raise PropertyChanged, so a
 * bound view refreshes by itself only for those two; changes to any other property after binding
 * are not announced.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Media;

namespace RallaRex
{
    public class PriorityObject : INotifyPropertyChanged
   {
        /// <summary>
        /// Plain auto-properties: assigning them raises no change notification, unlike status and
        /// status_color below.
        /// </summary>
        public string priorityName { get; set; }
        public int priorityLevel { get; set; }
        public double toneLevel { get; set; }
        public double threshold { get; set; }
        public double hold { get; set; }
        public double attack { get; set; }
        public double release { get; set; }
        public double depth { get; set; }
        public bool paging { get; set; }
        /// <summary>
        /// Eight zone flags, one per zone; each pairs by number with the enablezoneN_style property
        /// of the same number.
        /// </summary>
        public bool enablezone1 { get; set; }
        public bool enablezone2 { get; set; }
        public bool enablezone3 { get; set; }
        public bool enablezone4 { get; set; }
        public bool enablezone5 { get; set; }
        public bool enablezone6 { get; set; }
        public bool enablezone7 { get; set; }
        public bool enablezone8 { get; set; }
        public Style enablezone1_style { get; set; }
        public Style enablezone2_style { get; set; }
        public Style enablezone3_style { get; set; }
        public Style enablezone4_style { get; set; }
        public Style enablezone5_style { get; set; }
        public Style enablezone6_style { get; set; }
        public Style enablezone7_style { get; set; }
        public Style enablezone8_style { get; set; }
        private string _Status;
        /// <summary>
        /// Notifies only when the text actually differs, so assigning "Idle" twice in a row raises
        /// one event, not two.
        /// </summary>
        public string status
        {
            get => _Status;
            set
            {
                if (_Status != value)
                {
                    _Status = value;
                    NotifyPropertyChanged("status");
                }
            }
	    }
        private Brush _Status_color;
        public Brush status_color
        {
            get => _Status_color;
            // Assigning the same Brush instance again is skipped, so no event is raised for it.
            set
            {
                if (_Status_color != value)
                {
                    _Status_color = value;
                    NotifyPropertyChanged("status_color");
                }
            }
        }
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// The propName argument must match the property name exactly, such as "status", or bound
        /// targets will not update; with no subscribers the call does nothing.
        /// </summary>
        public void NotifyPropertyChanged(string propName)
        {
            
            // PropertyChanged is null until a handler is attached, so this check avoids invoking
            // an empty event.
            if(this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propName));
            }
        }

        /// <summary>
        /// One enable flag for each parameter, plus enable_paging and enable_enablezones for the
        /// paging flag and the zone group; they are independent of the values they sit beside.
        /// </summary>
        public bool enable_toneLevel { get; set; }
        public bool enable_threshold { get; set; }
        public bool enable_hold { get; set; }
        public bool enable_attack { get; set; }
        public bool enable_release { get; set; }
        public bool enable_depth { get; set; }
        public bool enable_paging { get; set; }
        public bool enable_enablezones { get; set; }
        /// <summary>
        /// Each parameter gets six spin-control settings: Min, Max, Default and Increment as ints,
        /// then a format string and a tooltip; the parameter values themselves are doubles.
        /// </summary>
        public int prop_upDown_tonelevel_Min { get; set; }
        public int prop_upDown_tonelevel_Max { get; set; }
        public int prop_upDown_tonelevel_Default { get; set; }
        public int prop_upDown_tonelevel_Increment { get; set; }
        public String prop_upDown_tonelevel_FormatString { get; set; }
        public String prop_upDown_tonelevel_ControlTooltipString { get; set; }
        public int prop_upDown_attack_Min { get; set; }
        public int prop_upDown_attack_Max { get; set; }
        public int prop_upDown_attack_Default { get; set; }
        public int prop_upDown_attack_Increment { get; set; }
        public String prop_upDown_attack_FormatString { get; set; }
        public String prop_upDown_attack_ControlTooltipString { get; set; }
        public int prop_upDown_release_Min { get; set; }
        public int prop_upDown_release_Max { get; set; }
        public int prop_upDown_release_Default { get; set; }
        public int prop_upDown_release_Increment { get; set; }
        public String prop_upDown_release_FormatString { get; set; }
        public String prop_upDown_release_ControlTooltipString { get; set; }
        public int prop_upDown_hold_Min { get; set; }
        public int prop_upDown_hold_Max { get; set; }
        public int prop_upDown_hold_Default { get; set; }
        public int prop_upDown_hold_Increment { get; set; }
        public String prop_upDown_hold_FormatString { get; set; }
        public String prop_upDown_hold_ControlTooltipString { get; set; }
        public int prop_upDown_threshold_Min { get; set; }
        public int prop_upDown_threshold_Max { get; set; }
        public int prop_upDown_threshold_Default { get; set; }
        public int prop_upDown_threshold_Increment { get; set; }
        public String prop_upDown_threshold_FormatString { get; set; }
        public String prop_upDown_threshold_ControlTooltipString { get; set; }
        /// <summary>
        /// The depth group ends the per-parameter settings, in the same six-field layout as the
        /// groups above.
        /// </summary>
        public int prop_upDown_depth_Min { get; set; }
        public int prop_upDown_depth_Max { get; set; }
        public int prop_upDown_depth_Default { get; set; }
        public int prop_upDown_depth_Increment { get; set; }
        public String prop_upDown_depth_FormatString { get; set; }
        public String prop_upDown_depth_ControlTooltipString { get; set; }
    }    
}
