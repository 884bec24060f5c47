/*
 * Sets up NLog so that all loggers write Debug-level and higher messages to one file in the
 * roaming logs folder. The file is named from the main window's ZONEMIXMODEL, the device serial
 * and the start time. Initialise must run after the main window exists and the serial can be read,
 * because the file name needs both.
 */
using NLog;
using NLog.Config;
using NLog.Targets;
using System;
using static RallaRex.MainWindowHelper;

namespace RallaRex.Helpers
{
    public static class Helper_LoggerHandler
    {
        public static Logger Logger;

        public static void Initialise()
        {
            // Setup Logging
            Logger = LogManager.GetCurrentClassLogger();
            // Loading an empty configuration first gives LogManager.Configuration an object that
            // the following lines can add a target and rule to.
            LogManager.Setup().LoadConfiguration(builder =>
            {
            });

            // Fluent API
            LoggingConfiguration config = LogManager.Configuration;
            var logfile = new FileTarget();
            config.AddTarget("file", logfile);

            // Produces names such as <model>_<serial>_DEBUG_yyyy-MM-dd_HH-mm-ss.log, so each start
            // of the application opens its own file.
            logfile.FileName = Helper_ApplicationPathHandler.GET_Path_AppRoamingLogsFolderPath() + ((MainWindow)System.Windows.Application.Current.MainWindow).ZONEMIXMODEL.ToString() + "_" + Repository.RepoHandler_Get.RepoGet_device_version_serial() + "_DEBUG_" + DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss") + ".log";
            logfile.Layout = "${date} | ${callsite} | ${message} | ${exception}";
            
            // Size-based archiving is disabled (-1); only 5 archives are kept.
            logfile.ArchiveAboveSize = -1;
            logfile.MaxArchiveFiles = 5; // Max 5 Archived logfiles
            logfile.ArchiveEvery = FileArchivePeriod.Day;

            // "*" matches every logger name, and Debug is the lowest level kept.
            var loggingRule = new LoggingRule("*", LogLevel.Debug, logfile);
            config.LoggingRules.Add(loggingRule);

            LogManager.Configuration = config;

            Logger.Debug("Start Log");
        }
    }
}
