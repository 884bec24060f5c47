namespace DevComponents.WpfSchedule.Model
{
    /// <summary>
    /// This shares its name with DevComponents.WpfSchedule.AppointmentEventHandler, so the
    /// namespace decides which one is meant.
    /// </summary>
    public delegate void AppointmentEventHandler(object sender, AppointmentEventArgs e);
}
