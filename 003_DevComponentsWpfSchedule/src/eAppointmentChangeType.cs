namespace DevComponents.WpfSchedule
{
    /// <summary>
    /// Inidcates appointment change type.
    /// </summary>
    public enum eAppointmentChangeType
    {
        /// <summary>
        /// Indicates that <see cref="DevComponents.WpfSchedule.Model.Appointment">Appointment</see> is moved.
        /// </summary>
        AppointmentMoved,
        /// <summary>
        /// Indicates that <see cref="DevComponents.WpfSchedule.Model.Appointment">Appointment</see> is resized.
        /// </summary>
        AppointmentResized,
        /// <summary>
        /// Indicates that <see cref="DevComponents.WpfSchedule.Model.Appointment">Appointment</see> owner is changed.
        /// </summary>
        OwnerChanged,
        /// <summary>
        /// Indicates that <see cref="DevComponents.WpfSchedule.Model.Appointment">Appointment</see> owner is about to change.
        /// </summary>
        OwnerChanging
    }
}
