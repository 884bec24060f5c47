using System;
using System.Threading;

namespace RallaRex
{
    // Used by the Updater events
    public class DataEventArgs : EventArgs
    {
        public DataEventArgs(string data)
        {
            Data = data;
        }

        public string Data { get; private set; }
    }

    /// <summary>
    /// Runs one background thread that raises performStatusUpdate every 125 ms and
    /// performConfigUpdate after every 15 status updates, about every 1.875 s. Both events are
    /// raised on that thread, not on the UI thread.
    /// </summary>
    public class Updater
    {
        //Threads and flags
        private Thread UpdaterThread;

        // Thread flags
        private bool UpdaterRunThreadFlag;

        // Updater Event - perform status update, config update.
        public event EventHandler<DataEventArgs> performStatusUpdate;
        public event EventHandler<DataEventArgs> performConfigUpdate;

        // Constructor method
        public Updater()
        {
            // Threads
            UpdaterThread = new Thread(this.UpdaterMainlineMethod);
        }

        /// <summary>
        /// The thread is created once in the constructor, so a second Start on the same instance
        /// throws ThreadStateException. Handlers should be subscribed before Start.
        /// </summary>
        public void Start()
        {
            if (UpdaterThread != null)
            {
                UpdaterRunThreadFlag = true;
                UpdaterThread.Start(); // Start this thread
            }
        }

        /// <summary>
        /// Only clears the flag. The loop notices it after the current batch of up to 15 sleeps, so
        /// stopping can take about 1.9 s.
        /// </summary>
        public void Stop()
        {
            UpdaterRunThreadFlag = false;
        }

        // Updater Thread
        private void UpdaterMainlineMethod()
        {
            // Status update every 125 ms, config update after every 15 status updates
            while (UpdaterRunThreadFlag)
            {
                // If either event has no subscriber, invoking it throws NullReferenceException.
                // The empty catch swallows that exception and any handler exception, and the loop
                // restarts a fresh batch of 15.
                try
                {
                    int id = 15;
                    while (id-- > 0)
                    {
                        // 125 ms
                        performStatusUpdate(this, new DataEventArgs(""));
                        Thread.Sleep(125);
                    }
                    performConfigUpdate(this, new DataEventArgs(""));
                }
                catch { }
            }
            // The thread ends when this method returns (Thread.Abort is not supported on .NET).
        }

    }
}
