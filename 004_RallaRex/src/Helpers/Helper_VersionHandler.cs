/*
 * Reads version triples from a connected device and from the firmware files installed with the
 * application, compares them, and runs either a full disk-image update with configuration backup
 * and restore or a per-accessory image replacement. VersionController_PerformVersionCheckAndAction
 * drives this: it fills two VersionNumbers records through the device and installation parsers,
 * checks them against the static compatibility table, prompts the user and picks the path. Device
 * access goes through the application's main window, whose command, connect and progress methods
 * are called directly. A Major of -1 marks an image as not found, and the static info window
 * carries progress text for both update routines.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.IO.Compression;
using System.IO.Ports;
using System.Linq;
using System.Management;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using RallaRex.Helpers;
using RallaRex.Properties;
using static RallaRex.Repository.RepoConfig;

namespace RallaRex.Helpers
{
    /// <summary>
    /// Only the static members carry behaviour, and the empty public constructor adds none. Two
    /// pieces of state are shared across calls: the info window that both update routines print to,
    /// and the compatibility table. Both are set up when the type is first used and then live for
    /// the rest of the process.
    /// </summary>
    public class Helper_VersionHandler
    {
        public Helper_VersionHandler()
        {
        }

        /// <summary>
        /// Fills the ref record from the connected device. It returns an empty string on success,
        /// or a message starting with ERROR: at the first failure. Each field is written as soon as
        /// it parses, so a failure leaves the record partly filled. The steps run in a fixed order:
        /// the main firmware triple from a single-line reply, an early success return for major 1,
        /// the UI triple from the master list, and then a console listing of D:/fw parsed into
        /// accessory triples. Any exception becomes an ERROR string in the catch.
        /// </summary>
        public static string VersionController_GetVersionNumbersFromExistingZonemix(ref Repository.RepoConfig.VersionNumbers versionNumbersWithinExistingZoneMix)
        {
            // Holds the most recent console reply. The drive and cd replies are only tested for
            // emptiness; only the dir reply is actually parsed.
            string consoleReply = "";
            new List<string>();
            string result;
            try
            {
                // get the current firmware version
                string[] firmwareVersionParts = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ReturnSingleLineReply("get device version app").ToLower().Replace("reply device version app", "").Replace("\"", "").Replace("[", "").Replace("]", "").Replace(",", ".").Trim().Split(new char[]
                {
                    '.'
                });

                // Before splitting, the reply is lower-cased and the echoed prefix, quotes and
                // brackets are removed, and commas become dots. A reply such as reply device
                // version app ["2","3","4"] therefore yields the parts 2, 3 and 4. Each part must
                // parse as an int. The first part that does not parse ends the call with a message
                // naming major, minor or build.
                if (int.TryParse(firmwareVersionParts[0], out var firmwareMajor))
                {
                    versionNumbersWithinExistingZoneMix.FirmwareVersion.Major = firmwareMajor;
                }
                else
                {
                    result = "ERROR: Failed in parsing Zonemix firmware major version";
                    return result;
                }
                // A reply with only one part has no index 1. Reading it throws an
                // IndexOutOfRangeException, which lands in the catch below and produces the
                // general failure text instead of the minor-version message here.
                if (int.TryParse(firmwareVersionParts[1], out var firmwareMinor))
                {
                    versionNumbersWithinExistingZoneMix.FirmwareVersion.Minor = firmwareMinor;
                }
                else
                {
                    result = "ERROR: Failed in parsing Zonemix firmware minor version";
                    return result;
                }
                if (int.TryParse(firmwareVersionParts[2], out var firmwareBuild))
                {
                    versionNumbersWithinExistingZoneMix.FirmwareVersion.Build = firmwareBuild;
                }
                else
                {
                    result = "ERROR: Failed in parsing Zonemix firmware build version";
                    return result;
                }

                // return empty string if version does not support retrieving accessory firmware version
                if (versionNumbersWithinExistingZoneMix.FirmwareVersion.Major == 1)
                {
                    // A major of 1 returns success with only the firmware triple set. The UI and
                    // accessory fields keep whatever the caller's record held, and the version
                    // check branches on major 1 itself instead of reading those fields.
                    result = string.Empty;
                    return result;
                }

                // Becomes true only when a table entry has the same major, minor and build. The
                // loop stops at the first such entry, so if two rows shared one firmware triple,
                // the earlier row's UI triple would be the one taken.
                bool isFirmwareInMasterList = false;

                // search against master list with firmware versions retrieved
                foreach (RallaRex.Repository.RepoConfig.VersionNumbers masterListEntry in Helper_VersionHandler.versionNumbers_MasterList)
                {
                    if (versionNumbersWithinExistingZoneMix.FirmwareVersion.Major == masterListEntry.FirmwareVersion.Major && versionNumbersWithinExistingZoneMix.FirmwareVersion.Minor == masterListEntry.FirmwareVersion.Minor && versionNumbersWithinExistingZoneMix.FirmwareVersion.Build == masterListEntry.FirmwareVersion.Build)
                    {
                        // Copies the UI triple that the table pairs with this firmware. The
                        // version check later quotes it as the software version this firmware
                        // works with. This happens before the accessory scan, so it is already
                        // filled when any later step fails.
                        versionNumbersWithinExistingZoneMix.UIVersion.Major = masterListEntry.UIVersion.Major;
                        versionNumbersWithinExistingZoneMix.UIVersion.Minor = masterListEntry.UIVersion.Minor;
                        versionNumbersWithinExistingZoneMix.UIVersion.Build = masterListEntry.UIVersion.Build;
                        isFirmwareInMasterList = true;
                        break;
                    }
                }
                // exit as this firmware is not in the compatibility table
                if (!isFirmwareInMasterList)
                {
                    // The version check searches the error text for Cannot find the compatible
                    // UIVersion. Rewording this message would change which prompt the user sees
                    // and whether a forced update can still proceed.
                    result = "ERROR: Cannot find the compatible UIVersion from the existing Zonemix Firmware";
                    return result;
                }

                // get the accessory firmware versions
                if ((consoleReply = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_Console("fs D:")) == string.Empty)
                {
                    // Only an empty reply counts as failure; a non-empty reply of any content lets
                    // the next command run. The drive, cd and dir commands run in this order so
                    // that the listing comes from D:/fw.
                    result = "ERROR: Failed to access D: to get version number";
                    return result;
                }

                // change to the firmware folder
                if ((consoleReply = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_Console("fs cd D:/fw")) == string.Empty)
                {
                    // Each of the three access failure texts contains Failed to access. The
                    // version check groups that substring with accessory parse errors and shows
                    // the prompt offering to match the firmware to this software.
                    result = "ERROR: Failed to access firmware folder";
                    return result;
                }

                // get the directory items
                if ((consoleReply = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_Console("fs dir")) == string.Empty)
                {
                    result = "ERROR: Failed to access firmware folder contents";
                    return result;
                }

                // The listing is split on CRLF, and each resulting line is tested on its own. A
                // line is used only if it contains .bin in any letter case, so directory entries
                // and summary lines without that text are skipped.
                string[] firmwareFolderLines = Regex.Split(consoleReply, "\r\n");
                if (firmwareFolderLines.Length > 0)
                {
                    foreach (string firmwareFolderLine in firmwareFolderLines)
                    {
                        if (firmwareFolderLine.ToLower().Contains(".bin"))
                        {
                            // Each accessory branch strips <DIR>, the .BIN extension and its
                            // RELEASE_V prefix, then turns underscores into dots. A line
                            // WP4R_RELEASE_V1_2_3.bin becomes 1.2.3 and fills WP4R_WPVOL. Any
                            // other text left on the line, before the prefix or after the
                            // extension, stays in the first or last part and makes int.TryParse
                            // fail.
                            if (firmwareFolderLine.ToUpper().Contains("WP4R_RELEASE"))
                            {
                                string[] wp4rVersionParts = firmwareFolderLine.ToUpper().Replace("<DIR>", "").Replace(".BIN", "").Replace("WP4R_RELEASE_V", "").Replace("_", ".").Trim().Split(new char[]
                                {
                                    '.'
                                });

                                // The loop keeps going after a match. If two listing lines both
                                // carry this prefix, the later line's values overwrite the earlier
                                // ones; they are not compared.
                                if (int.TryParse(wp4rVersionParts[0], out var wp4rMajor))
                                {
                                    versionNumbersWithinExistingZoneMix.WP4R_WPVOL.Major = wp4rMajor;
                                }
                                else
                                {
                                    result = "ERROR: Failed in parsing WP4R/WPVOL firmware major version from Zonemix";
                                    return result;
                                }
                                // Upper-casing happens before the prefix is removed, so a
                                // lower-case name on the device still matches the upper-case
                                // prefix text.
                                if (int.TryParse(wp4rVersionParts[1], out var wp4rMinor))
                                {
                                    versionNumbersWithinExistingZoneMix.WP4R_WPVOL.Minor = wp4rMinor;
                                }
                                else
                                {
                                    result = "ERROR: Failed in parsing WP4R/WPVOL firmware minor version from Zonemix";
                                    return result;
                                }
                                if (int.TryParse(wp4rVersionParts[2], out var wp4rBuild))
                                {
                                    versionNumbersWithinExistingZoneMix.WP4R_WPVOL.Build = wp4rBuild;
                                }
                                else
                                {
                                    result = "ERROR: Failed in parsing WP4R/WPVOL firmware build version from Zonemix";
                                    return result;
                                }
                            }
                            else if (firmwareFolderLine.ToUpper().Contains("WP10_RELEASE"))
                            {
                                // WP10 images are parsed with the same rules into WP10. Messages
                                // from this branch contain WP10, which the version check groups
                                // with the WP4R and WPBT failures for its prompt choice.
                                string[] wp10VersionParts = firmwareFolderLine.ToUpper().Replace("<DIR>", "").Replace(".BIN", "").Replace("WP10_RELEASE_V", "").Replace("_", ".").Trim().Split(new char[]
                                {
                                    '.'
                                });

                                // The 1_2_3 style suffix yields three parts. A suffix of only two
                                // numbers makes index 2 throw, and the catch turns that into the
                                // general failure message.
                                if (int.TryParse(wp10VersionParts[0], out var wp10Major))
                                {
                                    versionNumbersWithinExistingZoneMix.WP10.Major = wp10Major;
                                }
                                else
                                {
                                    result = "ERROR: Failed in parsing WP10 firmware major version from Zonemix";
                                    return result;
                                }
                                if (int.TryParse(wp10VersionParts[1], out var wp10Minor))
                                {
                                    versionNumbersWithinExistingZoneMix.WP10.Minor = wp10Minor;
                                }
                                else
                                {
                                    result = "ERROR: Failed in parsing WP10 firmware minor version from Zonemix";
                                    return result;
                                }
                                if (int.TryParse(wp10VersionParts[2], out var wp10Build))
                                {
                                    versionNumbersWithinExistingZoneMix.WP10.Build = wp10Build;
                                }
                                else
                                {
                                    result = "ERROR: Failed in parsing WP10 firmware build version from Zonemix";
                                    return result;
                                }
                            }
                            else if (firmwareFolderLine.ToUpper().Contains("WPBT_RELEASE"))
                            {
                                // WPBT images fill WPBT. The WPBT_EU branch below has its own
                                // prefix, and WPBT_RELEASE is not a substring of WPBT_EU_RELEASE,
                                // so the two branches never take each other's lines.
                                string[] wpbtVersionParts = firmwareFolderLine.ToUpper().Replace("<DIR>", "").Replace(".BIN", "").Replace("WPBT_RELEASE_V", "").Replace("_", ".").Trim().Split(new char[]
                                {
                                    '.'
                                });

                                // A WPBT message contains WPBT. The version check tests the error
                                // text for that substring, so failures here and in the WPBT_EU
                                // branch lead to the same prompt.
                                if (int.TryParse(wpbtVersionParts[0], out var wpbtMajor))
                                {
                                    versionNumbersWithinExistingZoneMix.WPBT.Major = wpbtMajor;
                                }
                                else
                                {
                                    result = "ERROR: Failed in parsing WPBT firmware major version from Zonemix";
                                    return result;
                                }
                                if (int.TryParse(wpbtVersionParts[1], out var wpbtMinor))
                                {
                                    versionNumbersWithinExistingZoneMix.WPBT.Minor = wpbtMinor;
                                }
                                else
                                {
                                    result = "ERROR: Failed in parsing WPBT firmware minor version from Zonemix";
                                    return result;
                                }
                                if (int.TryParse(wpbtVersionParts[2], out var wpbtBuild))
                                {
                                    versionNumbersWithinExistingZoneMix.WPBT.Build = wpbtBuild;
                                }
                                else
                                {
                                    result = "ERROR: Failed in parsing WPBT firmware build version from Zonemix";
                                    return result;
                                }
                            }
                            else if (firmwareFolderLine.ToUpper().Contains("ZMPS_RELEASE"))
                            {
                                // ZMPS_RELEASE and PAGINGSTATION_RELEASE images both write the
                                // ZMPS field. When both appear in the listing, the one listed
                                // later decides the stored triple.
                                string[] zmpsVersionParts = firmwareFolderLine.ToUpper().Replace("<DIR>", "").Replace(".BIN", "").Replace("ZMPS_RELEASE_V", "").Replace("_", ".").Trim().Split(new char[]
                                {
                                    '.'
                                });

                                // Messages in this branch contain ZMPS, which the version check
                                // tests after the WP4R, WPVOL, WP10 and WPBT names. That leads to
                                // the prompt saying the software is newer than the device
                                // firmware.
                                if (int.TryParse(zmpsVersionParts[0], out var zmpsMajor))
                                {
                                    versionNumbersWithinExistingZoneMix.ZMPS.Major = zmpsMajor;
                                }
                                else
                                {
                                    result = "ERROR: Failed in parsing ZMPS firmware major version from Zonemix";
                                    return result;
                                }
                                if (int.TryParse(zmpsVersionParts[1], out var zmpsMinor))
                                {
                                    versionNumbersWithinExistingZoneMix.ZMPS.Minor = zmpsMinor;
                                }
                                else
                                {
                                    result = "ERROR: Failed in parsing ZMPS firmware minor version from Zonemix";
                                    return result;
                                }
                                if (int.TryParse(zmpsVersionParts[2], out var zmpsBuild))
                                {
                                    versionNumbersWithinExistingZoneMix.ZMPS.Build = zmpsBuild;
                                }
                                else
                                {
                                    result = "ERROR: Failed in parsing ZMPS firmware build version from Zonemix";
                                    return result;
                                }
                            }
                            else if (firmwareFolderLine.ToUpper().Contains("PAGINGSTATION_RELEASE"))
                            {
                                // A PAGINGSTATION image is stored in ZMPS rather than in a field
                                // of its own. Its messages contain PAGINGSTATION, which the
                                // version check routes to the same prompt as ZMPS failures.
                                string[] pagingStationVersionParts = firmwareFolderLine.ToUpper().Replace("<DIR>", "").Replace(".BIN", "").Replace("PAGINGSTATION_RELEASE_V", "").Replace("_", ".").Trim().Split(new char[]
                                {
                                    '.'
                                });

                                // For example, PAGINGSTATION_RELEASE_V1_4_2.bin gives 1, 4 and 2
                                // in ZMPS.
                                if (int.TryParse(pagingStationVersionParts[0], out var pagingStationMajor))
                                {
                                    versionNumbersWithinExistingZoneMix.ZMPS.Major = pagingStationMajor;
                                }
                                else
                                {
                                    result = "ERROR: Failed in parsing PAGINGSTATION firmware major version from Zonemix";
                                    return result;
                                }
                                if (int.TryParse(pagingStationVersionParts[1], out var pagingStationMinor))
                                {
                                    versionNumbersWithinExistingZoneMix.ZMPS.Minor = pagingStationMinor;
                                }
                                else
                                {
                                    result = "ERROR: Failed in parsing PAGINGSTATION firmware minor version from Zonemix";
                                    return result;
                                }
                                if (int.TryParse(pagingStationVersionParts[2], out var pagingStationBuild))
                                {
                                    versionNumbersWithinExistingZoneMix.ZMPS.Build = pagingStationBuild;
                                }
                                else
                                {
                                    result = "ERROR: Failed in parsing PAGINGSTATION firmware build version from Zonemix";
                                    return result;
                                }
                            }
                            else if (firmwareFolderLine.ToUpper().Contains("ISCP_RELEASE"))
                            {
                                // ISCP is parsed like the others but is not in the required set
                                // tested after the loop. A listing with no ISCP image still
                                // succeeds, and ISCP keeps the value the caller's record started
                                // with.
                                string[] iscpVersionParts = firmwareFolderLine.ToUpper().Replace("<DIR>", "").Replace(".BIN", "").Replace("ISCP_RELEASE_V", "").Replace("_", ".").Trim().Split(new char[]
                                {
                                    '.'
                                });

                                // An ISCP parse failure returns a message containing ISCP. None of
                                // the version check's substring tests match that text, so the user
                                // gets the generic update prompt with this text appended.
                                if (int.TryParse(iscpVersionParts[0], out var iscpMajor))
                                {
                                    versionNumbersWithinExistingZoneMix.ISCP.Major = iscpMajor;
                                }
                                else
                                {
                                    result = "ERROR: Failed in parsing ISCP firmware major version from Zonemix";
                                    return result;
                                }
                                if (int.TryParse(iscpVersionParts[1], out var iscpMinor))
                                {
                                    versionNumbersWithinExistingZoneMix.ISCP.Minor = iscpMinor;
                                }
                                else
                                {
                                    result = "ERROR: Failed in parsing ISCP firmware minor version from Zonemix";
                                    return result;
                                }
                                if (int.TryParse(iscpVersionParts[2], out var iscpBuild))
                                {
                                    versionNumbersWithinExistingZoneMix.ISCP.Build = iscpBuild;
                                }
                                else
                                {
                                    result = "ERROR: Failed in parsing ISCP firmware build version from Zonemix";
                                    return result;
                                }
                            }
                            else if (firmwareFolderLine.ToUpper().Contains("WP4X_RELEASE"))
                            {
                                // A WP4X image fills the WP4S_WP4S_EU_WP4M_WP4M_EU field. The
                                // error texts name that field, which contains none of the
                                // substrings the version check looks for, so a failure here also
                                // gets the generic prompt.
                                string[] wp4xVersionParts = firmwareFolderLine.ToUpper().Replace("<DIR>", "").Replace(".BIN", "").Replace("WP4X_RELEASE_V", "").Replace("_", ".").Trim().Split(new char[]
                                {
                                    '.'
                                });
                                // This is the only branch without a blank line before its first
                                // TryParse. The parsing is the same as in the branches before it.
                                if (int.TryParse(wp4xVersionParts[0], out var wp4xMajor))
                                {
                                    versionNumbersWithinExistingZoneMix.WP4S_WP4S_EU_WP4M_WP4M_EU.Major = wp4xMajor;
                                }
                                else
                                {
                                    result = "ERROR: Failed in parsing WP4S_WP4S_EU_WP4M_WP4M_EU firmware major version from Zonemix";
                                    return result;
                                }
                                if (int.TryParse(wp4xVersionParts[1], out var wp4xMinor))
                                {
                                    versionNumbersWithinExistingZoneMix.WP4S_WP4S_EU_WP4M_WP4M_EU.Minor = wp4xMinor;
                                }
                                else
                                {
                                    result = "ERROR: Failed in parsing WP4S_WP4S_EU_WP4M_WP4M_EU firmware minor version from Zonemix";
                                    return result;
                                }
                                if (int.TryParse(wp4xVersionParts[2], out var wp4xBuild))
                                {
                                    versionNumbersWithinExistingZoneMix.WP4S_WP4S_EU_WP4M_WP4M_EU.Build = wp4xBuild;
                                }
                                else
                                {
                                    result = "ERROR: Failed in parsing WP4S_WP4S_EU_WP4M_WP4M_EU firmware build version from Zonemix";
                                    return result;
                                }
                            }
                            else if (firmwareFolderLine.ToUpper().Contains("WPXR_EU_RELEASE"))
                            {
                                // A WPXR_EU image fills WP4R_WPVOL_EU. The messages say WP4R_EU,
                                // and the version check's WP4R substring test matches them.
                                string[] wpxrEuVersionParts = firmwareFolderLine.ToUpper().Replace("<DIR>", "").Replace(".BIN", "").Replace("WPXR_EU_RELEASE_V", "").Replace("_", ".").Trim().Split(new char[]
                                {
                                    '.'
                                });

                                // With WPXR_EU_RELEASE_V2_0_1.bin, removing the prefix leaves
                                // 2_0_1, which becomes the triple 2.0.1.
                                if (int.TryParse(wpxrEuVersionParts[0], out var wpxrEuMajor))
                                {
                                    versionNumbersWithinExistingZoneMix.WP4R_WPVOL_EU.Major = wpxrEuMajor;
                                }
                                else
                                {
                                    result = "ERROR: Failed in parsing WP4R_EU firmware major version from Zonemix";
                                    return result;
                                }
                                if (int.TryParse(wpxrEuVersionParts[1], out var wpxrEuMinor))
                                {
                                    versionNumbersWithinExistingZoneMix.WP4R_WPVOL_EU.Minor = wpxrEuMinor;
                                }
                                else
                                {
                                    result = "ERROR: Failed in parsing WP4R_EU firmware minor version from Zonemix";
                                    return result;
                                }
                                if (int.TryParse(wpxrEuVersionParts[2], out var wpxrEuBuild))
                                {
                                    versionNumbersWithinExistingZoneMix.WP4R_WPVOL_EU.Build = wpxrEuBuild;
                                }
                                else
                                {
                                    result = "ERROR: Failed in parsing WP4R_EU firmware build version from Zonemix";
                                    return result;
                                }
                            }
                            else if (firmwareFolderLine.ToUpper().Contains("WPBT_EU_RELEASE"))
                            {
                                // WPBT_EU images fill WPBT_EU. It is checked after the WPBT
                                // branch, but because the prefixes do not overlap, the order of
                                // these two branches does not change which one matches.
                                string[] wpbtEuVersionParts = firmwareFolderLine.ToUpper().Replace("<DIR>", "").Replace(".BIN", "").Replace("WPBT_EU_RELEASE_V", "").Replace("_", ".").Trim().Split(new char[]
                                {
                                    '.'
                                });

                                if (int.TryParse(wpbtEuVersionParts[0], out var wpbtEuMajor))
                                {
                                    versionNumbersWithinExistingZoneMix.WPBT_EU.Major = wpbtEuMajor;
                                }
                                else
                                {
                                    result = "ERROR: Failed in parsing WPBT_EU firmware major version from Zonemix";
                                    return result;
                                }
                                if (int.TryParse(wpbtEuVersionParts[1], out var wpbtEuMinor))
                                {
                                    versionNumbersWithinExistingZoneMix.WPBT_EU.Minor = wpbtEuMinor;
                                }
                                else
                                {
                                    result = "ERROR: Failed in parsing WPBT_EU firmware minor version from Zonemix";
                                    return result;
                                }
                                if (int.TryParse(wpbtEuVersionParts[2], out var wpbtEuBuild))
                                {
                                    versionNumbersWithinExistingZoneMix.WPBT_EU.Build = wpbtEuBuild;
                                }
                                else
                                {
                                    result = "ERROR: Failed in parsing WPBT_EU firmware build version from Zonemix";
                                    return result;
                                }
                            }
                        }
                    }
                    // These tests treat a Major still at -1 as an image that was never found. They
                    // run in a fixed order, so when several images are missing only the first one
                    // in this order is reported. ISCP is the one parsed image that is not required
                    // here.
                    if (versionNumbersWithinExistingZoneMix.WP4R_WPVOL.Major == -1)
                    {
                        result = "ERROR: Could not retrieve WP4R firmware version in the Zonemix";
                        return result;
                    }
                    if (versionNumbersWithinExistingZoneMix.WP10.Major == -1)
                    {
                        result = "ERROR: Could not retrieve WP10 firmware version in the Zonemix";
                        return result;
                    }
                    if (versionNumbersWithinExistingZoneMix.WPBT.Major == -1)
                    {
                        result = "ERROR: Could not retrieve WPBT firmware version in the Zonemix";
                        return result;
                    }
                    // A ZMPS or a PAGINGSTATION image satisfies this check, since both write ZMPS.
                    // The message names only PAGINGSTATION.
                    if (versionNumbersWithinExistingZoneMix.ZMPS.Major == -1)
                    {
                        result = "ERROR: Could not retrieve PAGINGSTATION firmware version in the Zonemix";
                        return result;
                    }
                    // The WP4X image is required here. Its message contains none of the version
                    // check's substrings, so a missing WP4X image leads to the generic update
                    // prompt.
                    if (versionNumbersWithinExistingZoneMix.WP4S_WP4S_EU_WP4M_WP4M_EU.Major == -1)
                    {
                        result = "ERROR: Could not retrieve WP4S_WP4S_EU_WP4M_WP4M_EU firmware version in the Zonemix";
                        return result;
                    }
                    if (versionNumbersWithinExistingZoneMix.WP4R_WPVOL_EU.Major == -1)
                    {
                        result = "ERROR: Could not retrieve WP4R_EU firmware version in the Zonemix";
                        return result;
                    }
                    if (versionNumbersWithinExistingZoneMix.WPBT_EU.Major == -1)
                    {
                        result = "ERROR: Could not retrieve WPBT_EU firmware version in the Zonemix";
                        return result;
                    }
                }
                else
                {
                    result = "ERROR: Firmware folder is empty";
                    return result;
                }
            }
            catch (Exception ex)
            {
                // This catches index errors from replies with too few parts, and any exception
                // from the main window calls. The fixed part of this text matches none of the
                // substrings the version check tests for.
                result = "ERROR: Something went wrong trying to retreive version infro from the Zonemix device. Error was: " + ex.Message.ToString();
                return result;
            }
            // Reached only when every required image parsed. The empty string is the success value
            // that the callers in this file compare against.
            result = string.Empty;
            return result;
        }

        /// <summary>
        /// Fills the ref record from the running assembly and from the .bin files in the
        /// installation firmware folder. It uses the same name-to-field rules as the device parser,
        /// applied to file names. It returns an empty string or an ERROR message naming what
        /// failed. It does not search the master list and does not check the main firmware triple,
        /// so a folder without a disk image still succeeds if every required accessory image is
        /// present.
        /// </summary>
        public static string VersionController_GetVersionNumbersFromCurrentUI(ref Repository.RepoConfig.VersionNumbers versionNumbersFromCurrentUI)
        {
            try
            {
                // get the UI version
                versionNumbersFromCurrentUI.UIVersion.Major = Assembly.GetExecutingAssembly().GetName().Version.Major;
                versionNumbersFromCurrentUI.UIVersion.Minor = Assembly.GetExecutingAssembly().GetName().Version.Minor;
                versionNumbersFromCurrentUI.UIVersion.Build = Assembly.GetExecutingAssembly().GetName().Version.Build;

                // get the UI firmware
                foreach (string firmwareFilePath in Directory.GetFiles(Helper_ApplicationPathHandler.GET_Path_InstallationFirmwareFolderName(), "*.bin"))
                {
                    // Takes the text after the last backslash. A path with no backslash gives
                    // LastIndexOf -1, and adding one keeps the whole string. The .bin test that
                    // follows repeats the search pattern's filter, ignoring case.
                    string firmwareFileName = firmwareFilePath.Substring(firmwareFilePath.LastIndexOf("\\") + 1);
                    if (firmwareFileName.ToLower().Contains(".bin"))
                    {
                        if (firmwareFileName.ToUpper().Contains("ZONEMIX"))
                        {
                            // A name containing ZONEMIX4 is parsed with the ZONEMIX4_DISKIMAGE_V
                            // prefix. Any other name containing ZONEMIX uses the
                            // ZONEMIX8_DISKIMAGE_V prefix. If both disk images are present,
                            // whichever file Directory.GetFiles returns later sets
                            // FirmwareVersion.
                            if (firmwareFileName.ToUpper().Contains("ZONEMIX4"))
                            {
                                string[] zonemix4VersionParts = firmwareFileName.ToUpper().Replace(".BIN", "").Replace("ZONEMIX4_DISKIMAGE_V", "").Replace("_", ".").Trim().Split(new char[]
                                {
                                    '.'
                                });
                                // For example, ZONEMIX4_DISKIMAGE_V2_4_0.bin upper-cased and
                                // stripped gives 2_4_0, then the parts 2, 4 and 0.
                                if (int.TryParse(zonemix4VersionParts[0], out var zonemix4Major))
                                {
                                    versionNumbersFromCurrentUI.FirmwareVersion.Major = zonemix4Major;
                                }
                                else
                                {
                                    return "ERROR: Failed in parsing firmware major version from the current UI";
                                }
                                if (int.TryParse(zonemix4VersionParts[1], out var zonemix4Minor))
                                {
                                    versionNumbersFromCurrentUI.FirmwareVersion.Minor = zonemix4Minor;
                                }
                                else
                                {
                                    return "ERROR: Failed in parsing firmware minor version from the current UI";
                                }
                                if (int.TryParse(zonemix4VersionParts[2], out var zonemix4Build))
                                {
                                    versionNumbersFromCurrentUI.FirmwareVersion.Build = zonemix4Build;
                                }
                                else
                                {
                                    return "ERROR: Failed in parsing firmware build version from the current UI";
                                }
                            }
                            else
                            {
                                // The else branch applies the ZONEMIX8 prefix to every
                                // non-ZONEMIX4 name containing ZONEMIX. A name with some other
                                // prefix would keep its text in the first part and fail at the
                                // major parse.
                                string[] zonemix8VersionParts = firmwareFileName.ToUpper().Replace(".BIN", "").Replace("ZONEMIX8_DISKIMAGE_V", "").Replace("_", ".").Trim().Split(new char[]
                                {
                                    '.'
                                });

                                if (int.TryParse(zonemix8VersionParts[0], out var zonemix8Major))
                                {
                                    versionNumbersFromCurrentUI.FirmwareVersion.Major = zonemix8Major;
                                }
                                else
                                {
                                    return "ERROR: Failed in parsing firmware major version from the current UI";
                                }
                                if (int.TryParse(zonemix8VersionParts[1], out var zonemix8Minor))
                                {
                                    versionNumbersFromCurrentUI.FirmwareVersion.Minor = zonemix8Minor;
                                }
                                else
                                {
                                    return "ERROR: Failed in parsing firmware minor version from the current UI";
                                }
                                if (int.TryParse(zonemix8VersionParts[2], out var zonemix8Build))
                                {
                                    versionNumbersFromCurrentUI.FirmwareVersion.Build = zonemix8Build;
                                }
                                else
                                {
                                    return "ERROR: Failed in parsing firmware build version from the current UI";
                                }
                            }
                        }
                        else if (firmwareFileName.ToUpper().Contains("WP4R_RELEASE"))
                        {
                            // Installation names have no <DIR> marker to remove, unlike device
                            // listing lines. Otherwise the prefix, extension and underscore rules
                            // are the same, so WP4R_RELEASE_V1_0_7.bin gives 1.0.7.
                            string[] wp4rVersionParts = firmwareFileName.ToUpper().Replace(".BIN", "").Replace("WP4R_RELEASE_V", "").Replace("_", ".").Trim().Split(new char[]
                            {
                                '.'
                            });

                            // The WP4R_WPVOL field filled here is compared by the version check
                            // with the same field from the device, using the WP4R accessory model.
                            if (int.TryParse(wp4rVersionParts[0], out var wp4rMajor))
                            {
                                versionNumbersFromCurrentUI.WP4R_WPVOL.Major = wp4rMajor;
                            }
                            else
                            {
                                return "ERROR: Failed in parsing WP4R/WPVOL firmware major version from the current UI";
                            }
                            if (int.TryParse(wp4rVersionParts[1], out var wp4rMinor))
                            {
                                versionNumbersFromCurrentUI.WP4R_WPVOL.Minor = wp4rMinor;
                            }
                            else
                            {
                                return "ERROR: Failed in parsing WP4R/WPVOL firmware minor version from the current UI";
                            }
                            if (int.TryParse(wp4rVersionParts[2], out var wp4rBuild))
                            {
                                versionNumbersFromCurrentUI.WP4R_WPVOL.Build = wp4rBuild;
                            }
                            else
                            {
                                return "ERROR: Failed in parsing WP4R/WPVOL firmware build version from the current UI";
                            }
                        }
                        else if (firmwareFileName.ToUpper().Contains("WP10_RELEASE"))
                        {
                            // From this branch onward the messages drop the from the current UI
                            // suffix. These texts are only shown to the user and are never matched
                            // against by code in this file.
                            string[] wp10VersionParts = firmwareFileName.ToUpper().Replace(".BIN", "").Replace("WP10_RELEASE_V", "").Replace("_", ".").Trim().Split(new char[]
                            {
                                '.'
                            });

                            if (int.TryParse(wp10VersionParts[0], out var wp10Major))
                            {
                                versionNumbersFromCurrentUI.WP10.Major = wp10Major;
                            }
                            else
                            {
                                return "ERROR: Failed in parsing WP10 firmware major version";
                            }
                            if (int.TryParse(wp10VersionParts[1], out var wp10Minor))
                            {
                                versionNumbersFromCurrentUI.WP10.Minor = wp10Minor;
                            }
                            else
                            {
                                return "ERROR: Failed in parsing WP10 firmware minor version";
                            }
                            if (int.TryParse(wp10VersionParts[2], out var wp10Build))
                            {
                                versionNumbersFromCurrentUI.WP10.Build = wp10Build;
                            }
                            else
                            {
                                return "ERROR: Failed in parsing WP10 firmware build version";
                            }
                        }
                        else if (firmwareFileName.ToUpper().Contains("WPBT_RELEASE"))
                        {
                            // WPBT is filled from WPBT_RELEASE files only; WPBT_EU files go to
                            // their own branch further down.
                            string[] wpbtVersionParts = firmwareFileName.ToUpper().Replace(".BIN", "").Replace("WPBT_RELEASE_V", "").Replace("_", ".").Trim().Split(new char[]
                            {
                                '.'
                            });

                            if (int.TryParse(wpbtVersionParts[0], out var wpbtMajor))
                            {
                                versionNumbersFromCurrentUI.WPBT.Major = wpbtMajor;
                            }
                            else
                            {
                                return "ERROR: Failed in parsing WPBT firmware major version";
                            }
                            if (int.TryParse(wpbtVersionParts[1], out var wpbtMinor))
                            {
                                versionNumbersFromCurrentUI.WPBT.Minor = wpbtMinor;
                            }
                            else
                            {
                                return "ERROR: Failed in parsing WPBT firmware minor version";
                            }
                            if (int.TryParse(wpbtVersionParts[2], out var wpbtBuild))
                            {
                                versionNumbersFromCurrentUI.WPBT.Build = wpbtBuild;
                            }
                            else
                            {
                                return "ERROR: Failed in parsing WPBT firmware build version";
                            }
                        }
                        else if (firmwareFileName.ToUpper().Contains("ZMPS_RELEASE"))
                        {
                            // As on the device side, ZMPS_RELEASE and PAGINGSTATION_RELEASE files
                            // both write ZMPS. The bundled triple is taken from whichever of the
                            // two Directory.GetFiles lists later.
                            string[] zmpsVersionParts = firmwareFileName.ToUpper().Replace(".BIN", "").Replace("ZMPS_RELEASE_V", "").Replace("_", ".").Trim().Split(new char[]
                            {
                                '.'
                            });

                            if (int.TryParse(zmpsVersionParts[0], out var zmpsMajor))
                            {
                                versionNumbersFromCurrentUI.ZMPS.Major = zmpsMajor;
                            }
                            else
                            {
                                return "ERROR: Failed in parsing ZMPS firmware major version";
                            }
                            if (int.TryParse(zmpsVersionParts[1], out var zmpsMinor))
                            {
                                versionNumbersFromCurrentUI.ZMPS.Minor = zmpsMinor;
                            }
                            else
                            {
                                return "ERROR: Failed in parsing ZMPS firmware minor version";
                            }
                            if (int.TryParse(zmpsVersionParts[2], out var zmpsBuild))
                            {
                                versionNumbersFromCurrentUI.ZMPS.Build = zmpsBuild;
                            }
                            else
                            {
                                return "ERROR: Failed in parsing ZMPS firmware build version";
                            }
                        }
                        else if (firmwareFileName.ToUpper().Contains("PAGINGSTATION_RELEASE"))
                        {
                            // A PAGINGSTATION file such as PAGINGSTATION_RELEASE_V1_5_0.bin stores
                            // 1.5.0 in ZMPS. That is the value the ZMPS compatibility check
                            // compares against.
                            string[] pagingStationVersionParts = firmwareFileName.ToUpper().Replace(".BIN", "").Replace("PAGINGSTATION_RELEASE_V", "").Replace("_", ".").Trim().Split(new char[]
                            {
                                '.'
                            });

                            if (int.TryParse(pagingStationVersionParts[0], out var pagingStationMajor))
                            {
                                versionNumbersFromCurrentUI.ZMPS.Major = pagingStationMajor;
                            }
                            else
                            {
                                return "ERROR: Failed in parsing PAGINGSTATION firmware major version";
                            }
                            if (int.TryParse(pagingStationVersionParts[1], out var pagingStationMinor))
                            {
                                versionNumbersFromCurrentUI.ZMPS.Minor = pagingStationMinor;
                            }
                            else
                            {
                                return "ERROR: Failed in parsing PAGINGSTATION firmware minor version";
                            }
                            if (int.TryParse(pagingStationVersionParts[2], out var pagingStationBuild))
                            {
                                versionNumbersFromCurrentUI.ZMPS.Build = pagingStationBuild;
                            }
                            else
                            {
                                return "ERROR: Failed in parsing PAGINGSTATION firmware build version";
                            }
                        }
                        else if (firmwareFileName.ToUpper().Contains("ISCP_RELEASE"))
                        {
                            // ISCP is optional here too. Without an ISCP file the field keeps its
                            // initial value, and the display code tests that value against -1 to
                            // decide whether to print an ISCP row.
                            string[] iscpVersionParts = firmwareFileName.ToUpper().Replace(".BIN", "").Replace("ISCP_RELEASE_V", "").Replace("_", ".").Trim().Split(new char[]
                            {
                                '.'
                            });

                            if (int.TryParse(iscpVersionParts[0], out var iscpMajor))
                            {
                                versionNumbersFromCurrentUI.ISCP.Major = iscpMajor;
                            }
                            else
                            {
                                return "ERROR: Failed in parsing ISCP firmware major version";
                            }
                            if (int.TryParse(iscpVersionParts[1], out var iscpMinor))
                            {
                                versionNumbersFromCurrentUI.ISCP.Minor = iscpMinor;
                            }
                            else
                            {
                                return "ERROR: Failed in parsing ISCP firmware minor version";
                            }
                            if (int.TryParse(iscpVersionParts[2], out var iscpBuild))
                            {
                                versionNumbersFromCurrentUI.ISCP.Build = iscpBuild;
                            }
                            else
                            {
                                return "ERROR: Failed in parsing ISCP firmware build version";
                            }
                        }
                        else if (firmwareFileName.ToUpper().Contains("WP4X_RELEASE"))
                        {
                            // A WP4X file fills WP4S_WP4S_EU_WP4M_WP4M_EU, mirroring the device
                            // listing. The display code prints this field only when either side
                            // has a Major other than -1.
                            string[] wp4xVersionParts = firmwareFileName.ToUpper().Replace(".BIN", "").Replace("WP4X_RELEASE_V", "").Replace("_", ".").Trim().Split(new char[]
                            {
                                '.'
                            });
                            if (int.TryParse(wp4xVersionParts[0], out var wp4xMajor))
                            {
                                versionNumbersFromCurrentUI.WP4S_WP4S_EU_WP4M_WP4M_EU.Major = wp4xMajor;
                            }
                            else
                            {
                                return "ERROR: Failed in parsing WP4S_WP4S_EU_WP4M_WP4M_EU firmware major version";
                            }
                            if (int.TryParse(wp4xVersionParts[1], out var wp4xMinor))
                            {
                                versionNumbersFromCurrentUI.WP4S_WP4S_EU_WP4M_WP4M_EU.Minor = wp4xMinor;
                            }
                            else
                            {
                                return "ERROR: Failed in parsing WP4S_WP4S_EU_WP4M_WP4M_EU firmware minor version";
                            }
                            if (int.TryParse(wp4xVersionParts[2], out var wp4xBuild))
                            {
                                versionNumbersFromCurrentUI.WP4S_WP4S_EU_WP4M_WP4M_EU.Build = wp4xBuild;
                            }
                            else
                            {
                                return "ERROR: Failed in parsing WP4S_WP4S_EU_WP4M_WP4M_EU firmware build version";
                            }
                        }
                        else if (firmwareFileName.ToUpper().Contains("WPXR_EU_RELEASE"))
                        {
                            // A WPXR_EU file fills WP4R_WPVOL_EU, as on the device side. The
                            // messages here name the field itself rather than WP4R_EU.
                            string[] wpxrEuVersionParts = firmwareFileName.ToUpper().Replace(".BIN", "").Replace("WPXR_EU_RELEASE_V", "").Replace("_", ".").Trim().Split(new char[]
                            {
                                '.'
                            });

                            if (int.TryParse(wpxrEuVersionParts[0], out var wpxrEuMajor))
                            {
                                versionNumbersFromCurrentUI.WP4R_WPVOL_EU.Major = wpxrEuMajor;
                            }
                            else
                            {
                                return "ERROR: Failed in parsing WP4R_WPVOL_EU firmware major version";
                            }
                            if (int.TryParse(wpxrEuVersionParts[1], out var wpxrEuMinor))
                            {
                                versionNumbersFromCurrentUI.WP4R_WPVOL_EU.Minor = wpxrEuMinor;
                            }
                            else
                            {
                                return "ERROR: Failed in parsing WP4R_WPVOL_EU firmware minor version";
                            }
                            if (int.TryParse(wpxrEuVersionParts[2], out var wpxrEuBuild))
                            {
                                versionNumbersFromCurrentUI.WP4R_WPVOL_EU.Build = wpxrEuBuild;
                            }
                            else
                            {
                                return "ERROR: Failed in parsing WP4R_WPVOL_EU firmware build version";
                            }
                        }
                        else if (firmwareFileName.ToUpper().Contains("WPBT_EU_RELEASE"))
                        {
                            // WPBT_EU files fill WPBT_EU. This is the last branch, so a .bin name
                            // matching none of the prefixes is skipped without an error.
                            string[] wpbtEuVersionParts = firmwareFileName.ToUpper().Replace(".BIN", "").Replace("WPBT_EU_RELEASE_V", "").Replace("_", ".").Trim().Split(new char[]
                            {
                                '.'
                            });

                            if (int.TryParse(wpbtEuVersionParts[0], out var wpbtEuMajor))
                            {
                                versionNumbersFromCurrentUI.WPBT_EU.Major = wpbtEuMajor;
                            }
                            else
                            {
                                return "ERROR: Failed in parsing WPBT_EU firmware major version";
                            }
                            if (int.TryParse(wpbtEuVersionParts[1], out var wpbtEuMinor))
                            {
                                versionNumbersFromCurrentUI.WPBT_EU.Minor = wpbtEuMinor;
                            }
                            else
                            {
                                return "ERROR: Failed in parsing WPBT_EU firmware minor version";
                            }
                            if (int.TryParse(wpbtEuVersionParts[2], out var wpbtEuBuild))
                            {
                                versionNumbersFromCurrentUI.WPBT_EU.Build = wpbtEuBuild;
                            }
                            else
                            {
                                return "ERROR: Failed in parsing WPBT_EU firmware build version";
                            }
                        }
                    }
                }
                // Uses the same required set and order as the device parser. A missing image is
                // reported only after every file has been seen, so one bad name elsewhere still
                // returns its parse error first.
                if (versionNumbersFromCurrentUI.WP4R_WPVOL.Major == -1)
                {
                    return "ERROR: Could not retrieve WP4R firmware version from the UI";
                }
                if (versionNumbersFromCurrentUI.WP10.Major == -1)
                {
                    return "ERROR: Could not retrieve WP10 firmware version from the UI";
                }
                if (versionNumbersFromCurrentUI.WPBT.Major == -1)
                {
                    return "ERROR: Could not retrieve WPBT firmware version from the UI";
                }
                if (versionNumbersFromCurrentUI.ZMPS.Major == -1)
                {
                    return "ERROR: Could not retrieve PAGINGSTATION firmware version from the UI";
                }
                if (versionNumbersFromCurrentUI.WP4S_WP4S_EU_WP4M_WP4M_EU.Major == -1)
                {
                    return "ERROR: Could not retrieve WP4S_WP4S_EU_WP4M_WP4M_EU firmware version from the UI";
                }
                if (versionNumbersFromCurrentUI.WP4R_WPVOL_EU.Major == -1)
                {
                    return "ERROR: Could not retrieve WPXR_EU firmware version from the UI";
                }
                if (versionNumbersFromCurrentUI.WPBT_EU.Major == -1)
                {
                    return "ERROR: Could not retrieve WPBT_EU firmware version from the UI";
                }
            }
            catch (Exception ex)
            {
                // Exceptions end here with the exception text appended. Examples are a missing
                // installation folder reported by Directory.GetFiles, or a name with too few
                // version parts.
                return "ERROR: Something goes wrong during getting version from the UI. Error was: " + ex.Message.ToString();
            }
            return string.Empty;
        }

        /// <summary>
        /// Queries the device only when the main window is not in offline mode, and passes on that
        /// call's result. The UI triple is then always overwritten with the running assembly
        /// version, replacing the triple the device lookup took from the master list. Offline, the
        /// result is an empty string and only the UI triple changes.
        /// </summary>
        public static string VersionController_GetCurrentOperatingVersionNumbers(ref Repository.RepoConfig.VersionNumbers versionNumbers)
        {
            string result = string.Empty;
            if (!((MainWindow)Application.Current.MainWindow).OfflineModeFlag)
            {
                result = Helper_VersionHandler.VersionController_GetVersionNumbersFromExistingZonemix(ref versionNumbers);
            }
            versionNumbers.UIVersion.Major = Assembly.GetExecutingAssembly().GetName().Version.Major;
            versionNumbers.UIVersion.Minor = Assembly.GetExecutingAssembly().GetName().Version.Minor;
            versionNumbers.UIVersion.Build = Assembly.GetExecutingAssembly().GetName().Version.Build;

            return result;
        }

        /// <summary>
        /// Runs the full update for a device whose main firmware reports major 1. It reads both
        /// version sets, prints them, saves a backup, sends the disk image, factory-resets,
        /// restores defaults and loads the backup. It returns false at the first failed step after
        /// printing why in the shared info window, which the caller must have shown first. For the
        /// ZONEMIX4 model it also saves, clears and later writes back the stereolink flags of
        /// presets 1 to 10.
        /// </summary>
        private static bool VersionController_PerformBackupAndFirmwareUpdateForVersion_1_0_0_Firmware()
        {
            string zonemixModelName = ((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL.ToString();
            string errorText = "";
            Repository.RepoConfig.VersionNumbers versionNumbers_ExistingZoneMix = new Repository.RepoConfig.VersionNumbers();
            Repository.RepoConfig.VersionNumbers versionNumbers_CurrentUI = new Repository.RepoConfig.VersionNumbers();

            // the firmwre is currently V1.0.0, we cannot use get device versino app command in this detected firmware. However
            // we can skip this operation and update to V<APP>.<MAJOR>.<MINOR>.<BUILD>
            if ((errorText = Helper_VersionHandler.VersionController_GetVersionNumbersFromExistingZonemix(ref versionNumbers_ExistingZoneMix)) != string.Empty)
            {
                // An error from the device lookup stops the update before anything changes. For
                // major 1 that lookup returns right after the firmware triple, so the device's UI
                // and accessory fields keep their initial values.
                MainWindowHelper.Helper_Popup_ShowAlertMessage(errorText, "Error", PromptAlertWindowButtonEnum.Cancel);
                return false;
            }
            if ((errorText = Helper_VersionHandler.VersionController_GetVersionNumbersFromCurrentUI(ref versionNumbers_CurrentUI)) != string.Empty)
            {
                // The alert appends the reinstall hint and the running assembly version. Any
                // installation folder error stops the update here, because the disk image and the
                // bundled versions both come from that folder.
                MainWindowHelper.Helper_Popup_ShowAlertMessage(string.Concat(new string[]
                {
                    errorText,
                    "\nPlease download and re-install the Zonemix Control Software again. Current version is V",
                    Assembly.GetExecutingAssembly().GetName().Version.Major.ToString(),
                    ".",
                    Assembly.GetExecutingAssembly().GetName().Version.Minor.ToString(),
                    ".",
                    Assembly.GetExecutingAssembly().GetName().Version.Build.ToString()
                }), "Error", PromptAlertWindowButtonEnum.Cancel);
                // Returning false here leaves the device untouched. The caller then shows its own
                // failure alert after re-enabling the window's close button.
                return false;
            }

            // re-assign 
            Helper_VersionHandler.Helper_NormaliseVersionsReplaceMinusOneWithZero(ref versionNumbers_ExistingZoneMix, ref versionNumbers_CurrentUI);

            // inform version details
            Helper_VersionHandler.infoPopupWindow.InfoWindow_PrintMessage("ZONEMIX system update starting...");
            Helper_VersionHandler.infoPopupWindow.InfoWindow_PrintMessage("-----------------------------------------------------------------------");
            // Every message from here on goes to the static info window. The normalisation just
            // before makes missing main, WP4R_WPVOL, WP10, WPBT and ZMPS triples print as 0.0.0
            // instead of negative numbers.
            Helper_VersionHandler.infoPopupWindow.InfoWindow_PrintMessage("ZONEMIX Control Software \tV: " + versionNumbers_CurrentUI.UIVersion.Major.ToString() + "." + versionNumbers_CurrentUI.UIVersion.Minor.ToString() + "." + versionNumbers_CurrentUI.UIVersion.Build.ToString());
            Helper_VersionHandler.infoPopupWindow.InfoWindow_PrintMessage("Firmware Version\t\t\tCurrent\t\tNew");
            Helper_VersionHandler.infoPopupWindow.InfoWindow_PrintMessage(string.Concat(new string[]
            {
                "ZONEMIX Firmware\t\tV: ",
                versionNumbers_ExistingZoneMix.FirmwareVersion.Major.ToString(),
                ".",
                versionNumbers_ExistingZoneMix.FirmwareVersion.Minor.ToString(),
                ".",
                versionNumbers_ExistingZoneMix.FirmwareVersion.Build.ToString(),
                "\t\t",
                versionNumbers_CurrentUI.FirmwareVersion.Major.ToString(),
                ".",
                versionNumbers_CurrentUI.FirmwareVersion.Minor.ToString(),
                ".",
                versionNumbers_CurrentUI.FirmwareVersion.Build.ToString()
            }));
            Helper_VersionHandler.infoPopupWindow.InfoWindow_PrintMessage(string.Concat(new string[]
            {
                "WP10 Firmware \t\t\tV: ",
                versionNumbers_ExistingZoneMix.WP10.Major.ToString(),
                ".",
                versionNumbers_ExistingZoneMix.WP10.Minor.ToString(),
                ".",
                versionNumbers_ExistingZoneMix.WP10.Build.ToString(),
                "\t\t",
                versionNumbers_CurrentUI.WP10.Major.ToString(),
                ".",
                versionNumbers_CurrentUI.WP10.Minor.ToString(),
                ".",
                versionNumbers_CurrentUI.WP10.Build.ToString()
            }));
            Helper_VersionHandler.infoPopupWindow.InfoWindow_PrintMessage(string.Concat(new string[]
            {
                "WP4R Firmware \t\t\tV: ",
                versionNumbers_ExistingZoneMix.WP4R_WPVOL.Major.ToString(),
                ".",
                versionNumbers_ExistingZoneMix.WP4R_WPVOL.Minor.ToString(),
                ".",
                versionNumbers_ExistingZoneMix.WP4R_WPVOL.Build.ToString(),
                "\t\t",
                versionNumbers_CurrentUI.WP4R_WPVOL.Major.ToString(),
                ".",
                versionNumbers_CurrentUI.WP4R_WPVOL.Minor.ToString(),
                ".",
                versionNumbers_CurrentUI.WP4R_WPVOL.Build.ToString()
            }));
            Helper_VersionHandler.infoPopupWindow.InfoWindow_PrintMessage(string.Concat(new string[]
            {
                "WPBT Firmware \t\t\tV: ",
                versionNumbers_ExistingZoneMix.WPBT.Major.ToString(),
                ".",
                versionNumbers_ExistingZoneMix.WPBT.Minor.ToString(),
                ".",
                versionNumbers_ExistingZoneMix.WPBT.Build.ToString(),
                "\t\t",
                versionNumbers_CurrentUI.WPBT.Major.ToString(),
                ".",
                versionNumbers_CurrentUI.WPBT.Minor.ToString(),
                ".",
                versionNumbers_CurrentUI.WPBT.Build.ToString()
            }));
            Helper_VersionHandler.infoPopupWindow.InfoWindow_PrintMessage(string.Concat(new string[]
            {
                "ZMPS Firmware \t\t\tV: ",
                versionNumbers_ExistingZoneMix.ZMPS.Major.ToString(),
                ".",
                versionNumbers_ExistingZoneMix.ZMPS.Minor.ToString(),
                ".",
                versionNumbers_ExistingZoneMix.ZMPS.Build.ToString(),
                "\t\t",
                versionNumbers_CurrentUI.ZMPS.Major.ToString(),
                ".",
                versionNumbers_CurrentUI.ZMPS.Minor.ToString(),
                ".",
                versionNumbers_CurrentUI.ZMPS.Build.ToString()
            }));
            // ISCP is not normalised, so -1 still marks it as absent. The row is printed when
            // either side has an ISCP image, and the side that lacks one prints its raw values.
            if (versionNumbers_ExistingZoneMix.ISCP.Major != -1 || versionNumbers_CurrentUI.ISCP.Major != -1)
            {
                Helper_VersionHandler.infoPopupWindow.InfoWindow_PrintMessage(string.Concat(new string[]
                {
                    "ISCP Firmware \t\tV: ",
                    versionNumbers_ExistingZoneMix.ISCP.Major.ToString(),
                    ".",
                    versionNumbers_ExistingZoneMix.ISCP.Minor.ToString(),
                    ".",
                    versionNumbers_ExistingZoneMix.ISCP.Build.ToString(),
                    "\t\t",
                    versionNumbers_CurrentUI.ISCP.Major.ToString(),
                    ".",
                    versionNumbers_CurrentUI.ISCP.Minor.ToString(),
                    ".",
                    versionNumbers_CurrentUI.ISCP.Build.ToString()
                }));
            }

            Helper_VersionHandler.infoPopupWindow.InfoWindow_PrintMessage("-----------------------------------------------------------------------");

            // backup
            string appRoamingZippedAllConfigurationFileName = Helper_ApplicationPathHandler.GET_Path_AppRoamingZippedAllConfigurationFileName();
            // Any leftover temporary folder is deleted with its contents before the backup is
            // taken. An exception from Directory.Delete is not caught inside this method.
            if (Directory.Exists(Helper_ApplicationPathHandler.GET_Path_AppRoamingTempFolderName()))
            {
                Directory.Delete(Helper_ApplicationPathHandler.GET_Path_AppRoamingTempFolderName(), true);
            }

            Helper_VersionHandler.infoPopupWindow.InfoWindow_PrintMessage("Connecting to ZONEMIX");
            // MainWindow_ConnectToDevice signals success with an empty string, and every connect
            // step in these routines tests for that. The argument 6 is passed unchanged at every
            // call.
            if (((MainWindow)Application.Current.MainWindow).MainWindow_ConnectToDevice(6) != string.Empty)
            {
                Helper_VersionHandler.infoPopupWindow.InfoWindow_PrintMessage("Error: There is an issue with saving the configuration file.\nPlease try again.");
                return false;
            }

            // only for Zonemix Pro, we need to save stereolink
            List<bool> stereoLinkSettings = new List<bool>();
            // The stereolink flags are read and cleared before the backup is saved, so the saved
            // configuration holds them as false. The list keeps presets 1 to 10 in order for the
            // write-back after the reset.
            if (((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == ZoneMixModelEnum.ZONEMIX4)
            {
                // get all the stereolink setting and store it and set all those value to false
                for (int i = 0; i < 10; i++)
                {
                    // get the stereolink value and store it into a list
                    if (((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ReturnSingleLineReply("get preset" + (i + 1).ToString() + " in1 stereolink").ToLower().Contains("false"))
                    {
                        // A reply containing false in any letter case stores false. Any other
                        // reply, including an empty one, stores true.
                        stereoLinkSettings.Add(false);
                    }
                    else
                    {
                        stereoLinkSettings.Add(true);
                    }
                    // set stereolink to false because this will overwrite preset configuration and we do not want this
                    if (((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ReturnSingleLineReply("set preset" + (i + 1).ToString() + " in1 stereolink false").ToLower().Contains("error"))
                    {
                        // The set reply is judged only by whether it contains error, so an empty
                        // reply passes. The first failing preset aborts the update, and the
                        // presets before it stay cleared on the device.
                        Helper_VersionHandler.infoPopupWindow.InfoWindow_PrintMessage("Error: There is an issue with setting stereolink values to the device.\nPlease try again.");
                        return false;
                    }
                }
            }

            Helper_VersionHandler.infoPopupWindow.InfoWindow_PrintMessage("Saving current configuration");
            // The backup goes to the zipped configuration path from the path handler. This call
            // passes false as the fourth and fifth flags, where the full update passes true for
            // all seven.
            if (!((MainWindow)Application.Current.MainWindow).Helper_SaveAllSystemConfigurations(appRoamingZippedAllConfigurationFileName, true, true, true, false, false, true, true))
            {
                Helper_VersionHandler.infoPopupWindow.InfoWindow_PrintMessage("Error: There is an issue with saving the configuration file.\nPlease try again.");
                return false;
            }

            // retrieve image
            Helper_VersionHandler.infoPopupWindow.InfoWindow_PrintMessage("Retrieving new firmware images");
            string filePath = "";
            // An empty path means the installation folder holds no disk image for the current
            // model. See the lookup method for the case-sensitive name test it applies.
            if ((filePath = Helper_VersionHandler.VersionController_GetFirmwareDiskImageFilepathAndName()) == string.Empty)
            {
                Helper_VersionHandler.infoPopupWindow.InfoWindow_PrintMessage("Error: Could not retrieve firmware disk image filename.\nPlease try again.");
                return false;
            }
            // send image
            Helper_VersionHandler.infoPopupWindow.InfoWindow_PrintMessage("Updating the ZONEMIX with new firmware image.\n\tThe ZONEMIX will reset multiple times during this process.");
            // The transfer route follows the main window's comms mode: XMODEM over serial, HTTP
            // otherwise. Unlike the full update, this path neither disconnects before the HTTP
            // upload nor waits 15 seconds afterwards.
            if (((MainWindow)Application.Current.MainWindow).COMMSMODE == CommsModeEnum.SERIAL)
            {
                if (!((MainWindow)Application.Current.MainWindow).UpdateFirmware_SERIAL_VIA_XMODEM(filePath, false))
                {
                    Helper_VersionHandler.infoPopupWindow.InfoWindow_PrintMessage("Error: There is an issue with updating the firmware.\nPlease try again.");
                    return false;
                }
            }
            else
            {
                if (!((MainWindow)Application.Current.MainWindow).UpdateFirmware_ETHERNET_VIA_HTTP(filePath, false, false))
                {
                    Helper_VersionHandler.infoPopupWindow.InfoWindow_PrintMessage("Error: There is an issue with updating the firmware.\nPlease try again.");
                    return false;
                }
            }

            // reconnect to ensure backup messages can be sent
            if (((MainWindow)Application.Current.MainWindow).MainWindow_ConnectToDevice(6) != string.Empty)
            {
                // A reconnect is needed after the image transfer because the commands that follow
                // go through the main window's device session.
                Helper_VersionHandler.infoPopupWindow.InfoWindow_PrintMessage("Error: There is an issue with reconnecting to the device.\nPlease try again.");
                return false;
            }

            // default configurations
            Helper_VersionHandler.infoPopupWindow.InfoWindow_PrintMessage("Defaulting the ZONEMIX configuration");
            // An empty reply to the factory command counts as failure; any text counts as
            // accepted. The fixed 6000 ms wait that follows runs before the reconnect attempt.
            if (((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ReturnSingleLineReply("set device mode factory a") == string.Empty)
            {
                Helper_VersionHandler.infoPopupWindow.InfoWindow_PrintMessage("Error: There is an issue with resetting the configuration to factory default.\nPlease try again.");
                return false;
            }
            // minimum 6 seconds delay to ensure device can complete default process
            MainWindowHelper.Helper_WaitForXMilliSeconds(6000, true, "Processing...");

            // attempt re-connect
            if (((MainWindow)Application.Current.MainWindow).MainWindow_ConnectToDevice(6) != string.Empty)
            {
                Helper_VersionHandler.infoPopupWindow.InfoWindow_PrintMessage("Error: There is an issue with reconnecting to the device.\nPlease try again.");
                return false;
            }

            // only for Zonemix Pro, we need to restore stereolink
            if (((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == ZoneMixModelEnum.ZONEMIX4)
            {
                // write back the stereolink settings stored earlier
                for (int j = 0; j < 10; j++)
                {
                    // Writes back each saved flag as lower-case true or false. A failure only
                    // prints a message, and the loop and the update continue. The list holds ten
                    // entries because it was filled under the same model test.
                    if (((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ReturnSingleLineReply("set preset" + (j + 1).ToString() + " in1 stereolink " + stereoLinkSettings[j].ToString().ToLower()).ToLower().Contains("error"))
                    {
                        Helper_VersionHandler.infoPopupWindow.InfoWindow_PrintMessage("Error: There is an issue with rewriting stereolink config to the device again.\nDefaulting to true.");
                    }
                }
            }

            // restore defaults
            Helper_VersionHandler.infoPopupWindow.InfoWindow_PrintMessage("Copying accessory firmware to ZONEMIX");
            // A new defaults window is created only when none exists or the old one is no longer
            // loaded, and the main window becomes its owner. Its
            // Helper_DefaultAllConfigurations(true) does the restore; this code does not show the
            // window.
            if (((MainWindow)Application.Current.MainWindow).RestoreDefaultsConfirmationWindow == null || !((MainWindow)Application.Current.MainWindow).RestoreDefaultsConfirmationWindow.IsLoaded)
            {
                ((MainWindow)Application.Current.MainWindow).RestoreDefaultsConfirmationWindow = new RestoreDefaultsConfirmationWindow();
                ((MainWindow)Application.Current.MainWindow).RestoreDefaultsConfirmationWindow.ShowInTaskbar = true;
                ((MainWindow)Application.Current.MainWindow).RestoreDefaultsConfirmationWindow.Owner = (MainWindow)Application.Current.MainWindow;
            }
            if (!((MainWindow)Application.Current.MainWindow).RestoreDefaultsConfirmationWindow.Helper_DefaultAllConfigurations(true))
            {
                Helper_VersionHandler.infoPopupWindow.InfoWindow_PrintMessage("Error: There is an issue with restoring the default configuration.\nPlease try again.");
                return false;
            }

            // restore config
            Helper_VersionHandler.infoPopupWindow.InfoWindow_PrintMessage("Restoring configuration prior to update process...this could take up to 2 minutes");
            // The load window is reused when it is still loaded. UpdateFormValues runs only on a
            // newly created one, before the reconnect and the load.
            if (((MainWindow)Application.Current.MainWindow).LoadConfigurationSubWindow == null || !((MainWindow)Application.Current.MainWindow).LoadConfigurationSubWindow.IsLoaded)
            {
                ((MainWindow)Application.Current.MainWindow).LoadConfigurationSubWindow = new LoadConfigurationWindow();
                ((MainWindow)Application.Current.MainWindow).LoadConfigurationSubWindow.ShowInTaskbar = true;
                ((MainWindow)Application.Current.MainWindow).LoadConfigurationSubWindow.Owner = (MainWindow)Application.Current.MainWindow;
                ((MainWindow)Application.Current.MainWindow).LoadConfigurationSubWindow.UpdateFormValues();
            }
            // attempt re-connect
            if (((MainWindow)Application.Current.MainWindow).MainWindow_ConnectToDevice(6) != string.Empty)
            {
                Helper_VersionHandler.infoPopupWindow.InfoWindow_PrintMessage("Error: There is an issue with reconnecting to the device again.\nPlease try again.");
                return false;
            }
            // The log filter is turned on only around the configuration load. It is turned off on
            // both the failure and the success path, so a failed load returns with the filter off.
            MainWindowHelper.Helper_LogText_EnableFilter1(true);
            // The load reads the zip written by the earlier save, with eight flags that differ
            // from the full update's call, where all eight are true.
            if (!((MainWindow)Application.Current.MainWindow).LoadConfigurationSubWindow.Helper_LoadConfigurations_CustomSelection(appRoamingZippedAllConfigurationFileName, false, true, true, true, false, false, false, true))
            {
                Helper_VersionHandler.infoPopupWindow.InfoWindow_PrintMessage("Error: There is an issue with loading the backup config into the device.\nPlease try again.");
                MainWindowHelper.Helper_LogText_EnableFilter1(false);
                return false;
            }
            MainWindowHelper.Helper_LogText_EnableFilter1(false);

            // after config load, droupout
            if (((MainWindow)Application.Current.MainWindow).MainWindow_ConnectToDevice(6) != string.Empty)
            {
                // Success is announced only after this post-load reconnect returns an empty
                // string.
                Helper_VersionHandler.infoPopupWindow.InfoWindow_PrintMessage("Error: There is an issue with reconnecting to the device again.\nPlease try again.");
                return false;
            }

            // when all complete
            Helper_VersionHandler.infoPopupWindow.InfoWindow_PrintMessage("Your " + ((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL.ToString() + " has been updated successfully!");
            return true;
        }

        /// <summary>
        /// Runs the full update for current firmware. It stops both updaters, backs up the whole
        /// configuration, sends the disk image, waits, factory-resets with the network backup flag
        /// set, restores defaults and reloads the backup, reconnecting between steps. A failing
        /// step prints to the shared info window and returns false without undoing earlier steps.
        /// On success it waits two seconds, closes the other windows to show the connection window,
        /// and re-enables them.
        /// </summary>
        public static bool VersionController_PerformBackupAndFirmwareUpdate()
        {
            string appRoamingZippedAllConfigurationFileName = Helper_ApplicationPathHandler.GET_Path_AppRoamingZippedAllConfigurationFileName();

            // stop HTTP ping and sender
            ((MainWindow)Application.Current.MainWindow).StopLocalUpdater();
            ((MainWindow)Application.Current.MainWindow).StopUpdater();

            // Clearing the roaming temporary folder first keeps files from an earlier run out of
            // this backup. The zipped backup path read above is used again by the final load.
            if (Directory.Exists(Helper_ApplicationPathHandler.GET_Path_AppRoamingTempFolderName()))
            {
                Directory.Delete(Helper_ApplicationPathHandler.GET_Path_AppRoamingTempFolderName(), true);
            }

            Helper_VersionHandler.infoPopupWindow.InfoWindow_PrintMessage("Connecting to ZONEMIX");
            if (((MainWindow)Application.Current.MainWindow).MainWindow_ConnectToDevice(6) != string.Empty)
            {
                Helper_VersionHandler.infoPopupWindow.InfoWindow_PrintMessage("Error: There is an issue with connecting to the device.\nPlease try again.");
                return false;
            }

            // save all configs
            Helper_VersionHandler.infoPopupWindow.InfoWindow_PrintMessage("Saving current configuration");
            // All seven flags are true here, so this save covers every option the method offers,
            // unlike the major 1 path.
            if (!((MainWindow)Application.Current.MainWindow).Helper_SaveAllSystemConfigurations(appRoamingZippedAllConfigurationFileName, true, true, true, true, true, true, true))
            {
                Helper_VersionHandler.infoPopupWindow.InfoWindow_PrintMessage("Error: There is an issue with saving all system configuration file.");
                return false;
            }

            // retrieve image
            Helper_VersionHandler.infoPopupWindow.InfoWindow_PrintMessage("Retrieving new firmware images");
            string filePath = "";
            if ((filePath = Helper_VersionHandler.VersionController_GetFirmwareDiskImageFilepathAndName()) == string.Empty)
            {
                Helper_VersionHandler.infoPopupWindow.InfoWindow_PrintMessage("Error: Could not retrieve firmware disk image filename.\nPlease try again.");
                return false;
            }

            // send image
            if (((MainWindow)Application.Current.MainWindow).COMMSMODE == CommsModeEnum.SERIAL)
            {
                // A serial transfer keeps the connection open, while the HTTP path disconnects
                // first. Both paths then wait a fixed 15 seconds before the reconnect attempt.
                Helper_VersionHandler.infoPopupWindow.InfoWindow_PrintMessage("Updating the ZONEMIX with new firmware image.\n\tThe ZONEMIX will reset multiple times during this process.");
                if (!((MainWindow)Application.Current.MainWindow).UpdateFirmware_SERIAL_VIA_XMODEM(filePath, false))
                {
                    Helper_VersionHandler.infoPopupWindow.InfoWindow_PrintMessage("Error: There is an issue with updating the firmware.\nPlease try again.");
                    return false;
                }
                Helper_VersionHandler.infoPopupWindow.InfoWindow_PrintMessage("Waiting for ZONEMIX to stay idle..");
                MainWindowHelper.Helper_WaitForXSeconds(15, "Please wait..");
            }
            else
            {
                ((MainWindow)Application.Current.MainWindow).MainWindow_DisconnectFromDevice();
                Helper_VersionHandler.infoPopupWindow.InfoWindow_PrintMessage("Updating the ZONEMIX with new firmware image.\n\tThe ZONEMIX will reset multiple times during this process.");
                if (!((MainWindow)Application.Current.MainWindow).UpdateFirmware_ETHERNET_VIA_HTTP(filePath, false, false))
                {
                    Helper_VersionHandler.infoPopupWindow.InfoWindow_PrintMessage("Error: There is an issue with updating the firmware.\nPlease try again.");
                    return false;
                }
                Helper_VersionHandler.infoPopupWindow.InfoWindow_PrintMessage("Waiting for ZONEMIX to stay idle..");
                MainWindowHelper.Helper_WaitForXSeconds(15, "Please wait..");
            }

            // reconnect
            if (((MainWindow)Application.Current.MainWindow).MainWindow_ConnectToDevice(6) != string.Empty)
            {
                Helper_VersionHandler.infoPopupWindow.InfoWindow_PrintMessage("Error: There is an issue with reconnecting to the device.\nPlease try again.");
                return false;
            }

            // configure config network backup flag
            if (((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ReturnSingleLineReply("set device network backup cfg true") == string.Empty)
            {
                // The network backup flag is set before the factory reset and again before the
                // defaults restore. An empty reply only prints a warning, and the update
                // continues.
                Helper_VersionHandler.infoPopupWindow.InfoWindow_PrintMessage("Error: There is an issue with saving the network configuration to retain the network settings.\nThis will continue with the updater, however with a low chance of network connection issue.");
            }

            // default configurations
            if (((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ReturnSingleLineReply("set device mode factory a") == string.Empty)
            {
                // An empty reply to the factory command is a failure. The wait that follows is a
                // fixed 8 seconds, followed by a reconnect.
                Helper_VersionHandler.infoPopupWindow.InfoWindow_PrintMessage("Error: There is an issue with resetting the configuration to factory default.\nPlease try again.");
                return false;
            }
            // delay to ensure device can complete default process
            MainWindowHelper.Helper_WaitForXSeconds(8, "Waiting for ZONEMIX to finish resetting..");

            // attempt re-connect
            if (((MainWindow)Application.Current.MainWindow).MainWindow_ConnectToDevice(6) != string.Empty)
            {
                Helper_VersionHandler.infoPopupWindow.InfoWindow_PrintMessage("Error: There is an issue with reconnecting to the device.\nPlease try again.");
                return false;
            }

            // These two progress lines are printed before the steps they describe, and before the
            // second network flag command.
            Helper_VersionHandler.infoPopupWindow.InfoWindow_PrintMessage("Defaulting the ZONEMIX configuration");
            Helper_VersionHandler.infoPopupWindow.InfoWindow_PrintMessage("Copying accessory firmware to ZONEMIX");

            // configure config network backup flag
            if (((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ReturnSingleLineReply("set device network backup cfg true") == string.Empty)
            {
                Helper_VersionHandler.infoPopupWindow.InfoWindow_PrintMessage("Error: There is an issue with saving the network configuration to retain the network settings.\nThis will continue with the updater, however with a low chance of network connection issue.");
            }

            // restore default
            ((MainWindow)Application.Current.MainWindow).RestoreDefaultsConfirmationWindow = new RestoreDefaultsConfirmationWindow();
            // A new defaults window replaces any existing one on this path, whereas the major 1
            // path reuses a loaded window. The window gets no owner here.
            if (!((MainWindow)Application.Current.MainWindow).RestoreDefaultsConfirmationWindow.Helper_DefaultAllConfigurations(true))
            {
                Helper_VersionHandler.infoPopupWindow.InfoWindow_PrintMessage("Error: There is an issue with restoring the default configuration.\nPlease try again.");
                return false;
            }

            // reconnect
            if (((MainWindow)Application.Current.MainWindow).MainWindow_ConnectToDevice(6) != string.Empty)
            {
                Helper_VersionHandler.infoPopupWindow.InfoWindow_PrintMessage("Error: There is an issue with reconnecting to the device again.\nPlease try again.");
                return false;
            }

            // restore config
            ((MainWindow)Application.Current.MainWindow).LoadConfigurationSubWindow = new LoadConfigurationWindow();
            ((MainWindow)Application.Current.MainWindow).LoadConfigurationSubWindow.UpdateFormValues();
            // A new load window replaces any existing one, and UpdateFormValues runs before the
            // load. All eight flags of this load are true.
            Helper_VersionHandler.infoPopupWindow.InfoWindow_PrintMessage("Restoring configuration prior to update process...");

            // temporarily suppress events flag from the global UI
            MainWindowHelper.Helper_LogText_EnableFilter1(true);
            if (!((MainWindow)Application.Current.MainWindow).LoadConfigurationSubWindow.Helper_LoadConfigurations_CustomSelection(appRoamingZippedAllConfigurationFileName, true, true, true, true, true, true, true, true))
            {
                Helper_VersionHandler.infoPopupWindow.InfoWindow_PrintMessage("Error: There is an issue with loading the backup config into the device.\nPlease try again.");
                // The filter is turned off on this failure path too, before returning false.
                MainWindowHelper.Helper_LogText_EnableFilter1(false);
                return false;
            }
            MainWindowHelper.Helper_LogText_EnableFilter1(false);

            // reconnect
            if (((MainWindow)Application.Current.MainWindow).MainWindow_ConnectToDevice(6) != string.Empty)
            {
                Helper_VersionHandler.infoPopupWindow.InfoWindow_PrintMessage("Error: There is an issue with reconnecting to the device again.\nPlease try again.");
                return false;
            }

            // Success is announced before the 2000 ms wait and the switch to the connection
            // window, so it is the last line in the info window.
            Helper_VersionHandler.infoPopupWindow.InfoWindow_PrintMessage("\nYour " + ((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL.ToString() + " has been updated successfully!");

            // return to the connection window
            MainWindowHelper.Helper_WaitForXMilliSeconds(2000, true, "Processing...");
            ((MainWindow)Application.Current.MainWindow).Helper_CloseAllWindowsAndShowConnectionWindow();
            ((MainWindow)Application.Current.MainWindow).Helper_SetAllWindowsToEnabled();
            return true;
        }

        /// <summary>
        /// Returns the first file in the installation firmware folder whose full path contains
        /// Zonemix4_DiskImage for the ZONEMIX4 model, or Zonemix8_DiskImage for any other model. It
        /// returns an empty string when no file matches. The test is case-sensitive and accepts any
        /// extension, unlike the version parser, which upper-cases .bin names. The model is read
        /// from the main window for each file.
        /// </summary>
        public static string VersionController_GetFirmwareDiskImageFilepathAndName()
        {
            string result = string.Empty;
            foreach (string firmwareFilePath in Directory.GetFiles(Helper_ApplicationPathHandler.GET_Path_InstallationFirmwareFolderName()))
            {
                if (((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == ZoneMixModelEnum.ZONEMIX4)
                {
                    if (firmwareFilePath.Contains("Zonemix4_DiskImage"))
                    {
                        result = firmwareFilePath;
                        break;
                    }
                }
                else if (firmwareFilePath.Contains("Zonemix8_DiskImage"))
                {
                    result = firmwareFilePath;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Decides what happens after connecting. It compares device and installation versions,
        /// prompts the user, and runs the full update, the major 1 update or accessory image
        /// updates. It returns true when the caller may continue, and false after a cancel, a
        /// failed step or unusable versions. flag_ForceUpdateSystem turns the missing-UI-version
        /// case into true and, when nothing earlier returned false, forces the full update. Device
        /// lookup errors are ignored when the parsed firmware major is 1.
        /// </summary>
        public static bool VersionController_PerformVersionCheckAndAction(bool flag_ForceUpdateSystem)
        {
            // Named by role: result is the return value, isFirmwareUpdateNeeded means a full
            // firmware update should run, and isBundledFirmwareNewer means the bundled firmware is
            // newer than the device.
            bool result = true;
            bool isFirmwareUpdateNeeded = false;
            string errorText = "";
            bool isBundledFirmwareNewer = false;
            Repository.RepoConfig.VersionNumbers versionNumbers_ExistingZoneMix = new Repository.RepoConfig.VersionNumbers();
            Repository.RepoConfig.VersionNumbers versionNumbers_CurrentUI = new Repository.RepoConfig.VersionNumbers();
            // Exceptions from any call in the decision part, including the popups and the major 1
            // update, end in the catch below with result false. The full update and the accessory
            // updates further down run outside this try.
            try
            {
                // an error with V1.0.0 firmware is ignored as this firmware cannot report accessory versions
                if ((errorText = Helper_VersionHandler.VersionController_GetVersionNumbersFromExistingZonemix(ref versionNumbers_ExistingZoneMix)) != string.Empty && versionNumbers_ExistingZoneMix.FirmwareVersion.Major != 1)
                {
                    // compatible UI version not available
                    Helper_VersionHandler.VersionController_GetVersionNumbersFromCurrentUI(ref versionNumbers_CurrentUI);
                    // The UI lookup's return value is ignored here. Its record is filled only to
                    // quote software versions in the messages below, and fields it could not parse
                    // print whatever they held.
                    string message = "";

                    // compatible version cannot be found
                    if (errorText.Contains("Cannot find the compatible UIVersion"))
                    {
                        // This branch matches the master-list failure text from the device parser.
                        // The user only gets an alert. result is false unless the caller forces an
                        // update, in which case the full update runs after this try.
                        message = message + "This version of ZONEMIX Control Software (V" + versionNumbers_CurrentUI.UIVersion.Major.ToString() + "." + versionNumbers_CurrentUI.UIVersion.Minor.ToString() + "." + versionNumbers_CurrentUI.UIVersion.Build.ToString() + ") is not \ncompatible with the ZONEMIX firmware detected.\n\n";
                        message += "Please download the latest version of ZONEMIX Control Software\n from the GardaTra website.";
                        MainWindowHelper.Helper_Popup_ShowAlertMessage(message, "Attention", PromptAlertWindowButtonEnum.Continue, errorText);
                        result = false;

                        if (flag_ForceUpdateSystem)
                        {
                            result = true;
                        }
                    }
                    else
                    {
                        // Substring tests on the error text pick the prompt. Drive or folder
                        // access failures and WP4R, WPVOL, WP10 or WPBT errors (the WP4R_EU and
                        // WPBT_EU texts contain those names) get the first prompt. ZMPS or
                        // PAGINGSTATION errors get the second. Anything else, such as WP4X, ISCP
                        // or exception texts, gets the generic prompt with the error appended.
                        if (errorText.Contains("Failed to access") || errorText.Contains("WP4R") || errorText.Contains("WPVOL") || errorText.Contains("WP10") || errorText.Contains("WPBT"))
                        {
                            // different version control firmware detected
                            message = message + "Your ZONEMIX is running firmware that works only with V" + versionNumbers_ExistingZoneMix.UIVersion.Major + "." + versionNumbers_ExistingZoneMix.UIVersion.Minor + "." + versionNumbers_ExistingZoneMix.UIVersion.Build + "\n";
                            // The device's UI triple quoted here comes from the master list. That
                            // lookup ran before the accessory scan, so it is filled for every
                            // error that reaches this branch.
                            message += "To continue, you can either:\n\n";
                            message = message + "• Install ZONEMIX Control Software V" + versionNumbers_ExistingZoneMix.UIVersion.Major + "." + versionNumbers_ExistingZoneMix.UIVersion.Minor + "." + versionNumbers_ExistingZoneMix.UIVersion.Build + " from the GardaTra website, or\n";
                            message = message + "• Update the ZONEMIX firmware to match the current V" + versionNumbers_CurrentUI.UIVersion.Major + "." + versionNumbers_CurrentUI.UIVersion.Minor + "." + versionNumbers_CurrentUI.UIVersion.Build + " software.\n\n";
                            message += "Before updating, make sure to back up your settings — they may be erased during the update.";
                        }
                        else if (errorText.Contains("ZMPS") || errorText.Contains("PAGINGSTATION"))
                        {
                            // the paging station firmware is not compatible with this software
                            message = message + "This ZONEMIX Control Software version (V" + versionNumbers_CurrentUI.UIVersion.Major.ToString() + "." + versionNumbers_CurrentUI.UIVersion.Minor.ToString() + "." + versionNumbers_CurrentUI.UIVersion.Build.ToString() + ") is newer and\n incompatible with the ZONEMIX firmware detected.\n\n";
                            // The ZMPS prompt quotes both UI triples: the running software's from
                            // the assembly and the device's from the master list.
                            message += "Press UPDATE to reprogram the ZONEMIX to be compatible with this software.\n\n";
                            message = message + "Alternatively, please download the older compatible\nZONEMIX Control Software version (V" + versionNumbers_ExistingZoneMix.UIVersion.Major.ToString() + "." + versionNumbers_ExistingZoneMix.UIVersion.Minor.ToString() + "." + versionNumbers_ExistingZoneMix.UIVersion.Build.ToString() + ")\nfrom the GardaTra website.";
                        }
                        else
                        {
                            // unexpected firmware architecture
                            message = message + "Your existing ZONEMIX firmware must be updated to ensure operation of the system.\nClick Continue to proceed or Cancel to go back.\n\nNote: " + errorText.Replace("ERROR: ", "");
                        }

                        // prompt to update
                        if (MainWindowHelper.Helper_Popup_ShowPromptMessage(message, "Attention", PromptPopupWindowButtonEnum.UpdateCancel, errorText))
                        {
                            // In this branch UPDATE sets the full update to run and Cancel returns
                            // false. The branch never reaches the accessory path, because Cancel
                            // returns first and UPDATE goes to the full update.
                            isFirmwareUpdateNeeded = true;
                            result = true;
                        }
                        else
                        {
                            isFirmwareUpdateNeeded = false;
                            result = false;
                        }
                    }
                }
                else
                {
                    // Reached when the device lookup succeeded, or failed with a parsed major of
                    // 1. A failing UI lookup means the installation folder is unusable, so the
                    // user is told to reinstall and false is returned.
                    if ((errorText = Helper_VersionHandler.VersionController_GetVersionNumbersFromCurrentUI(ref versionNumbers_CurrentUI)) != string.Empty)
                    {
                        MainWindowHelper.Helper_Popup_ShowAlertMessage("Please download and re-install the Zonemix Control Software again. Current version is V" + Assembly.GetExecutingAssembly().GetName().Version.Major.ToString() + "." + Assembly.GetExecutingAssembly().GetName().Version.Minor.ToString() + "." + Assembly.GetExecutingAssembly().GetName().Version.Build.ToString() + "\n\nNote: " + errorText.Replace("ERROR: ", ""), "Attention", PromptAlertWindowButtonEnum.Continue);
                        result = false;
                    }
                    else
                    {
                        // Major 1 firmware gets its own update path. After OK it runs only over
                        // serial, with the info window created or activated and its close button
                        // disabled for the duration. In any other comms mode, OK returns the
                        // initial true without updating. Cancel returns false.
                        if (versionNumbers_ExistingZoneMix.FirmwareVersion.Major == 1)
                        {
                            if (MainWindowHelper.Helper_Popup_ShowPromptMessage("The system needs to be updated.\nPlease select OK to proceed.", "Update Required!", PromptPopupWindowButtonEnum.OKCancel, "Current firmware version is V1.0.0"))
                            {
                                if (((MainWindow)Application.Current.MainWindow).COMMSMODE == CommsModeEnum.SERIAL)
                                {
                                    // The window is recreated when the static one is not loaded.
                                    // That is the case for the instance made at type start-up
                                    // until it is shown, and for one that has been closed, since
                                    // WPF cannot show a closed window again.
                                    if (Helper_VersionHandler.infoPopupWindow == null || !Helper_VersionHandler.infoPopupWindow.IsLoaded)
                                    {
                                        Helper_VersionHandler.infoPopupWindow = new InfoPopupWindow();
                                        Helper_VersionHandler.infoPopupWindow.TitleText = "Update Progress";
                                        Helper_VersionHandler.infoPopupWindow.UpdateFormValues();
                                        Helper_VersionHandler.infoPopupWindow.Show();
                                    }
                                    else
                                    {
                                        Helper_VersionHandler.infoPopupWindow.Activate();
                                    }
                                    Helper_VersionHandler.infoPopupWindow.InfoWindow_DisableCloseButton();
                                    result = Helper_VersionHandler.VersionController_PerformBackupAndFirmwareUpdateForVersion_1_0_0_Firmware();
                                    // The close button is re-enabled once the update returns,
                                    // whatever the result, and before any failure alert.
                                    Helper_VersionHandler.infoPopupWindow.InfoWindow_EnableCloseButton();
                                    if (!result)
                                    {
                                        MainWindowHelper.Helper_Popup_ShowAlertMessage("There is an issue with updating the ZONEMIX system.\nPlease try again.", "Error", PromptAlertWindowButtonEnum.OK);
                                        return result;
                                    }
                                }
                                return result;
                            }
                            else
                            {
                                result = false;
                                return result;
                            }
                        }
                        else
                        {
                            // compares versions
                            List<Repository.RepoConfig.VersionNumbers> sameUIMajorEntries = new List<Repository.RepoConfig.VersionNumbers>();
                            // The comparison narrows the master list in two steps. It keeps
                            // entries whose UI major equals the running software's, then those
                            // whose firmware major equals the device's. If either step leaves
                            // nothing, a full update follows. Otherwise the device triple is
                            // compared with the bundled disk image triple. For example, software
                            // 3.x with no 3.x rows forces an update.
                            foreach (Repository.RepoConfig.VersionNumbers masterListEntry in Helper_VersionHandler.versionNumbers_MasterList)
                            {
                                if (versionNumbers_CurrentUI.UIVersion.Major == masterListEntry.UIVersion.Major)
                                {
                                    sameUIMajorEntries.Add(masterListEntry);
                                }
                            }
                            if (sameUIMajorEntries.Count == 0)
                            {
                                // No prompt is shown. With isFirmwareUpdateNeeded set, the full
                                // update starts after the try.
                                isFirmwareUpdateNeeded = true;
                                result = true;
                            }
                            else
                            {
                                List<Repository.RepoConfig.VersionNumbers> sameFirmwareMajorEntries = new List<Repository.RepoConfig.VersionNumbers>();
                                foreach (Repository.RepoConfig.VersionNumbers sameUIMajorEntry in sameUIMajorEntries)
                                {
                                    if (versionNumbers_ExistingZoneMix.FirmwareVersion.Major == sameUIMajorEntry.FirmwareVersion.Major)
                                    {
                                        sameFirmwareMajorEntries.Add(sameUIMajorEntry);
                                    }
                                }

                                if (sameFirmwareMajorEntries.Count == 0)
                                {
                                    // The device's firmware major is not among those paired with
                                    // this software's UI major, so again the full update runs
                                    // without a prompt.
                                    isFirmwareUpdateNeeded = true;
                                    result = true;
                                }
                                else
                                {
                                    // A field-by-field comparison of the device firmware with the
                                    // bundled firmware. isBundledFirmwareNewer is true only when the
                                    // bundled one is strictly newer, so for device 2.3.4 against
                                    // bundle 2.4.0 isBundledFirmwareNewer is true. Equal versions or a
                                    // newer device leave it false.
                                    if (versionNumbers_ExistingZoneMix.FirmwareVersion.Major > versionNumbers_CurrentUI.FirmwareVersion.Major)
                                    {
                                        isBundledFirmwareNewer = false;
                                    }
                                    else
                                    {
                                        if (versionNumbers_ExistingZoneMix.FirmwareVersion.Major < versionNumbers_CurrentUI.FirmwareVersion.Major)
                                        {
                                            isBundledFirmwareNewer = true;
                                        }
                                        else
                                        {
                                            // Minor is compared only when the majors are equal,
                                            // and build only when the minors are also equal. A
                                            // device on 2.5.0 against a bundle of 2.4.9 stops at
                                            // the minor and counts as not newer.
                                            if (versionNumbers_ExistingZoneMix.FirmwareVersion.Minor > versionNumbers_CurrentUI.FirmwareVersion.Minor)
                                            {
                                                isBundledFirmwareNewer = false;
                                            }
                                            else
                                            {
                                                if (versionNumbers_ExistingZoneMix.FirmwareVersion.Minor < versionNumbers_CurrentUI.FirmwareVersion.Minor)
                                                {
                                                    isBundledFirmwareNewer = true;
                                                }
                                                else
                                                {
                                                    if (versionNumbers_ExistingZoneMix.FirmwareVersion.Build > versionNumbers_CurrentUI.FirmwareVersion.Build)
                                                    {
                                                        isBundledFirmwareNewer = false;
                                                    }
                                                    else
                                                    {
                                                        if (versionNumbers_ExistingZoneMix.FirmwareVersion.Build < versionNumbers_CurrentUI.FirmwareVersion.Build)
                                                        {
                                                            isBundledFirmwareNewer = true;
                                                        }
                                                        else
                                                        {
                                                            // Equal triples end in false. That keeps the full
                                                            // update off and lets the accessory comparison run
                                                            // after the try.
                                                            isBundledFirmwareNewer = false;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    if (isBundledFirmwareNewer)
                                    {
                                        // Normalises before building the prompt, so a missing
                                        // main, WP4R_WPVOL, WP10, WPBT or ZMPS triple prints as
                                        // 0.0.0. ISCP is left alone and is listed only when its
                                        // Major is not -1.
                                        Helper_VersionHandler.Helper_NormaliseVersionsReplaceMinusOneWithZero(ref versionNumbers_ExistingZoneMix, ref versionNumbers_CurrentUI);

                                        string updatePromptMessage = "There is an update available!\nDo you want to update your ZONEMIX firmwares?\n";
                                        updatePromptMessage += "\n===================================\n";
                                        updatePromptMessage += "Current configuration";
                                        updatePromptMessage += "\n===================================\n";
                                        updatePromptMessage = string.Concat(new string[]
                                        {
                                            updatePromptMessage,
                                            "ZONEMIX version\t\t: V",
                                            versionNumbers_ExistingZoneMix.FirmwareVersion.Major.ToString(),
                                            ".",
                                            versionNumbers_ExistingZoneMix.FirmwareVersion.Minor.ToString(),
                                            ".",
                                            versionNumbers_ExistingZoneMix.FirmwareVersion.Build.ToString(),
                                            "\n"
                                        });
                                        // The WP4R and WPVOL rows both print the single WP4R_WPVOL
                                        // field, so they always show the same triple.
                                        updatePromptMessage = string.Concat(new string[]
                                        {
                                            updatePromptMessage,
                                            "WP4R version\t\t: V",
                                            versionNumbers_ExistingZoneMix.WP4R_WPVOL.Major.ToString(),
                                            ".",
                                            versionNumbers_ExistingZoneMix.WP4R_WPVOL.Minor.ToString(),
                                            ".",
                                            versionNumbers_ExistingZoneMix.WP4R_WPVOL.Build.ToString(),
                                            "\n"
                                        });
                                        updatePromptMessage = string.Concat(new string[]
                                        {
                                            updatePromptMessage,
                                            "WPVOL version\t\t: V",
                                            versionNumbers_ExistingZoneMix.WP4R_WPVOL.Major.ToString(),
                                            ".",
                                            versionNumbers_ExistingZoneMix.WP4R_WPVOL.Minor.ToString(),
                                            ".",
                                            versionNumbers_ExistingZoneMix.WP4R_WPVOL.Build.ToString(),
                                            "\n"
                                        });
                                        updatePromptMessage = string.Concat(new string[]
                                        {
                                            updatePromptMessage,
                                            "WP10 version\t\t: V",
                                            versionNumbers_ExistingZoneMix.WP10.Major.ToString(),
                                            ".",
                                            versionNumbers_ExistingZoneMix.WP10.Minor.ToString(),
                                            ".",
                                            versionNumbers_ExistingZoneMix.WP10.Build.ToString(),
                                            "\n"
                                        });
                                        updatePromptMessage = string.Concat(new string[]
                                        {
                                            updatePromptMessage,
                                            "WPBT version\t\t: V",
                                            versionNumbers_ExistingZoneMix.WPBT.Major.ToString(),
                                            ".",
                                            versionNumbers_ExistingZoneMix.WPBT.Minor.ToString(),
                                            ".",
                                            versionNumbers_ExistingZoneMix.WPBT.Build.ToString(),
                                            "\n"
                                        });
                                        updatePromptMessage = string.Concat(new string[]
                                        {
                                            updatePromptMessage,
                                            "ZMPS version\t\t: V",
                                            versionNumbers_ExistingZoneMix.ZMPS.Major.ToString(),
                                            ".",
                                            versionNumbers_ExistingZoneMix.ZMPS.Minor.ToString(),
                                            ".",
                                            versionNumbers_ExistingZoneMix.ZMPS.Build.ToString(),
                                            "\n"
                                        });
                                        if (versionNumbers_ExistingZoneMix.ISCP.Major != -1)
                                        {
                                            updatePromptMessage += "ISCP version\t\t: V";
                                            updatePromptMessage = string.Concat(new string[]
                                            {
                                                updatePromptMessage,
                                                versionNumbers_ExistingZoneMix.ISCP.Major.ToString(),
                                                ".",
                                                versionNumbers_ExistingZoneMix.ISCP.Minor.ToString(),
                                                ".",
                                                versionNumbers_ExistingZoneMix.ISCP.Build.ToString(),
                                                "\n"
                                            });
                                        }
                                        // The new-configuration half lists the bundled versions
                                        // from the installation folder, in the same order as the
                                        // current half.
                                        updatePromptMessage += "\n===================================\n";
                                        updatePromptMessage += "New configuration";
                                        updatePromptMessage += "\n===================================\n";
                                        updatePromptMessage = string.Concat(new string[]
                                        {
                                            updatePromptMessage,
                                            "ZONEMIX version\t\t: V",
                                            versionNumbers_CurrentUI.FirmwareVersion.Major.ToString(),
                                            ".",
                                            versionNumbers_CurrentUI.FirmwareVersion.Minor.ToString(),
                                            ".",
                                            versionNumbers_CurrentUI.FirmwareVersion.Build.ToString(),
                                            "\n"
                                        });
                                        updatePromptMessage = string.Concat(new string[]
                                        {
                                            updatePromptMessage,
                                            "WP4R version\t\t: V",
                                            versionNumbers_CurrentUI.WP4R_WPVOL.Major.ToString(),
                                            ".",
                                            versionNumbers_CurrentUI.WP4R_WPVOL.Minor.ToString(),
                                            ".",
                                            versionNumbers_CurrentUI.WP4R_WPVOL.Build.ToString(),
                                            "\n"
                                        });
                                        updatePromptMessage = string.Concat(new string[]
                                        {
                                            updatePromptMessage,
                                            "WPVOL version\t\t: V",
                                            versionNumbers_CurrentUI.WP4R_WPVOL.Major.ToString(),
                                            ".",
                                            versionNumbers_CurrentUI.WP4R_WPVOL.Minor.ToString(),
                                            ".",
                                            versionNumbers_CurrentUI.WP4R_WPVOL.Build.ToString(),
                                            "\n"
                                        });
                                        updatePromptMessage = string.Concat(new string[]
                                        {
                                            updatePromptMessage,
                                            "WP10 version\t\t: V",
                                            versionNumbers_CurrentUI.WP10.Major.ToString(),
                                            ".",
                                            versionNumbers_CurrentUI.WP10.Minor.ToString(),
                                            ".",
                                            versionNumbers_CurrentUI.WP10.Build.ToString(),
                                            "\n"
                                        });
                                        updatePromptMessage = string.Concat(new string[]
                                        {
                                            updatePromptMessage,
                                            "WPBT version\t\t: V",
                                            versionNumbers_CurrentUI.WPBT.Major.ToString(),
                                            ".",
                                            versionNumbers_CurrentUI.WPBT.Minor.ToString(),
                                            ".",
                                            versionNumbers_CurrentUI.WPBT.Build.ToString(),
                                            "\n"
                                        });
                                        updatePromptMessage = string.Concat(new string[]
                                        {
                                            updatePromptMessage,
                                            "ZMPS version\t\t: V",
                                            versionNumbers_CurrentUI.ZMPS.Major.ToString(),
                                            ".",
                                            versionNumbers_CurrentUI.ZMPS.Minor.ToString(),
                                            ".",
                                            versionNumbers_CurrentUI.ZMPS.Build.ToString(),
                                            "\n"
                                        });
                                        if (versionNumbers_CurrentUI.ISCP.Major != -1)
                                        {
                                            updatePromptMessage += "ISCP version\t\t: V";
                                            updatePromptMessage = string.Concat(new string[]
                                            {
                                                updatePromptMessage,
                                                versionNumbers_CurrentUI.ISCP.Major.ToString(),
                                                ".",
                                                versionNumbers_CurrentUI.ISCP.Minor.ToString(),
                                                ".",
                                                versionNumbers_CurrentUI.ISCP.Build.ToString(),
                                                "\n"
                                            });
                                        }

                                        // check global user preferences flag if we need to prompt this update
                                        if (Helper_LocalConfigurationHandler.Get_FlagPromptZonemixFirmwareUpdate())
                                        {
                                            // With the stored prompt flag off, the newer bundle is
                                            // neither offered nor installed. The method returns
                                            // true without checking accessories, because
                                            // isBundledFirmwareNewer blocks that path.
                                            if (MainWindowHelper.Helper_Popup_ShowPromptMessage(updatePromptMessage, "Update Available!", PromptPopupWindowButtonEnum.YesNo))
                                            {
                                                // Yes sets the full update to run after the try, and
                                                // result stays true.
                                                isFirmwareUpdateNeeded = true;
                                            }
                                            else
                                            {
                                                // No keeps result true, so the caller continues with
                                                // the older firmware. The follow-up question writes
                                                // the stored flag, and answering No there skips this
                                                // prompt on later checks until the flag is set back
                                                // to true.
                                                result = true;

                                                // user has declined update, however still need to remind this users next time they open this software
                                                if (MainWindowHelper.Helper_Popup_ShowPromptMessage("Do you wish to be notified again for this update?", "User Preferences", PromptPopupWindowButtonEnum.YesNo))
                                                {
                                                    Helper_LocalConfigurationHandler.Set_FlagPromptZonemixFirmwareUpdate(true);
                                                }
                                                else
                                                {
                                                    Helper_LocalConfigurationHandler.Set_FlagPromptZonemixFirmwareUpdate(false);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception in the decision part ends with an alert and false, so no update
                // step below runs.
                MainWindowHelper.Helper_Popup_ShowAlertMessage("There is an issue when performing version check.\nPlease try again or re-download the application package from GardaTra website.\nError is: " + ex.Message.ToString(), "Error", PromptAlertWindowButtonEnum.OK);
                result = false;
            }
            if (!result)
            {
                // A false result returns before the normalisation and before the force flag is
                // read. A forced update therefore does not run after a cancelled prompt or a
                // failed lookup.
                return result;
            }
            // This normalisation applies to both records whether or not the prompt branch already
            // ran it. Running it again changes nothing, because only -1 parts are rewritten.
            Helper_VersionHandler.Helper_NormaliseVersionsReplaceMinusOneWithZero(ref versionNumbers_ExistingZoneMix, ref versionNumbers_CurrentUI);
            if (flag_ForceUpdateSystem)
            {
                isFirmwareUpdateNeeded = true;
            }
            if (isFirmwareUpdateNeeded)
            {
                // Unlike on the major 1 path, this window is also given the main window as owner
                // and is shown in the taskbar.
                if (Helper_VersionHandler.infoPopupWindow == null || !Helper_VersionHandler.infoPopupWindow.IsLoaded)
                {
                    Helper_VersionHandler.infoPopupWindow = new InfoPopupWindow();
                    Helper_VersionHandler.infoPopupWindow.ShowInTaskbar = true;
                    Helper_VersionHandler.infoPopupWindow.Owner = (MainWindow)Application.Current.MainWindow;
                    Helper_VersionHandler.infoPopupWindow.TitleText = "Update Progress";
                    Helper_VersionHandler.infoPopupWindow.UpdateFormValues();
                    Helper_VersionHandler.infoPopupWindow.Show();
                }
                else
                {
                    Helper_VersionHandler.infoPopupWindow.Activate();
                }

                Helper_VersionHandler.infoPopupWindow.InfoWindow_PrintMessage("ZONEMIX system update starting...");
                Helper_VersionHandler.infoPopupWindow.InfoWindow_PrintMessage("------------------------------------------------------------------");
                // The header quotes the running software's UI triple. The rows that follow show
                // each image as current then new, separated by tabs.
                Helper_VersionHandler.infoPopupWindow.InfoWindow_PrintMessage("ZONEMIX Control Software V: " + versionNumbers_CurrentUI.UIVersion.Major.ToString() + "." + versionNumbers_CurrentUI.UIVersion.Minor.ToString() + "." + versionNumbers_CurrentUI.UIVersion.Build.ToString());
                Helper_VersionHandler.infoPopupWindow.InfoWindow_PrintMessage("Firmware Version\t\tCurrent\t\tNew");
                Helper_VersionHandler.infoPopupWindow.InfoWindow_PrintMessage(string.Concat(new string[]
                {
                    "ZONEMIX Firmware\tV: ",
                    versionNumbers_ExistingZoneMix.FirmwareVersion.Major.ToString(),
                    ".",
                    versionNumbers_ExistingZoneMix.FirmwareVersion.Minor.ToString(),
                    ".",
                    versionNumbers_ExistingZoneMix.FirmwareVersion.Build.ToString(),
                    "\t\t",
                    versionNumbers_CurrentUI.FirmwareVersion.Major.ToString(),
                    ".",
                    versionNumbers_CurrentUI.FirmwareVersion.Minor.ToString(),
                    ".",
                    versionNumbers_CurrentUI.FirmwareVersion.Build.ToString()
                }));
                Helper_VersionHandler.infoPopupWindow.InfoWindow_PrintMessage(string.Concat(new string[]
                {
                    "WP10 Firmware \t\tV: ",
                    versionNumbers_ExistingZoneMix.WP10.Major.ToString(),
                    ".",
                    versionNumbers_ExistingZoneMix.WP10.Minor.ToString(),
                    ".",
                    versionNumbers_ExistingZoneMix.WP10.Build.ToString(),
                    "\t\t",
                    versionNumbers_CurrentUI.WP10.Major.ToString(),
                    ".",
                    versionNumbers_CurrentUI.WP10.Minor.ToString(),
                    ".",
                    versionNumbers_CurrentUI.WP10.Build.ToString()
                }));
                Helper_VersionHandler.infoPopupWindow.InfoWindow_PrintMessage(string.Concat(new string[]
                {
                    "WP4R Firmware \t\tV: ",
                    versionNumbers_ExistingZoneMix.WP4R_WPVOL.Major.ToString(),
                    ".",
                    versionNumbers_ExistingZoneMix.WP4R_WPVOL.Minor.ToString(),
                    ".",
                    versionNumbers_ExistingZoneMix.WP4R_WPVOL.Build.ToString(),
                    "\t\t",
                    versionNumbers_CurrentUI.WP4R_WPVOL.Major.ToString(),
                    ".",
                    versionNumbers_CurrentUI.WP4R_WPVOL.Minor.ToString(),
                    ".",
                    versionNumbers_CurrentUI.WP4R_WPVOL.Build.ToString()
                }));
                Helper_VersionHandler.infoPopupWindow.InfoWindow_PrintMessage(string.Concat(new string[]
                {
                    "WPBT Firmware \t\tV: ",
                    versionNumbers_ExistingZoneMix.WPBT.Major.ToString(),
                    ".",
                    versionNumbers_ExistingZoneMix.WPBT.Minor.ToString(),
                    ".",
                    versionNumbers_ExistingZoneMix.WPBT.Build.ToString(),
                    "\t\t",
                    versionNumbers_CurrentUI.WPBT.Major.ToString(),
                    ".",
                    versionNumbers_CurrentUI.WPBT.Minor.ToString(),
                    ".",
                    versionNumbers_CurrentUI.WPBT.Build.ToString()
                }));
                Helper_VersionHandler.infoPopupWindow.InfoWindow_PrintMessage(string.Concat(new string[]
                {
                    "ZMPS Firmware \t\tV: ",
                    versionNumbers_ExistingZoneMix.ZMPS.Major.ToString(),
                    ".",
                    versionNumbers_ExistingZoneMix.ZMPS.Minor.ToString(),
                    ".",
                    versionNumbers_ExistingZoneMix.ZMPS.Build.ToString(),
                    "\t\t",
                    versionNumbers_CurrentUI.ZMPS.Major.ToString(),
                    ".",
                    versionNumbers_CurrentUI.ZMPS.Minor.ToString(),
                    ".",
                    versionNumbers_CurrentUI.ZMPS.Build.ToString()
                }));
                // The ISCP row appears when either side has an ISCP image. ISCP is not normalised,
                // so a missing side prints its raw values.
                if (versionNumbers_ExistingZoneMix.ISCP.Major != -1 || versionNumbers_CurrentUI.ISCP.Major != -1)
                {
                    Helper_VersionHandler.infoPopupWindow.InfoWindow_PrintMessage(string.Concat(new string[]
                    {
                        "ISCP Firmware \t\tV: ",
                        versionNumbers_ExistingZoneMix.ISCP.Major.ToString(),
                        ".",
                        versionNumbers_ExistingZoneMix.ISCP.Minor.ToString(),
                        ".",
                        versionNumbers_ExistingZoneMix.ISCP.Build.ToString(),
                        "\t\t",
                        versionNumbers_CurrentUI.ISCP.Major.ToString(),
                        ".",
                        versionNumbers_CurrentUI.ISCP.Minor.ToString(),
                        ".",
                        versionNumbers_CurrentUI.ISCP.Build.ToString()
                    }));
                }
                // WP4X, WPXR-EU and WPBT-EU rows are printed only when either side has the image.
                // Normalisation skips these fields, so a device side with all three parts at -1 is
                // printed as 0.0.0.
                if (versionNumbers_ExistingZoneMix.WP4S_WP4S_EU_WP4M_WP4M_EU.Major != -1 || versionNumbers_CurrentUI.WP4S_WP4S_EU_WP4M_WP4M_EU.Major != -1)
                {
                    if (versionNumbers_ExistingZoneMix.WP4S_WP4S_EU_WP4M_WP4M_EU.Major == -1 && versionNumbers_ExistingZoneMix.WP4S_WP4S_EU_WP4M_WP4M_EU.Minor == -1 && versionNumbers_ExistingZoneMix.WP4S_WP4S_EU_WP4M_WP4M_EU.Build == -1)
                    {
                        Helper_VersionHandler.infoPopupWindow.InfoWindow_PrintMessage(string.Concat(new string[]
                        {
                            "WP4X Firmware \t\tV: 0.0.0\t\t",
                            versionNumbers_CurrentUI.WP4S_WP4S_EU_WP4M_WP4M_EU.Major.ToString(),
                            ".",
                            versionNumbers_CurrentUI.WP4S_WP4S_EU_WP4M_WP4M_EU.Minor.ToString(),
                            ".",
                            versionNumbers_CurrentUI.WP4S_WP4S_EU_WP4M_WP4M_EU.Build.ToString()
                        }));
                    }
                    else
                    {
                        Helper_VersionHandler.infoPopupWindow.InfoWindow_PrintMessage(string.Concat(new string[]
                        {
                            "WP4X Firmware \t\tV: ",
                            versionNumbers_ExistingZoneMix.WP4S_WP4S_EU_WP4M_WP4M_EU.Major.ToString(),
                            ".",
                            versionNumbers_ExistingZoneMix.WP4S_WP4S_EU_WP4M_WP4M_EU.Minor.ToString(),
                            ".",
                            versionNumbers_ExistingZoneMix.WP4S_WP4S_EU_WP4M_WP4M_EU.Build.ToString(),
                            "\t\t",
                            versionNumbers_CurrentUI.WP4S_WP4S_EU_WP4M_WP4M_EU.Major.ToString(),
                            ".",
                            versionNumbers_CurrentUI.WP4S_WP4S_EU_WP4M_WP4M_EU.Minor.ToString(),
                            ".",
                            versionNumbers_CurrentUI.WP4S_WP4S_EU_WP4M_WP4M_EU.Build.ToString()
                        }));
                    }
                }
                // The WPXR-EU row uses the WP4R_WPVOL_EU field on both sides, under the same
                // all-three-parts-at-minus-one rule for the 0.0.0 text.
                if (versionNumbers_ExistingZoneMix.WP4R_WPVOL_EU.Major != -1 || versionNumbers_CurrentUI.WP4R_WPVOL_EU.Major != -1)
                {
                    if (versionNumbers_ExistingZoneMix.WP4R_WPVOL_EU.Major == -1 && versionNumbers_ExistingZoneMix.WP4R_WPVOL_EU.Minor == -1 && versionNumbers_ExistingZoneMix.WP4R_WPVOL_EU.Build == -1)
                    {
                        Helper_VersionHandler.infoPopupWindow.InfoWindow_PrintMessage(string.Concat(new string[]
                        {
                            "WPXR-EU Firmware \tV: 0.0.0\t\t",
                            versionNumbers_CurrentUI.WP4R_WPVOL_EU.Major.ToString(),
                            ".",
                            versionNumbers_CurrentUI.WP4R_WPVOL_EU.Minor.ToString(),
                            ".",
                            versionNumbers_CurrentUI.WP4R_WPVOL_EU.Build.ToString()
                        }));
                    }
                    else
                    {
                        Helper_VersionHandler.infoPopupWindow.InfoWindow_PrintMessage(string.Concat(new string[]
                        {
                            "WPXR-EU Firmware \tV: ",
                            versionNumbers_ExistingZoneMix.WP4R_WPVOL_EU.Major.ToString(),
                            ".",
                            versionNumbers_ExistingZoneMix.WP4R_WPVOL_EU.Minor.ToString(),
                            ".",
                            versionNumbers_ExistingZoneMix.WP4R_WPVOL_EU.Build.ToString(),
                            "\t\t",
                            versionNumbers_CurrentUI.WP4R_WPVOL_EU.Major.ToString(),
                            ".",
                            versionNumbers_CurrentUI.WP4R_WPVOL_EU.Minor.ToString(),
                            ".",
                            versionNumbers_CurrentUI.WP4R_WPVOL_EU.Build.ToString()
                        }));
                    }
                }
                // The WPBT-EU row follows the same rule, with the WPBT_EU field.
                if (versionNumbers_ExistingZoneMix.WPBT_EU.Major != -1 || versionNumbers_CurrentUI.WPBT_EU.Major != -1)
                {
                    if (versionNumbers_ExistingZoneMix.WPBT_EU.Major == -1 && versionNumbers_ExistingZoneMix.WPBT_EU.Minor == -1 && versionNumbers_ExistingZoneMix.WPBT_EU.Build == -1)
                    {
                        Helper_VersionHandler.infoPopupWindow.InfoWindow_PrintMessage(string.Concat(new string[]
                        {
                            "WPBT-EU Firmware \tV: 0.0.0\t\t",
                            versionNumbers_CurrentUI.WPBT_EU.Major.ToString(),
                            ".",
                            versionNumbers_CurrentUI.WPBT_EU.Minor.ToString(),
                            ".",
                            versionNumbers_CurrentUI.WPBT_EU.Build.ToString()
                        }));
                    }
                    else
                    {
                        Helper_VersionHandler.infoPopupWindow.InfoWindow_PrintMessage(string.Concat(new string[]
                        {
                            "WPBT-EU Firmware \tV: ",
                            versionNumbers_ExistingZoneMix.WPBT_EU.Major.ToString(),
                            ".",
                            versionNumbers_ExistingZoneMix.WPBT_EU.Minor.ToString(),
                            ".",
                            versionNumbers_ExistingZoneMix.WPBT_EU.Build.ToString(),
                            "\t\t",
                            versionNumbers_CurrentUI.WPBT_EU.Major.ToString(),
                            ".",
                            versionNumbers_CurrentUI.WPBT_EU.Minor.ToString(),
                            ".",
                            versionNumbers_CurrentUI.WPBT_EU.Build.ToString()
                        }));
                    }
                }

                Helper_VersionHandler.infoPopupWindow.InfoWindow_PrintMessage("------------------------------------------------------------------");
                // The close button stays disabled while the full update runs, and is re-enabled
                // when the update returns, whether it succeeded or not.
                Helper_VersionHandler.infoPopupWindow.InfoWindow_DisableCloseButton();
                result = Helper_VersionHandler.VersionController_PerformBackupAndFirmwareUpdate();
                Helper_VersionHandler.infoPopupWindow.InfoWindow_EnableCloseButton();
                if (!result)
                {
                    // restore default configurations if the action was not taken otherwise we will leave the user straddled with firmwares that messes up with page rendering.
                    // i.e. wallpanel controls not detected, they will see sound processing page that cannot sync
                    // in this case, we will not try backing up anything because it is highly likely we will get an error here as well because 
                    // the ZONEMIX file system is locked when an update failed
                    if (MainWindowHelper.Helper_Popup_ShowPromptMessage("The ZONEMIX system has indicated an error with its file system.\nDo you wish to restore the default configurations?\nThis will restore the system to the factory default.", "Attention", PromptPopupWindowButtonEnum.YesNo))
                    {
                        // default configurations
                        Helper_VersionHandler.infoPopupWindow.InfoWindow_PrintMessage("Defaulting the ZONEMIX configuration");
                        Helper_VersionHandler.infoPopupWindow.InfoWindow_PrintMessage("Copying accessory firmware to ZONEMIX");
                        ((MainWindow)Application.Current.MainWindow).RestoreDefaultsConfirmationWindow = new RestoreDefaultsConfirmationWindow();
                        // A Yes restores factory defaults, and result becomes the outcome of that
                        // restore. A No leaves result false.
                        if (!((MainWindow)Application.Current.MainWindow).RestoreDefaultsConfirmationWindow.Helper_DefaultAllConfigurations(true))
                        {
                            Helper_VersionHandler.infoPopupWindow.InfoWindow_PrintMessage("Error: There is an issue with restoring the default configuration.\nPlease try again.");
                            result = false;
                        }
                        else
                        {
                            result = true;
                        }
                    }
                    // The progress window is closed only after a failed update. After a successful
                    // update it stays open with the success message.
                    Helper_VersionHandler.infoPopupWindow.Close();
                }
            }
            else if (!isFirmwareUpdateNeeded && !isBundledFirmwareNewer)
            {
                // The accessory comparison runs only when no full update ran and the bundled main
                // firmware is not newer, for example when device and bundle are both on 2.4.0. It
                // uses the records as normalised above.
                try
                {
                    // the main firmware is up to date, check whether the accessory firmwares need an update
                    Helper_VersionHandler.VersionUpdateTypeEnum wp10UpdateType = Helper_VersionHandler.Helper_CheckWP10VersionCompatibility(ref versionNumbers_ExistingZoneMix, ref versionNumbers_CurrentUI);
                    Helper_VersionHandler.VersionUpdateTypeEnum wp4rWpvolUpdateType = Helper_VersionHandler.Helper_CheckWP4R_WPVOLVersionCompatibility(ref versionNumbers_ExistingZoneMix, ref versionNumbers_CurrentUI);
                    Helper_VersionHandler.VersionUpdateTypeEnum wpbtUpdateType = Helper_VersionHandler.Helper_CheckWPBTVersionCompatibility(ref versionNumbers_ExistingZoneMix, ref versionNumbers_CurrentUI);
                    Helper_VersionHandler.VersionUpdateTypeEnum zmpsUpdateType = Helper_VersionHandler.Helper_CheckZMPSVersionCompatibility(ref versionNumbers_ExistingZoneMix, ref versionNumbers_CurrentUI);
                    // The ISCP check returns NoUpdateRequired for any input, so ISCP adds no line
                    // to either list below.
                    Helper_VersionHandler.VersionUpdateTypeEnum iscpUpdateType = Helper_VersionHandler.Helper_CheckISCPVersionCompatibility(ref versionNumbers_ExistingZoneMix, ref versionNumbers_CurrentUI);
                    string unsupportedMessage = "";
                    // Unsupported results are gathered first. If there are any, only the alert is
                    // shown and no accessory is updated, even where another accessory is merely
                    // older.
                    List<string> unsupportedFirmwareLines = new List<string>();

                    // versions installed are more than the avaialble UI
                    if (wp10UpdateType == Helper_VersionHandler.VersionUpdateTypeEnum.Unsupported)
                    {
                        unsupportedFirmwareLines.Add(string.Format("WP10 Firmware: Currently V{0}.{1}.{2}. Supported: V{3}.{4}.{5}\n", new object[]
                        {
                            versionNumbers_ExistingZoneMix.WP10.Major,
                            versionNumbers_ExistingZoneMix.WP10.Minor,
                            versionNumbers_ExistingZoneMix.WP10.Build,
                            versionNumbers_CurrentUI.WP10.Major,
                            versionNumbers_CurrentUI.WP10.Minor,
                            versionNumbers_CurrentUI.WP10.Build
                        }));
                    }

                    if (wp4rWpvolUpdateType == Helper_VersionHandler.VersionUpdateTypeEnum.Unsupported)
                    {
                        // One WP4R_WPVOL result produces two lines, labelled WP4R and WPVOL, with
                        // the same numbers.
                        unsupportedFirmwareLines.Add(string.Format("WP4R Firmware: Currently V{0}.{1}.{2}. Supported: V{3}.{4}.{5}\n", new object[]
                        {
                            versionNumbers_ExistingZoneMix.WP4R_WPVOL.Major,
                            versionNumbers_ExistingZoneMix.WP4R_WPVOL.Minor,
                            versionNumbers_ExistingZoneMix.WP4R_WPVOL.Build,
                            versionNumbers_CurrentUI.WP4R_WPVOL.Major,
                            versionNumbers_CurrentUI.WP4R_WPVOL.Minor,
                            versionNumbers_CurrentUI.WP4R_WPVOL.Build
                        }));
                        unsupportedFirmwareLines.Add(string.Format("WPVOL Firmware: Currently V{0}.{1}.{2}. Supported: V{3}.{4}.{5}\n", new object[]
                        {
                            versionNumbers_ExistingZoneMix.WP4R_WPVOL.Major,
                            versionNumbers_ExistingZoneMix.WP4R_WPVOL.Minor,
                            versionNumbers_ExistingZoneMix.WP4R_WPVOL.Build,
                            versionNumbers_CurrentUI.WP4R_WPVOL.Major,
                            versionNumbers_CurrentUI.WP4R_WPVOL.Minor,
                            versionNumbers_CurrentUI.WP4R_WPVOL.Build
                        }));
                    }

                    if (wpbtUpdateType == Helper_VersionHandler.VersionUpdateTypeEnum.Unsupported)
                    {
                        unsupportedFirmwareLines.Add(string.Format("WPBT Firmware: Currently V{0}.{1}.{2}. Supported: V{3}.{4}.{5}\n", new object[]
                        {
                            versionNumbers_ExistingZoneMix.WPBT.Major,
                            versionNumbers_ExistingZoneMix.WPBT.Minor,
                            versionNumbers_ExistingZoneMix.WPBT.Build,
                            versionNumbers_CurrentUI.WPBT.Major,
                            versionNumbers_CurrentUI.WPBT.Minor,
                            versionNumbers_CurrentUI.WPBT.Build
                        }));
                    }
                    // The ZMPS result is shown under the PAGINGSTATION label, which matches the
                    // files that fill ZMPS.
                    if (zmpsUpdateType == Helper_VersionHandler.VersionUpdateTypeEnum.Unsupported)
                    {
                        unsupportedFirmwareLines.Add(string.Format("PAGINGSTATION Firmware: Currently V{0}.{1}.{2}. Supported: V{3}.{4}.{5}\n", new object[]
                        {
                            versionNumbers_ExistingZoneMix.ZMPS.Major,
                            versionNumbers_ExistingZoneMix.ZMPS.Minor,
                            versionNumbers_ExistingZoneMix.ZMPS.Build,
                            versionNumbers_CurrentUI.ZMPS.Major,
                            versionNumbers_CurrentUI.ZMPS.Minor,
                            versionNumbers_CurrentUI.ZMPS.Build
                        }));
                    }

                    if (iscpUpdateType == Helper_VersionHandler.VersionUpdateTypeEnum.Unsupported)
                    {
                        unsupportedFirmwareLines.Add(string.Format("ISCP Firmware: Currently V{0}.{1}.{2}. Supported: V{3}.{4}.{5}\n", new object[]
                        {
                            versionNumbers_ExistingZoneMix.ISCP.Major,
                            versionNumbers_ExistingZoneMix.ISCP.Minor,
                            versionNumbers_ExistingZoneMix.ISCP.Build,
                            versionNumbers_CurrentUI.ISCP.Major,
                            versionNumbers_CurrentUI.ISCP.Minor,
                            versionNumbers_CurrentUI.ISCP.Build
                        }));
                    }
                    // The unsupported lines are joined in the order they were added. Each line
                    // carries its own trailing newline, so no separator is added here.
                    if (unsupportedFirmwareLines.Count > 0)
                    {
                        unsupportedMessage = "The following system firmware is higher than the supported version:\n\n";
                        using (List<string>.Enumerator unsupportedLineEnumerator = unsupportedFirmwareLines.GetEnumerator())
                        {
                            while (unsupportedLineEnumerator.MoveNext())
                            {
                                string unsupportedLine = unsupportedLineEnumerator.Current;
                                unsupportedMessage += unsupportedLine;
                            }
                        }
                        unsupportedMessage += "\nPlease download the latest version of ZONEMIX Control Software from the GardaTra website.";
                        MainWindowHelper.Helper_Popup_ShowAlertMessage(string.Concat(new string[]
                        {
                            unsupportedMessage,
                            "\n\nCurrent software version is V",
                            Assembly.GetExecutingAssembly().GetName().Version.Major.ToString(),
                            ".",
                            Assembly.GetExecutingAssembly().GetName().Version.Minor.ToString(),
                            ".",
                            Assembly.GetExecutingAssembly().GetName().Version.Build.ToString()
                        }), "Attention", PromptAlertWindowButtonEnum.Continue);
                        // The alert asks for a newer software version, and false tells the caller
                        // not to continue with this device.
                        result = false;
                    }
                    else
                    {
                        string updateRequiredMessage = "";
                        List<string> updateRequiredLines = new List<string>();

                        // current UI version is more than the available firmware versions
                        if (wp10UpdateType == Helper_VersionHandler.VersionUpdateTypeEnum.Compulsory || wp10UpdateType == Helper_VersionHandler.VersionUpdateTypeEnum.Optional)
                        {
                            // Compulsory (older major) and Optional (same major, older minor or
                            // build) are treated alike: both add a line and both are updated if
                            // the user agrees.
                            updateRequiredLines.Add(string.Format("WP10 Firmware: Currently V{0}.{1}.{2}. Update to: V{3}.{4}.{5}\n", new object[]
                            {
                                versionNumbers_ExistingZoneMix.WP10.Major,
                                versionNumbers_ExistingZoneMix.WP10.Minor,
                                versionNumbers_ExistingZoneMix.WP10.Build,
                                versionNumbers_CurrentUI.WP10.Major,
                                versionNumbers_CurrentUI.WP10.Minor,
                                versionNumbers_CurrentUI.WP10.Build
                            }));
                        }

                        // As in the unsupported list, the WP4R_WPVOL result adds a WP4R line and a
                        // WPVOL line with identical numbers.
                        if (wp4rWpvolUpdateType == Helper_VersionHandler.VersionUpdateTypeEnum.Compulsory || wp4rWpvolUpdateType == Helper_VersionHandler.VersionUpdateTypeEnum.Optional)
                        {
                            updateRequiredLines.Add(string.Format("WP4R Firmware: Currently V{0}.{1}.{2}. Update to: V{3}.{4}.{5}\n", new object[]
                            {
                                versionNumbers_ExistingZoneMix.WP4R_WPVOL.Major,
                                versionNumbers_ExistingZoneMix.WP4R_WPVOL.Minor,
                                versionNumbers_ExistingZoneMix.WP4R_WPVOL.Build,
                                versionNumbers_CurrentUI.WP4R_WPVOL.Major,
                                versionNumbers_CurrentUI.WP4R_WPVOL.Minor,
                                versionNumbers_CurrentUI.WP4R_WPVOL.Build
                            }));
                            updateRequiredLines.Add(string.Format("WPVOL Firmware: Currently V{0}.{1}.{2}. Update to: V{3}.{4}.{5}\n", new object[]
                            {
                                versionNumbers_ExistingZoneMix.WP4R_WPVOL.Major,
                                versionNumbers_ExistingZoneMix.WP4R_WPVOL.Minor,
                                versionNumbers_ExistingZoneMix.WP4R_WPVOL.Build,
                                versionNumbers_CurrentUI.WP4R_WPVOL.Major,
                                versionNumbers_CurrentUI.WP4R_WPVOL.Minor,
                                versionNumbers_CurrentUI.WP4R_WPVOL.Build
                            }));
                        }

                        if (wpbtUpdateType == Helper_VersionHandler.VersionUpdateTypeEnum.Compulsory || wpbtUpdateType == Helper_VersionHandler.VersionUpdateTypeEnum.Optional)
                        {
                            updateRequiredLines.Add(string.Format("WPBT Firmware: Currently V{0}.{1}.{2}. Update to: V{3}.{4}.{5}\n", new object[]
                            {
                                versionNumbers_ExistingZoneMix.WPBT.Major,
                                versionNumbers_ExistingZoneMix.WPBT.Minor,
                                versionNumbers_ExistingZoneMix.WPBT.Build,
                                versionNumbers_CurrentUI.WPBT.Major,
                                versionNumbers_CurrentUI.WPBT.Minor,
                                versionNumbers_CurrentUI.WPBT.Build
                            }));
                        }
                        if (zmpsUpdateType == Helper_VersionHandler.VersionUpdateTypeEnum.Compulsory || zmpsUpdateType == Helper_VersionHandler.VersionUpdateTypeEnum.Optional)
                        {
                            updateRequiredLines.Add(string.Format("PAGINGSTATION Firmware: Currently V{0}.{1}.{2}. Update to: V{3}.{4}.{5}\n", new object[]
                            {
                                versionNumbers_ExistingZoneMix.ZMPS.Major,
                                versionNumbers_ExistingZoneMix.ZMPS.Minor,
                                versionNumbers_ExistingZoneMix.ZMPS.Build,
                                versionNumbers_CurrentUI.ZMPS.Major,
                                versionNumbers_CurrentUI.ZMPS.Minor,
                                versionNumbers_CurrentUI.ZMPS.Build
                            }));
                        }
                        if (iscpUpdateType == Helper_VersionHandler.VersionUpdateTypeEnum.Compulsory || iscpUpdateType == Helper_VersionHandler.VersionUpdateTypeEnum.Optional)
                        {
                            updateRequiredLines.Add(string.Format("ISCP Firmware: Currently V{0}.{1}.{2}. Update to: V{3}.{4}.{5}\n", new object[]
                            {
                                versionNumbers_ExistingZoneMix.ISCP.Major,
                                versionNumbers_ExistingZoneMix.ISCP.Minor,
                                versionNumbers_ExistingZoneMix.ISCP.Build,
                                versionNumbers_CurrentUI.ISCP.Major,
                                versionNumbers_CurrentUI.ISCP.Minor,
                                versionNumbers_CurrentUI.ISCP.Build
                            }));
                        }
                        // With no older accessory the method returns the current result, which is
                        // true here, without any prompt.
                        if (updateRequiredLines.Count > 0)
                        {
                            updateRequiredMessage = "The following system firmware must be updated.\n\n";
                            using (List<string>.Enumerator updateRequiredLineEnumerator = updateRequiredLines.GetEnumerator())
                            {
                                while (updateRequiredLineEnumerator.MoveNext())
                                {
                                    string updateRequiredLine = updateRequiredLineEnumerator.Current;
                                    updateRequiredMessage += updateRequiredLine;
                                }
                            }
                            updateRequiredMessage += "\nPress UPDATE to reprogram the ZONEMIX to be compatible with this software.\n";

                            // The errorText passed as the fourth argument holds the UI lookup's
                            // return value, which is an empty string on this path.
                            if (MainWindowHelper.Helper_Popup_ShowPromptMessage(updateRequiredMessage, "Attention", PromptPopupWindowButtonEnum.UpdateCancel, errorText))
                            {
                                // Each selected accessory gets its own update call, in the order
                                // WP10, WP4R, WPBT, ZMPS. A failing call does not stop the later
                                // ones.
                                List<string> accessoryErrors = new List<string>();
                                if (wp10UpdateType == Helper_VersionHandler.VersionUpdateTypeEnum.Compulsory || wp10UpdateType == Helper_VersionHandler.VersionUpdateTypeEnum.Optional)
                                {
                                    // The return strings of Helper_UpdateAccessoryFirmware are
                                    // collected and reported once all updates have run.
                                    accessoryErrors.Add(Helper_VersionHandler.Helper_UpdateAccessoryFirmware(Helper_VersionHandler.AccessoryFirmwareModel.WP10));
                                }
                                // The WP4R_WPVOL result is updated with the WP4R model. That name
                                // selects device and installation files whose names contain WP4R.
                                if (wp4rWpvolUpdateType == Helper_VersionHandler.VersionUpdateTypeEnum.Compulsory || wp4rWpvolUpdateType == Helper_VersionHandler.VersionUpdateTypeEnum.Optional)
                                {
                                    accessoryErrors.Add(Helper_VersionHandler.Helper_UpdateAccessoryFirmware(Helper_VersionHandler.AccessoryFirmwareModel.WP4R));
                                }
                                if (wpbtUpdateType == Helper_VersionHandler.VersionUpdateTypeEnum.Compulsory || wpbtUpdateType == Helper_VersionHandler.VersionUpdateTypeEnum.Optional)
                                {
                                    accessoryErrors.Add(Helper_VersionHandler.Helper_UpdateAccessoryFirmware(Helper_VersionHandler.AccessoryFirmwareModel.WPBT));
                                }
                                // ZMPS is updated with the ZMPS model, which the update method
                                // matches by PAGINGSTATION in file names.
                                if (zmpsUpdateType == Helper_VersionHandler.VersionUpdateTypeEnum.Compulsory || zmpsUpdateType == Helper_VersionHandler.VersionUpdateTypeEnum.Optional)
                                {
                                    accessoryErrors.Add(Helper_VersionHandler.Helper_UpdateAccessoryFirmware(Helper_VersionHandler.AccessoryFirmwareModel.ZMPS));
                                }
                                // Successful calls return empty strings. Removing them leaves only
                                // real errors, which are counted and joined one per line.
                                accessoryErrors.RemoveAll(string.IsNullOrEmpty);
                                if (accessoryErrors.Count > 0)
                                {
                                    MainWindowHelper.Helper_Popup_ShowAlertMessage(string.Join("\n", accessoryErrors), "Error", PromptAlertWindowButtonEnum.OK);
                                    result = false;
                                }
                            }
                            else
                            {
                                // Cancel leaves the accessories as they are and returns false.
                                result = false;
                            }
                        }
                    }
                }
                catch (Exception ex2)
                {
                    ((MainWindow)Application.Current.MainWindow).ProgressStop();
                    // An exception during the accessory updates stops any progress bar an update
                    // had started, and reports false.
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("There is an issue when updating the accessory firmware.\nError is: " + ex2.Message, "Error", PromptAlertWindowButtonEnum.OK);
                    result = false;
                }
            }
            return result;
        }

        /// <summary>
        /// Classifies the device WP10 triple against the bundled one. A newer device at the first
        /// differing part gives Unsupported, an older major gives Compulsory, an older minor or
        /// build under an equal major gives Optional, and equal triples give NoUpdateRequired. For
        /// example, 2.1.5 against 2.3.0 is Optional, 1.9.9 against 2.0.0 is Compulsory, and 2.0.5
        /// against 2.0.3 is Unsupported. The ref records are only read.
        /// </summary>
        public static Helper_VersionHandler.VersionUpdateTypeEnum Helper_CheckWP10VersionCompatibility(ref Repository.RepoConfig.VersionNumbers versionNumbers_ExistingZoneMix, ref Repository.RepoConfig.VersionNumbers versionNumbers_CurrentUI)
        {
            bool isDeviceVersionNewer = false;
            bool isMajorVersionOlder = false;
            bool isMinorOrBuildOlder = false;
            Helper_VersionHandler.VersionUpdateTypeEnum result = Helper_VersionHandler.VersionUpdateTypeEnum.NoUpdateRequired;
            if (versionNumbers_ExistingZoneMix.WP10.Major == versionNumbers_CurrentUI.WP10.Major)
            {
                if (versionNumbers_ExistingZoneMix.WP10.Minor == versionNumbers_CurrentUI.WP10.Minor)
                {
                    if (versionNumbers_ExistingZoneMix.WP10.Build != versionNumbers_CurrentUI.WP10.Build)
                    {
                        if (versionNumbers_ExistingZoneMix.WP10.Build > versionNumbers_CurrentUI.WP10.Build)
                        {
                            isDeviceVersionNewer = true;
                        }
                        else
                        {
                            isMinorOrBuildOlder = true;
                        }
                    }
                }
                else if (versionNumbers_ExistingZoneMix.WP10.Minor > versionNumbers_CurrentUI.WP10.Minor)
                {
                    isDeviceVersionNewer = true;
                }
                else
                {
                    isMinorOrBuildOlder = true;
                }
            }
            else if (versionNumbers_ExistingZoneMix.WP10.Major > versionNumbers_CurrentUI.WP10.Major)
            {
                isDeviceVersionNewer = true;
            }
            else
            {
                isMajorVersionOlder = true;
            }
            // Each branch above sets at most one flag, so the order of these tests only matters
            // for readability. No flag set means the triples are equal.
            if (isDeviceVersionNewer)
            {
                result = Helper_VersionHandler.VersionUpdateTypeEnum.Unsupported;
            }
            else
            {
                if (isMajorVersionOlder)
                {
                    result = Helper_VersionHandler.VersionUpdateTypeEnum.Compulsory;
                }
                else
                {
                    if (isMinorOrBuildOlder)
                    {
                        result = Helper_VersionHandler.VersionUpdateTypeEnum.Optional;
                    }
                    else
                    {
                        result = Helper_VersionHandler.VersionUpdateTypeEnum.NoUpdateRequired;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Applies the same classification to the WP4R_WPVOL field. A device on 3.0.0 against a
        /// bundle of 2.9.9 is Unsupported, because a newer major decides before minor or build are
        /// looked at. 2.2.0 against 2.2.1 is Optional.
        /// </summary>
        public static Helper_VersionHandler.VersionUpdateTypeEnum Helper_CheckWP4R_WPVOLVersionCompatibility(ref Repository.RepoConfig.VersionNumbers versionNumbers_ExistingZoneMix, ref Repository.RepoConfig.VersionNumbers versionNumbers_CurrentUI)
        {
            bool isDeviceVersionNewer = false;
            bool isMajorVersionOlder = false;
            bool isMinorOrBuildOlder = false;
            Helper_VersionHandler.VersionUpdateTypeEnum result = Helper_VersionHandler.VersionUpdateTypeEnum.NoUpdateRequired;
            if (versionNumbers_ExistingZoneMix.WP4R_WPVOL.Major == versionNumbers_CurrentUI.WP4R_WPVOL.Major)
            {
                if (versionNumbers_ExistingZoneMix.WP4R_WPVOL.Minor == versionNumbers_CurrentUI.WP4R_WPVOL.Minor)
                {
                    if (versionNumbers_ExistingZoneMix.WP4R_WPVOL.Build != versionNumbers_CurrentUI.WP4R_WPVOL.Build)
                    {
                        if (versionNumbers_ExistingZoneMix.WP4R_WPVOL.Build > versionNumbers_CurrentUI.WP4R_WPVOL.Build)
                        {
                            isDeviceVersionNewer = true;
                        }
                        else
                        {
                            isMinorOrBuildOlder = true;
                        }
                    }
                }
                else
                {
                    if (versionNumbers_ExistingZoneMix.WP4R_WPVOL.Minor > versionNumbers_CurrentUI.WP4R_WPVOL.Minor)
                    {
                        isDeviceVersionNewer = true;
                    }
                    else
                    {
                        isMinorOrBuildOlder = true;
                    }
                }
            }
            else
            {
                if (versionNumbers_ExistingZoneMix.WP4R_WPVOL.Major > versionNumbers_CurrentUI.WP4R_WPVOL.Major)
                {
                    isDeviceVersionNewer = true;
                }
                else
                {
                    isMajorVersionOlder = true;
                }
            }
            if (isDeviceVersionNewer)
            {
                result = Helper_VersionHandler.VersionUpdateTypeEnum.Unsupported;
            }
            else
            {
                if (isMajorVersionOlder)
                {
                    result = Helper_VersionHandler.VersionUpdateTypeEnum.Compulsory;
                }
                else
                {
                    if (isMinorOrBuildOlder)
                    {
                        result = Helper_VersionHandler.VersionUpdateTypeEnum.Optional;
                    }
                    else
                    {
                        result = Helper_VersionHandler.VersionUpdateTypeEnum.NoUpdateRequired;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Applies the same classification to WPBT. A device on 1.3.0 against a bundle of 1.2.8 is
        /// Unsupported, since the minor decides before the build is compared.
        /// </summary>
        public static Helper_VersionHandler.VersionUpdateTypeEnum Helper_CheckWPBTVersionCompatibility(ref Repository.RepoConfig.VersionNumbers versionNumbers_ExistingZoneMix, ref Repository.RepoConfig.VersionNumbers versionNumbers_CurrentUI)
        {
            bool isDeviceVersionNewer = false;
            bool isMajorVersionOlder = false;
            bool isMinorOrBuildOlder = false;
            Helper_VersionHandler.VersionUpdateTypeEnum result = Helper_VersionHandler.VersionUpdateTypeEnum.NoUpdateRequired;
            if (versionNumbers_ExistingZoneMix.WPBT.Major == versionNumbers_CurrentUI.WPBT.Major)
            {
                if (versionNumbers_ExistingZoneMix.WPBT.Minor == versionNumbers_CurrentUI.WPBT.Minor)
                {
                    if (versionNumbers_ExistingZoneMix.WPBT.Build != versionNumbers_CurrentUI.WPBT.Build)
                    {
                        if (versionNumbers_ExistingZoneMix.WPBT.Build > versionNumbers_CurrentUI.WPBT.Build)
                        {
                            isDeviceVersionNewer = true;
                        }
                        else
                        {
                            isMinorOrBuildOlder = true;
                        }
                    }
                }
                else
                {
                    if (versionNumbers_ExistingZoneMix.WPBT.Minor > versionNumbers_CurrentUI.WPBT.Minor)
                    {
                        isDeviceVersionNewer = true;
                    }
                    else
                    {
                        isMinorOrBuildOlder = true;
                    }
                }
            }
            else
            {
                if (versionNumbers_ExistingZoneMix.WPBT.Major > versionNumbers_CurrentUI.WPBT.Major)
                {
                    isDeviceVersionNewer = true;
                }
                else
                {
                    isMajorVersionOlder = true;
                }
            }
            if (isDeviceVersionNewer)
            {
                result = Helper_VersionHandler.VersionUpdateTypeEnum.Unsupported;
            }
            else
            {
                if (isMajorVersionOlder)
                {
                    result = Helper_VersionHandler.VersionUpdateTypeEnum.Compulsory;
                }
                else
                {
                    if (isMinorOrBuildOlder)
                    {
                        result = Helper_VersionHandler.VersionUpdateTypeEnum.Optional;
                    }
                    else
                    {
                        result = Helper_VersionHandler.VersionUpdateTypeEnum.NoUpdateRequired;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Applies the same classification to ZMPS, whose values on both sides may come from a
        /// PAGINGSTATION image. 1.4.2 against 1.4.2 gives NoUpdateRequired.
        /// </summary>
        public static Helper_VersionHandler.VersionUpdateTypeEnum Helper_CheckZMPSVersionCompatibility(ref Repository.RepoConfig.VersionNumbers versionNumbers_ExistingZoneMix, ref Repository.RepoConfig.VersionNumbers versionNumbers_CurrentUI)
        {
            bool isDeviceVersionNewer = false;
            bool isMajorVersionOlder = false;
            bool isMinorOrBuildOlder = false;
            Helper_VersionHandler.VersionUpdateTypeEnum result = Helper_VersionHandler.VersionUpdateTypeEnum.NoUpdateRequired;
            if (versionNumbers_ExistingZoneMix.ZMPS.Major == versionNumbers_CurrentUI.ZMPS.Major)
            {
                if (versionNumbers_ExistingZoneMix.ZMPS.Minor == versionNumbers_CurrentUI.ZMPS.Minor)
                {
                    if (versionNumbers_ExistingZoneMix.ZMPS.Build != versionNumbers_CurrentUI.ZMPS.Build)
                    {
                        if (versionNumbers_ExistingZoneMix.ZMPS.Build > versionNumbers_CurrentUI.ZMPS.Build)
                        {
                            isDeviceVersionNewer = true;
                        }
                        else
                        {
                            isMinorOrBuildOlder = true;
                        }
                    }
                }
                else if (versionNumbers_ExistingZoneMix.ZMPS.Minor > versionNumbers_CurrentUI.ZMPS.Minor)
                {
                    isDeviceVersionNewer = true;
                }
                else
                {
                    isMinorOrBuildOlder = true;
                }
            }
            else
            {
                if (versionNumbers_ExistingZoneMix.ZMPS.Major > versionNumbers_CurrentUI.ZMPS.Major)
                {
                    isDeviceVersionNewer = true;
                }
                else
                {
                    isMajorVersionOlder = true;
                }
            }
            if (isDeviceVersionNewer)
            {
                result = Helper_VersionHandler.VersionUpdateTypeEnum.Unsupported;
            }
            else
            {
                if (isMajorVersionOlder)
                {
                    result = Helper_VersionHandler.VersionUpdateTypeEnum.Compulsory;
                }
                else
                {
                    if (isMinorOrBuildOlder)
                    {
                        result = Helper_VersionHandler.VersionUpdateTypeEnum.Optional;
                    }
                    else
                    {
                        result = Helper_VersionHandler.VersionUpdateTypeEnum.NoUpdateRequired;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Ignores both records and returns NoUpdateRequired for any input. ISCP therefore never
        /// produces an unsupported line or an update line in the version check.
        /// </summary>
        public static Helper_VersionHandler.VersionUpdateTypeEnum Helper_CheckISCPVersionCompatibility(ref Repository.RepoConfig.VersionNumbers versionNumbers_ExistingZoneMix, ref Repository.RepoConfig.VersionNumbers versionNumbers_CurrentUI)
        {
            return Helper_VersionHandler.VersionUpdateTypeEnum.NoUpdateRequired;
        }

        /// <summary>
        /// Replaces each -1 part with 0 in the main firmware, WP4R_WPVOL, WP10, WPBT and ZMPS
        /// triples of both records, so they print as 0. ISCP, WP4S_WP4S_EU_WP4M_WP4M_EU,
        /// WP4R_WPVOL_EU and WPBT_EU are not touched, and the display code relies on them keeping
        /// -1 to spot a missing image. Running it twice gives the same result.
        /// </summary>
        private static void Helper_NormaliseVersionsReplaceMinusOneWithZero(ref Repository.RepoConfig.VersionNumbers versionNumbers_ExistingZoneMix, ref Repository.RepoConfig.VersionNumbers versionNumbers_CurrentUI)
        {
            if (versionNumbers_ExistingZoneMix.FirmwareVersion.Major == -1)
            {
                versionNumbers_ExistingZoneMix.FirmwareVersion.Major = 0;
            }
            if (versionNumbers_ExistingZoneMix.FirmwareVersion.Minor == -1)
            {
                versionNumbers_ExistingZoneMix.FirmwareVersion.Minor = 0;
            }
            if (versionNumbers_ExistingZoneMix.FirmwareVersion.Build == -1)
            {
                versionNumbers_ExistingZoneMix.FirmwareVersion.Build = 0;
            }
            // The bundled record gets the same rule, so a bundle without a disk image prints its
            // main firmware as 0.0.0.
            if (versionNumbers_CurrentUI.FirmwareVersion.Major == -1)
            {
                versionNumbers_CurrentUI.FirmwareVersion.Major = 0;
            }
            if (versionNumbers_CurrentUI.FirmwareVersion.Minor == -1)
            {
                versionNumbers_CurrentUI.FirmwareVersion.Minor = 0;
            }
            if (versionNumbers_CurrentUI.FirmwareVersion.Build == -1)
            {
                versionNumbers_CurrentUI.FirmwareVersion.Build = 0;
            }
            // Parts other than -1 are kept, so a triple of -1, 2, 3 becomes 0, 2, 3 rather than
            // all zeros.
            if (versionNumbers_ExistingZoneMix.WP4R_WPVOL.Major == -1)
            {
                versionNumbers_ExistingZoneMix.WP4R_WPVOL.Major = 0;
            }
            if (versionNumbers_ExistingZoneMix.WP4R_WPVOL.Minor == -1)
            {
                versionNumbers_ExistingZoneMix.WP4R_WPVOL.Minor = 0;
            }
            if (versionNumbers_ExistingZoneMix.WP4R_WPVOL.Build == -1)
            {
                versionNumbers_ExistingZoneMix.WP4R_WPVOL.Build = 0;
            }
            if (versionNumbers_CurrentUI.WP4R_WPVOL.Major == -1)
            {
                versionNumbers_CurrentUI.WP4R_WPVOL.Major = 0;
            }
            if (versionNumbers_CurrentUI.WP4R_WPVOL.Minor == -1)
            {
                versionNumbers_CurrentUI.WP4R_WPVOL.Minor = 0;
            }
            if (versionNumbers_CurrentUI.WP4R_WPVOL.Build == -1)
            {
                versionNumbers_CurrentUI.WP4R_WPVOL.Build = 0;
            }
            if (versionNumbers_ExistingZoneMix.WP10.Major == -1)
            {
                versionNumbers_ExistingZoneMix.WP10.Major = 0;
            }
            if (versionNumbers_ExistingZoneMix.WP10.Minor == -1)
            {
                versionNumbers_ExistingZoneMix.WP10.Minor = 0;
            }
            if (versionNumbers_ExistingZoneMix.WP10.Build == -1)
            {
                versionNumbers_ExistingZoneMix.WP10.Build = 0;
            }
            if (versionNumbers_CurrentUI.WP10.Major == -1)
            {
                versionNumbers_CurrentUI.WP10.Major = 0;
            }
            if (versionNumbers_CurrentUI.WP10.Minor == -1)
            {
                versionNumbers_CurrentUI.WP10.Minor = 0;
            }
            if (versionNumbers_CurrentUI.WP10.Build == -1)
            {
                versionNumbers_CurrentUI.WP10.Build = 0;
            }
            if (versionNumbers_ExistingZoneMix.WPBT.Major == -1)
            {
                versionNumbers_ExistingZoneMix.WPBT.Major = 0;
            }
            if (versionNumbers_ExistingZoneMix.WPBT.Minor == -1)
            {
                versionNumbers_ExistingZoneMix.WPBT.Minor = 0;
            }
            if (versionNumbers_ExistingZoneMix.WPBT.Build == -1)
            {
                versionNumbers_ExistingZoneMix.WPBT.Build = 0;
            }
            if (versionNumbers_CurrentUI.WPBT.Major == -1)
            {
                versionNumbers_CurrentUI.WPBT.Major = 0;
            }
            if (versionNumbers_CurrentUI.WPBT.Minor == -1)
            {
                versionNumbers_CurrentUI.WPBT.Minor = 0;
            }
            if (versionNumbers_CurrentUI.WPBT.Build == -1)
            {
                versionNumbers_CurrentUI.WPBT.Build = 0;
            }
            if (versionNumbers_ExistingZoneMix.ZMPS.Major == -1)
            {
                versionNumbers_ExistingZoneMix.ZMPS.Major = 0;
            }
            if (versionNumbers_ExistingZoneMix.ZMPS.Minor == -1)
            {
                versionNumbers_ExistingZoneMix.ZMPS.Minor = 0;
            }
            if (versionNumbers_ExistingZoneMix.ZMPS.Build == -1)
            {
                versionNumbers_ExistingZoneMix.ZMPS.Build = 0;
            }
            if (versionNumbers_CurrentUI.ZMPS.Major == -1)
            {
                versionNumbers_CurrentUI.ZMPS.Major = 0;
            }
            if (versionNumbers_CurrentUI.ZMPS.Minor == -1)
            {
                versionNumbers_CurrentUI.ZMPS.Minor = 0;
            }
            if (versionNumbers_CurrentUI.ZMPS.Build == -1)
            {
                versionNumbers_CurrentUI.ZMPS.Build = 0;
            }
            if (versionNumbers_ExistingZoneMix.ZMPS.Major == -1)
            {
                versionNumbers_ExistingZoneMix.ZMPS.Major = 0;
            }
            if (versionNumbers_ExistingZoneMix.ZMPS.Minor == -1)
            {
                versionNumbers_ExistingZoneMix.ZMPS.Minor = 0;
            }
            if (versionNumbers_ExistingZoneMix.ZMPS.Build == -1)
            {
                versionNumbers_ExistingZoneMix.ZMPS.Build = 0;
            }
            if (versionNumbers_CurrentUI.ZMPS.Major == -1)
            {
                versionNumbers_CurrentUI.ZMPS.Major = 0;
            }
            if (versionNumbers_CurrentUI.ZMPS.Minor == -1)
            {
                versionNumbers_CurrentUI.ZMPS.Minor = 0;
            }
            if (versionNumbers_CurrentUI.ZMPS.Build == -1)
            {
                versionNumbers_CurrentUI.ZMPS.Build = 0;
            }
        }

        /// <summary>
        /// Replaces one accessory image on the device. It lists D:/fw, deletes the current image,
        /// uploads every matching installation file and asks the device to recheck versions. It
        /// returns an empty string, or an ERROR string when a step before the upload or an upload
        /// fails.
        /// </summary>
        private static string Helper_UpdateAccessoryFirmware(Helper_VersionHandler.AccessoryFirmwareModel accessoryModelName)
        {
            // Holds each console reply in turn. Only the dir reply is parsed; the other replies
            // are only tested for emptiness.
            string consoleReply = "";
            // The drive, cd and dir commands must run in this order so the listing comes from
            // D:/fw. Only an empty reply counts as failure, and the failure texts match those of
            // the device version parser.
            if ((consoleReply = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_Console("fs D:")) == string.Empty)
            {
                return "ERROR: Failed to access D: to get version number";
            }
            if ((consoleReply = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_Console("fs cd D:/fw")) == string.Empty)
            {
                return "ERROR: Failed to access firmware folder";
            }
            if ((consoleReply = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_Console("fs dir")) == string.Empty)
            {
                return "ERROR: Failed to access firmware folder contents";
            }
            // Ends up holding the last matching listing line, upper-cased and with <DIR> removed.
            // With no match it stays empty, and the delete command is then sent with no file name.
            string deviceImageFileName = "";
            string[] firmwareFolderLines = Regex.Split(consoleReply, "\r\n");
            if (firmwareFolderLines.Length != 0)
            {
                foreach (string firmwareFolderLine in firmwareFolderLines)
                {
                    if (firmwareFolderLine.ToLower().Contains(".bin"))
                    {
                        // ZMPS is matched by PAGINGSTATION rather than by its own name, so a
                        // ZMPS_RELEASE line is not chosen. Every other model is matched by its
                        // enum name, so WPBT also matches WPBT_EU lines.
                        if (accessoryModelName == Helper_VersionHandler.AccessoryFirmwareModel.ZMPS)
                        {
                            if (firmwareFolderLine.ToUpper().Contains("PAGINGSTATION"))
                            {
                                deviceImageFileName = firmwareFolderLine.ToUpper().Replace("<DIR>", "").Trim();
                            }
                        }
                        else if (firmwareFolderLine.ToUpper().Contains(accessoryModelName.ToString().ToUpper()))
                        {
                            deviceImageFileName = firmwareFolderLine.ToUpper().Replace("<DIR>", "").Trim();
                        }
                    }
                }
            }
            else
            {
                return "ERROR: Firmware folder is empty";
            }

            // firmware image delete first
            if ((consoleReply = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_Console("fs del_f " + deviceImageFileName)) == string.Empty)
            {
                // A failed delete is only written to the console; the upload still goes ahead.
                Console.WriteLine("ERROR: Failed to delete " + accessoryModelName.ToString().ToUpper() + " firmware. File maybe not exist.");
            }

            // copy firmware
            // collect the matching accessory firmware images from the installation folder
            List<string> accessoryFirmwareFilePaths = new List<string>(Directory.GetFiles(Helper_ApplicationPathHandler.GET_Path_InstallationFirmwareFolderName(), "*.bin"));
            // Iterates over a ToList copy so entries can be removed from the original list inside
            // the loop. A foreach over the list being changed would throw an
            // InvalidOperationException.
            foreach (string installationFilePath in accessoryFirmwareFilePaths.ToList<string>())
            {
                string fileName = Path.GetFileName(installationFilePath);
                // ensure this is the correct variable architecture firmware (remove uncessart ones)
                if (accessoryModelName == Helper_VersionHandler.AccessoryFirmwareModel.ZMPS)
                {
                    if (!fileName.ToUpper().Contains("PAGINGSTATION"))
                    {
                        accessoryFirmwareFilePaths.Remove(installationFilePath);
                    }
                }
                else if (!fileName.ToUpper().Contains(accessoryModelName.ToString().ToUpper()))
                {
                    // Names are compared upper-cased, so wp10_release_v1_0_0.bin and
                    // WP10_RELEASE_V1_0_0.BIN are both kept for WP10. Every file that matches is
                    // sent, not only the newest.
                    accessoryFirmwareFilePaths.Remove(installationFilePath);
                }
            }
            if (accessoryFirmwareFilePaths.Count == 0)
            {
                // An empty list aborts before anything is sent, but after the device image has
                // already been deleted.
                return "ERROR: Wallpanels firmware does not exist. Please re-install the software again.";
            }
            // assign temporary variable
            string[] filePathsToSend = accessoryFirmwareFilePaths.ToArray();
            ((MainWindow)Application.Current.MainWindow).ProgressStart("Updating " + accessoryModelName.ToString().ToUpper() + " firmware image");
            for (int j = 0; j < filePathsToSend.Length; j++)
            {
                string sourceFileName = Path.GetFileName(filePathsToSend[j]);
                string sourceFilePath = filePathsToSend[j];
                // The file name is appended to the accessory folder path with no separator added
                // here. It keeps the installation file's letter case, unlike the upper-cased
                // device name used for the delete.
                string targetFilePath = Helper_FirmwarePathHandler.GET_Path_AccessoryFirmwareFolderPath() + sourceFileName;
                // Serial uploads go through the main window's XMODEM single-file sender. Any
                // failure stops the progress bar and returns at once, and files already sent stay
                // on the device.
                if (((MainWindow)Application.Current.MainWindow).COMMSMODE == CommsModeEnum.SERIAL)
                {
                    if (!((MainWindow)Application.Current.MainWindow).Helper_FileSystem_XMODEM_SendSingleFile(targetFilePath, sourceFilePath, false, false, true))
                    {
                        ((MainWindow)Application.Current.MainWindow).ProgressStop();
                        return "ERROR: Failed to send " + accessoryModelName.ToString().ToUpper() + " firmware " + sourceFileName;
                    }
                }
                else
                {
                    // The call returns once the upload has ended. A failed upload stops the update
                    // with an ERROR string, and the 100 ms wait below only spaces out the sends.
                    if (Helper_NetworkCommsHandler.NetworkComms_HttpPOST_SendASingleFileToFwFileSystemAsync(targetFilePath, sourceFilePath).Contains("ERROR"))
                    {
                        ((MainWindow)Application.Current.MainWindow).ProgressStop();
                        return "ERROR: Failed to send " + accessoryModelName.ToString().ToUpper() + " firmware " + sourceFileName;
                    }
                }
                MainWindowHelper.Helper_WaitForXMilliSeconds(100, true, "Processing...");
            }

            // check if we are able to write correctly
            if ((consoleReply = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_Console("do CheckFwVersions")) == string.Empty)
            {
                // An empty reply to the recheck command only shows an alert. The method still
                // returns an empty string, so the caller counts this accessory as updated.
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed in command do CheckFwVersions", "Attention", PromptAlertWindowButtonEnum.Continue);
            }
            ((MainWindow)Application.Current.MainWindow).ProgressStop();

            return string.Empty;
        }

        /// <summary>
        /// Sends one file to D:\fw on the device over the main window's COM port using the XModem1K
        /// variant, pushing progress into the main window's bar. It shows an alert for each failure
        /// it detects. The sequence is: tell the device the name and size, start its receive mode,
        /// wait for the ready text, stream the bytes, then wait for the completion text.
        /// progressCount and progressTotal place this file's share within an overall bar.
        /// </summary>
        private static bool Helper_XmodemSender(string filePath, string fileName, int progressCount, int progressTotal)
        {
            float totalProgress = 0f;
            bool result = false;
            // An empty path returns false before any device command is sent.
            if (filePath == "")
            {
                return result;
            }

            string deviceReply = "";
            Stopwatch stopwatch = new Stopwatch();
            try
            {
                if (File.Exists(filePath))
                {
                    FileInfo fileInfo = new FileInfo(filePath);
                    Console.WriteLine("Xmodem FileSize is: " + fileInfo.Length.ToString());

                    // The file is stored on the device under D:\fw with the given fileName, not
                    // the local file's name. An empty reply to either set command aborts with an
                    // alert.
                    if ((deviceReply = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_Console("xmodem set filename D:\\fw\\" + fileName)) == string.Empty)
                    {
                        MainWindowHelper.Helper_Popup_ShowAlertMessage("There was an issue when initiating transmission to device. Please try again.", "Error", PromptAlertWindowButtonEnum.OK);
                        return false;
                    }

                    // for the actual bytes, the xmodem 1024 bit format will round up to the closest 1024 bit block
                    if ((deviceReply = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_Console("xmodem set filesize " + fileInfo.Length.ToString())) == string.Empty)
                    {
                        MainWindowHelper.Helper_Popup_ShowAlertMessage("There was an issue when initiating transmission to device. Please try again.", "Error", PromptAlertWindowButtonEnum.OK);
                        return false;
                    }

                    byte[] fileBytes = File.ReadAllBytes(filePath);
                    // Only files smaller than 512000 bytes are sent. Larger ones are reported as
                    // invalid without the receive mode being started.
                    if (fileBytes.Length < 512000)
                    {
                        XMODEM_FullDotNET xmodem_FullDotNET = new XMODEM_FullDotNET(((MainWindow)Application.Current.MainWindow).MainWindow_GetComPort(), XMODEM_FullDotNET.Variants.XModem1K, 26, 4);
                        ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_NoReadReply("xmodem u f");
                        // The start command is sent without reading its reply. The device output
                        // is then polled five times at 200 ms intervals, about one second in all.
                        // Replies are accumulated, so a ready line read on any poll is still
                        // found.
                        int readyPollsLeft = 5;
                        while (readyPollsLeft-- > 0)
                        {
                            MainWindowHelper.Helper_WaitForXMilliSeconds(200, true, "Processing...");
                            deviceReply += ((MainWindow)Application.Current.MainWindow).MainWindow_ReadComms_ReadLine();
                            if (deviceReply.Contains("Start XMODEM file send now"))
                            {
                                break;
                            }
                        }
                        if (deviceReply.Length > 0 && deviceReply.Contains("Start XMODEM file send now"))
                        {
                            // Send(null) starts the session before any data is queued. The file is
                            // then queued slice by slice, using slice size 1024 from Slice.Slices.
                            xmodem_FullDotNET.Send(null);
                            // do not slice the message into 128 bytes because XMODEM1K needs 1024 bits
                            foreach (byte[] fileSlice in Slice.Slices<byte>(fileBytes, 1024, false))
                            {
                                xmodem_FullDotNET.AddToOutboundPacket(fileSlice);
                                float progress = (float)progressCount / (float)progressTotal * 100f;
                                // Progress is this file's sent share scaled to 1/progressTotal of
                                // the bar, plus the share of earlier files. With progressCount 1,
                                // progressTotal 4 and half the bytes sent, that is 25 plus about
                                // 12, roughly 37 percent.
                                totalProgress = xmodem_FullDotNET.TotalUserDataBytesSent * 100 / fileBytes.Length / progressTotal + progress;
                                ((MainWindow)Application.Current.MainWindow).ProgressUpdate((int)totalProgress);
                            }
                            xmodem_FullDotNET.EndFile();
                            int readExceptionCount = 0;
                            deviceReply = "";
                            // After EndFile, replies are read until Transfer completed appears or
                            // about 3000 ms pass. Read exceptions are counted, and the fourth one
                            // sets the reply to ERROR and stops the wait.
                            bool isWaitingForCompletion = true;
                            stopwatch.Restart();
                            while (isWaitingForCompletion)
                            {
                                try
                                {
                                    MainWindowHelper.Helper_WaitForXMilliSeconds(10, true, "Processing...");
                                    deviceReply += ((MainWindow)Application.Current.MainWindow).MainWindow_ReadComms_ReadLine();
                                    if (deviceReply != "")
                                    {
                                        Console.Write("response = " + deviceReply + "\r\n");
                                    }
                                    if (deviceReply.Contains("Transfer completed"))
                                    {
                                        isWaitingForCompletion = false;
                                        break;
                                    }
                                    MainWindowHelper.Helper_WaitForXMilliSeconds(10, true, "Processing...");
                                }
                                catch (Exception ex)
                                {
                                    Console.WriteLine("exception = " + ex.Message + "\r\n");
                                    readExceptionCount++;
                                    if (readExceptionCount > 3)
                                    {
                                        deviceReply = "ERROR";
                                        isWaitingForCompletion = false;
                                        break;
                                    }
                                }
                                // The time limit is checked after each read round, so a slow read
                                // can push the wait past 3000 ms. Timing out without the
                                // completion text is not treated as an error by the check below.
                                if (stopwatch.ElapsedMilliseconds > 3000L)
                                {
                                    isWaitingForCompletion = false;
                                    break;
                                }
                            }
                            stopwatch.Stop();
                            // The transfer is reported as failed when the sender's byte count
                            // differs from the file length, or when the read loop set ERROR.
                            if (xmodem_FullDotNET.TotalUserDataBytesSent != fileBytes.Length || deviceReply.Contains("ERROR"))
                            {
                                MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to complete xmodem transfer of default image " + fileName, "Error", PromptAlertWindowButtonEnum.OK);
                                result = false;
                            }
                        }
                        else
                        {
                            MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to start xmodem of default images " + fileName, "Error", PromptAlertWindowButtonEnum.OK);
                            result = false;
                        }
                    }
                    else
                    {
                        MainWindowHelper.Helper_Popup_ShowAlertMessage("Invalid file " + fileName, "Error", PromptAlertWindowButtonEnum.OK);
                        result = false;
                    }
                }
                else
                {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Could not open file " + fileName, "Error", PromptAlertWindowButtonEnum.OK);
                    result = false;
                }
            }
            catch (Exception ex2)
            {
                // Any other exception, such as a failed file read, is shown with the file name and
                // ends with false.
                MainWindowHelper.Helper_Popup_ShowAlertMessage(string.Concat(new string[]
                {
                    "Uncaught exception durin xmodem transfer of ",
                    fileName,
                    "\n",
                    ex2.Message
                }), "Error", PromptAlertWindowButtonEnum.OK);
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Blocks for the given number of whole seconds while keeping the UI responsive, driving
        /// the main window's progress bar from start to stop. For 4 seconds it shows 25, 50, 75 and
        /// 100 percent at the start of each second. Zero or negative values skip the loop and only
        /// start and stop the bar. It returns true in every case.
        /// </summary>
        private static bool Helper_WaitForXSeconds(int seconds)
        {
            bool isSecondElapsed = false;
            DateTime secondStartTime = System.DateTime.Now;
            ((MainWindow)Application.Current.MainWindow).ProgressStart("Please wait..");
            for (double secondsWaited = 0.0; secondsWaited < (double)seconds; secondsWaited += 1.0)
            {
                int progressPercent = (int)((secondsWaited + 1.0) / (double)seconds * 100.0);
                ((MainWindow)Application.Current.MainWindow).ProgressUpdate(progressPercent);
                secondStartTime = System.DateTime.Now;
                isSecondElapsed = false;
                while (!isSecondElapsed)
                {
                    // Each second is timed from its own start using the Seconds part of the
                    // elapsed TimeSpan, checked about every 100 ms. A full wait therefore runs
                    // slightly longer than requested.
                    if ((System.DateTime.Now - secondStartTime).Seconds >= 1)
                    {
                        secondStartTime = System.DateTime.Now;
                        isSecondElapsed = true;
                        Console.WriteLine("Wait one second elapsed..");
                    }

                    MainWindowHelper.Helper_UI_AllowUIToUpdate();
                    MainWindowHelper.Helper_WaitForXMilliSeconds(100, true, "Processing...");
                }
            }
            ((MainWindow)Application.Current.MainWindow).ProgressStop();
            return true;
        }

        /// <summary>
        /// Compares two dotted version strings part by part as integers. It returns 1 when A is
        /// higher, -1 when lower and 0 when equal. It returns 9 when A does not have exactly two
        /// dots and -9 when B does not, testing A first. Since parts are parsed as numbers, 2.10.0
        /// against 2.9.5 gives 1. A non-integer part such as in 2.x.0 makes int.Parse throw, and a
        /// null argument throws at ToString.
        /// </summary>
        public static int Helper_IsVersionAHigherThanVersionB(string versionA, string versionB)
        {
            versionA = versionA.ToString();
            versionB = versionB.ToString();
            int dotCountA = versionA.Count((char f) => f == '.');
            int dotCountB = versionB.Count((char f) => f == '.');
            if (dotCountA != 2)
            {
                return 9;
            }
            if (dotCountB != 2)
            {
                return -9;
            }
            // Exactly two dots guarantees three parts, so indexes 0 to 2 always exist. An empty
            // part, as in 2..0, still throws in int.Parse.
            List<int> versionAParts = new List<int>(Array.ConvertAll<string, int>(versionA.Split(new char[]
            {
                '.'
            }), new Converter<string, int>(int.Parse)));
            List<int> versionBParts = new List<int>(Array.ConvertAll<string, int>(versionB.Split(new char[]
            {
                '.'
            }), new Converter<string, int>(int.Parse)));
            if (versionAParts[0] > versionBParts[0])
            {
                return 1;
            }
            if (versionAParts[0] < versionBParts[0])
            {
                return -1;
            }
            if (versionAParts[1] > versionBParts[1])
            {
                return 1;
            }
            if (versionAParts[1] < versionBParts[1])
            {
                return -1;
            }
            if (versionAParts[2] > versionBParts[2])
            {
                return 1;
            }
            if (versionAParts[2] < versionBParts[2])
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// The shared progress window used by both update routines. It is created when the type is
        /// first used, and the version check replaces it with a new one whenever it finds this one
        /// not loaded.
        /// </summary>
        private static InfoPopupWindow infoPopupWindow = new InfoPopupWindow();

        /// <summary>
        /// The compatibility table, read once when the type is first used. Each entry pairs a main
        /// firmware triple with a UI triple, and both the device lookup and the version check
        /// search it.
        /// </summary>
        private static List<Repository.RepoConfig.VersionNumbers> versionNumbers_MasterList = Properties.VersionControl.VersionControl_GenerateCompatibleVersionTable();

        /// <summary>
        /// The accessory models the image update handles. Their names are matched upper-cased
        /// against device and installation file names, except ZMPS, which is matched by
        /// PAGINGSTATION.
        /// </summary>
        public enum AccessoryFirmwareModel
        {
            WP10,
            WP4R,
            WPBT,
            ZMPS,
            ISCP,
        }

        /// <summary>
        /// The outcome of an accessory comparison: Unsupported for a newer device image, Compulsory
        /// for an older major, Optional for an older minor or build, and NoUpdateRequired for equal
        /// versions.
        /// </summary>
        public enum VersionUpdateTypeEnum
        {
            NoUpdateRequired,
            Compulsory,
            Optional,
            Unsupported,
        }
    }
}
