namespace DevComponents.WpfSchedule.Model
{
    /// <summary>
    /// Represents the method that will handle the ReminderService.Reminder event.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The event data.</param>
    public delegate void ReminderEventHandler(object sender, ReminderEventArgs e);
}
