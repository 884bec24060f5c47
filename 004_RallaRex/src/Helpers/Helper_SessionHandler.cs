using System;
using System.Collections.Generic;

namespace RallaRex.Helpers
{
    /// <summary>
    /// The Session_Properties Class will contain all the details with respect to the Session which we are going to track and control.
    /// </summary>
    public class Session_Properties
    {
        /// <summary>
        /// Public member which stores the SessionID
        /// </summary>
        public string SessionID { get; set; } = "0000";

        /// <summary>
        /// Public member which stores the Session Name
        /// </summary>
        public string SessionName { get; set; } = "0000";

        /// <summary>
        /// Public member which stores the Session Data
        /// </summary>
        public string SessionData { get; set; } = "";

        /// <summary>
        /// Public member which stores the Session Start Time
        /// </summary>
        public DateTime SessionStartTime { get; set; } = DateTime.Now;

        /// <summary>
        /// Public member which stores the Session End Time
        /// </summary>
        public DateTime SessionEndTime { get; set; } = DateTime.Now;

        /// <summary>
        /// Public member which stores the Session Log
        /// </summary>
        public List<string> SessionLog { get; set; } = new List<string>();
    }

    /// <summary>
    /// The Helper_SessionHandler Class will contain all the methods which will be required when tracking the life of a given session
    /// </summary>
    public static class Helper_SessionHandler
    {
        #region Public members

        // Introduce some public members
        public static Session_Properties SESSION_PREVIOUS = new Session_Properties();
        /// <summary>
        /// Process-wide state shared by every caller, with no locking. SESSION_PREVIOUS and
        /// SESSION_CURRENT start with the same default ID, "0000".
        /// </summary>
        public static Session_Properties SESSION_CURRENT = new Session_Properties();

        #endregion // Public members

        #region Public methods

        /// <summary>
        /// Helper Function which will take the incoming parameter and add it to the log of the current session.
        /// </summary>
        /// <param name="item">The required string item which can be saved into the log</param>
        public static void WriteLog(string item)
        {
            // Appends to whichever session is current at the time of the call. Entries written
            // before CreateANewSession go into the default session.
            Helper_SessionHandler.SESSION_CURRENT.SessionLog.Add(item);
        }
        /// <summary>
        /// Start / create a new session. Once a new session has started, we can then go about capturing and storing the data which will be stored in the session log
        /// </summary>
        /// <returns>Returns the new SESSION_CURRENT object</returns>
        public static Session_Properties CreateANewSession()
        {
            // Store the session as the oldest session
            Helper_SessionHandler.SESSION_PREVIOUS = Helper_SessionHandler.SESSION_CURRENT;

            // Start a new session
            Random randomNumber = new Random();
            // The ID is a random four-digit string from 0000 to 9998, because Next's upper bound
            // is exclusive. A new session can draw the same ID as the previous one, and then
            // HasSessionChanged reports no change.
            Helper_SessionHandler.SESSION_CURRENT = new Session_Properties { SessionID = randomNumber.Next(0, 9999).ToString("D4"), SessionName = "Session " + System.DateTime.Now.ToString(), SessionData = "", SessionStartTime = DateTime.Now, SessionEndTime = DateTime.Now };

            // Write out the Session_Start header to the session log
            Helper_SessionHandler.SESSION_CURRENT.SessionLog.Add("=================================================================");
            // The header lines are added before any WriteLog entries, so every session log begins
            // with this block.
            Helper_SessionHandler.SESSION_CURRENT.SessionLog.Add("# This is a session log file for an GardaTra product");
            Helper_SessionHandler.SESSION_CURRENT.SessionLog.Add("# Date:   " + System.DateTime.Now.ToLongDateString());
            Helper_SessionHandler.SESSION_CURRENT.SessionLog.Add("# Time:   " + System.DateTime.Now.ToLongTimeString());
            Helper_SessionHandler.SESSION_CURRENT.SessionLog.Add("# ZONEMIX Control Software: " + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString().Remove(5, 2));
            Helper_SessionHandler.SESSION_CURRENT.SessionLog.Add("#----------------------------------------------------------------");
            Helper_SessionHandler.SESSION_CURRENT.SessionLog.Add("# SessionID        :" + Helper_SessionHandler.SESSION_CURRENT.SessionID);
            Helper_SessionHandler.SESSION_CURRENT.SessionLog.Add("# SessionName      :" + Helper_SessionHandler.SESSION_CURRENT.SessionName);
            Helper_SessionHandler.SESSION_CURRENT.SessionLog.Add("# SessionData      :" + Helper_SessionHandler.SESSION_CURRENT.SessionData.ToString());
            Helper_SessionHandler.SESSION_CURRENT.SessionLog.Add("# SessionStartTime :" + Helper_SessionHandler.SESSION_CURRENT.SessionStartTime.ToString());
            // The end time equals the creation time here. Nothing in this class updates it later.
            Helper_SessionHandler.SESSION_CURRENT.SessionLog.Add("# SessionEndTime   :" + Helper_SessionHandler.SESSION_CURRENT.SessionEndTime.ToString());
            Helper_SessionHandler.SESSION_CURRENT.SessionLog.Add("========================== Session Log ==========================");

            // Return the data
            return Helper_SessionHandler.SESSION_CURRENT;
        }

        /// <summary>
        /// Helper Function to determine whether the Session has changed or not
        /// </summary>
        /// <returns>Returns a boolean whichi determines if the session has changed. True means Session has changed.</returns>
        public static bool HasSessionChanged()
        {
            // Only the IDs are compared. The two sessions are considered unchanged whenever their
            // IDs match, for example at startup when both are "0000".
            return (Helper_SessionHandler.SESSION_CURRENT.SessionID == Helper_SessionHandler.SESSION_PREVIOUS.SessionID) ? false : true;
        }

        #endregion // Public methods
    }
}
