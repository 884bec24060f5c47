using System;
using DevComponents.WpfSchedule;
using Xunit;

namespace Tests.Editors
{
    /// <summary>
    /// The weak event that EditColors and ScheduleColors raise when the visual style changes.
    /// </summary>
    public class WeakEventTests
    {
        private class Listener
        {
            public int Calls;
            public object Sender;

            public void Handle(object sender, EventArgs args)
            {
                Calls++;
                Sender = sender;
            }
        }

        [Fact]
        public void HandlerAddedTwiceRunsOnceUntilRemoved()
        {
            var weakEvent = new WeakEvent<EventArgs>();
            var listener = new Listener();
            weakEvent.AddHandler(listener.Handle);
            weakEvent.AddHandler(listener.Handle);

            weakEvent.FireEvent("scheme", EventArgs.Empty);
            Assert.Equal(1, listener.Calls);
            Assert.Equal("scheme", listener.Sender);

            weakEvent.RemoveHandler(listener.Handle);
            weakEvent.FireEvent("scheme", EventArgs.Empty);
            Assert.Equal(1, listener.Calls);
        }
    }
}
