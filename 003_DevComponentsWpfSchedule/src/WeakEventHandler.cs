namespace DevComponents.WpfSchedule
{
    /// <summary>
    /// Represents the method that will handle weakly referenced events.
    /// </summary>
    /// <typeparam name="TEventArgs">The type of the event data.</typeparam>
    /// <param name="sender">The source of the event.</param>
    /// <param name="args">The event data.</param>
    public delegate void WeakEventHandler<TEventArgs>(object sender, TEventArgs args);
}
