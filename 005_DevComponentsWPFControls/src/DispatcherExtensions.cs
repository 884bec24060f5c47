/*
 * Queues delegates onto a WPF Dispatcher while merging repeat requests. Every public overload ends
 * in the private ScheduleInvoke, which keeps a lock-guarded static map of pending operations, each
 * stored with its dispatcher, its delegate and an optional wait timer. A request for a delegate
 * already pending on the same dispatcher queues nothing: it restarts that entry's running timer
 * and returns null. A non-zero wait holds the operation at Inactive priority until its
 * DispatcherTimer ticks and raises it to Normal, and completion removes the entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Threading;

namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// Provides extensions methods for Dispatcher.
    /// </summary>
    public static class DispatcherExtensions
    {
        /// <summary>
        /// Schedules a call to the specified deletgate with an arguments array.
        /// </summary>
        public static DispatcherOperation ScheduleInvoke(this Dispatcher dispatcher, Delegate method, params object[] args)
        {
            // No wait and Normal priority, so the delegate runs as soon as the dispatcher reaches
            // it.
            return ScheduleInvoke(dispatcher, method, DispatcherPriority.Normal, args);
        }

        [System.Obsolete("Use ScheduleInvoke ... corrected spelling of override.")]
        public static DispatcherOperation SchedualInvoke(this Dispatcher dispatcher, TimeSpan wait, Delegate method, params object[] args)
        {
            return ScheduleInvoke(dispatcher, wait, method, args);
        }
        public static DispatcherOperation ScheduleInvoke(this Dispatcher dispatcher, TimeSpan wait, Delegate method, params object[] args)
        {
            // Any non-zero wait asks for Inactive, so the operation stays parked until its timer
            // promotes it.
            return ScheduleInvoke(dispatcher, wait, wait == TimeSpan.Zero ? DispatcherPriority.Normal : DispatcherPriority.Inactive, method, args);
        }

        [System.Obsolete("Use ScheduleInvoke ... corrected spelling of override.")]
        public static DispatcherOperation SchedualInvoke(this Dispatcher dispatcher, Delegate method, DispatcherPriority priority, params object[] args)
        {
            return ScheduleInvoke(dispatcher, method, priority, args);
        }
        public static DispatcherOperation ScheduleInvoke(this Dispatcher dispatcher, Delegate method, DispatcherPriority priority, params object[] args)
        {
            return ScheduleInvoke(dispatcher, TimeSpan.Zero, priority, method, args);
        }

        public static DispatcherOperation ScheduleInvoke(this Dispatcher dispatcher, DispatcherPriority priority, Delegate method, params object[] args)
        {
            return ScheduleInvoke(dispatcher, TimeSpan.Zero, priority, method, args);
        }
        /// <summary>
        /// Pending operations keyed by the operation itself; the timer is null for zero-wait calls.
        /// The map is created on first use and set back to null once it empties.
        /// </summary>
        private static Dictionary<DispatcherOperation, System.Tuple<Dispatcher, Delegate, DispatcherTimer>> _Schedualed;
        private static readonly object _SchedualedLock = new object();
        private static DispatcherOperation ScheduleInvoke(this Dispatcher dispatcher, TimeSpan wait, DispatcherPriority priority, Delegate method, params object[] args)
        {
            lock (_SchedualedLock)
            {
                if (_Schedualed == null)
                    _Schedualed = new Dictionary<DispatcherOperation, System.Tuple<Dispatcher, Delegate, DispatcherTimer>>();
                // A match needs the same dispatcher and an equal delegate, and the arguments play
                // no part, so a later call's args are never used.
                var schedualed = _Schedualed.Values.FirstOrDefault(_ => _.Item1 == dispatcher && _.Item2 == method);
                if (schedualed != null)
                {
                    // This works as a debounce: with a 200 ms wait and a repeat call at 150 ms,
                    // the timer restarts, and the operation is promoted 200 ms after the repeat
                    // rather than after the first call.
                    ResetWaitTimer(schedualed.Item3, wait);
                    return null;
                }

                var op = dispatcher.BeginInvoke(method, priority, args);
                // The handler is subscribed before the entry is stored. Because the handler takes
                // the same lock, it cannot try to remove the entry before the entry exists.
                op.Completed += HandleOperationCompleted;
                _Schedualed[op] = new System.Tuple<Dispatcher, Delegate, DispatcherTimer>(dispatcher, method, SetupWaitTimer(dispatcher, wait, op));
                return op;
            }
        }
        private static void HandleOperationCompleted(object sender, System.EventArgs e)
        {
            var op = (DispatcherOperation)sender;
            op.Completed -= HandleOperationCompleted;
            lock (_SchedualedLock)
            {
                if (_Schedualed == null)
                    return;
                _Schedualed.Remove(op);
                if (_Schedualed.Count == 0)
                    _Schedualed = null;
            }
        }
        /// <summary>
        /// Does nothing for zero-wait entries, and does nothing once the timer has ticked, because
        /// the tick handler stops it.
        /// </summary>
        private static void ResetWaitTimer(DispatcherTimer timer, TimeSpan wait)
        {
            if (timer == null || !timer.IsEnabled)
                return;
            timer.Stop();
            timer.Interval = wait;
            timer.Start();
        }
        private static DispatcherTimer SetupWaitTimer(Dispatcher dispatcher, TimeSpan wait, DispatcherOperation op)
        {
            if (wait == TimeSpan.Zero)
                return null;
            // The dispatcher does not run Inactive operations until their priority is raised.
            op.Priority = DispatcherPriority.Inactive;
            var timer = new DispatcherTimer(DispatcherPriority.Normal, dispatcher)
            {
                Tag = op,
                Interval = wait
            };
            timer.Tick += HandleWaitTimerTick;
            timer.Start();
            return timer;
        }
        private static void HandleWaitTimerTick(object sender, System.EventArgs e)
        {
            var t = (DispatcherTimer)sender;
            t.Stop();
            t.Tick -= HandleWaitTimerTick;
            var op = (DispatcherOperation)t.Tag;
            op.Priority = DispatcherPriority.Normal;
        }
    }
}
