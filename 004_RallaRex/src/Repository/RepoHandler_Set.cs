/*
 * Each method takes one text value, turns it into a typed field of the ActiveRepo object on the
 * main window, and returns a bool saying whether the text was accepted. The window is reached each
 * time by casting Application.Current.MainWindow to MainWindow. All setters share one
 * five-parameter signature; only the preset-name and NTP-address setters read paramX, as an array
 * index, and none read sectionX, groupX or groupY. Single values are parsed with Int32.TryParse,
 * bool.TryParse, float.TryParse or an exact comparison with "true", while multi-part values arrive
 * as comma-separated lists whose element count must match before elements are written by position.
 * Setters wrapped in try/catch turn any exception into false, and those without one let it reach
 * the caller; the serial, combined date and combined time setters also call helpers after storing.
 */
using Newtonsoft.Json;
using System;
using System.Globalization;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using RallaRex.Helpers;

namespace RallaRex.Repository
{
    internal partial class RepoHandler_Set
    {
        #region "Set - Version"
        /// <summary>
        /// Set Repository Parameter device_version_serial
        /// </summary>
        /// <returns>
        /// -
        /// </returns>
        public static bool RepoSet_device_version_serial(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_version.serial = value;
            // The serial is stored before any helper runs, and the same string goes unchecked to
            // both helpers, so an empty or null serial reaches them as is. The directory path is
            // initialised before the configuration file, and the device model is updated last.
            Helper_ApplicationPathHandler.InitialiseDirectoryPath(value);
            Helper_LocalConfigurationHandler.InitialiseConfigurationFile(value);
            ((MainWindow)Application.Current.MainWindow).UpdateDeviceModel();
            // The method has no rejection path: it returns true once all three calls finish, and
            // an exception from a cast or helper reaches the caller because there is no try block.
            return true;
        }

        /// <summary>
        /// Set Repository Parameter device_version_app
        /// </summary>
        /// <returns>
        /// -
        /// </returns>
        public static bool RepoSet_device_version_app(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            // status starts false, so a null or empty value, or an exception caught below, makes
            // the method return false without touching the repository.
            bool status = false;
            try
            {
                if (!String.IsNullOrEmpty(value))
                {
                    // The value is a comma-separated triple. For example "1,4,12" splits into
                    // three elements, while "1,4" or "1,4,12," fails the count test below, because
                    // a trailing comma produces an empty fourth element.
                    int intValue; List<string> numberList = value.Split(',').ToList();
                    if (numberList.Count == 3)
                    {
                        for (int x = 0; x < 3; x++)
                        {
                            // Int32.TryParse accepts surrounding whitespace and a leading sign, so
                            // " 4" stores 4. An element that does not parse is skipped, its slot
                            // in app keeps its earlier value, and the loop moves on to the next
                            // position.
                            if (Int32.TryParse(numberList[x], out intValue))
                            {
                                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_version.app[x] = intValue;
                            }
                        }
                    }
                    else
                    {
                        status = false; return status;
                    }
                    // Reached only after the count test passed. true therefore reflects the
                    // element count, and slots whose text did not parse still hold their previous
                    // numbers.
                    status = true;
                }
            }
            catch { }
            // A wrong element count returns false earlier, before any slot is written. The array
            // is left exactly as it was.
            return status;
        }

        /// <summary>
        /// Set Repository Parameter device_version_boot
        /// </summary>
        /// <returns>
        /// -
        /// </returns>
        public static bool RepoSet_device_version_boot(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            bool status = false;
            try
            {
                if (!String.IsNullOrEmpty(value))
                {
                    // Same parsing as the app version setter: exactly three comma-separated
                    // integers, written by position into boot. "2,0,7" stores 2, 0 and 7 in slots
                    // 0, 1 and 2.
                    int intValue; List<string> numberList = value.Split(',').ToList();
                    if (numberList.Count == 3)
                    {
                        for (int x = 0; x < 3; x++)
                        {
                            // Whitespace around an element is accepted by Int32.TryParse. Text
                            // such as "x" leaves that slot unchanged without ending the loop.
                            if (Int32.TryParse(numberList[x], out intValue))
                            {
                                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_version.boot[x] = intValue;
                            }
                        }
                    }
                    else
                    {
                        // A count other than three returns here, before the loop, so a partial
                        // list never overwrites any slot of boot.
                        status = false; return status;
                    }
                    status = true;
                }
            }
            catch { }
            return status;
        }

        /// <summary>
        /// Set Repository Parameter device_version_dsp
        /// </summary>
        /// <returns>
        /// -
        /// </returns>
        public static bool RepoSet_device_version_dsp(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            bool status = false;
            try
            {
                if (!String.IsNullOrEmpty(value))
                {
                    // Three comma-separated integers for dsp, handled exactly like the app and
                    // boot triples. An empty or null value returns false before the split.
                    int intValue; List<string> numberList = value.Split(',').ToList();
                    if (numberList.Count == 3)
                    {
                        for (int x = 0; x < 3; x++)
                        {
                            // An unparsable element is skipped; the positions of the other two
                            // elements are unaffected, because x comes from the loop and not from
                            // the parse result.
                            if (Int32.TryParse(numberList[x], out intValue))
                            {
                                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_version.dsp[x] = intValue;
                            }
                        }
                    }
                    else
                    {
                        status = false; return status;
                    }
                    status = true;
                }
            }
            catch { }
            return status;
        }


        /// <summary>
        /// Set Repository Parameter device_version_mac
        /// </summary>
        /// <returns>
        /// -
        /// </returns>
        public static bool RepoSet_device_version_mac(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            bool status = false;
            try
            {
                if (!String.IsNullOrEmpty(value))
                {
                    int intValue; List<string> numberList = value.Split(',').ToList();
                    // Six elements are required here instead of three. "0,17,34,51,68,85" stores
                    // six decimal integers in mac. Unlike device_network_mac further down, no
                    // hexadecimal text is produced; the numbers are kept as ints.
                    if (numberList.Count == 6)
                    {
                        for (int x = 0; x < 6; x++)
                        {
                            // Elements are written in order 0 to 5. One that fails to parse leaves
                            // its slot at the previous value.
                            if (Int32.TryParse(numberList[x], out intValue))
                            {
                                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_version.mac[x] = intValue;
                            }
                        }
                    }
                    else
                    {
                        status = false; return status;
                    }
                    status = true;
                }
            }
            catch { }
            return status;
        }

        /// <summary>
        /// Set Repository Parameter device_version_json
        /// </summary>
        /// <returns>
        /// -
        /// </returns>
        public static bool RepoSet_device_version_json(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            bool status = false;
            try
            {
                if (!String.IsNullOrEmpty(value))
                {
                    int intValue; List<string> numberList = value.Split(',').ToList();
                    // Another three-element list, stored in json. The logic matches the app
                    // triple, including the early false on a wrong count and the skipping of
                    // unparsable elements.
                    if (numberList.Count == 3)
                    {
                        for (int x = 0; x < 3; x++)
                        {
                            if (Int32.TryParse(numberList[x], out intValue))
                            {
                                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_version.json[x] = intValue;
                            }
                        }
                    }
                    else
                    {
                        status = false; return status;
                    }
                    status = true;
                }
            }
            catch { }
            return status;
        }

        /// <summary>
        /// Set Repository Parameter device_version_model
        /// </summary>
        /// <returns>
        /// -
        /// </returns>
        public static bool RepoSet_device_version_model(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_version.model = value;
            // Stored as given, with no length, empty or null check, and without the path,
            // configuration or model calls that the serial setter makes.
            return true;
        }

        /// <summary>
        /// Set Repository Parameter device_version_pcbrev
        /// </summary>
        /// <returns>
        /// -
        /// </returns>
        public static bool RepoSet_device_version_pcbrev(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            bool status = false;
            try
            {
                if (!String.IsNullOrEmpty(value))
                {
                    int intValue; List<string> numberList = value.Split(',').ToList();
                    // pcbrev takes exactly two comma-separated integers, for example "3,1". One
                    // element, or three, returns false before anything is written.
                    if (numberList.Count == 2)
                    {
                        for (int x = 0; x < 2; x++)
                        {
                            // Each parsed element goes to the same index in pcbrev. An element
                            // that does not parse keeps the old value.
                            if (Int32.TryParse(numberList[x], out intValue))
                            {
                                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_version.pcbrev[x] = intValue;
                            }
                        }
                    }
                    else
                    {
                        status = false; return status;
                    }
                    status = true;
                }
            }
            catch { }
            return status;
        }

        #endregion
        #region "Set - Config"
        /// <summary>
        /// Set Repository Parameter device_config_name
        /// </summary>
        /// <returns>
        /// -
        /// </returns>
        public static bool RepoSet_device_config_name(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            // The name is limited to 20 characters, so a 21-character name returns false and
            // leaves the stored name unchanged. There is no try block, so a null value throws a
            // NullReferenceException here.
            if (value.Length > 20)
            {
                return false;
            }
            ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.name = value;
            return true;
        }

        /// <summary>
        /// Set Repository Parameter device_config_numinput
        /// </summary>
        /// <returns>
        /// -
        /// </returns>
        public static bool RepoSet_device_config_numinput(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            int intValue;
            // Both tests must pass: the text must parse and the number must be at most 18. "19"
            // and "abc" both return false. Only the upper limit is tested, so a value such as "-1"
            // is stored.
            if (Int32.TryParse(value, out intValue) && intValue <= 18)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numinput = intValue; return true;
            }
            // Rejected input leaves numinput as it was, and the caller only sees false.
            return false;
        }

        /// <summary>
        /// Set Repository Parameter device_config_numoutput
        /// </summary>
        /// <returns>
        /// -
        /// </returns>
        public static bool RepoSet_device_config_numoutput(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            int intValue;
            // The upper limit is 8: "8" is stored and "9" returns false. As with numinput, there
            // is no lower bound.
            if (Int32.TryParse(value, out intValue) && intValue <= 8)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numoutput = intValue; return true;
            }
            return false;
        }

        /// <summary>
        /// Set Repository Parameter device_config_numfilterin
        /// </summary>
        /// <returns>
        /// -
        /// </returns>
        public static bool RepoSet_device_config_numfilterin(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            int intValue;
            // The limit of 1 accepts "0" and "1" but rejects "2". Empty or non-numeric text fails
            // TryParse and returns false.
            if (Int32.TryParse(value, out intValue) && intValue <= 1)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numfilterin = intValue; return true;
            }
            return false;
        }

        /// <summary>
        /// Set Repository Parameter device_config_numfilterout
        /// </summary>
        /// <returns>
        /// -
        /// </returns>
        public static bool RepoSet_device_config_numfilterout(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            int intValue;
            // At most 5: "5" is stored and "6" returns false.
            if (Int32.TryParse(value, out intValue) && intValue <= 5)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numfilterout = intValue; return true;
            }
            return false;
        }

        /// <summary>
        /// Set Repository Parameter device_config_numpreset
        /// </summary>
        /// <returns>
        /// -
        /// </returns>
        public static bool RepoSet_device_config_numpreset(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            int intValue;
            // At most 10, matching the ten entries that device_preset_name requires further down.
            if (Int32.TryParse(value, out intValue) && intValue <= 10)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numpreset = intValue; return true;
            }
            return false;
        }

        /// <summary>
        /// Set Repository Parameter device_config_numzonepreset
        /// </summary>
        /// <returns>
        /// -
        /// </returns>
        public static bool RepoSet_device_config_numzonepreset(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            int intValue;
            // At most 4: "4" is stored and "5" returns false.
            if (Int32.TryParse(value, out intValue) && intValue <= 4)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numzonepreset = intValue; return true;
            }
            return false;
        }

        /// <summary>
        /// Set Repository Parameter device_config_numuser
        /// </summary>
        /// <returns>
        /// -
        /// </returns>
        public static bool RepoSet_device_config_numuser(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            int intValue;
            // At most 1, like numfilterin.
            if (Int32.TryParse(value, out intValue) && intValue <= 1)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numuser = intValue; return true;
            }
            return false;
        }

        /// <summary>
        /// Set Repository Parameter device_config_numntpaddr
        /// </summary>
        /// <returns>
        /// -
        /// </returns>
        public static bool RepoSet_device_config_numntpaddr(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            int intValue;
            // At most 2, the same as the two-entry limit used by numpcbrev.
            if (Int32.TryParse(value, out intValue) && intValue <= 2)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numntpaddr = intValue; return true;
            }
            return false;
        }

        /// <summary>
        /// Set Repository Parameter device_config_numpcbrev
        /// </summary>
        /// <returns>
        /// -
        /// </returns>
        public static bool RepoSet_device_config_numpcbrev(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            int intValue;
            // At most 2. The single-value count here is separate from the two-element pcbrev list
            // in the version section.
            if (Int32.TryParse(value, out intValue) && intValue <= 2)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numpcbrev = intValue; return true;
            }
            return false;
        }

        /// <summary>
        /// Set Repository Parameter device_config_numgpi
        /// </summary>
        /// <returns>
        /// -
        /// </returns>
        public static bool RepoSet_device_config_numgpi(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            int intValue;
            // No upper limit applies to numgpi. Empty text, non-numeric text and null all return
            // false, because Int32.TryParse returns false for null and empty input.
            if (value != string.Empty && Int32.TryParse(value, out intValue))
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numgpi = intValue; return true;
            }
            return false;
        }

        /// <summary>
        /// Set Repository Parameter device_config_numgpo
        /// </summary>
        /// <returns>
        /// -
        /// </returns>
        public static bool RepoSet_device_config_numgpo(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            int intValue;
            // Same rule as numgpi: any integer is stored, and anything else returns false.
            if (value != string.Empty && Int32.TryParse(value, out intValue))
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numgpo = intValue; return true;
            }
            return false;
        }
        #endregion
        #region "Set - Mode"
        /// <summary>
        /// Set Repository Parameter device_mode_status_standby
        /// </summary>
        /// <returns>
        /// -
        /// </returns>
        public static bool RepoSet_device_mode_status_standby(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            try
            {
                // A null or empty value skips parsing and returns false. An exception inside the
                // block is also turned into false.
                if (!String.IsNullOrEmpty(value))
                {
                    bool result = false;
                    // bool.TryParse accepts "true" or "false" in any letter case, with surrounding
                    // whitespace. Other text leaves standby unchanged.
                    if (bool.TryParse(value, out result))
                    {
                        ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_mode.status.standby = result;
                    }
                    // Any non-empty value reaches this line, whether or not it parsed as a bool.
                    return true;
                }
            }
            catch { }
            return false;
        }
        #endregion
        #region "Set - Preset"

        /// <summary>
        /// Set Repository Parameter device_preset_name
        /// </summary>
        /// <returns>
        /// -
        /// </returns>
        public static bool RepoSet_device_preset_name(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            try
            {
                // The value holds ten comma-separated names, one per preset slot. Empty entries
                // such as the third in "A,B,,D,E,F,G,H,I,J" are written as empty strings. A name
                // containing a comma would add an element and change the count. A null value
                // throws inside the try and returns false.
                List<string> nameList = value.Split(',').ToList();
                // Any count other than ten writes nothing. This setter has no per-name length
                // check, unlike the single-slot setter below.
                if (nameList.Count == 10)
                {
                    for (int x = 0; x < 10; x++)
                    {
                        ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_preset.name[x] = nameList[x];
                    }
                    // All ten slots have been overwritten in order by this point, so the previous
                    // names are gone.
                    return true;
                }
            }
            catch { }
            return false;
        }

        /// <summary>
        /// Set Repository Parameter device_preset_nameX
        /// </summary>
        /// <returns>
        /// -
        /// </returns>
        public static bool RepoSet_device_preset_nameX(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            // paramX selects the preset slot and the text is limited to 20 characters. Without a
            // try block, a null value or a paramX outside the name array throws to the caller
            // instead of returning false.
            if (value.Length > 20)
            {
                return false;
            }
            ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_preset.name[paramX] = value;
            // Only the slot chosen by paramX changes; the other preset names keep their values.
            return true;
        }
        #endregion
        #region "Set - Display"
        /// <summary>
        /// Set Repository Parameter device_mode_status_pager
        /// </summary>
        /// <returns>
        /// -
        /// </returns>
        public static bool RepoSet_device_mode_status_pager(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            // This always returns false and never stores the value, whatever text is passed.
            return false;
        }


        /// <summary>
        /// Set Repository Parameter device_mode_status_message
        /// </summary>
        /// <returns>
        /// -
        /// </returns>
        public static bool RepoSet_device_mode_status_message(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            // Like the pager setter, this rejects every value and changes nothing.
            return false;
        }
        #endregion


        #region "Security"
        /// <summary>
        /// Set Repository Parameter device_security_enable
        /// </summary>
        /// <returns>
        /// -
        /// </returns>
        public static bool RepoSet_device_security_enable(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_security.enable = value == "true" ? true : false;
            // The comparison above is exact and case-sensitive. "True", "1" or null all store
            // false, and the call still returns true.
            return true;
        }

        /// <summary>
        /// Set Repository Parameter device_security_user1_name
        /// </summary>
        /// <returns>
        /// -
        /// </returns>
        public static bool RepoSet_device_security_user1_name(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            // The name goes to user[0], the first entry of the user array, and is limited to 20
            // characters. A null value throws because there is no try block.
            if (value.Length > 20)
            {
                return false;
            }
            ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_security.user[0].name = value;
            return true;
        }

        /// <summary>
        /// Set Repository Parameter device_security_user1_password
        /// </summary>
        /// <returns>
        /// -
        /// </returns>
        public static bool RepoSet_device_security_user1_password(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            // The same 20-character limit and null behaviour as the user name. The text is stored
            // as received, in user[0].password.
            if (value.Length > 20)
            {
                return false;
            }
            ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_security.user[0].password = value;
            return true;
        }

        #endregion
        #region "Front Panel"
        /// <summary>
        /// Set Repository Parameter device_frontpanel_display_contrast
        /// </summary>
        /// <returns>
        /// -
        /// </returns>
        public static bool RepoSet_device_frontpanel_display_contrast(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            int intValue;
            // Any integer is stored; there is no range check, so "-5" or "1000" is accepted.
            // Non-numeric text returns false.
            if (Int32.TryParse(value, out intValue))
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_frontpanel.display.contrast = intValue; return true;
            }
            return false;
        }

        /// <summary>
        /// Set Repository Parameter device_frontpanel_display_brightness
        /// </summary>
        /// <returns>
        /// -
        /// </returns>
        public static bool RepoSet_device_frontpanel_display_brightness(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            int intValue;
            // Same as contrast: any parsed integer is stored as the brightness.
            if (Int32.TryParse(value, out intValue))
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_frontpanel.display.brightness = intValue; return true;
            }
            return false;
        }

        /// <summary>
        /// Set Repository Parameter device_frontpanel_enable_inputvol
        /// </summary>
        /// <returns>
        /// -
        /// </returns>
        public static bool RepoSet_device_frontpanel_enable_inputvol(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_frontpanel.enable.inputvol = value == "true" ? true : false;
            // The flag uses the exact comparison with "true", so any other text, including "True",
            // disables the option, and the call still reports success.
            return true;
        }

        /// <summary>
        /// Set Repository Parameter device_frontpanel_enable_outputvol
        /// </summary>
        /// <returns>
        /// -
        /// </returns>
        public static bool RepoSet_device_frontpanel_enable_outputvol(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_frontpanel.enable.outputvol = value == "true" ? true : false;
            // Same exact-match rule as inputvol: only "true" stores true.
            return true;
        }

        /// <summary>
        /// Set Repository Parameter device_frontpanel_enable_recallpresets
        /// </summary>
        /// <returns>
        /// -
        /// </returns>
        public static bool RepoSet_device_frontpanel_enable_recallpresets(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_frontpanel.enable.recallpresets = value == "true" ? true : false;
            // Only the exact text "true" enables preset recall; everything else stores false.
            return true;
        }

        /// <summary>
        /// Set Repository Parameter device_frontpanel_enable_audiosettings
        /// </summary>
        /// <returns>
        /// -
        /// </returns>
        public static bool RepoSet_device_frontpanel_enable_audiosettings(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_frontpanel.enable.audiosettings = value == "true" ? true : false;
            // Exact "true" comparison. A null value compares unequal and stores false without
            // throwing.
            return true;
        }

        /// <summary>
        /// Set Repository Parameter device_frontpanel_enable_systemsettings
        /// </summary>
        /// <returns>
        /// -
        /// </returns>
        public static bool RepoSet_device_frontpanel_enable_systemsettings(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_frontpanel.enable.systemsettings = value == "true" ? true : false;
            // Same exact-match rule as the other front-panel enable flags.
            return true;
        }

        /// <summary>
        /// Set Repository Parameter device_frontpanel_enable_display
        /// </summary>
        /// <returns>
        /// -
        /// </returns>
        public static bool RepoSet_device_frontpanel_enable_display(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_frontpanel.enable.display = value == "true" ? true : false;
            // The last of the front-panel flags. It returns true unconditionally.
            return true;
        }
        #endregion
        #region "Connection"
        #region "RS232"
        /// <summary>
        /// Set Repository Parameter device_connection_rs232_enable
        /// </summary>
        /// <returns>
        /// -
        /// </returns>
        public static bool RepoSet_device_connection_rs232_enable(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            bool bValue;
            // Unlike the front-panel flags, this uses bool.TryParse, so "True" is accepted, and
            // text such as "yes" returns false instead of silently storing false.
            if (bool.TryParse(value, out bValue))
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_connection.rs232.enable = bValue; return true;
            }
            return false;
        }

        /// <summary>
        /// Set Repository Parameter device_connection_rs232_address
        /// </summary>
        /// <returns>
        /// -
        /// </returns>
        public static bool RepoSet_device_connection_rs232_address(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            int intValue;
            // Any integer is stored as the address, with no range check.
            if (Int32.TryParse(value, out intValue))
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_connection.rs232.address = intValue; return true;
            }
            return false;
        }

        /// <summary>
        /// Set Repository Parameter device_connection_rs232_baudrate
        /// </summary>
        /// <returns>
        /// -
        /// </returns>
        public static bool RepoSet_device_connection_rs232_baudrate(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            int intValue;
            // The baud rate is stored as the parsed integer, for example "115200". No list of
            // allowed rates is checked here.
            if (Int32.TryParse(value, out intValue))
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_connection.rs232.baudrate = intValue; return true;
            }
            return false;
        }

        /// <summary>
        /// Set Repository Parameter device_connection_rs232_databits
        /// </summary>
        /// <returns>
        /// -
        /// </returns>
        public static bool RepoSet_device_connection_rs232_databits(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            int intValue;
            // Any integer is accepted for databits.
            if (Int32.TryParse(value, out intValue))
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_connection.rs232.databits = intValue; return true;
            }
            return false;
        }

        /// <summary>
        /// Set Repository Parameter device_connection_rs232_stopbits
        /// </summary>
        /// <returns>
        /// -
        /// </returns>
        public static bool RepoSet_device_connection_rs232_stopbits(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            int intValue;
            // stopbits takes any integer. What each number means is not defined in this file.
            if (Int32.TryParse(value, out intValue))
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_connection.rs232.stopbits = intValue; return true;
            }
            return false;
        }

        /// <summary>
        /// Set Repository Parameter device_connection_rs232_parity
        /// </summary>
        /// <returns>
        /// -
        /// </returns>
        public static bool RepoSet_device_connection_rs232_parity(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            int intValue;
            // Parity is stored as an integer code, not as text. No mapping or range is checked
            // here.
            if (Int32.TryParse(value, out intValue))
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_connection.rs232.parity = intValue; return true;
            }
            return false;
        }
        #endregion
        #region "RS485"
        /// <summary>
        /// Set Repository Parameter device_connection_rs485_address
        /// </summary>
        /// <returns>
        /// -
        /// </returns>
        public static bool RepoSet_device_connection_rs485_address(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            int intValue;
            // The RS485 setters mirror the RS232 ones field for field, each storing any parsed
            // integer. This section has no enable flag.
            if (Int32.TryParse(value, out intValue))
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_connection.rs485.address = intValue; return true;
            }
            return false;
        }

        /// <summary>
        /// Set Repository Parameter device_connection_rs485_baudrate
        /// </summary>
        /// <returns>
        /// -
        /// </returns>
        public static bool RepoSet_device_connection_rs485_baudrate(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            int intValue;
            // Any integer baud rate is stored for RS485.
            if (Int32.TryParse(value, out intValue))
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_connection.rs485.baudrate = intValue; return true;
            }
            return false;
        }

        /// <summary>
        /// Set Repository Parameter device_connection_rs485_databits
        /// </summary>
        /// <returns>
        /// -
        /// </returns>
        public static bool RepoSet_device_connection_rs485_databits(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            int intValue;
            // The RS485 data bits are stored without a range check.
            if (Int32.TryParse(value, out intValue))
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_connection.rs485.databits = intValue; return true;
            }
            return false;
        }

        /// <summary>
        /// Set Repository Parameter device_connection_rs485_stopbits
        /// </summary>
        /// <returns>
        /// -
        /// </returns>
        public static bool RepoSet_device_connection_rs485_stopbits(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            int intValue;
            // The RS485 stop bits take any integer.
            if (Int32.TryParse(value, out intValue))
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_connection.rs485.stopbits = intValue; return true;
            }
            return false;
        }

        /// <summary>
        /// Set Repository Parameter device_connection_rs485_parity
        /// </summary>
        /// <returns>
        /// -
        /// </returns>
        public static bool RepoSet_device_connection_rs485_parity(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            int intValue;
            // The RS485 parity is an integer code, as on RS232.
            if (Int32.TryParse(value, out intValue))
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_connection.rs485.parity = intValue; return true;
            }
            return false;
        }
        #endregion
        #endregion
        #region "Network"
        /// <summary>
        /// Set Repository Parameter device_network_name
        /// </summary>
        /// <returns>
        /// -
        /// </returns>
        public static bool RepoSet_device_network_name(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            try
            {
                // The network name limit is 15 characters, shorter than the 20 used for other
                // names. A null value throws inside the try and returns false.
                if (value.Length <= 15)
                {
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_network.name = value;
                    return true;
                }
            }
            catch { }
            return false;
        }

        /// <summary>
        /// Set Repository Parameter device_network_mac
        /// </summary>
        /// <returns>
        /// -
        /// </returns>
        public static bool RepoSet_device_network_mac(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            try
            {
                if (!String.IsNullOrEmpty(value))
                {
                    // The value carries six decimal byte values separated by commas. x counts
                    // positions independently of parsing, so a failed element still moves the next
                    // one to the following slot.
                    int intValue, x = 0; List<string> numberList = value.Split(',').ToList();
                    if (numberList.Count == 6)
                    {
                        foreach (string element in numberList)
                        {
                            // Unlike device_version_mac, each number is stored as uppercase
                            // hexadecimal text. ToString("X") gives "A" for 10 and "FF" for 255.
                            if (Int32.TryParse(element, out intValue))
                            {
                                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_network.mac[x] = intValue.ToString("X");
                                // Single-digit results are padded to two characters, so "A"
                                // becomes "0A". For example "0,17,34,171,205,239" is stored as
                                // "00","11","22","AB","CD","EF".
                                if (((MainWindow)Application.Current.MainWindow).ActiveRepo.device_network.mac[x].Length == 1)
                                {
                                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_network.mac[x] = "0" + ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_network.mac[x];
                                }
                            }
                            // The increment sits outside the parse test, which keeps every element
                            // aligned with its slot in mac.
                            ++x;
                        }
                    }
                    return true;
                }
            }
            catch { }
            return false;
        }

        /// <summary>
        /// Set Repository Parameter device_network_ipaddr
        /// </summary>
        /// <returns>
        /// -
        /// </returns>
        public static bool RepoSet_device_network_ipaddr(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            try
            {
                if (!String.IsNullOrEmpty(value))
                {
                    // Four comma-separated integers, not dotted notation; a value containing dots
                    // would stay one element and fail the count test.
                    int intValue, x = 0; List<string> numberList = value.Split(',').ToList();
                    if (numberList.Count == 4)
                    {
                        foreach (string element in numberList)
                        {
                            // Elements are stored as ints without a 0 to 255 check, so "300" is
                            // kept as 300.
                            if (Int32.TryParse(element, out intValue))
                            {
                                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_network.ipaddr[x] = intValue;
                            }
                            // x advances for every element, parsed or not, so one bad element
                            // leaves only its own slot unchanged.
                            ++x;
                        }
                    }
                    return true;
                }
            }
            catch { }
            return false;
        }

        /// <summary>
        /// Set Repository Parameter device_network_subnet
        /// </summary>
        /// <returns>
        /// -
        /// </returns>
        public static bool RepoSet_device_network_subnet(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            try
            {
                if (!String.IsNullOrEmpty(value))
                {
                    int intValue, x = 0; List<string> numberList = value.Split(',').ToList();
                    // The subnet uses the same four-element, comma-separated format as ipaddr,
                    // written by position.
                    if (numberList.Count == 4)
                    {
                        foreach (string element in numberList)
                        {
                            // Each parsed element is stored as an int with no range check.
                            if (Int32.TryParse(element, out intValue))
                            {
                                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_network.subnet[x] = intValue;
                            }
                            ++x;
                        }
                    }
                    return true;
                }
            }
            catch { }
            return false;
        }

        /// <summary>
        /// Set Repository Parameter device_network_gateway
        /// </summary>
        /// <returns>
        /// -
        /// </returns>
        public static bool RepoSet_device_network_gateway(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            try
            {
                if (!String.IsNullOrEmpty(value))
                {
                    int intValue, x = 0; List<string> numberList = value.Split(',').ToList();
                    // The gateway follows the same four-element format as ipaddr and subnet.
                    if (numberList.Count == 4)
                    {
                        foreach (string element in numberList)
                        {
                            // An element that fails to parse leaves that gateway slot with its
                            // earlier value.
                            if (Int32.TryParse(element, out intValue))
                            {
                                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_network.gateway[x] = intValue;
                            }
                            ++x;
                        }
                    }
                    return true;
                }
            }
            catch { }
            return false;
        }
        /// <summary>
        /// Set Repository Parameter device_network_dhcp
        /// </summary>
        /// <returns>
        /// -
        /// </returns>
        public static bool RepoSet_device_network_dhcp(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_network.dhcp = value == "true" ? true : false;
            // The DHCP flag uses the exact comparison with "true", like the front-panel flags, so
            // "True" stores false.
            return true;
        }
        /// <summary>
        /// Set Repository Parameter device_network_ntpaddr
        /// </summary>
        /// <returns>
        /// -
        /// </returns>
        public static bool RepoSet_device_network_ntpaddr(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            try
            {
                // Empty or null text returns false. paramX selects which NTP address slot receives
                // the text, and an index outside ntpaddr throws inside the try, so the method
                // returns false.
                if (!String.IsNullOrEmpty(value))
                {
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_network.ntpaddr[paramX] = value;
                    // The text is stored as given, with no format or length check.
                    return true;
                }
            }
            catch { }
            return false;
        }


        /// <summary>
        /// Set Repository Parameter device_network_status_link
        /// </summary>
        /// <returns>
        /// -
        /// </returns>
        public static bool RepoSet_device_network_status_link(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            try
            {
                bool bValue;
                if (!String.IsNullOrEmpty(value))
                {
                    // bool.TryParse accepts any letter case, so "TRUE" sets link, while "1"
                    // returns false.
                    if (Boolean.TryParse(value, out bValue))
                    {
                        ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_network.status.link = bValue;
                        return true;
                    }
                }
            }
            catch { }
            return false;
        }

        /// <summary>
        /// Set Repository Parameter device_network_status_connect
        /// </summary>
        /// <returns>
        /// -
        /// </returns>
        public static bool RepoSet_device_network_status_connect(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            try
            {
                bool bValue;
                if (!String.IsNullOrEmpty(value))
                {
                    // Same parsing as link: only text that bool.TryParse accepts changes connect.
                    if (Boolean.TryParse(value, out bValue))
                    {
                        ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_network.status.connect = bValue;
                        return true;
                    }
                }
            }
            catch { }
            return false;
        }

        /// <summary>
        /// Set Repository Parameter device_network_tcpserver_enable
        /// </summary>
        /// <returns>
        /// -
        /// </returns>
        public static bool RepoSet_device_network_tcpserver_enable(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            try
            {
                bool bValue;
                if (!String.IsNullOrEmpty(value))
                {
                    // Only a value that parses as a bool changes tcpserver.enable; other text
                    // returns false.
                    if (Boolean.TryParse(value, out bValue))
                    {
                        ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_network.tcpserver.enable = bValue;
                        return true;
                    }
                }
            }
            catch { }
            return false;
        }

        /// <summary>
        /// Set Repository Parameter device_network_tcpserver_port
        /// </summary>
        /// <returns>
        /// -
        /// </returns>
        public static bool RepoSet_device_network_tcpserver_port(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            try
            {
                int intValue;
                if (!String.IsNullOrEmpty(value))
                {
                    // The port is stored as any parsed integer. Values outside 0 to 65535 are not
                    // rejected here.
                    if (Int32.TryParse(value, out intValue))
                    {
                        ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_network.tcpserver.port = intValue;
                        return true;
                    }
                }
            }
            catch { }
            return false;
        }

        /// <summary>
        /// Set Repository Parameter device_network_udpserver_enable
        /// </summary>
        /// <returns>
        /// -
        /// </returns>
        public static bool RepoSet_device_network_udpserver_enable(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            try
            {
                bool bValue;
                if (!String.IsNullOrEmpty(value))
                {
                    // Same bool parsing as the TCP server flag, applied to udpserver.enable.
                    if (Boolean.TryParse(value, out bValue))
                    {
                        ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_network.udpserver.enable = bValue;
                        return true;
                    }
                }
            }
            catch { }
            return false;
        }

        /// <summary>
        /// Set Repository Parameter device_network_udpserver_port
        /// </summary>
        /// <returns>
        /// -
        /// </returns>
        public static bool RepoSet_device_network_udpserver_port(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            try
            {
                int intValue;
                if (!String.IsNullOrEmpty(value))
                {
                    // As with the TCP port, any parsed integer is stored, without a range check.
                    if (Int32.TryParse(value, out intValue))
                    {
                        ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_network.udpserver.port = intValue;
                        return true;
                    }
                }
            }
            catch { }
            return false;
        }
        #endregion
        #region "RTC"
        /// <summary>
        /// Stores the text as given, with no parsing, check or try block. A null value is stored as
        /// null and the call returns true.
        /// </summary>
        public static bool RepoSet_device_rtc_ntp_lastupdated(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_rtc.lastupdated = value;
            return true;
        }

        /// <summary>
        /// Any non-empty string is stored as the mode without being checked against a list of
        /// values.
        /// </summary>
        public static bool RepoSet_device_rtc_mode(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            try
            {
                if (!String.IsNullOrEmpty(value))
                {
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_rtc.mode = value;
                    return true;
                }
            }
            catch { }
            return false;
        }

        /// <summary>
        /// Stored as a float so fractional offsets such as "5.5" keep their half hour. Parsing uses
        /// the invariant culture, so the decimal separator is a dot.
        /// </summary>
        public static bool RepoSet_device_rtc_tz_offset(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            try
            {
                // Despite its name, intValue is a float. "-3.5" stores -3.5, while "5,5" fails
                // because NumberStyles.Float has no thousands separator, so the method returns
                // false.
                float intValue;
                if (!String.IsNullOrEmpty(value))
                {
                    if (float.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out intValue))
                    {
                        ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_rtc.tz_offset = intValue;
                        return true;
                    }
                }
            }
            catch { }
            return false;
        }

        /// <summary>
        /// The region text is limited to 80 characters. With no try block, a null value throws a
        /// NullReferenceException.
        /// </summary>
        public static bool RepoSet_device_rtc_tz_region(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            if (value.Length > 80)
            {
                return false;
            }
            ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_rtc.tz_region = value;
            return true;
        }

        /// <summary>
        /// The single-field date and time setters store one part each and do not call the
        /// synchronisation helper used by the combined setters.
        /// </summary>
        public static bool RepoSet_device_rtc_date_year(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            try
            {
                int intValue;
                if (!String.IsNullOrEmpty(value))
                {
                    // The parsed number is an offset from 2000: "7" is stored as 2007. Because
                    // there is no range check, "2007" would be stored as 4007.
                    if (Int32.TryParse(value, out intValue))
                    {
                        ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_rtc.date.year = intValue + 2000;
                        return true;
                    }
                }
            }
            catch { }
            return false;
        }
        /// <summary>
        /// Any integer is stored as the month, so "13" is accepted.
        /// </summary>
        public static bool RepoSet_device_rtc_date_month(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            try
            {
                int intValue;
                if (!String.IsNullOrEmpty(value))
                {
                    if (Int32.TryParse(value, out intValue))
                    {
                        ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_rtc.date.month = intValue;
                        return true;
                    }
                }
            }
            catch { }
            return false;
        }
        /// <summary>
        /// The day is stored without checking it against the month, so "31" is accepted for any
        /// month.
        /// </summary>
        public static bool RepoSet_device_rtc_date_day(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            try
            {
                int intValue;
                if (!String.IsNullOrEmpty(value))
                {
                    if (Int32.TryParse(value, out intValue))
                    {
                        ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_rtc.date.day = intValue;
                        return true;
                    }
                }
            }
            catch { }
            return false;
        }

        /// <summary>
        /// This sets year, month and day from one value, then synchronises. It accepts labelled or
        /// plain lists.
        /// </summary>
        public static bool RepoSet_device_rtc_date_all(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            try
            {
                if (!String.IsNullOrEmpty(value))
                {
                    // The labels are removed wherever they appear, so "year:7,month:3,day:12"
                    // becomes "7,3,12", and an unlabelled "7,3,12" passes through unchanged.
                    value = value.Replace("year:", "").Replace("month:", "").Replace("day:", "");
                    int intValue; string[] elements = value.Split(',');
                    // Exactly three parts are needed. Any other count writes nothing and falls
                    // through to false.
                    if (elements.Length == 3)
                    {
                        // The parts are written in order. If month fails after year was stored,
                        // the new year stays, the method returns false and the helper is not
                        // called. "7" here becomes year 2007, as in the single-year setter.
                        if (Int32.TryParse(elements[0], out intValue))
                        {
                            ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_rtc.date.year = intValue + 2000;
                        }
                        else return false;
                        if (Int32.TryParse(elements[1], out intValue))
                        {
                            ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_rtc.date.month = intValue;
                        }
                        else return false;
                        if (Int32.TryParse(elements[2], out intValue))
                        {
                            ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_rtc.date.day = intValue;
                        }
                        else return false;
                        // Reached only after all three parts parsed and were stored, so
                        // synchronisation never runs on a partly updated date.
                        Helper_DateTimeHandler.Helper_SynchroniseDateTimeRepository();
                        return true;
                    }
                }
            }
            catch { }
            return false;
        }

        public static bool RepoSet_device_rtc_time_hour(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            try
            {
                int intValue;
                if (!String.IsNullOrEmpty(value))
                {
                    // Any integer is stored as the hour, so "25" is accepted.
                    if (Int32.TryParse(value, out intValue))
                    {
                        ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_rtc.time.hour = intValue;
                        return true;
                    }
                }
            }
            catch { }
            return false;
        }
        public static bool RepoSet_device_rtc_time_min(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            try
            {
                int intValue;
                if (!String.IsNullOrEmpty(value))
                {
                    // Minutes take any parsed integer, with no 0 to 59 check.
                    if (Int32.TryParse(value, out intValue))
                    {
                        ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_rtc.time.min = intValue;
                        return true;
                    }
                }
            }
            catch { }
            return false;
        }

        public static bool RepoSet_device_rtc_time_sec(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            try
            {
                int intValue;
                if (!String.IsNullOrEmpty(value))
                {
                    // Seconds are stored without a range check.
                    if (Int32.TryParse(value, out intValue))
                    {
                        ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_rtc.time.sec = intValue;
                        return true;
                    }
                }
            }
            catch { }
            return false;
        }

        public static bool RepoSet_device_rtc_time_all(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            try
            {
                if (!String.IsNullOrEmpty(value))
                {
                    // As in the combined date setter, labels are stripped first:
                    // "hour:14,min:5,sec:0" becomes "14,5,0". Plain lists work as well.
                    value = value.Replace("hour:", "").Replace("min:", "").Replace("sec:", "");
                    int intValue; string[] elements = value.Split(',');
                    // Three parts are required. A different count returns false without writing
                    // anything.
                    if (elements.Length == 3)
                    {
                        // The parts are written in order, hour, minute, second. A later part that
                        // fails leaves the earlier ones stored and skips synchronisation.
                        if (Int32.TryParse(elements[0], out intValue))
                        {
                            ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_rtc.time.hour = intValue;
                        }
                        else return false;
                        if (Int32.TryParse(elements[1], out intValue))
                        {
                            ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_rtc.time.min = intValue;
                        }
                        else return false;
                        if (Int32.TryParse(elements[2], out intValue))
                        {
                            ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_rtc.time.sec = intValue;
                        }
                        else return false;
                        // Called only when hour, minute and second all parsed, matching the date
                        // setter's rule.
                        Helper_DateTimeHandler.Helper_SynchroniseDateTimeRepository();
                        return true;
                    }
                }
            }
            catch { }
            return false;
        }

        public static bool RepoSet_device_rtc_dls_on(int sectionX, int groupX, int groupY, int paramX, string value)
        {
            try
            {
                bool bValue;
                if (!String.IsNullOrEmpty(value))
                {
                    // bool.TryParse decides the daylight-saving flag. Text it rejects returns
                    // false and leaves dls_on unchanged.
                    if (Boolean.TryParse(value, out bValue))
                    {
                        ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_rtc.dls_on = bValue;
                        return true;
                    }
                }
            }
            catch { }
            return false;
        }
        #endregion 
    }
}
