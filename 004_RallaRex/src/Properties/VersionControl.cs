/*
 * Holds two process-wide switches, one for scheduler mode and one for logging, and builds a list
 * that pairs each UI release with the firmware version set beside it. The switches are plain
 * static booleans with a getter and a setter each, so a value set by any caller is what every
 * later reader in the process sees; scheduler mode starts on and logging starts off.
 * VersionControl_GenerateCompatibleVersionTable creates a new list on each call and appends one
 * RepoConfig.VersionNumbers per release in ascending UI version order, so list position matches
 * release order. The switches and the table share no state, and no call order is required between
 * them.
 */
using System.Collections.Generic;

using RallaRex.Repository;

namespace RallaRex.Properties
{
    /// <summary>
    /// Every member is static and the class holds no instance data, so it is used only through its
    /// static methods; internal access limits callers to this assembly.
    /// </summary>
    internal class VersionControl
    {
        /// <summary>
        /// Starts true, so scheduler mode is on from process start until
        /// VersionControl_SetAppSchedulerMode(false) runs; the field is not readonly and is one
        /// value shared by the whole process, with no lock around its reads and writes.
        /// </summary>
        private static bool APPLICATION_MODE_SCHEDULERMODE = true;
        /// <summary>
        /// Starts false, so logging stays off unless VersionControl_SetAppLoggingEnable(true) is
        /// called; like the scheduler flag it is a single static value, so whichever setter call
        /// runs last decides what every reader gets.
        /// </summary>
        private static bool APPLICATION_MODE_ENABLELOGGING = false;

        /// <summary>
        /// Returns the logging flag as it stands at the moment of the call, with no side effect;
        /// before any setter call the result is false.
        /// </summary>
        public static bool VersionControl_IsAppLoggingEnabled()
        {
            return APPLICATION_MODE_ENABLELOGGING;
        }

        /// <summary>
        /// Overwrites the logging flag with no check and no notification, so readers only see the
        /// change the next time they call VersionControl_IsAppLoggingEnabled; passing the current
        /// value again leaves the state unchanged.
        /// </summary>
        public static void VersionControl_SetAppLoggingEnable(bool enable)
        {
            APPLICATION_MODE_ENABLELOGGING = enable;
        }
        /// <summary>
        /// Returns the scheduler flag; the result is true from process start until a setter call
        /// changes it.
        /// </summary>
        public static bool VersionControl_IsAppSchedulerMode()
        {
            return APPLICATION_MODE_SCHEDULERMODE;
        }

        /// <summary>
        /// Replaces the scheduler flag for the whole process, not just for the caller, because the
        /// field is static; every later call to VersionControl_IsAppSchedulerMode returns this
        /// value until the next set.
        /// </summary>
        public static void VersionControl_SetAppSchedulerMode(bool schedulerMode)
        {
            APPLICATION_MODE_SCHEDULERMODE = schedulerMode;
        }

        /// <summary>
        /// Builds a new list of 28 entries on every call by creating each entry, filling its parts
        /// and appending it, so changes a caller makes to the returned list do not reach other
        /// callers or later calls. UI versions rise from 0.0.0 at index 0 to 3.2.0 at index 27, and
        /// the paired firmware versions never go down along the list, although several neighbouring
        /// entries share one firmware value. Only Major, Minor and Build are set for each
        /// component, so each version here has three parts.
        /// </summary>
        public static List<RepoConfig.VersionNumbers> VersionControl_GenerateCompatibleVersionTable()
        {
            // Starts empty; List.Add always appends at the end, so the index of each entry is
            // fixed by the order of the Add calls below, and a new release added out of UI-version
            // order would break the ascending order the table has now.
            List<RepoConfig.VersionNumbers> versionControlTable = new List<RepoConfig.VersionNumbers>();

            // ZMCSW V0.0.0.0.0
            var versionControlTable_V0 = new RepoConfig.VersionNumbers();
            // Index 0, the earliest UI release 0.0.0, pairs with firmware 1.0.0, so UI and
            // firmware numbers do not move in step; a lookup has to compare the UI fields and the
            // firmware fields separately rather than derive one from the other.
            versionControlTable_V0.UIVersion.Major = 0;
            versionControlTable_V0.UIVersion.Minor = 0;
            versionControlTable_V0.UIVersion.Build = 0;
            versionControlTable_V0.FirmwareVersion.Major = 1;
            versionControlTable_V0.FirmwareVersion.Minor = 0;
            versionControlTable_V0.FirmwareVersion.Build = 0;
            // WP4R_WPVOL, WP10, WPBT, ZMPS and ISCP get -1 in all three parts, and every entry
            // below repeats exactly this, so these five components are equal across the whole
            // table and never tell one release from another.
            versionControlTable_V0.WP4R_WPVOL.Major = -1;
            versionControlTable_V0.WP4R_WPVOL.Minor = -1;
            versionControlTable_V0.WP4R_WPVOL.Build = -1;
            versionControlTable_V0.WP10.Major = -1;
            versionControlTable_V0.WP10.Minor = -1;
            versionControlTable_V0.WP10.Build = -1;
            versionControlTable_V0.WPBT.Major = -1;
            versionControlTable_V0.WPBT.Minor = -1;
            versionControlTable_V0.WPBT.Build = -1;
            versionControlTable_V0.ZMPS.Major = -1;
            versionControlTable_V0.ZMPS.Minor = -1;
            versionControlTable_V0.ZMPS.Build = -1;
            versionControlTable_V0.ISCP.Major = -1;
            versionControlTable_V0.ISCP.Minor = -1;
            versionControlTable_V0.ISCP.Build = -1;

            // First Add, so this entry stays at index 0 of the returned list.
            versionControlTable.Add(versionControlTable_V0);

            // ZMCSW V0.1.0.0.0
            var versionControlTable_V1 = new RepoConfig.VersionNumbers();
            // Index 1: firmware Build is 11 here, the only nonzero firmware Build before index 23,
            // so a comparison that looked only at Major and Minor would read this firmware as 2.0
            // and could not tell it from a plain 2.0.0.
            versionControlTable_V1.UIVersion.Major = 0;
            versionControlTable_V1.UIVersion.Minor = 1;
            versionControlTable_V1.UIVersion.Build = 0;
            versionControlTable_V1.FirmwareVersion.Major = 2;
            versionControlTable_V1.FirmwareVersion.Minor = 0;
            versionControlTable_V1.FirmwareVersion.Build = 11;
            // Same -1 triples as index 0; only the UI and firmware parts set above make this entry
            // differ from the others.
            versionControlTable_V1.WP4R_WPVOL.Major = -1;
            versionControlTable_V1.WP4R_WPVOL.Minor = -1;
            versionControlTable_V1.WP4R_WPVOL.Build = -1;
            versionControlTable_V1.WP10.Major = -1;
            versionControlTable_V1.WP10.Minor = -1;
            versionControlTable_V1.WP10.Build = -1;
            versionControlTable_V1.WPBT.Major = -1;
            versionControlTable_V1.WPBT.Minor = -1;
            versionControlTable_V1.WPBT.Build = -1;
            versionControlTable_V1.ZMPS.Major = -1;
            versionControlTable_V1.ZMPS.Minor = -1;
            versionControlTable_V1.ZMPS.Build = -1;
            versionControlTable_V1.ISCP.Major = -1;
            versionControlTable_V1.ISCP.Minor = -1;
            versionControlTable_V1.ISCP.Build = -1;

            // Appended as index 1.
            versionControlTable.Add(versionControlTable_V1);

            // ZMCSW V0.2.0.0.0
            var versionControlTable_V2 = new RepoConfig.VersionNumbers();
            // Index 2: firmware Minor jumps from 0 to 2 between adjacent entries, so the firmware
            // values in the table are not consecutive and a firmware value that falls in such a
            // gap has no exact match.
            versionControlTable_V2.UIVersion.Major = 0;
            versionControlTable_V2.UIVersion.Minor = 2;
            versionControlTable_V2.UIVersion.Build = 0;
            versionControlTable_V2.FirmwareVersion.Major = 2;
            versionControlTable_V2.FirmwareVersion.Minor = 2;
            versionControlTable_V2.FirmwareVersion.Build = 0;
            versionControlTable_V2.WP4R_WPVOL.Major = -1;
            versionControlTable_V2.WP4R_WPVOL.Minor = -1;
            versionControlTable_V2.WP4R_WPVOL.Build = -1;
            versionControlTable_V2.WP10.Major = -1;
            versionControlTable_V2.WP10.Minor = -1;
            versionControlTable_V2.WP10.Build = -1;
            versionControlTable_V2.WPBT.Major = -1;
            versionControlTable_V2.WPBT.Minor = -1;
            versionControlTable_V2.WPBT.Build = -1;
            versionControlTable_V2.ZMPS.Major = -1;
            versionControlTable_V2.ZMPS.Minor = -1;
            versionControlTable_V2.ZMPS.Build = -1;
            versionControlTable_V2.ISCP.Major = -1;
            versionControlTable_V2.ISCP.Minor = -1;
            versionControlTable_V2.ISCP.Build = -1;

            // Appended as index 2.
            versionControlTable.Add(versionControlTable_V2);

            // ZMCSW V0.3.0.0.0
            var versionControlTable_V3 = new RepoConfig.VersionNumbers();
            // Index 3: UI rises only in Minor, 2 to 3, while firmware Minor rises by 4, from 2.2.0
            // to 2.6.0.
            versionControlTable_V3.UIVersion.Major = 0;
            versionControlTable_V3.UIVersion.Minor = 3;
            versionControlTable_V3.UIVersion.Build = 0;
            versionControlTable_V3.FirmwareVersion.Major = 2;
            versionControlTable_V3.FirmwareVersion.Minor = 6;
            versionControlTable_V3.FirmwareVersion.Build = 0;
            versionControlTable_V3.WP4R_WPVOL.Major = -1;
            versionControlTable_V3.WP4R_WPVOL.Minor = -1;
            versionControlTable_V3.WP4R_WPVOL.Build = -1;
            versionControlTable_V3.WP10.Major = -1;
            versionControlTable_V3.WP10.Minor = -1;
            versionControlTable_V3.WP10.Build = -1;
            versionControlTable_V3.WPBT.Major = -1;
            versionControlTable_V3.WPBT.Minor = -1;
            versionControlTable_V3.WPBT.Build = -1;
            versionControlTable_V3.ZMPS.Major = -1;
            versionControlTable_V3.ZMPS.Minor = -1;
            versionControlTable_V3.ZMPS.Build = -1;
            versionControlTable_V3.ISCP.Major = -1;
            versionControlTable_V3.ISCP.Minor = -1;
            versionControlTable_V3.ISCP.Build = -1;

            // Appended as index 3.
            versionControlTable.Add(versionControlTable_V3);

            // ZMCSW V0.4.0.0.0
            var versionControlTable_V4 = new RepoConfig.VersionNumbers();
            // Index 4: firmware 2.7.0 is the last entry with firmware Major 2; from the next entry
            // on, firmware Major is at least 3.
            versionControlTable_V4.UIVersion.Major = 0;
            versionControlTable_V4.UIVersion.Minor = 4;
            versionControlTable_V4.UIVersion.Build = 0;
            versionControlTable_V4.FirmwareVersion.Major = 2;
            versionControlTable_V4.FirmwareVersion.Minor = 7;
            versionControlTable_V4.FirmwareVersion.Build = 0;
            versionControlTable_V4.WP4R_WPVOL.Major = -1;
            versionControlTable_V4.WP4R_WPVOL.Minor = -1;
            versionControlTable_V4.WP4R_WPVOL.Build = -1;
            versionControlTable_V4.WP10.Major = -1;
            versionControlTable_V4.WP10.Minor = -1;
            versionControlTable_V4.WP10.Build = -1;
            versionControlTable_V4.WPBT.Major = -1;
            versionControlTable_V4.WPBT.Minor = -1;
            versionControlTable_V4.WPBT.Build = -1;
            versionControlTable_V4.ZMPS.Major = -1;
            versionControlTable_V4.ZMPS.Minor = -1;
            versionControlTable_V4.ZMPS.Build = -1;
            versionControlTable_V4.ISCP.Major = -1;
            versionControlTable_V4.ISCP.Minor = -1;
            versionControlTable_V4.ISCP.Build = -1;

            versionControlTable.Add(versionControlTable_V4);

            // ZMCSW V0.4.21.0.0
            var versionControlTable_V421 = new RepoConfig.VersionNumbers();
            // Index 5: comparing Major, then Minor, then Build puts 0.4.21 after 0.4.0 and before
            // 0.5.0, since Major is 0 for all three and Minor 4 is less than 5 no matter the Build
            // of 21. Its firmware 3.2.0 is also set on the next two entries, so a search by
            // firmware 3.2.0 finds three UI releases, the first one at index 5.
            versionControlTable_V421.UIVersion.Major = 0;
            versionControlTable_V421.UIVersion.Minor = 4;
            versionControlTable_V421.UIVersion.Build = 21;
            versionControlTable_V421.FirmwareVersion.Major = 3;
            versionControlTable_V421.FirmwareVersion.Minor = 2;
            versionControlTable_V421.FirmwareVersion.Build = 0;
            // The -1 triples match every other entry, so comparing this entry with index 4 on
            // these five components always finds them equal.
            versionControlTable_V421.WP4R_WPVOL.Major = -1;
            versionControlTable_V421.WP4R_WPVOL.Minor = -1;
            versionControlTable_V421.WP4R_WPVOL.Build = -1;
            versionControlTable_V421.WP10.Major = -1;
            versionControlTable_V421.WP10.Minor = -1;
            versionControlTable_V421.WP10.Build = -1;
            versionControlTable_V421.WPBT.Major = -1;
            versionControlTable_V421.WPBT.Minor = -1;
            versionControlTable_V421.WPBT.Build = -1;
            versionControlTable_V421.ZMPS.Major = -1;
            versionControlTable_V421.ZMPS.Minor = -1;
            versionControlTable_V421.ZMPS.Build = -1;
            versionControlTable_V421.ISCP.Major = -1;
            versionControlTable_V421.ISCP.Minor = -1;
            versionControlTable_V421.ISCP.Build = -1;

            // Appended as index 5, directly after 0.4.0 and before 0.5.0.
            versionControlTable.Add(versionControlTable_V421);

            // ZMCSW V0.5.0.0.0
            var versionControlTable_V5 = new RepoConfig.VersionNumbers();
            // Index 6: firmware is identical to index 5 in all three parts, so only the UI version
            // separates the two entries.
            versionControlTable_V5.UIVersion.Major = 0;
            versionControlTable_V5.UIVersion.Minor = 5;
            versionControlTable_V5.UIVersion.Build = 0;
            versionControlTable_V5.FirmwareVersion.Major = 3;
            versionControlTable_V5.FirmwareVersion.Minor = 2;
            versionControlTable_V5.FirmwareVersion.Build = 0;
            versionControlTable_V5.WP4R_WPVOL.Major = -1;
            versionControlTable_V5.WP4R_WPVOL.Minor = -1;
            versionControlTable_V5.WP4R_WPVOL.Build = -1;
            versionControlTable_V5.WP10.Major = -1;
            versionControlTable_V5.WP10.Minor = -1;
            versionControlTable_V5.WP10.Build = -1;
            versionControlTable_V5.WPBT.Major = -1;
            versionControlTable_V5.WPBT.Minor = -1;
            versionControlTable_V5.WPBT.Build = -1;
            versionControlTable_V5.ZMPS.Major = -1;
            versionControlTable_V5.ZMPS.Minor = -1;
            versionControlTable_V5.ZMPS.Build = -1;
            versionControlTable_V5.ISCP.Major = -1;
            versionControlTable_V5.ISCP.Minor = -1;
            versionControlTable_V5.ISCP.Build = -1;

            // Appended as index 6.
            versionControlTable.Add(versionControlTable_V5);

            // ZMCSW V0.6.0.0.0
            var versionControlTable_V6 = new RepoConfig.VersionNumbers();
            // Index 7: the third and last entry with firmware 3.2.0; the next entry raises
            // firmware Minor to 3.
            versionControlTable_V6.UIVersion.Major = 0;
            versionControlTable_V6.UIVersion.Minor = 6;
            versionControlTable_V6.UIVersion.Build = 0;
            versionControlTable_V6.FirmwareVersion.Major = 3;
            versionControlTable_V6.FirmwareVersion.Minor = 2;
            versionControlTable_V6.FirmwareVersion.Build = 0;
            versionControlTable_V6.WP4R_WPVOL.Major = -1;
            versionControlTable_V6.WP4R_WPVOL.Minor = -1;
            versionControlTable_V6.WP4R_WPVOL.Build = -1;
            versionControlTable_V6.WP10.Major = -1;
            versionControlTable_V6.WP10.Minor = -1;
            versionControlTable_V6.WP10.Build = -1;
            versionControlTable_V6.WPBT.Major = -1;
            versionControlTable_V6.WPBT.Minor = -1;
            versionControlTable_V6.WPBT.Build = -1;
            versionControlTable_V6.ZMPS.Major = -1;
            versionControlTable_V6.ZMPS.Minor = -1;
            versionControlTable_V6.ZMPS.Build = -1;
            versionControlTable_V6.ISCP.Major = -1;
            versionControlTable_V6.ISCP.Minor = -1;
            versionControlTable_V6.ISCP.Build = -1;

            // Appended as index 7.
            versionControlTable.Add(versionControlTable_V6);

            // ZMCSW V0.7.0.0.0
            var versionControlTable_V7 = new RepoConfig.VersionNumbers();
            // Index 8: firmware rises by one in Minor only, 3.2.0 to 3.3.0, while UI rises from
            // 0.6.0 to 0.7.0.
            versionControlTable_V7.UIVersion.Major = 0;
            versionControlTable_V7.UIVersion.Minor = 7;
            versionControlTable_V7.UIVersion.Build = 0;
            versionControlTable_V7.FirmwareVersion.Major = 3;
            versionControlTable_V7.FirmwareVersion.Minor = 3;
            versionControlTable_V7.FirmwareVersion.Build = 0;
            versionControlTable_V7.WP4R_WPVOL.Major = -1;
            versionControlTable_V7.WP4R_WPVOL.Minor = -1;
            versionControlTable_V7.WP4R_WPVOL.Build = -1;
            versionControlTable_V7.WP10.Major = -1;
            versionControlTable_V7.WP10.Minor = -1;
            versionControlTable_V7.WP10.Build = -1;
            versionControlTable_V7.WPBT.Major = -1;
            versionControlTable_V7.WPBT.Minor = -1;
            versionControlTable_V7.WPBT.Build = -1;
            versionControlTable_V7.ZMPS.Major = -1;
            versionControlTable_V7.ZMPS.Minor = -1;
            versionControlTable_V7.ZMPS.Build = -1;
            versionControlTable_V7.ISCP.Major = -1;
            versionControlTable_V7.ISCP.Minor = -1;
            versionControlTable_V7.ISCP.Build = -1;

            // Appended as index 8.
            versionControlTable.Add(versionControlTable_V7);


            // ZMCSW V0.8.0.0.0
            var versionControlTable_V8 = new RepoConfig.VersionNumbers();
            // Index 9: firmware moves to Major 4 with Minor and Build both 0, the only entry with
            // firmware Major 4.
            versionControlTable_V8.UIVersion.Major = 0;
            versionControlTable_V8.UIVersion.Minor = 8;
            versionControlTable_V8.UIVersion.Build = 0;
            versionControlTable_V8.FirmwareVersion.Major = 4;
            versionControlTable_V8.FirmwareVersion.Minor = 0;
            versionControlTable_V8.FirmwareVersion.Build = 0;
            versionControlTable_V8.WP4R_WPVOL.Major = -1;
            versionControlTable_V8.WP4R_WPVOL.Minor = -1;
            versionControlTable_V8.WP4R_WPVOL.Build = -1;
            versionControlTable_V8.WP10.Major = -1;
            versionControlTable_V8.WP10.Minor = -1;
            versionControlTable_V8.WP10.Build = -1;
            versionControlTable_V8.WPBT.Major = -1;
            versionControlTable_V8.WPBT.Minor = -1;
            versionControlTable_V8.WPBT.Build = -1;
            versionControlTable_V8.ZMPS.Major = -1;
            versionControlTable_V8.ZMPS.Minor = -1;
            versionControlTable_V8.ZMPS.Build = -1;
            versionControlTable_V8.ISCP.Major = -1;
            versionControlTable_V8.ISCP.Minor = -1;
            versionControlTable_V8.ISCP.Build = -1;

            // Appended as index 9.
            versionControlTable.Add(versionControlTable_V8);

            // ZMCSW V0.9.0.0.0
            var versionControlTable_V9 = new RepoConfig.VersionNumbers();
            // Index 10: firmware 5.1.0 is the only firmware Major 5 value, so firmware 5.0.0 finds
            // no exact entry in the table.
            versionControlTable_V9.UIVersion.Major = 0;
            versionControlTable_V9.UIVersion.Minor = 9;
            versionControlTable_V9.UIVersion.Build = 0;
            versionControlTable_V9.FirmwareVersion.Major = 5;
            versionControlTable_V9.FirmwareVersion.Minor = 1;
            versionControlTable_V9.FirmwareVersion.Build = 0;
            versionControlTable_V9.WP4R_WPVOL.Major = -1;
            versionControlTable_V9.WP4R_WPVOL.Minor = -1;
            versionControlTable_V9.WP4R_WPVOL.Build = -1;
            versionControlTable_V9.WP10.Major = -1;
            versionControlTable_V9.WP10.Minor = -1;
            versionControlTable_V9.WP10.Build = -1;
            versionControlTable_V9.WPBT.Major = -1;
            versionControlTable_V9.WPBT.Minor = -1;
            versionControlTable_V9.WPBT.Build = -1;
            versionControlTable_V9.ZMPS.Major = -1;
            versionControlTable_V9.ZMPS.Minor = -1;
            versionControlTable_V9.ZMPS.Build = -1;
            versionControlTable_V9.ISCP.Major = -1;
            versionControlTable_V9.ISCP.Minor = -1;
            versionControlTable_V9.ISCP.Build = -1;

            // Appended as index 10, the last entry with UI Major 0.
            versionControlTable.Add(versionControlTable_V9);

            // ZMCSW V1.0.0.0.0
            var versionControlTable_V10 = new RepoConfig.VersionNumbers();
            // Index 11: the first UI Major 1 entry, paired with firmware 6.0.0.
            versionControlTable_V10.UIVersion.Major = 1;
            versionControlTable_V10.UIVersion.Minor = 0;
            versionControlTable_V10.UIVersion.Build = 0;
            versionControlTable_V10.FirmwareVersion.Major = 6;
            versionControlTable_V10.FirmwareVersion.Minor = 0;
            versionControlTable_V10.FirmwareVersion.Build = 0;
            // Same -1 triples as all other entries; nothing in this block changes them.
            versionControlTable_V10.WP4R_WPVOL.Major = -1;
            versionControlTable_V10.WP4R_WPVOL.Minor = -1;
            versionControlTable_V10.WP4R_WPVOL.Build = -1;
            versionControlTable_V10.WP10.Major = -1;
            versionControlTable_V10.WP10.Minor = -1;
            versionControlTable_V10.WP10.Build = -1;
            versionControlTable_V10.WPBT.Major = -1;
            versionControlTable_V10.WPBT.Minor = -1;
            versionControlTable_V10.WPBT.Build = -1;
            versionControlTable_V10.ZMPS.Major = -1;
            versionControlTable_V10.ZMPS.Minor = -1;
            versionControlTable_V10.ZMPS.Build = -1;
            versionControlTable_V10.ISCP.Major = -1;
            versionControlTable_V10.ISCP.Minor = -1;
            versionControlTable_V10.ISCP.Build = -1;

            // Appended as index 11.
            versionControlTable.Add(versionControlTable_V10);

            // ZMCSW V1.1.0.0.0
            var versionControlTable_V11 = new RepoConfig.VersionNumbers();
            // Index 12: firmware 6.1.0 is shared with index 13, so a forward search by this
            // firmware reaches UI 1.1.0 first and UI 1.2.0 second.
            versionControlTable_V11.UIVersion.Major = 1;
            versionControlTable_V11.UIVersion.Minor = 1;
            versionControlTable_V11.UIVersion.Build = 0;
            versionControlTable_V11.FirmwareVersion.Major = 6;
            versionControlTable_V11.FirmwareVersion.Minor = 1;
            versionControlTable_V11.FirmwareVersion.Build = 0;
            versionControlTable_V11.WP4R_WPVOL.Major = -1;
            versionControlTable_V11.WP4R_WPVOL.Minor = -1;
            versionControlTable_V11.WP4R_WPVOL.Build = -1;
            versionControlTable_V11.WP10.Major = -1;
            versionControlTable_V11.WP10.Minor = -1;
            versionControlTable_V11.WP10.Build = -1;
            versionControlTable_V11.WPBT.Major = -1;
            versionControlTable_V11.WPBT.Minor = -1;
            versionControlTable_V11.WPBT.Build = -1;
            versionControlTable_V11.ZMPS.Major = -1;
            versionControlTable_V11.ZMPS.Minor = -1;
            versionControlTable_V11.ZMPS.Build = -1;
            versionControlTable_V11.ISCP.Major = -1;
            versionControlTable_V11.ISCP.Minor = -1;
            versionControlTable_V11.ISCP.Build = -1;

            // Appended as index 12.
            versionControlTable.Add(versionControlTable_V11);

            // ZMCSW V1.2.0.0.0
            var versionControlTable_V12 = new RepoConfig.VersionNumbers();
            // Index 13: all three firmware parts equal those of index 12, and the UI version
            // differs only in Minor.
            versionControlTable_V12.UIVersion.Major = 1;
            versionControlTable_V12.UIVersion.Minor = 2;
            versionControlTable_V12.UIVersion.Build = 0;
            versionControlTable_V12.FirmwareVersion.Major = 6;
            versionControlTable_V12.FirmwareVersion.Minor = 1;
            versionControlTable_V12.FirmwareVersion.Build = 0;
            versionControlTable_V12.WP4R_WPVOL.Major = -1;
            versionControlTable_V12.WP4R_WPVOL.Minor = -1;
            versionControlTable_V12.WP4R_WPVOL.Build = -1;
            versionControlTable_V12.WP10.Major = -1;
            versionControlTable_V12.WP10.Minor = -1;
            versionControlTable_V12.WP10.Build = -1;
            versionControlTable_V12.WPBT.Major = -1;
            versionControlTable_V12.WPBT.Minor = -1;
            versionControlTable_V12.WPBT.Build = -1;
            versionControlTable_V12.ZMPS.Major = -1;
            versionControlTable_V12.ZMPS.Minor = -1;
            versionControlTable_V12.ZMPS.Build = -1;
            versionControlTable_V12.ISCP.Major = -1;
            versionControlTable_V12.ISCP.Minor = -1;
            versionControlTable_V12.ISCP.Build = -1;

            // Appended as index 13.
            versionControlTable.Add(versionControlTable_V12);

            // ZMCSW V1.3.0.0.0
            var versionControlTable_V13 = new RepoConfig.VersionNumbers();
            // Index 14: firmware 6.5.0 is the last firmware Major 6 value, and this is the last
            // entry with UI Major 1.
            versionControlTable_V13.UIVersion.Major = 1;
            versionControlTable_V13.UIVersion.Minor = 3;
            versionControlTable_V13.UIVersion.Build = 0;
            versionControlTable_V13.FirmwareVersion.Major = 6;
            versionControlTable_V13.FirmwareVersion.Minor = 5;
            versionControlTable_V13.FirmwareVersion.Build = 0;
            versionControlTable_V13.WP4R_WPVOL.Major = -1;
            versionControlTable_V13.WP4R_WPVOL.Minor = -1;
            versionControlTable_V13.WP4R_WPVOL.Build = -1;
            versionControlTable_V13.WP10.Major = -1;
            versionControlTable_V13.WP10.Minor = -1;
            versionControlTable_V13.WP10.Build = -1;
            versionControlTable_V13.WPBT.Major = -1;
            versionControlTable_V13.WPBT.Minor = -1;
            versionControlTable_V13.WPBT.Build = -1;
            versionControlTable_V13.ZMPS.Major = -1;
            versionControlTable_V13.ZMPS.Minor = -1;
            versionControlTable_V13.ZMPS.Build = -1;
            versionControlTable_V13.ISCP.Major = -1;
            versionControlTable_V13.ISCP.Minor = -1;
            versionControlTable_V13.ISCP.Build = -1;

            // Appended as index 14.
            versionControlTable.Add(versionControlTable_V13);


            // ZMCSW V2.0.0.0.0
            var versionControlTable_V20 = new RepoConfig.VersionNumbers();
            // Index 15: first of three entries, indexes 15 to 17, with firmware 7.1.0; the
            // trailing comment writes firmware Major 7 and Minor 1 side by side as a two-digit
            // number, and the later entries follow the same pattern.
            versionControlTable_V20.UIVersion.Major = 2;
            versionControlTable_V20.UIVersion.Minor = 0;
            versionControlTable_V20.UIVersion.Build = 0;
            versionControlTable_V20.FirmwareVersion.Major = 7;    // Firmware V71
            versionControlTable_V20.FirmwareVersion.Minor = 1;
            versionControlTable_V20.FirmwareVersion.Build = 0;
            versionControlTable_V20.WP4R_WPVOL.Major = -1;
            versionControlTable_V20.WP4R_WPVOL.Minor = -1;
            versionControlTable_V20.WP4R_WPVOL.Build = -1;
            versionControlTable_V20.WP10.Major = -1;
            versionControlTable_V20.WP10.Minor = -1;
            versionControlTable_V20.WP10.Build = -1;
            versionControlTable_V20.WPBT.Major = -1;
            versionControlTable_V20.WPBT.Minor = -1;
            versionControlTable_V20.WPBT.Build = -1;
            versionControlTable_V20.ZMPS.Major = -1;
            versionControlTable_V20.ZMPS.Minor = -1;
            versionControlTable_V20.ZMPS.Build = -1;
            versionControlTable_V20.ISCP.Major = -1;
            versionControlTable_V20.ISCP.Minor = -1;
            versionControlTable_V20.ISCP.Build = -1;

            // Appended as index 15.
            versionControlTable.Add(versionControlTable_V20);

            // ZMCSW V2.1.0.0.0
            var versionControlTable_V21 = new RepoConfig.VersionNumbers();
            // Index 16: differs from index 15 only in UI Minor, 0 to 1; the firmware parts are the
            // same.
            versionControlTable_V21.UIVersion.Major = 2;
            versionControlTable_V21.UIVersion.Minor = 1;
            versionControlTable_V21.UIVersion.Build = 0;
            versionControlTable_V21.FirmwareVersion.Major = 7;    // Firmware V71
            versionControlTable_V21.FirmwareVersion.Minor = 1;
            versionControlTable_V21.FirmwareVersion.Build = 0;
            versionControlTable_V21.WP4R_WPVOL.Major = -1;
            versionControlTable_V21.WP4R_WPVOL.Minor = -1;
            versionControlTable_V21.WP4R_WPVOL.Build = -1;
            versionControlTable_V21.WP10.Major = -1;
            versionControlTable_V21.WP10.Minor = -1;
            versionControlTable_V21.WP10.Build = -1;
            versionControlTable_V21.WPBT.Major = -1;
            versionControlTable_V21.WPBT.Minor = -1;
            versionControlTable_V21.WPBT.Build = -1;
            versionControlTable_V21.ZMPS.Major = -1;
            versionControlTable_V21.ZMPS.Minor = -1;
            versionControlTable_V21.ZMPS.Build = -1;
            versionControlTable_V21.ISCP.Major = -1;
            versionControlTable_V21.ISCP.Minor = -1;
            versionControlTable_V21.ISCP.Build = -1;

            // Appended as index 16.
            versionControlTable.Add(versionControlTable_V21);

            // ZMCSW V2.2.0.0.0
            var versionControlTable_V22 = new RepoConfig.VersionNumbers();
            // Index 17: the last entry with firmware 7.1.0; the next entry raises firmware Minor
            // to 2.
            versionControlTable_V22.UIVersion.Major = 2;
            versionControlTable_V22.UIVersion.Minor = 2;
            versionControlTable_V22.UIVersion.Build = 0;
            versionControlTable_V22.FirmwareVersion.Major = 7;    // Firmware V71
            versionControlTable_V22.FirmwareVersion.Minor = 1;
            versionControlTable_V22.FirmwareVersion.Build = 0;
            versionControlTable_V22.WP4R_WPVOL.Major = -1;
            versionControlTable_V22.WP4R_WPVOL.Minor = -1;
            versionControlTable_V22.WP4R_WPVOL.Build = -1;
            versionControlTable_V22.WP10.Major = -1;
            versionControlTable_V22.WP10.Minor = -1;
            versionControlTable_V22.WP10.Build = -1;
            versionControlTable_V22.WPBT.Major = -1;
            versionControlTable_V22.WPBT.Minor = -1;
            versionControlTable_V22.WPBT.Build = -1;
            versionControlTable_V22.ZMPS.Major = -1;
            versionControlTable_V22.ZMPS.Minor = -1;
            versionControlTable_V22.ZMPS.Build = -1;
            versionControlTable_V22.ISCP.Major = -1;
            versionControlTable_V22.ISCP.Minor = -1;
            versionControlTable_V22.ISCP.Build = -1;

            // Appended as index 17.
            versionControlTable.Add(versionControlTable_V22);



            // ZMCSW V2.3.0.0.0
            var versionControlTable_V23 = new RepoConfig.VersionNumbers();
            // Index 18: from here to index 24 firmware Major stays 7 while Minor takes the values
            // 2, 3, 5 and 7.
            versionControlTable_V23.UIVersion.Major = 2;
            versionControlTable_V23.UIVersion.Minor = 3;
            versionControlTable_V23.UIVersion.Build = 0;
            versionControlTable_V23.FirmwareVersion.Major = 7;    // Firmware V72
            versionControlTable_V23.FirmwareVersion.Minor = 2;
            versionControlTable_V23.FirmwareVersion.Build = 0;
            versionControlTable_V23.WP4R_WPVOL.Major = -1;
            versionControlTable_V23.WP4R_WPVOL.Minor = -1;
            versionControlTable_V23.WP4R_WPVOL.Build = -1;
            versionControlTable_V23.WP10.Major = -1;
            versionControlTable_V23.WP10.Minor = -1;
            versionControlTable_V23.WP10.Build = -1;
            versionControlTable_V23.WPBT.Major = -1;
            versionControlTable_V23.WPBT.Minor = -1;
            versionControlTable_V23.WPBT.Build = -1;
            versionControlTable_V23.ZMPS.Major = -1;
            versionControlTable_V23.ZMPS.Minor = -1;
            versionControlTable_V23.ZMPS.Build = -1;
            versionControlTable_V23.ISCP.Major = -1;
            versionControlTable_V23.ISCP.Minor = -1;
            versionControlTable_V23.ISCP.Build = -1;

            // Appended as index 18.
            versionControlTable.Add(versionControlTable_V23);

            // ZMCSW V2.4.0.0.0
            var versionControlTable_V24 = new RepoConfig.VersionNumbers();
            // Index 19: UI 2.4.0; the next entry is UI 2.6.0, so the table has no UI 2.5.0 entry
            // and an exact lookup for it finds nothing.
            versionControlTable_V24.UIVersion.Major = 2;
            versionControlTable_V24.UIVersion.Minor = 4;
            versionControlTable_V24.UIVersion.Build = 0;
            versionControlTable_V24.FirmwareVersion.Major = 7;    // Firmware V73
            versionControlTable_V24.FirmwareVersion.Minor = 3;
            versionControlTable_V24.FirmwareVersion.Build = 0;
            versionControlTable_V24.WP4R_WPVOL.Major = -1;
            versionControlTable_V24.WP4R_WPVOL.Minor = -1;
            versionControlTable_V24.WP4R_WPVOL.Build = -1;
            versionControlTable_V24.WP10.Major = -1;
            versionControlTable_V24.WP10.Minor = -1;
            versionControlTable_V24.WP10.Build = -1;
            versionControlTable_V24.WPBT.Major = -1;
            versionControlTable_V24.WPBT.Minor = -1;
            versionControlTable_V24.WPBT.Build = -1;
            versionControlTable_V24.ZMPS.Major = -1;
            versionControlTable_V24.ZMPS.Minor = -1;
            versionControlTable_V24.ZMPS.Build = -1;
            versionControlTable_V24.ISCP.Major = -1;
            versionControlTable_V24.ISCP.Minor = -1;
            versionControlTable_V24.ISCP.Build = -1;

            // Appended as index 19.
            versionControlTable.Add(versionControlTable_V24);


            // ZMCSW V2.6.0.0.0
            var versionControlTable_V26 = new RepoConfig.VersionNumbers();
            // Index 20: firmware Minor skips from 3 to 5 here while the UI Minor skips from 4 to
            // 6.
            versionControlTable_V26.UIVersion.Major = 2;
            versionControlTable_V26.UIVersion.Minor = 6;
            versionControlTable_V26.UIVersion.Build = 0;
            versionControlTable_V26.FirmwareVersion.Major = 7;    // Firmware V75
            versionControlTable_V26.FirmwareVersion.Minor = 5;
            versionControlTable_V26.FirmwareVersion.Build = 0;
            versionControlTable_V26.WP4R_WPVOL.Major = -1;
            versionControlTable_V26.WP4R_WPVOL.Minor = -1;
            versionControlTable_V26.WP4R_WPVOL.Build = -1;
            versionControlTable_V26.WP10.Major = -1;
            versionControlTable_V26.WP10.Minor = -1;
            versionControlTable_V26.WP10.Build = -1;
            versionControlTable_V26.WPBT.Major = -1;
            versionControlTable_V26.WPBT.Minor = -1;
            versionControlTable_V26.WPBT.Build = -1;
            versionControlTable_V26.ZMPS.Major = -1;
            versionControlTable_V26.ZMPS.Minor = -1;
            versionControlTable_V26.ZMPS.Build = -1;
            versionControlTable_V26.ISCP.Major = -1;
            versionControlTable_V26.ISCP.Minor = -1;
            versionControlTable_V26.ISCP.Build = -1;

            // Appended as index 20.
            versionControlTable.Add(versionControlTable_V26);


            // ZMCSW V2.7.0.0.0
            var versionControlTable_V27 = new RepoConfig.VersionNumbers();
            // Index 21: first of two entries, 21 and 22, with firmware exactly 7.7.0.
            versionControlTable_V27.UIVersion.Major = 2;
            versionControlTable_V27.UIVersion.Minor = 7;
            versionControlTable_V27.UIVersion.Build = 0;
            versionControlTable_V27.FirmwareVersion.Major = 7;    // Firmware V77
            versionControlTable_V27.FirmwareVersion.Minor = 7;
            versionControlTable_V27.FirmwareVersion.Build = 0;
            // The -1 triples are the same as in every entry, so code that compares these
            // components sees no change between indexes 20 and 21.
            versionControlTable_V27.WP4R_WPVOL.Major = -1;
            versionControlTable_V27.WP4R_WPVOL.Minor = -1;
            versionControlTable_V27.WP4R_WPVOL.Build = -1;
            versionControlTable_V27.WP10.Major = -1;
            versionControlTable_V27.WP10.Minor = -1;
            versionControlTable_V27.WP10.Build = -1;
            versionControlTable_V27.WPBT.Major = -1;
            versionControlTable_V27.WPBT.Minor = -1;
            versionControlTable_V27.WPBT.Build = -1;
            versionControlTable_V27.ZMPS.Major = -1;
            versionControlTable_V27.ZMPS.Minor = -1;
            versionControlTable_V27.ZMPS.Build = -1;
            versionControlTable_V27.ISCP.Major = -1;
            versionControlTable_V27.ISCP.Minor = -1;
            versionControlTable_V27.ISCP.Build = -1;
            // Appended as index 21.
            versionControlTable.Add(versionControlTable_V27);

            // ZMCSW V2.8.0.0.0
            var versionControlTable_V28 = new RepoConfig.VersionNumbers();
            // Index 22: firmware parts are the same as index 21's, so these two entries differ
            // only in UI Minor, 7 to 8.
            versionControlTable_V28.UIVersion.Major = 2;
            versionControlTable_V28.UIVersion.Minor = 8;
            versionControlTable_V28.UIVersion.Build = 0;
            versionControlTable_V28.FirmwareVersion.Major = 7;    // Firmware V77
            versionControlTable_V28.FirmwareVersion.Minor = 7;
            versionControlTable_V28.FirmwareVersion.Build = 0;
            
            versionControlTable_V28.WP4R_WPVOL.Major = -1;
            versionControlTable_V28.WP4R_WPVOL.Minor = -1;
            versionControlTable_V28.WP4R_WPVOL.Build = -1;
            versionControlTable_V28.WP10.Major = -1;
            versionControlTable_V28.WP10.Minor = -1;
            versionControlTable_V28.WP10.Build = -1;
            versionControlTable_V28.WPBT.Major = -1;
            versionControlTable_V28.WPBT.Minor = -1;
            versionControlTable_V28.WPBT.Build = -1;
            versionControlTable_V28.ZMPS.Major = -1;
            versionControlTable_V28.ZMPS.Minor = -1;
            versionControlTable_V28.ZMPS.Build = -1;
            versionControlTable_V28.ISCP.Major = -1;
            versionControlTable_V28.ISCP.Minor = -1;
            versionControlTable_V28.ISCP.Build = -1;
            // Appended as index 22.
            versionControlTable.Add(versionControlTable_V28);


            // ZMCSW V2.8.5.0.0
            var versionControlTable_V285 = new RepoConfig.VersionNumbers();
            // Index 23: UI Build 5 places this entry after 2.8.0; firmware keeps Major 7 and Minor
            // 7 but sets Build 6, so three firmware values start with 7.7 across indexes 21 to 24:
            // 7.7.0, 7.7.6 and 7.7.7.
            versionControlTable_V285.UIVersion.Major = 2;
            versionControlTable_V285.UIVersion.Minor = 8;
            versionControlTable_V285.UIVersion.Build = 5;
            versionControlTable_V285.FirmwareVersion.Major = 7;    // Firmware V77
            versionControlTable_V285.FirmwareVersion.Minor = 7;
            versionControlTable_V285.FirmwareVersion.Build = 6;

            versionControlTable_V285.WP4R_WPVOL.Major = -1;
            versionControlTable_V285.WP4R_WPVOL.Minor = -1;
            versionControlTable_V285.WP4R_WPVOL.Build = -1;
            versionControlTable_V285.WP10.Major = -1;
            versionControlTable_V285.WP10.Minor = -1;
            versionControlTable_V285.WP10.Build = -1;
            versionControlTable_V285.WPBT.Major = -1;
            versionControlTable_V285.WPBT.Minor = -1;
            versionControlTable_V285.WPBT.Build = -1;
            versionControlTable_V285.ZMPS.Major = -1;
            versionControlTable_V285.ZMPS.Minor = -1;
            versionControlTable_V285.ZMPS.Build = -1;
            versionControlTable_V285.ISCP.Major = -1;
            versionControlTable_V285.ISCP.Minor = -1;
            versionControlTable_V285.ISCP.Build = -1;
            // Appended as index 23.
            versionControlTable.Add(versionControlTable_V285);

            // ZMCSW V2.8.6.0.0
            var versionControlTable_V286 = new RepoConfig.VersionNumbers();
            // Index 24: both Build parts rise by one from index 23, UI 5 to 6 and firmware 6 to 7,
            // while Major and Minor stay the same on both sides.
            versionControlTable_V286.UIVersion.Major = 2;
            versionControlTable_V286.UIVersion.Minor = 8;
            versionControlTable_V286.UIVersion.Build = 6;
            versionControlTable_V286.FirmwareVersion.Major = 7;    // Firmware V77
            versionControlTable_V286.FirmwareVersion.Minor = 7;
            versionControlTable_V286.FirmwareVersion.Build = 7;

            versionControlTable_V286.WP4R_WPVOL.Major = -1;
            versionControlTable_V286.WP4R_WPVOL.Minor = -1;
            versionControlTable_V286.WP4R_WPVOL.Build = -1;
            versionControlTable_V286.WP10.Major = -1;
            versionControlTable_V286.WP10.Minor = -1;
            versionControlTable_V286.WP10.Build = -1;
            versionControlTable_V286.WPBT.Major = -1;
            versionControlTable_V286.WPBT.Minor = -1;
            versionControlTable_V286.WPBT.Build = -1;
            versionControlTable_V286.ZMPS.Major = -1;
            versionControlTable_V286.ZMPS.Minor = -1;
            versionControlTable_V286.ZMPS.Build = -1;
            versionControlTable_V286.ISCP.Major = -1;
            versionControlTable_V286.ISCP.Minor = -1;
            versionControlTable_V286.ISCP.Build = -1;
            // Appended as index 24, the last entry with UI Major 2.
            versionControlTable.Add(versionControlTable_V286);


            // ZMCSW V3.0.0.0.0
            var versionControlTable_V30 = new RepoConfig.VersionNumbers();
            // Index 25: UI Major 3 begins together with firmware Major 8, both with Minor and
            // Build 0.
            versionControlTable_V30.UIVersion.Major = 3;
            versionControlTable_V30.UIVersion.Minor = 0;
            versionControlTable_V30.UIVersion.Build = 0;
            versionControlTable_V30.FirmwareVersion.Major = 8;
            versionControlTable_V30.FirmwareVersion.Minor = 0;
            versionControlTable_V30.FirmwareVersion.Build = 0;

            versionControlTable_V30.WP4R_WPVOL.Major = -1;
            versionControlTable_V30.WP4R_WPVOL.Minor = -1;
            versionControlTable_V30.WP4R_WPVOL.Build = -1;
            versionControlTable_V30.WP10.Major = -1;
            versionControlTable_V30.WP10.Minor = -1;
            versionControlTable_V30.WP10.Build = -1;
            versionControlTable_V30.WPBT.Major = -1;
            versionControlTable_V30.WPBT.Minor = -1;
            versionControlTable_V30.WPBT.Build = -1;
            versionControlTable_V30.ZMPS.Major = -1;
            versionControlTable_V30.ZMPS.Minor = -1;
            versionControlTable_V30.ZMPS.Build = -1;
            versionControlTable_V30.ISCP.Major = -1;
            versionControlTable_V30.ISCP.Minor = -1;
            versionControlTable_V30.ISCP.Build = -1;
            // Appended as index 25.
            versionControlTable.Add(versionControlTable_V30);


            // ZMCSW V3.1.0.0.0
            var versionControlTable_V31 = new RepoConfig.VersionNumbers();
            // Index 26: UI 3.1.0 and firmware 8.1.0 share Minor 1, and index 27 follows the same
            // match with Minor 2.
            versionControlTable_V31.UIVersion.Major = 3;
            versionControlTable_V31.UIVersion.Minor = 1;
            versionControlTable_V31.UIVersion.Build = 0;
            versionControlTable_V31.FirmwareVersion.Major = 8;
            versionControlTable_V31.FirmwareVersion.Minor = 1;
            versionControlTable_V31.FirmwareVersion.Build = 0;

            versionControlTable_V31.WP4R_WPVOL.Major = -1;
            versionControlTable_V31.WP4R_WPVOL.Minor = -1;
            versionControlTable_V31.WP4R_WPVOL.Build = -1;
            versionControlTable_V31.WP10.Major = -1;
            versionControlTable_V31.WP10.Minor = -1;
            versionControlTable_V31.WP10.Build = -1;
            versionControlTable_V31.WPBT.Major = -1;
            versionControlTable_V31.WPBT.Minor = -1;
            versionControlTable_V31.WPBT.Build = -1;
            versionControlTable_V31.ZMPS.Major = -1;
            versionControlTable_V31.ZMPS.Minor = -1;
            versionControlTable_V31.ZMPS.Build = -1;
            versionControlTable_V31.ISCP.Major = -1;
            versionControlTable_V31.ISCP.Minor = -1;
            versionControlTable_V31.ISCP.Build = -1;
            // Appended as index 26.
            versionControlTable.Add(versionControlTable_V31);


            // ZMCSW V3.2.0.0.0
            var versionControlTable_V32 = new RepoConfig.VersionNumbers();
            // Index 27, the last entry: UI 3.2.0 with firmware 8.2.0; a newer release has to be
            // appended after this entry's Add to keep the list sorted by UI version.
            versionControlTable_V32.UIVersion.Major = 3;
            versionControlTable_V32.UIVersion.Minor = 2;
            versionControlTable_V32.UIVersion.Build = 0;
            versionControlTable_V32.FirmwareVersion.Major = 8;
            versionControlTable_V32.FirmwareVersion.Minor = 2;
            versionControlTable_V32.FirmwareVersion.Build = 0;

            versionControlTable_V32.WP4R_WPVOL.Major = -1;
            versionControlTable_V32.WP4R_WPVOL.Minor = -1;
            versionControlTable_V32.WP4R_WPVOL.Build = -1;
            versionControlTable_V32.WP10.Major = -1;
            versionControlTable_V32.WP10.Minor = -1;
            versionControlTable_V32.WP10.Build = -1;
            versionControlTable_V32.WPBT.Major = -1;
            versionControlTable_V32.WPBT.Minor = -1;
            versionControlTable_V32.WPBT.Build = -1;
            versionControlTable_V32.ZMPS.Major = -1;
            versionControlTable_V32.ZMPS.Minor = -1;
            versionControlTable_V32.ZMPS.Build = -1;
            versionControlTable_V32.ISCP.Major = -1;
            versionControlTable_V32.ISCP.Minor = -1;
            versionControlTable_V32.ISCP.Build = -1;
            // Last Add; the list now holds 28 entries, indexes 0 to 27.
            versionControlTable.Add(versionControlTable_V32);




            // Returns the list built in this call; this class keeps no reference to it, so the
            // caller is its only holder.
            return versionControlTable;
        }
    }
}
