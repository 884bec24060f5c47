using System;
using System.ComponentModel;

namespace DevComponents.WpfSchedule.Model
{
    /// <summary>
    /// Tells which object held by the calendar (an appointment, owner or work day) changed, and how.
    /// </summary>
    public class SubPropertyChangedEventArgs : EventArgs
    {
        /// <summary>Creates the event data.</summary>
        public SubPropertyChangedEventArgs(object source, PropertyChangedEventArgs propertyChangedArgs)
        {
            Source = source;
            PropertyChangedArgs = propertyChangedArgs;
        }

        /// <summary>Gets the object that changed.</summary>
        public object Source { get; private set; }

        /// <summary>Gets the change, naming the property.</summary>
        public PropertyChangedEventArgs PropertyChangedArgs { get; private set; }
    }
}
