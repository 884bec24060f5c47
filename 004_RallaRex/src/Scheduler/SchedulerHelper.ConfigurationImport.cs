/*
 * Reads the scheduler configuration JSON file from the application's roaming folder into a
 * SchedulerRepo_Configuration, falling back to default values wherever the file, an element or a
 * value is missing or unusable. A single method builds a default object and attaches a fresh
 * VersionNumbers to it. If the file exists, the method reads it, strips it and parses it. It then
 * walks Configuration → VersionNumbers → seven version groups, copying the Major, Minor, Build and
 * Revision of each group, and finally reads five date-time fields that sit directly under
 * Configuration. Problems with individual values are only written to the console. Failures that
 * escape those checks end in one alert popup, and a configuration object is still returned.
 */
using System;
using System.IO;
using System.Text;
using System.Text.Json;
using RallaRex.Helpers;
using static RallaRex.Repository.RepoConfig;

namespace RallaRex.Scheduler
{

    internal static partial class SchedulerHelper
    {
        /// <summary>
        /// Never throws to the caller and never returns null. A missing file gives all defaults
        /// with no message. A missing Configuration or VersionNumbers element gives all defaults
        /// plus a console line. An unreadable file or malformed JSON gives all defaults plus an
        /// alert. A single bad value leaves only that field at its default. Callers therefore
        /// cannot tell a loaded configuration from a defaulted one by the return value alone.
        /// </summary>
        public static SchedulerRepo_Configuration Import_SchedulerConfigurationFromJSONFile()
        {
            // This instance is what every exit path returns, including the two early returns, so
            // any default set by its constructor is the fallback for every field this method does
            // not manage to overwrite.
            SchedulerRepo_Configuration application_scheduler_config = new() { };
            // Every version group below is filled in place through this one instance. The nested
            // group objects are expected to exist already after construction, because no group
            // object is created anywhere in this method.
            VersionNumbers version_numbers = new() { };
            // Attached before anything is read so that the early returns, which leave before the
            // final assignment, still hand back a configuration whose VersionNumbers is not null.
            application_scheduler_config.VersionNumbers = version_numbers;

            // Covers opening, reading and parsing the file, and any TryGetProperty call made on an
            // element that is not a JSON object. For example, with "UIVersion": [1,2],
            // TryGetProperty throws InvalidOperationException. Control then jumps to the alert,
            // and groups after the failing one are never read, while fields already copied keep
            // their values.
            try
            {
                // When no file exists, nothing is read and no message is shown. The caller gets
                // the pure defaults, which is the normal first-run path.
                if (File.Exists(Helper_ApplicationPathHandler.GET_Path_AppRoamingSchedulerConfigurationFileName()))
                {
                    // Opened read-only, but without FileShare specified, so a file held open for
                    // writing elsewhere can make this throw IOException, which lands in the outer
                    // catch.
                    FileStream fs = new(Helper_ApplicationPathHandler.GET_Path_AppRoamingSchedulerConfigurationFileName(), FileMode.Open, FileAccess.Read);
                    // Encoding.UTF8 with StreamReader's default BOM detection means a leading
                    // UTF-8 byte order mark is consumed and never reaches the JSON parser.
                    StreamReader sr = new(fs, Encoding.UTF8);

                    // Trim removes surrounding whitespace but not NUL characters, because '\0' is
                    // not whitespace. The Replace then deletes every NUL anywhere in the text. For
                    // example, "{...}\0\0\0" becomes "{...}", which JsonDocument.Parse accepts,
                    // whereas the raw text would make Parse throw. An empty or all-NUL file ends
                    // up as "", and Parse throws on that, which leads to the alert.
                    string JSONString = sr.ReadToEnd().Trim().Replace("\0", "");
                    // The whole content is already in JSONString, so both streams can be closed
                    // before parsing begins.
                    sr.Close();
                    fs.Close();

                    // Parse throws JsonException on malformed text. It also throws when the root
                    // is valid JSON but not an object, such as "[]", because the TryGetProperty
                    // below only works on objects. Both cases end in the outer catch before any
                    // field has been set.
                    var jsonDocument_RootElement = JsonDocument.Parse(JSONString).RootElement;
                    // Property names are matched case-sensitively, so "configuration" is treated
                    // as missing. If a name appears twice in the same object, the last occurrence
                    // is the one found.
                    if (!jsonDocument_RootElement.TryGetProperty("Configuration", out JsonElement jsonDocument_Configuration))
                    {
                        Console.WriteLine("Error in retrieving Configuration JSON element");
                        // Returning here skips every later section, including the date-time
                        // fields, even though those live under Configuration rather than
                        // VersionNumbers.
                        return application_scheduler_config;
                    }

                    // Without VersionNumbers, the whole file is treated as unusable: the date-time
                    // fields that follow are not read either.
                    if (!jsonDocument_Configuration.TryGetProperty("VersionNumbers", out JsonElement jsonDocument_Configuration_VersionNumbers))
                    {
                        Console.WriteLine("Error in retrieving VersionNumbers JSON element");
                        return application_scheduler_config;
                    }

                    // UIVersion
                    if (!jsonDocument_Configuration_VersionNumbers.TryGetProperty("UIVersion", out JsonElement jsonDocument_Configuration_VersionNumbers_UIVersion))
                    { Console.WriteLine("Error in retrieving UIVersion JSON element"); }
                    else
                    {
                        // Each of the seven groups follows the same pattern. A missing group only
                        // logs and moves on to the next group. Inside a group, each of the four
                        // parts is looked up and converted independently, so one bad part does not
                        // stop the remaining parts or groups from loading.
                        if (jsonDocument_Configuration_VersionNumbers_UIVersion.TryGetProperty("Major", out JsonElement jsonDocument_Configuration_VersionNumbers_UIVersion_Major))
                        {
                            // GetInt32 throws InvalidOperationException when the value is not a
                            // JSON number, as with "Major": "2", and FormatException when the
                            // number does not fit an Int32, as with 3.5 or 4294967296. Either
                            // exception is swallowed here, so the field keeps its default value.
                            try { version_numbers.UIVersion.Major = jsonDocument_Configuration_VersionNumbers_UIVersion_Major.GetInt32(); }
                            catch { Console.WriteLine("UIVersion Major not found. Use default value."); }
                        }
                        else { Console.WriteLine("Error in retrieving \"UIVersion Major\" JSON element"); }

                        // Same lookup-then-convert step as Major. A missing Minor and an
                        // unconvertible Minor produce different console messages, but both leave
                        // the default in place.
                        if (jsonDocument_Configuration_VersionNumbers_UIVersion.TryGetProperty("Minor", out JsonElement jsonDocument_Configuration_VersionNumbers_UIVersion_Minor))
                        {
                            try { version_numbers.UIVersion.Minor = jsonDocument_Configuration_VersionNumbers_UIVersion_Minor.GetInt32(); }
                            catch { Console.WriteLine("UIVersion Minor not found. Use default value."); }
                        }
                        else { Console.WriteLine("Error in retrieving \"UIVersion Minor\" JSON element"); }

                        if (jsonDocument_Configuration_VersionNumbers_UIVersion.TryGetProperty("Build", out JsonElement jsonDocument_Configuration_VersionNumbers_UIVersion_Build))
                        {
                            try { version_numbers.UIVersion.Build = jsonDocument_Configuration_VersionNumbers_UIVersion_Build.GetInt32(); }
                            catch { Console.WriteLine("UIVersion Build not found. Use default value."); }
                        }
                        else { Console.WriteLine("Error in retrieving \"UIVersion Build\" JSON element"); }

                        if (jsonDocument_Configuration_VersionNumbers_UIVersion.TryGetProperty("Revision", out JsonElement jsonDocument_Configuration_VersionNumbers_UIVersion_Revision))
                        {
                            try { version_numbers.UIVersion.Revision = jsonDocument_Configuration_VersionNumbers_UIVersion_Revision.GetInt32(); }
                            catch { Console.WriteLine("UIVersion Revision not found. Use default value."); }
                        }
                        else { Console.WriteLine("Error in retrieving \"UIVersion Revision\" JSON element"); }
                    }


                    // FirmwareVersion
                    if (!jsonDocument_Configuration_VersionNumbers.TryGetProperty("FirmwareVersion", out JsonElement jsonDocument_Configuration_VersionNumbers_FirmwareVersion))
                    { Console.WriteLine("Error in retrieving FirmwareVersion JSON element"); }
                    else
                    {
                        // Same per-part handling as the group above, applied to FirmwareVersion. A
                        // failure in an earlier group that reached the outer catch would mean this
                        // block never runs.
                        if (jsonDocument_Configuration_VersionNumbers_FirmwareVersion.TryGetProperty("Major", out JsonElement jsonDocument_Configuration_VersionNumbers_FirmwareVersion_Major))
                        {
                            try { version_numbers.FirmwareVersion.Major = jsonDocument_Configuration_VersionNumbers_FirmwareVersion_Major.GetInt32(); }
                            catch { Console.WriteLine("FirmwareVersion Major not found. Use default value."); }
                        }
                        else { Console.WriteLine("Error in retrieving \"FirmwareVersion Major\" JSON element"); }

                        if (jsonDocument_Configuration_VersionNumbers_FirmwareVersion.TryGetProperty("Minor", out JsonElement jsonDocument_Configuration_VersionNumbers_FirmwareVersion_Minor))
                        {
                            try { version_numbers.FirmwareVersion.Minor = jsonDocument_Configuration_VersionNumbers_FirmwareVersion_Minor.GetInt32(); }
                            catch { Console.WriteLine("FirmwareVersion Minor not found. Use default value."); }
                        }
                        else { Console.WriteLine("Error in retrieving \"FirmwareVersion Minor\" JSON element"); }

                        if (jsonDocument_Configuration_VersionNumbers_FirmwareVersion.TryGetProperty("Build", out JsonElement jsonDocument_Configuration_VersionNumbers_FirmwareVersion_Build))
                        {
                            try { version_numbers.FirmwareVersion.Build = jsonDocument_Configuration_VersionNumbers_FirmwareVersion_Build.GetInt32(); }
                            catch { Console.WriteLine("FirmwareVersion Build not found. Use default value."); }
                        }
                        else { Console.WriteLine("Error in retrieving \"FirmwareVersion Build\" JSON element"); }

                        if (jsonDocument_Configuration_VersionNumbers_FirmwareVersion.TryGetProperty("Revision", out JsonElement jsonDocument_Configuration_VersionNumbers_FirmwareVersion_Revision))
                        {
                            try { version_numbers.FirmwareVersion.Revision = jsonDocument_Configuration_VersionNumbers_FirmwareVersion_Revision.GetInt32(); }
                            catch { Console.WriteLine("FirmwareVersion Revision not found. Use default value."); }
                        }
                        else { Console.WriteLine("Error in retrieving \"FirmwareVersion Revision\" JSON element"); }
                    }


                    // WP4R_WPVOL
                    if (!jsonDocument_Configuration_VersionNumbers.TryGetProperty("WP4R_WPVOL", out JsonElement jsonDocument_Configuration_VersionNumbers_WP4R_WPVOL))
                    { Console.WriteLine("Error in retrieving WP4R_WPVOL JSON element"); }
                    else
                    {
                        // Same per-part handling, applied to WP4R_WPVOL. The property name must
                        // match exactly, underscore included.
                        if (jsonDocument_Configuration_VersionNumbers_WP4R_WPVOL.TryGetProperty("Major", out JsonElement jsonDocument_Configuration_VersionNumbers_WP4R_WPVOL_Major))
                        {
                            try { version_numbers.WP4R_WPVOL.Major = jsonDocument_Configuration_VersionNumbers_WP4R_WPVOL_Major.GetInt32(); }
                            catch { Console.WriteLine("WP4R_WPVOL Major not found. Use default value."); }
                        }
                        else { Console.WriteLine("Error in retrieving \"WP4R_WPVOL Major\" JSON element"); }

                        if (jsonDocument_Configuration_VersionNumbers_WP4R_WPVOL.TryGetProperty("Minor", out JsonElement jsonDocument_Configuration_VersionNumbers_WP4R_WPVOL_Minor))
                        {
                            try { version_numbers.WP4R_WPVOL.Minor = jsonDocument_Configuration_VersionNumbers_WP4R_WPVOL_Minor.GetInt32(); }
                            catch { Console.WriteLine("WP4R_WPVOL Minor not found. Use default value."); }
                        }
                        else { Console.WriteLine("Error in retrieving \"WP4R_WPVOL Minor\" JSON element"); }

                        if (jsonDocument_Configuration_VersionNumbers_WP4R_WPVOL.TryGetProperty("Build", out JsonElement jsonDocument_Configuration_VersionNumbers_WP4R_WPVOL_Build))
                        {
                            try { version_numbers.WP4R_WPVOL.Build = jsonDocument_Configuration_VersionNumbers_WP4R_WPVOL_Build.GetInt32(); }
                            catch { Console.WriteLine("WP4R_WPVOL Build not found. Use default value."); }
                        }
                        else { Console.WriteLine("Error in retrieving \"WP4R_WPVOL Build\" JSON element"); }

                        if (jsonDocument_Configuration_VersionNumbers_WP4R_WPVOL.TryGetProperty("Revision", out JsonElement jsonDocument_Configuration_VersionNumbers_WP4R_WPVOL_Revision))
                        {
                            try { version_numbers.WP4R_WPVOL.Revision = jsonDocument_Configuration_VersionNumbers_WP4R_WPVOL_Revision.GetInt32(); }
                            catch { Console.WriteLine("WP4R_WPVOL Revision not found. Use default value."); }
                        }
                        else { Console.WriteLine("Error in retrieving \"WP4R_WPVOL Revision\" JSON element"); }
                    }


                    // WP10
                    if (!jsonDocument_Configuration_VersionNumbers.TryGetProperty("WP10", out JsonElement jsonDocument_Configuration_VersionNumbers_WP10))
                    { Console.WriteLine("Error in retrieving WP10 JSON element"); }
                    else
                    {
                        // Same per-part handling, applied to WP10.
                        if (jsonDocument_Configuration_VersionNumbers_WP10.TryGetProperty("Major", out JsonElement jsonDocument_Configuration_VersionNumbers_WP10_Major))
                        {
                            try { version_numbers.WP10.Major = jsonDocument_Configuration_VersionNumbers_WP10_Major.GetInt32(); }
                            catch { Console.WriteLine("WP10 Major not found. Use default value."); }
                        }
                        else { Console.WriteLine("Error in retrieving \"WP10 Major\" JSON element"); }

                        if (jsonDocument_Configuration_VersionNumbers_WP10.TryGetProperty("Minor", out JsonElement jsonDocument_Configuration_VersionNumbers_WP10_Minor))
                        {
                            try { version_numbers.WP10.Minor = jsonDocument_Configuration_VersionNumbers_WP10_Minor.GetInt32(); }
                            catch { Console.WriteLine("WP10 Minor not found. Use default value."); }
                        }
                        else { Console.WriteLine("Error in retrieving \"WP10 Minor\" JSON element"); }

                        if (jsonDocument_Configuration_VersionNumbers_WP10.TryGetProperty("Build", out JsonElement jsonDocument_Configuration_VersionNumbers_WP10_Build))
                        {
                            try { version_numbers.WP10.Build = jsonDocument_Configuration_VersionNumbers_WP10_Build.GetInt32(); }
                            catch { Console.WriteLine("WP10 Build not found. Use default value."); }
                        }
                        else { Console.WriteLine("Error in retrieving \"WP10 Build\" JSON element"); }

                        if (jsonDocument_Configuration_VersionNumbers_WP10.TryGetProperty("Revision", out JsonElement jsonDocument_Configuration_VersionNumbers_WP10_Revision))
                        {
                            try { version_numbers.WP10.Revision = jsonDocument_Configuration_VersionNumbers_WP10_Revision.GetInt32(); }
                            catch { Console.WriteLine("WP10 Revision not found. Use default value."); }
                        }
                        else { Console.WriteLine("Error in retrieving \"WP10 Revision\" JSON element"); }
                    }


                    // WPBT
                    if (!jsonDocument_Configuration_VersionNumbers.TryGetProperty("WPBT", out JsonElement jsonDocument_Configuration_VersionNumbers_WPBT))
                    { Console.WriteLine("Error in retrieving WPBT JSON element"); }
                    else
                    {
                        // Same per-part handling, applied to WPBT.
                        if (jsonDocument_Configuration_VersionNumbers_WPBT.TryGetProperty("Major", out JsonElement jsonDocument_Configuration_VersionNumbers_WPBT_Major))
                        {
                            try { version_numbers.WPBT.Major = jsonDocument_Configuration_VersionNumbers_WPBT_Major.GetInt32(); }
                            catch { Console.WriteLine("WPBT Major not found. Use default value."); }
                        }
                        else { Console.WriteLine("Error in retrieving \"WPBT Major\" JSON element"); }

                        if (jsonDocument_Configuration_VersionNumbers_WPBT.TryGetProperty("Minor", out JsonElement jsonDocument_Configuration_VersionNumbers_WPBT_Minor))
                        {
                            try { version_numbers.WPBT.Minor = jsonDocument_Configuration_VersionNumbers_WPBT_Minor.GetInt32(); }
                            catch { Console.WriteLine("WPBT Minor not found. Use default value."); }
                        }
                        else { Console.WriteLine("Error in retrieving \"WPBT Minor\" JSON element"); }

                        if (jsonDocument_Configuration_VersionNumbers_WPBT.TryGetProperty("Build", out JsonElement jsonDocument_Configuration_VersionNumbers_WPBT_Build))
                        {
                            try { version_numbers.WPBT.Build = jsonDocument_Configuration_VersionNumbers_WPBT_Build.GetInt32(); }
                            catch { Console.WriteLine("WPBT Build not found. Use default value."); }
                        }
                        else { Console.WriteLine("Error in retrieving \"WPBT Build\" JSON element"); }

                        if (jsonDocument_Configuration_VersionNumbers_WPBT.TryGetProperty("Revision", out JsonElement jsonDocument_Configuration_VersionNumbers_WPBT_Revision))
                        {
                            try { version_numbers.WPBT.Revision = jsonDocument_Configuration_VersionNumbers_WPBT_Revision.GetInt32(); }
                            catch { Console.WriteLine("WPBT Revision not found. Use default value."); }
                        }
                        else { Console.WriteLine("Error in retrieving \"WPBT Revision\" JSON element"); }
                    }


                    // ZMPS
                    if (!jsonDocument_Configuration_VersionNumbers.TryGetProperty("ZMPS", out JsonElement jsonDocument_Configuration_VersionNumbers_ZMPS))
                    { Console.WriteLine("Error in retrieving ZMPS JSON element"); }
                    else
                    {
                        // Same per-part handling, applied to ZMPS.
                        if (jsonDocument_Configuration_VersionNumbers_ZMPS.TryGetProperty("Major", out JsonElement jsonDocument_Configuration_VersionNumbers_ZMPS_Major))
                        {
                            try { version_numbers.ZMPS.Major = jsonDocument_Configuration_VersionNumbers_ZMPS_Major.GetInt32(); }
                            catch { Console.WriteLine("ZMPS Major not found. Use default value."); }
                        }
                        else { Console.WriteLine("Error in retrieving \"ZMPS Major\" JSON element"); }

                        if (jsonDocument_Configuration_VersionNumbers_ZMPS.TryGetProperty("Minor", out JsonElement jsonDocument_Configuration_VersionNumbers_ZMPS_Minor))
                        {
                            try { version_numbers.ZMPS.Minor = jsonDocument_Configuration_VersionNumbers_ZMPS_Minor.GetInt32(); }
                            catch { Console.WriteLine("ZMPS Minor not found. Use default value."); }
                        }
                        else { Console.WriteLine("Error in retrieving \"ZMPS Minor\" JSON element"); }

                        if (jsonDocument_Configuration_VersionNumbers_ZMPS.TryGetProperty("Build", out JsonElement jsonDocument_Configuration_VersionNumbers_ZMPS_Build))
                        {
                            try { version_numbers.ZMPS.Build = jsonDocument_Configuration_VersionNumbers_ZMPS_Build.GetInt32(); }
                            catch { Console.WriteLine("ZMPS Build not found. Use default value."); }
                        }
                        else { Console.WriteLine("Error in retrieving \"ZMPS Build\" JSON element"); }

                        if (jsonDocument_Configuration_VersionNumbers_ZMPS.TryGetProperty("Revision", out JsonElement jsonDocument_Configuration_VersionNumbers_ZMPS_Revision))
                        {
                            try { version_numbers.ZMPS.Revision = jsonDocument_Configuration_VersionNumbers_ZMPS_Revision.GetInt32(); }
                            catch { Console.WriteLine("ZMPS Revision not found. Use default value."); }
                        }
                        else { Console.WriteLine("Error in retrieving \"ZMPS Revision\" JSON element"); }
                    }


                    // ISCP
                    if (!jsonDocument_Configuration_VersionNumbers.TryGetProperty("ISCP", out JsonElement jsonDocument_Configuration_VersionNumbers_ISCP))
                    { Console.WriteLine("Error in retrieving ISCP JSON element"); }
                    else
                    {
                        // Same per-part handling, applied to ISCP, the last of the seven groups
                        // read from VersionNumbers.
                        if (jsonDocument_Configuration_VersionNumbers_ISCP.TryGetProperty("Major", out JsonElement jsonDocument_Configuration_VersionNumbers_ISCP_Major))
                        {
                            try { version_numbers.ISCP.Major = jsonDocument_Configuration_VersionNumbers_ISCP_Major.GetInt32(); }
                            catch { Console.WriteLine("ISCP Major not found. Use default value."); }
                        }
                        else { Console.WriteLine("Error in retrieving \"ISCP Major\" JSON element"); }

                        if (jsonDocument_Configuration_VersionNumbers_ISCP.TryGetProperty("Minor", out JsonElement jsonDocument_Configuration_VersionNumbers_ISCP_Minor))
                        {
                            try { version_numbers.ISCP.Minor = jsonDocument_Configuration_VersionNumbers_ISCP_Minor.GetInt32(); }
                            catch { Console.WriteLine("ISCP Minor not found. Use default value."); }
                        }
                        else { Console.WriteLine("Error in retrieving \"ISCP Minor\" JSON element"); }

                        if (jsonDocument_Configuration_VersionNumbers_ISCP.TryGetProperty("Build", out JsonElement jsonDocument_Configuration_VersionNumbers_ISCP_Build))
                        {
                            try { version_numbers.ISCP.Build = jsonDocument_Configuration_VersionNumbers_ISCP_Build.GetInt32(); }
                            catch { Console.WriteLine("ISCP Build not found. Use default value."); }
                        }
                        else { Console.WriteLine("Error in retrieving \"ISCP Build\" JSON element"); }

                        if (jsonDocument_Configuration_VersionNumbers_ISCP.TryGetProperty("Revision", out JsonElement jsonDocument_Configuration_VersionNumbers_ISCP_Revision))
                        {
                            try { version_numbers.ISCP.Revision = jsonDocument_Configuration_VersionNumbers_ISCP_Revision.GetInt32(); }
                            catch { Console.WriteLine("ISCP Revision not found. Use default value."); }
                        }
                        else { Console.WriteLine("Error in retrieving \"ISCP Revision\" JSON element"); }
                    }


                    // DateTime Ticks
                    if (jsonDocument_Configuration.TryGetProperty("DateTime_Ticks_Local", out JsonElement jsonDocument_Configuration_DateTime_Ticks_Local))
                    {
                        // Read as a raw 64-bit integer, with no conversion to DateTime and no
                        // range check. GetInt64 throws on a string such as "638000000000000000" or
                        // on a fractional number, and the catch then keeps the default value.
                        // Unlike the version groups, these five fields sit directly under
                        // Configuration, and a missing one is reported as a field the file format
                        // does not contain yet.
                        try { application_scheduler_config.DateTime_Ticks_Local = jsonDocument_Configuration_DateTime_Ticks_Local.GetInt64(); }
                        catch { Console.WriteLine("DateTime_Ticks_Local not found. Use default value."); }
                    }
                    else { Console.WriteLine("Error in retrieving \"DateTime_Ticks_Local\" JSON element as it does not exist yet in this configuration version."); }

                    // Handled independently of the local value, so a file can supply one of the
                    // two tick counts without the other.
                    if (jsonDocument_Configuration.TryGetProperty("DateTime_Ticks_UTC", out JsonElement jsonDocument_Configuration_DateTime_Ticks_UTC))
                    {
                        try { application_scheduler_config.DateTime_Ticks_UTC = jsonDocument_Configuration_DateTime_Ticks_UTC.GetInt64(); }
                        catch { Console.WriteLine("DateTime_Ticks_UTC not found. Use default value."); }
                    }
                    else { Console.WriteLine("Error in retrieving \"DateTime_Ticks_UTC\" JSON element as it does not exist yet in this configuration version."); }

                    // Same 64-bit read as the other tick values. No consistency with the local or
                    // UTC ticks is checked here.
                    if (jsonDocument_Configuration.TryGetProperty("DateTime_Ticks_Firmware", out JsonElement jsonDocument_Configuration_DateTime_Ticks_Firmware))
                    {
                        try { application_scheduler_config.DateTime_Ticks_Firmware = jsonDocument_Configuration_DateTime_Ticks_Firmware.GetInt64(); }
                        catch { Console.WriteLine("DateTime_Ticks_Firmware not found. Use default value."); }
                    }
                    else { Console.WriteLine("Error in retrieving \"DateTime_Ticks_Firmware\" JSON element as it does not exist yet in this configuration version."); }

                    if (jsonDocument_Configuration.TryGetProperty("DateTime_IsDaylightSavingLocal", out JsonElement jsonDocument_Configuration_DateTime_IsDaylightSavingLocal))
                    {
                        // GetBoolean accepts only JSON true or false. A value such as "true" in
                        // quotes, or 1, throws InvalidOperationException, and the default is kept.
                        try { application_scheduler_config.DateTime_IsDaylightSavingLocal = jsonDocument_Configuration_DateTime_IsDaylightSavingLocal.GetBoolean(); }
                        catch { Console.WriteLine("DateTime_IsDaylightSavingLocal not found. Use default value."); }
                    }
                    else { Console.WriteLine("Error in retrieving \"DateTime_IsDaylightSavingLocal\" JSON element as it does not exist yet in this configuration version."); }

                    if (jsonDocument_Configuration.TryGetProperty("DateTime_IsDaylightSavingUtc", out JsonElement jsonDocument_Configuration_DateTime_IsDaylightSavingUtc))
                    {
                        // Last field read. After it, control falls through to the common
                        // assignment and return, the same as when the file does not exist.
                        try { application_scheduler_config.DateTime_IsDaylightSavingUtc = jsonDocument_Configuration_DateTime_IsDaylightSavingUtc.GetBoolean(); }
                        catch { Console.WriteLine("DateTime_IsDaylightSavingUtc not found. Use default value."); }
                    }
                    else { Console.WriteLine("Error in retrieving \"DateTime_IsDaylightSavingUtc\" JSON element as it does not exist yet in this configuration version."); }
                }
            }
            catch
            {
                // Reached only for exceptions not caught by the per-value handlers, such as I/O
                // errors, malformed JSON, or a non-object element where an object is expected. The
                // alert is shown through the main-window helper with a single Continue button, and
                // the method then carries on to return normally. Fields read before the exception
                // keep the values taken from the file.
                MainWindowHelper.Helper_Popup_ShowAlertMessage("There was an issue during parsing the Scheduler Configuration JSON file. It has been defaulted successfully.", "Error", PromptAlertWindowButtonEnum.Continue);
            }

            // The same instance was attached at the start, so every path that reaches this point
            // returns a configuration linked to version_numbers.
            application_scheduler_config.VersionNumbers = version_numbers;

            // The same object comes back whether the file was missing, partly valid or fully
            // valid. Nothing in the result marks which of those cases happened.
            return application_scheduler_config;
        }
    }
}
