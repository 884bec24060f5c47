using System;
using System.Collections.Generic;
using System.Threading;

namespace DevComponents.WpfSchedule.Model
{
    /// <summary>
    /// Unlike the other handlers, sender is typed as NotificationRequest rather than object.
    /// </summary>
    internal delegate void NotificationServerEventHandler(NotificationRequest sender, NotificationServerEventArgs e);

    /// <summary>
    /// A request to be called back at NotificationTime.
    /// </summary>
    internal class NotificationRequest
    {
        public NotificationRequest(DateTime notificationTime, NotificationServerEventHandler handler)
        {
            NotificationTime = notificationTime;
            Handler = handler;
        }

        public DateTime NotificationTime { get; private set; }
        public NotificationServerEventHandler Handler { get; private set; }
    }

    /// <summary>
    /// Tells a notified request the time it was called back.
    /// </summary>
    internal class NotificationServerEventArgs : EventArgs
    {
        public NotificationServerEventArgs(DateTime notificationTime)
        {
            NotificationTime = notificationTime;
        }

        public DateTime NotificationTime { get; private set; }
    }

    /// <summary>
    /// Calls registered requests back on a timer thread once their time has come, each one once.
    /// One timer waits for the earliest request; callbacks run off the UI thread.
    /// </summary>
    internal static class NotificationServer
    {
        private static readonly List<NotificationRequest> _Requests = new List<NotificationRequest>();
        private static readonly Timer _Timer = new Timer(OnTimer);

        public static void Register(NotificationRequest request)
        {
            lock (_Requests)
            {
                _Requests.Add(request);
                Arm();
            }
        }

        public static void Unregister(NotificationRequest request)
        {
            lock (_Requests)
            {
                _Requests.Remove(request);
                Arm();
            }
        }

        // Waits until the earliest request is due, at most one hour so a clock change is noticed.
        private static void Arm()
        {
            if (_Requests.Count == 0)
            {
                _Timer.Change(Timeout.Infinite, Timeout.Infinite);
                return;
            }
            DateTime earliest = DateTime.MaxValue;
            foreach (NotificationRequest request in _Requests)
            {
                if (request.NotificationTime < earliest)
                    earliest = request.NotificationTime;
            }
            double wait = Math.Min(Math.Max(0, (earliest - DateTime.Now).TotalMilliseconds), TimeSpan.FromHours(1).TotalMilliseconds);
            _Timer.Change((long)wait, Timeout.Infinite);
        }

        private static void OnTimer(object state)
        {
            DateTime now = DateTime.Now;
            List<NotificationRequest> due = new List<NotificationRequest>();
            lock (_Requests)
            {
                foreach (NotificationRequest request in _Requests)
                {
                    if (request.NotificationTime <= now)
                        due.Add(request);
                }
                foreach (NotificationRequest request in due)
                    _Requests.Remove(request);
                Arm();
            }
            foreach (NotificationRequest request in due)
                request.Handler(request, new NotificationServerEventArgs(now));
        }
    }
}
