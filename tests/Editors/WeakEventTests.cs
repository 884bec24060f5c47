/*
 * Tests WeakEvent: an instance handler added twice runs once per fire and stops after removal, a
 * static handler runs on every fire, and a handler added during a fire first runs on the next one.
 */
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

        /// <summary>
        /// Reset after AddHandler and just before firing, so only the two fires are counted.
        /// </summary>
        private static int _StaticCalls;

        private static void StaticHandle(object sender, EventArgs args)
        {
            _StaticCalls++;
        }

        private class Subscriber
        {
            public WeakEvent<EventArgs> Event;
            public Listener Late;

            public void Handle(object sender, EventArgs args)
            {
                // Runs on every fire and adds Late each time; Late's single call comes from the
                // second fire, after it was added during the first.
                Event.AddHandler(Late.Handle);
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
            // FireEvent passes its sender argument to the handler as given.
            Assert.Equal("scheme", listener.Sender);

            weakEvent.RemoveHandler(listener.Handle);
            weakEvent.FireEvent("scheme", EventArgs.Empty);
            // After removal the count stays at 1, so the twice-added handler left no second
            // registration behind.
            Assert.Equal(1, listener.Calls);
        }

        [Fact]
        public void StaticHandlerRunsOnEveryFire()
        {
            var weakEvent = new WeakEvent<EventArgs>();
            weakEvent.AddHandler(StaticHandle);
            _StaticCalls = 0;

            weakEvent.FireEvent(null, EventArgs.Empty);
            weakEvent.FireEvent(null, EventArgs.Empty);

            Assert.Equal(2, _StaticCalls);
        }

        [Fact]
        public void HandlerMayAddAnotherWhileTheEventFires()
        {
            var weakEvent = new WeakEvent<EventArgs>();
            var late = new Listener();
            var first = new Listener();
            var subscriber = new Subscriber { Event = weakEvent, Late = late };
            weakEvent.AddHandler(subscriber.Handle);
            weakEvent.AddHandler(first.Handle);

            weakEvent.FireEvent(null, EventArgs.Empty);
            weakEvent.FireEvent(null, EventArgs.Empty);

            Assert.Equal(2, first.Calls);
            Assert.Equal(1, late.Calls);
            // Keeps subscriber reachable until both fires are done, so the test does not depend on
            // how the event holds its handlers.
            GC.KeepAlive(subscriber);
        }
    }
}
