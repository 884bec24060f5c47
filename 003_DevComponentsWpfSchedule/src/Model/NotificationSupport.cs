namespace DevComponents.WpfSchedule.Model
{
    /// <summary>
    /// Unlike the other handlers, sender is typed as NotificationRequest rather than object.
    /// </summary>
    internal delegate void NotificationServerEventHandler(NotificationRequest sender, NotificationServerEventArgs e);
}
