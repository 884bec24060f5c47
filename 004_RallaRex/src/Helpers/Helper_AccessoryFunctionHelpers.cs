using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Text.Json;
using System.Text.RegularExpressions;
using System.Windows;
using static RallaRex.Repository.RepoConfig;

namespace RallaRex.Helpers
{
    /// <summary>
    /// Accessories commands.
    /// </summary>
    public class Helper_AccessoryFunctionHelpers
    {
        //Accessory commands.
        public static Boolean Helper_AccessoryHandler_FindAndRemoveCorruptedAccessoriesEntriesInFirmware()
        {
            // Rebuilds the pairing table, then lists the folders in D:/slaves. Any folder whose
            // name is not a registered serial number is removed from the firmware and reported to
            // the user. Returns false only when a console step or a removal fails. Returns true
            // both when nothing was found and after the report.
            string mainWindowReply = "";
            var registeredSerialNumbers = new List<string>();
            var availableSerialNumbers = new List<string>();
            var missingSerialNumbers = new List<string>();

            if ((mainWindowReply = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_Console("slave rebuild list")) == String.Empty)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Rebuilding the pairing table failed", "Attention", PromptAlertWindowButtonEnum.OK);
                return false;
            }

            // Each of these two calls sends its own "print slaves" request, so the registered list
            // is read twice. A serial rejected by the format check can raise its warning popup
            // twice.
            registeredSerialNumbers.AddRange(Helper_AccessoryHandler_CleanupRegisteredSerialNumbersAndGetRemotesSerialNumbers());
            registeredSerialNumbers.AddRange(Helper_AccessoryHandler_CleanupRegisteredSerialNumbersAndGetPagersSerialNumbers());

            if ((mainWindowReply = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_Console("fs D:")) == String.Empty)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to access D: during ComparePairingAndJSONFiles", "Attention", PromptAlertWindowButtonEnum.OK);
                return false;
            }
            if ((mainWindowReply = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_Console("fs cd D:/slaves")) == String.Empty)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to access slaves folder", "Attention", PromptAlertWindowButtonEnum.OK);
                return false;
            }
            //fs dir response has "<DIR>" in them. So we need to remove "<DIR>".
            if ((mainWindowReply = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_Console("fs dir")) == String.Empty)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to readback contents of slave folder", "Attention", PromptAlertWindowButtonEnum.OK);
                return false;
            }
            //Split, clean the array output and remove "\r" so we add to another list with just serialnumberShort.
            string[] lstDir = Regex.Split(mainWindowReply, "\r\n");

            //Find differences between registeredSerialNumbers and serialNumbersFromJSONFiles.
            if (lstDir.Length != 0)
            {
                foreach (string item in lstDir)
                {
                    if (item.Contains("<DIR>"))
                    {
                        availableSerialNumbers.Add(item.Replace("<DIR>", "").Trim());
                    }
                }
            }
            else
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Slaves folder is empty", "Attention", PromptAlertWindowButtonEnum.OK);
                return false;
            }
            //Find the differences.
            Boolean notInList = true;
            // This is an exact, case-sensitive string match. A folder whose name differs only in
            // case or spacing from a registered serial counts as unregistered and will be deleted.
            for (int j = 0; j < availableSerialNumbers.Count; j++)
            {
                notInList = true;
                for (int i = 0; i < registeredSerialNumbers.Count; i++)
                {
                    if (availableSerialNumbers[j] == registeredSerialNumbers[i])
                    {
                        notInList = false;
                        break;
                    }
                }
                if (notInList)
                {
                    missingSerialNumbers.Add(availableSerialNumbers[j]);
                }
            }
            string alertMessage = "The following accessories are corrupted.\nPlease start with the pairing process again.\n";
            foreach (string item in missingSerialNumbers)
            {
                // The folder is removed from the firmware before the model name is worked out. A
                // failure stops the loop, so folders later in the list are left in place, and the
                // entries already removed are not reported.
                if (!((MainWindow)Application.Current.MainWindow).Helper_FirmwareFS_RemoveSlaveXFromFirmware(item))
                {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to delete device from the system", "Error", PromptAlertWindowButtonEnum.OK);
                    return false;
                }

                string wallPanelModelName = "";
                // Prefix pairs are tested with Contains in this order, and the first match wins. A
                // serial holding two known pairs at different positions takes the earlier branch.
                if (item.Contains("EH") || item.Contains("FP"))
                {
                    wallPanelModelName = "WP4R";
                }
                else if (item.Contains("EJ") || item.Contains("FN"))
                {
                    wallPanelModelName = "WP10";
                }
                else if (item.Contains("FM") || item.Contains("FQ"))
                {
                    wallPanelModelName = "WPVOL";
                }
                else if (item.Contains("EW") || item.Contains("FR"))
                {
                    wallPanelModelName = "WPBT";
                }
                else if (item.Contains("EG"))
                {
                    wallPanelModelName = "ZMPS";
                }
                else if (item.Contains("GT") || item.Contains("GU"))
                {
                    wallPanelModelName = "WP4S";
                }
                else if (item.Contains("HB") || item.Contains("HC"))
                {
                    wallPanelModelName = "WP4M";
                }
                else if (item.Contains("GR") || item.Contains("GS"))
                {
                    wallPanelModelName = "WP4S_EU";
                }
                else if (item.Contains("HD") || item.Contains("HE"))
                {
                    wallPanelModelName = "WP4M_EU";
                }
                else if (item.Contains("GJ") || item.Contains("GH"))
                {
                    wallPanelModelName = "WP4R_EU";
                }
                else if (item.Contains("GL") || item.Contains("GK"))
                {
                    wallPanelModelName = "WPVOL_EU";
                }
                else if (item.Contains("GN") || item.Contains("GM"))
                {
                    wallPanelModelName = "WPBT_EU";
                }
                else
                {
                    wallPanelModelName = "Unknown Model";
                }
                // The message names the model and the serial, so the user can re-pair that
                // accessory.
                alertMessage = alertMessage + "\n• Accessory " + wallPanelModelName + " with serial number ending in " + item;
            }
            // The popup appears only when something was removed. Both paths return true.
            if (missingSerialNumbers.Count > 0)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage(alertMessage, "Error", PromptAlertWindowButtonEnum.OK);
                return true;
            }
            return true;
        }


        /// <summary>
        /// Asks the controller for the paired serials ("print slaves"). Keeps only entries that are
        /// 8 characters long and contain a known two-letter family code. Each rejected entry is
        /// removed from the list and reported in its own popup. In offline mode, or if the command
        /// fails, the list is returned empty.
        /// </summary>
        public static List<string> Helper_AccessoryHandler_GetRegisteredSerialNumbers()
        {
            List<string> allRegisteredSerialNumbers = new List<string>();
            string mainWindowReply = "";

            if (((MainWindow)Application.Current.MainWindow).OfflineModeFlag)
            {
                return allRegisteredSerialNumbers;
            }

            if ((mainWindowReply = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_Console("print slaves")) == String.Empty)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to retrieve registered devices due to communication error. Please try again.", "Error", PromptAlertWindowButtonEnum.Continue);
                return allRegisteredSerialNumbers;
            }

            // The trailing "\r\nSUCCESS" status line is removed before the reply is parsed, so it
            // does not become part of the last serial.
            mainWindowReply = mainWindowReply.Trim().Replace("\r\nSUCCESS", "");
            if (mainWindowReply.Contains(","))
            {
                // With several accessories the reply is comma separated. Entries are not trimmed
                // one by one, so a space after a comma makes that entry longer than 8 characters,
                // and the check below rejects it.
                allRegisteredSerialNumbers = (mainWindowReply.Trim().Split(',')).ToList();
            }
            else if (mainWindowReply.Length == 8)
            {
                allRegisteredSerialNumbers.Add(mainWindowReply);
            }

            // The loop runs over a copy (ToList) so that entries can be removed from the original
            // list while iterating.
            foreach (String registeredSerialNumber in allRegisteredSerialNumbers.ToList())
            {
                if (registeredSerialNumber.Length == 8)
                {
                    if (!registeredSerialNumber.Contains("EH")
                        && !registeredSerialNumber.Contains("FP")
                        && !registeredSerialNumber.Contains("EJ")
                        && !registeredSerialNumber.Contains("FN")
                        && !registeredSerialNumber.Contains("FM")
                        && !registeredSerialNumber.Contains("FQ")
                        && !registeredSerialNumber.Contains("EW")
                        && !registeredSerialNumber.Contains("FR")
                        && !registeredSerialNumber.Contains("EG")
                        && !registeredSerialNumber.Contains("GT") && !registeredSerialNumber.Contains("GU")
                        && !registeredSerialNumber.Contains("HB") && !registeredSerialNumber.Contains("HC")
                        && !registeredSerialNumber.Contains("GR") && !registeredSerialNumber.Contains("GS")
                        && !registeredSerialNumber.Contains("HD") && !registeredSerialNumber.Contains("HE")
                        && !registeredSerialNumber.Contains("GJ") && !registeredSerialNumber.Contains("GH")
                        && !registeredSerialNumber.Contains("GL") && !registeredSerialNumber.Contains("GK")
                        && !registeredSerialNumber.Contains("GN") && !registeredSerialNumber.Contains("GM"))
                    {
                        allRegisteredSerialNumbers.Remove(registeredSerialNumber);
                        MainWindowHelper.Helper_Popup_ShowAlertMessage("Registered device " + registeredSerialNumber + " is not the correct format and is being removed", "Error", PromptAlertWindowButtonEnum.OK);
                    }
                }
                else
                {
                    allRegisteredSerialNumbers.Remove(registeredSerialNumber);
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Registered device " + registeredSerialNumber + " is not the correct format and is being removed", "Error", PromptAlertWindowButtonEnum.OK);
                }
            }
            return allRegisteredSerialNumbers;
        }

        /// <summary>
        /// Returns the registered serials that belong to wall-panel families. This includes every
        /// family code except EG. Each call queries the controller again.
        /// </summary>
        public static List<string> Helper_AccessoryHandler_CleanupRegisteredSerialNumbersAndGetRemotesSerialNumbers()
        {
            var allRegisteredSerialNumbers = new List<string>();
            var remotesSerialNumbers = new List<string>();

            allRegisteredSerialNumbers = Helper_AccessoryHandler_GetRegisteredSerialNumbers();
            foreach (string registeredSerialNumber in allRegisteredSerialNumbers)
            {
                if (registeredSerialNumber.Contains("EH")
                        || registeredSerialNumber.Contains("FP")
                        || registeredSerialNumber.Contains("EJ")
                        || registeredSerialNumber.Contains("FN")
                        || registeredSerialNumber.Contains("FM")
                        || registeredSerialNumber.Contains("FQ")
                        || registeredSerialNumber.Contains("EW")
                        || registeredSerialNumber.Contains("FR")
                        || registeredSerialNumber.Contains("GT") || registeredSerialNumber.Contains("GU")
                        || registeredSerialNumber.Contains("GR") || registeredSerialNumber.Contains("GS")
                        || registeredSerialNumber.Contains("HB") || registeredSerialNumber.Contains("HC")
                        || registeredSerialNumber.Contains("HD") || registeredSerialNumber.Contains("HE")
                        || registeredSerialNumber.Contains("GJ") || registeredSerialNumber.Contains("GH")
                        || registeredSerialNumber.Contains("GL") || registeredSerialNumber.Contains("GK")
                        || registeredSerialNumber.Contains("GN") || registeredSerialNumber.Contains("GM"))
                {
                    remotesSerialNumbers.Add(registeredSerialNumber);
                }
            }
           
             return remotesSerialNumbers;
        }

        /// <summary>
        /// Returns the registered serials that contain EG, the family this file labels ZMPS and
        /// "pagers". Each call queries the controller again.
        /// </summary>
        public static List<string> Helper_AccessoryHandler_CleanupRegisteredSerialNumbersAndGetPagersSerialNumbers()
        {
            var allRegisteredSerialNumbers = new List<string>();
            var pagersSerialNumbers = new List<string>();

            allRegisteredSerialNumbers = Helper_AccessoryHandler_GetRegisteredSerialNumbers();
            foreach (string registeredSerialNumber in allRegisteredSerialNumbers)
            {
                if (registeredSerialNumber.Contains("EG"))
                {
                    pagersSerialNumbers.Add(registeredSerialNumber);
                }
            }
           
            return pagersSerialNumbers;
        }

        /// <summary>
        /// Returns every registered serial that passes the format check, remotes and pagers
        /// together.
        /// </summary>
        public static List<string> Helper_AccessoryHandler_CleanupRegisteredSerialNumbersAndGetAllSerialNumbers()
        {
            var allRegisteredSerialNumbers = new List<string>();

            allRegisteredSerialNumbers = Helper_AccessoryHandler_GetRegisteredSerialNumbers();
            return allRegisteredSerialNumbers;
        }

        /// <summary>
        /// Parses one button settings file. Each missing or mistyped field is skipped and keeps the
        /// default from Config_ButtonX. A parse failure of the whole document returns a fresh
        /// object with all defaults and an empty Btn.
        /// </summary>
        public static Config_Button Helper_Button_ConvertJSONStringToObject(string jsonString)
        {
            //New Config_Button variable object.
            Config_Button config_Button = new Config_Button();
            config_Button.Btn = new Config_ButtonX();
            // Remove null references.
            jsonString = jsonString.Replace("\0", "");

            try
            {
                //Load the JSON string.
                JsonDocument jsonDocument = JsonDocument.Parse(jsonString);
                //Access the "Btn" element of the JSON document.
                if (!jsonDocument.RootElement.TryGetProperty("Btn", out JsonElement btnElement))
                {
                    // Handle error
                    Console.WriteLine("Error in retrieving Btn JSON element");
                }

                //Access the "Used" element of the "Btn" element.
                if (!btnElement.TryGetProperty("Used", out JsonElement usedElement))
                {
                    // Handle error
                    Console.WriteLine("Error in retrieving \"Btn Used\" JSON element");
                }

                //Access the "BtnNum" element of the "Btn" element.
                if (!btnElement.TryGetProperty("BtnNum", out JsonElement btnNumElement))
                {
                    // Handle error
                    Console.WriteLine("Error in retrieving \"Btn BtnNum\" JSON element");
                }

                //Access the "Repeat" element of the "Btn" element.
                if (!btnElement.TryGetProperty("Repeat", out JsonElement repeatElement))
                {
                    // Handle error
                    Console.WriteLine("Error in retrieving \"Btn Repeat\" JSON element");
                }

                //Access the "RepeatDelay" element of the "Btn" element.
                if (!btnElement.TryGetProperty("RepeatDelay", out JsonElement repeatDelay))
                {
                    // Handle error
                    Console.WriteLine("Error in retrieving \"Btn RepeatDelay\" JSON element");
                }

                //Access the "ObeyMasterOverride" element of the "Btn" element.
                if (!btnElement.TryGetProperty("ObeyMasterOverride", out JsonElement obeyMasterOverrideElement))
                {
                    // Handle error
                    Console.WriteLine("Error in retrieving \"Btn ObeyMasterOverride\" JSON element");
                }

                //Access the "StatusUsed" element of the "Btn" element.
                if (!btnElement.TryGetProperty("StatusUsed", out JsonElement statusUsedElement))
                {
                    // Handle error
                    Console.WriteLine("Error in retrieving \"Btn StatusUsed\" JSON element");
                }
                //Access the "Command" element of the "Btn" element.
                if (!btnElement.TryGetProperty("Command", out JsonElement commandElement))
                {
                    // Handle error
                    Console.WriteLine("Error in retrieving \"Btn Command\" JSON element");
                }

                //Access the "Zones" element of the "Btn" element.
                if (!btnElement.TryGetProperty("Zones", out JsonElement zonesElement))
                {
                    // Handle error
                    Console.WriteLine("Error in retrieving \"Btn Zones\" JSON element");
                }

                //Access the "Chime" element of the "Btn" element.
                if (!btnElement.TryGetProperty("Chime", out JsonElement chimeElement))
                {
                    // Handle error
                    Console.WriteLine("Error in retrieving \"Btn Chime\" JSON element");
                }

                //Access the "Filename" element of the "Btn" element.
                if (!btnElement.TryGetProperty("Filename", out JsonElement filenameElement))
                {
                    // Handle error
                    Console.WriteLine("Error in retrieving \"Btn Filename\" JSON element");
                }

                // TryGetProperty leaves its out element as default(JsonElement) when the property
                // is missing. Calling Get* on that element throws, and each field's own catch
                // turns that into "use default value".
                try
                {
                    try
                    {
                        config_Button.Btn.Used = usedElement.GetBoolean();
                    }
                    catch
                    {
                        Console.WriteLine("Config Button Parse error, Btn Used not found, use default value.");
                    }

                    try
                    {
                        config_Button.Btn.BtnNum = btnNumElement.GetInt32();
                    }
                    catch
                    {
                        Console.WriteLine("Config Button Parse error, Btn BtnNum not found, use default value.");
                    }

                    try
                    {
                        config_Button.Btn.Repeat = repeatElement.GetBoolean();
                    }
                    catch
                    {
                        Console.WriteLine("Config Button Parse error, Btn Repeat not found, use default value.");
                    }

                    try
                    {
                        config_Button.Btn.RepeatDelay = repeatDelay.GetInt32();
                    }
                    catch
                    {
                        Console.WriteLine("Config Button Parse error, Btn RepeatDelay not found, use default value.");
                    }

                    try
                    {
                        config_Button.Btn.ObeyMasterOverride = obeyMasterOverrideElement.GetBoolean();
                    }
                    catch
                    {
                        Console.WriteLine("Config Button Parse error, Btn ObeyMasterOverride not found, use default value.");
                    }

                    try
                    {
                        config_Button.Btn.StatusUsed = statusUsedElement.GetBoolean();
                    }
                    catch
                    {
                        Console.WriteLine("Config Button Parse error, Btn StatusUsed not found, use default value.");
                    }

                    try
                    {
                        config_Button.Btn.Zones = zonesElement.GetInt32();
                    }
                    catch
                    {
                        Console.WriteLine("Config Button Parse error, Btn Zones not found, use default value.");
                    }

                    try
                    {
                        config_Button.Btn.Chime = chimeElement.GetInt32();
                    }
                    catch
                    {
                        Console.WriteLine("Config Button Parse error, Btn Chime not found, use default value.");
                    }

                    try
                    {
                        config_Button.Btn.Filename = filenameElement.GetString();
                    }
                    catch
                    {
                        Console.WriteLine("Config Button Parse error, Btn Filename not found, use default value.");
                    }

                    // Command is the only field without its own try. A missing or non-array
                    // Command, or a non-string entry, makes the outer catch replace every field
                    // already read with defaults.
                    var enumerator = commandElement.EnumerateArray();

                    while (enumerator.MoveNext())
                    {
                        config_Button.Btn.Command.Add(enumerator.Current.GetString());
                    }
                }
                catch
                {
                    // Both catch blocks rebuild the object with Btn set, so callers never receive
                    // a null Btn.
                    config_Button = new Config_Button();
                    config_Button.Btn = new Config_ButtonX();
                }
            }
            catch
            {
                config_Button = new Config_Button();
                config_Button.Btn = new Config_ButtonX();
            }

            return config_Button;
        }

        /// <summary>
        /// Parses one LED settings file. It follows the same rules as the button parser: each field
        /// falls back to its default, and a document that cannot be parsed gives all defaults with
        /// Led set.
        /// </summary>
        public static Config_Led Helper_Led_ConvertJSONStringToObject(string jsonString)
        {
            //New Config_Led variable object.
            Config_Led config_Led = new Config_Led();
            config_Led.Led = new Config_LedX();
            // Remove null references.
            jsonString = jsonString.Replace("\0", "");

            try
            {
                //Load the JSON string.
                JsonDocument jsonDocument = JsonDocument.Parse(jsonString);
                //Access the "Led" element of the JSON document.
                if (!jsonDocument.RootElement.TryGetProperty("Led", out JsonElement ledElement))
                {
                    // Handle error
                    Console.WriteLine("Error in retrieving Led JSON element");
                }

                //Access the "LedNum" element of the "Led" element.
                if (!ledElement.TryGetProperty("LedNum", out JsonElement ledNumElement))
                {
                    // Handle error
                    Console.WriteLine("Error in retrieving \"Led Used\" JSON element");
                }

                //Access the "StatusUsed" element of the "Led" element.
                if (!ledElement.TryGetProperty("StatusUsed", out JsonElement statusUsedElement))
                {
                    // Handle error
                    Console.WriteLine("Error in retrieving \"Led StatusUsed\" JSON element");
                }

                //Access the "StatusRequest" element of the "Led" element.
                if (!ledElement.TryGetProperty("StatusRequest", out JsonElement statusRequestElement))
                {
                    // Handle error
                    Console.WriteLine("Error in retrieving \"Led StatusRequest\" JSON element");
                }

                //Access the "StatusProcess" element of the "Led" element.
                if (!ledElement.TryGetProperty("StatusProcess", out JsonElement statusProcessElement))
                {
                    // Handle error
                    Console.WriteLine("Error in retrieving \"Led StatusProcess\" JSON element");
                }

                try
                {
                    try
                    {
                        config_Led.Led.LedNum = ledNumElement.GetInt32();
                    }
                    catch
                    {
                        Console.WriteLine("Config Led Parse error, Led LedNum not found, use default value.");
                    }

                    try
                    {
                        config_Led.Led.StatusUsed = statusUsedElement.GetBoolean();
                    }
                    catch
                    {
                        Console.WriteLine("Config Led Parse error, Led StatusUsed not found, use default value.");
                    }

                    try
                    {
                        config_Led.Led.StatusRequest = statusRequestElement.GetString();
                    }
                    catch
                    {
                        Console.WriteLine("Config Led Parse error, Led StatusRequest not found, use default value.");
                    }

                    try
                    {
                        config_Led.Led.StatusProcess = statusProcessElement.GetString();
                    }
                    catch
                    {
                        Console.WriteLine("Config Led Parse error, Led StatusProcess not found, use default value.");
                    }
                }
                catch
                {
                    config_Led = new Config_Led();
                    config_Led.Led = new Config_LedX();
                }
            }
            catch
            {
                config_Led = new Config_Led();
                config_Led.Led = new Config_LedX();
            }

            return config_Led;
        }

        /// <summary>
        /// Parses one encoder settings file. Used, CommandLeft and CommandRight each keep their
        /// default when missing or mistyped. Encoder is never left null.
        /// </summary>
        public static Config_Encoder Helper_Encoder_ConvertJSONStringToObject(string jsonString)
        {
            //New Config_Encoder variable object.
            Config_Encoder config_Encoder = new Config_Encoder();
            config_Encoder.Encoder = new Config_EncoderX();
            // Remove null references.
            jsonString = jsonString.Replace("\0", "");

            try
            {
                //Load the JSON string.
                JsonDocument jsonDocument = JsonDocument.Parse(jsonString);
                //Access the "Encoder" element of the JSON document.
                if (!jsonDocument.RootElement.TryGetProperty("Encoder", out JsonElement encoderElement))
                {
                    // Handle error
                    Console.WriteLine("Error in retrieving Encoder JSON element");
                }

                //Access the "Used" element of the "Encoder" element.
                if (!encoderElement.TryGetProperty("Used", out JsonElement usedElement))
                {
                    // Handle error
                    Console.WriteLine("Error in retrieving \"Encoder Used\" JSON element");
                }

                //Access the "CommandLeft" element of the "Encoder" element.
                if (!encoderElement.TryGetProperty("CommandLeft", out JsonElement commandLefttElement))
                {
                    // Handle error
                    Console.WriteLine("Error in retrieving \"Encoder CommandLeft\" JSON element");
                }

                //Access the "CommandRight" element of the "Encoder" element.
                if (!encoderElement.TryGetProperty("CommandRight", out JsonElement commandRightElement))
                {
                    // Handle error
                    Console.WriteLine("Error in retrieving \"Encoder CommandRight\" JSON element");
                }

                try
                {
                    try
                    {
                        config_Encoder.Encoder.Used = usedElement.GetBoolean();
                    }
                    catch
                    {
                        Console.WriteLine("Config Encoder Parse error, Encoder Used not found, use default value.");
                    }

                    try
                    {
                        config_Encoder.Encoder.CommandLeft = commandLefttElement.GetString();
                    }
                    catch
                    {
                        Console.WriteLine("Config Encoder Parse error, Encoder CommandLeft not found, use default value.");
                    }

                    try
                    {
                        config_Encoder.Encoder.CommandRight = commandRightElement.GetString();
                    }
                    catch
                    {
                        Console.WriteLine("Config Encoder Parse error, Encoder CommandRight not found, use default value.");
                    }
                }
                catch
                {
                    config_Encoder = new Config_Encoder();
                    config_Encoder.Encoder = new Config_EncoderX();
                }
            }
            catch
            {
                config_Encoder = new Config_Encoder();
                config_Encoder.Encoder = new Config_EncoderX();
            }

            return config_Encoder;
        }

        /// <summary>
        /// Parses a version.json file. Each field falls back to its default when missing or of the
        /// wrong type. AccJSONVersion is looked up but not copied into the result.
        /// </summary>
        public static Config_Version Helper_Version_ConvertJSONStringToObject(string jsonString)
        {
            //New Config_Version variable object.
            Config_Version config_Version = new Config_Version();

            // Remove null references.
            jsonString = jsonString.Replace("\0", "");

            try
            {
                //Load the JSON string.
                JsonDocument jsonDocument = JsonDocument.Parse(jsonString);

                //Access the "AccJSONVersion" element of the JSON document.
                if (!jsonDocument.RootElement.TryGetProperty("AccJSONVersion", out JsonElement AccJSONVersionElement))
                {
                    // Handle error
                    Console.WriteLine("Error in retrieving JSON version");
                }

                //Acceess the config version element of the JSON document.
                if (!jsonDocument.RootElement.TryGetProperty("ConfigVersionNumber", out JsonElement ConfigVersionNumberElement))
                {
                    // Handle error
                    Console.WriteLine("Error in retrieving JSON version");
                }

                //Access the UI version element of the JSON document.
                if (!jsonDocument.RootElement.TryGetProperty("UIVersion", out JsonElement UIVersionElement))
                {
                    // Handle error
                    Console.WriteLine("Error in retrieving JSON version");
                }

                //Acceess the device name element of the JSON document.
                if (!jsonDocument.RootElement.TryGetProperty("DeviceName", out JsonElement DeviceNameElement))
                {
                    // Handle error
                    Console.WriteLine("Error in retrieving JSON version");
                }

                //Access the serial number element of the JSON document.
                if (!jsonDocument.RootElement.TryGetProperty("SerialNumber", out JsonElement SerialNumberElement))
                {
                    // Handle error
                    Console.WriteLine("Error in retrieving JSON version");
                }

                //Acceess the app version element of the JSON document.
                if (!jsonDocument.RootElement.TryGetProperty("AppVersion", out JsonElement AppVersionElement))
                {
                    // Handle error
                    Console.WriteLine("Error in retrieving JSON version");
                }

                //Access the bootloader element of the JSON document.
                if (!jsonDocument.RootElement.TryGetProperty("Bootloader", out JsonElement BootloaderElement))
                {
                    // Handle error
                    Console.WriteLine("Error in retrieving JSON version");
                }

                //Acceess the model name element of the JSON document.
                if (!jsonDocument.RootElement.TryGetProperty("ModelName", out JsonElement ModelNameElement))
                {
                    // Handle error
                    Console.WriteLine("Error in retrieving JSON version");
                }

                //Acceess the tab index element of the JSON document.
                if (!jsonDocument.RootElement.TryGetProperty("TabIndex", out JsonElement TabIndexElement))
                {
                    // Handle error
                    Console.WriteLine("Error in retrieving JSON version");
                }

                try
                {
                    try
                    {
                        // GetInt16 throws for values outside -32768..32767 and for non-integer
                        // numbers. Such a value leaves the default in place.
                        config_Version.ConfigVersionNumber = (Int16)ConfigVersionNumberElement.GetInt16();
                    }
                    catch
                    {
                        Console.WriteLine("Config Version Parse error, ConfigVersionNumber Used not found, use default value.");
                    }

                    try
                    {
                        config_Version.UIVersion = (String)UIVersionElement.GetString();
                    }
                    catch
                    {
                        Console.WriteLine("Config Version Parse error, UIVersion Used not found, use default value.");
                    }

                    try
                    {
                        config_Version.DeviceName = (String)DeviceNameElement.GetString();
                    }
                    catch
                    {
                        Console.WriteLine("Config Version Parse error, DeviceName Used not found, use default value.");
                    }

                    try
                    {
                        config_Version.SerialNumber = (String)SerialNumberElement.GetString();
                    }
                    catch
                    {
                        Console.WriteLine("Config Version Parse error, SerialNumber Used not found, use default value.");
                    }

                    try
                    {
                        config_Version.AppVersion = (String)AppVersionElement.GetString();
                    }
                    catch
                    {
                        Console.WriteLine("Config Version Parse error, AppVersion Used not found, use default value.");
                    }

                    try
                    {
                        config_Version.Bootloader = (String)BootloaderElement.GetString();
                    }
                    catch
                    {
                        Console.WriteLine("Config Version Parse error, Bootloader Used not found, use default value.");
                    }

                    try
                    {
                        config_Version.ModelName = (String)ModelNameElement.GetString();
                    }
                    catch
                    {
                        Console.WriteLine("Config Version Parse error, ModelName Used not found, use default value.");
                    }
                    try
                    {
                        config_Version.TabIndex = (Int16)TabIndexElement.GetInt16();
                    }
                    catch
                    {
                        Console.WriteLine("Config Version Parse error, TabIndex Used not found, use default value.");
                    }
                }
                catch
                {
                    config_Version = new Config_Version();
                }
            }
            catch
            {
                config_Version = new Config_Version();
            }

            return config_Version;
        }

        /// <summary>
        /// This function is to synch and update all accessories firmware if required.
        /// 
        /// </summary>
        /// <param name="flag_RestartUpdater">When the application updates the accessory, it must restart the updater once updated. This flag_will be false if from the local updater as it will just exit anyway so it will not matter.</param>
        /// <returns></returns>
        public static Boolean Helper_AccessoryHandler_Accessories_SynchroniseAndUpdateFirmwareIfRequired(Boolean flag_RestartUpdater)
        {
            try
            {
                ((MainWindow)Application.Current.MainWindow).StopLocalUpdater();
                ((MainWindow)Application.Current.MainWindow).StopUpdater();

                List<string> remotesSerialNumbersRequiringUpdates = new List<string>();
                List<string> pagersSerialNumbersRequiringUpdates = new List<string>();
                List<string> offlineRemotesSerialNumbersRequiringUpdates = new List<string>();
                List<string> offlinePagersSerialNumbersRequiringUpdates = new List<string>();

                //Get all SerialNumbers of devices required to be updated via firmware updates.
                if (!Helper_AccessoryHandler_Accessories_GetSerialNumbersRequiringUpdates(ref remotesSerialNumbersRequiringUpdates, ref pagersSerialNumbersRequiringUpdates, ref offlineRemotesSerialNumbersRequiringUpdates, ref offlinePagersSerialNumbersRequiringUpdates))
                {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("There are some issues in retrieving accessories serial numbers required to be updated.\nPlease visit the remotes and pagers window to update them.", "Attention", PromptAlertWindowButtonEnum.OK);
                    ((MainWindow)Application.Current.MainWindow).StartLocalUpdater();
                    ((MainWindow)Application.Current.MainWindow).StartUpdater();
                    return false;
                }

                //If there are any ONLINE remotes needing an update. We inform the users with a single alert box.
                Boolean isAnyDeviceNeededForUpdate = false;
                string onlineDevicesNoticeMessage = "The following accessories must be updated to ensure they are compatible.\n";
                if (remotesSerialNumbersRequiringUpdates.Count > 0)
                {
                    isAnyDeviceNeededForUpdate = true;
                    onlineDevicesNoticeMessage = onlineDevicesNoticeMessage + "\nRemotes with serial number:\n";
                    foreach (string remoteSerialNumber in remotesSerialNumbersRequiringUpdates)
                    {
                        onlineDevicesNoticeMessage = onlineDevicesNoticeMessage + remoteSerialNumber + "\n";
                    }
                }
                //If there are any ONLINE pagers needing an update. We inform the users with a single alert box.
                if (pagersSerialNumbersRequiringUpdates.Count > 0)
                {
                    isAnyDeviceNeededForUpdate = true;
                    onlineDevicesNoticeMessage = onlineDevicesNoticeMessage + "\nPagers with serial number:\n";
                    foreach (string pagersSerialNumber in pagersSerialNumbersRequiringUpdates)
                    {
                        onlineDevicesNoticeMessage = onlineDevicesNoticeMessage + pagersSerialNumber + "\n";
                    }
                }
                if (isAnyDeviceNeededForUpdate)
                {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage(onlineDevicesNoticeMessage, "Attention", PromptAlertWindowButtonEnum.Continue);

                    // Each family is passed its own position and last index, so the remotes and
                    // the pagers are counted as two separate runs. The result of each update is
                    // not checked, and one failed accessory does not stop the others.
                    for (int i = 0; i < remotesSerialNumbersRequiringUpdates.Count; i++)
                    {
                        Helper_AccessoryHandler_UpdateSlaveFirmware(remotesSerialNumbersRequiringUpdates[i], i, (remotesSerialNumbersRequiringUpdates.Count-1));
                    }

                    for (int i = 0; i < pagersSerialNumbersRequiringUpdates.Count; i++)
                    {
                        Helper_AccessoryHandler_UpdateSlaveFirmware(pagersSerialNumbersRequiringUpdates[i], i, (pagersSerialNumbersRequiringUpdates.Count - 1));
                    }
                }

                //If there are any OFFLINE remotes needing an update. We inform the users with a single alert box.
                string offlineDevicesNoticeMessage = "The following devices are OFFLINE and cannot be updated.\nPlease check the accessories' wiring.\n\nPlease update them manually from the remotes and pagers window once back online.\n";
                // The flag is reused for the offline notice, so it is reset here. Otherwise the
                // online result would bring up this popup.
                isAnyDeviceNeededForUpdate = false;
                if (offlineRemotesSerialNumbersRequiringUpdates.Count > 0)
                {
                    isAnyDeviceNeededForUpdate = true;
                    offlineDevicesNoticeMessage = offlineDevicesNoticeMessage + "\nOffline remotes with serial number:\n";
                    foreach (string remoteSerialNumber in offlineRemotesSerialNumbersRequiringUpdates)
                    {
                        offlineDevicesNoticeMessage = offlineDevicesNoticeMessage + remoteSerialNumber + "\n";
                    }
                }
                //If there are any OFFLINE pagers needing an update. We inform the users with a single alert box.
                if (offlinePagersSerialNumbersRequiringUpdates.Count > 0)
                {
                    isAnyDeviceNeededForUpdate = true;
                    offlineDevicesNoticeMessage = offlineDevicesNoticeMessage + "\nOffline pagers with serial number:\n";
                    foreach (string pagersSerialNumber in offlinePagersSerialNumbersRequiringUpdates)
                    {
                        offlineDevicesNoticeMessage = offlineDevicesNoticeMessage + pagersSerialNumber + "\n";
                    }
                }
                if (isAnyDeviceNeededForUpdate)
                {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage(offlineDevicesNoticeMessage, "Attention", PromptAlertWindowButtonEnum.Continue);
                }
            }
            catch
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("There are some issues in automatically update accessory firmware.\nPlease visit the remotes and pagers window to update them.", "Attention", PromptAlertWindowButtonEnum.OK);
            }
            //Aslways attempt to restart the updater if specified.
            if (flag_RestartUpdater)
            {
                ((MainWindow)Application.Current.MainWindow).StartLocalUpdater();
                ((MainWindow)Application.Current.MainWindow).StartUpdater();
            }
            return true;
        }

        /// <summary>
        /// A function to get all accessories that are required to update their firmware due to non-matching firmware versions.
        /// </summary>
        /// <param name="remotesSerialNumbersRequiringUpdates"> Serial numbers of remotes devices requiring updates that are online.</param>
        /// <param name="pagersSerialNumbersRequiringUpdates"> Serial numbers of pagers devices requiring updates that are online.</param>
        /// <param name="offlineRemotesSerialNumbersRequiringUpdates"> Serial numbers of remotes devices requiring updates that are offline.</param>
        /// <param name="offlinePagersSerialNumbersRequiringUpdates"> Serial numbers of pagers devices requiring updates that are offline.</param>
        /// <returns></returns>
        public static Boolean Helper_AccessoryHandler_Accessories_GetSerialNumbersRequiringUpdates(ref List<string> remotesSerialNumbersRequiringUpdates,
                                                                                                    ref List<string> pagersSerialNumbersRequiringUpdates,
                                                                                                    ref List<string> offlineRemotesSerialNumbersRequiringUpdates,
                                                                                                    ref List<string> offlinePagersSerialNumbersRequiringUpdates)
        {
            string mainWindowReply = string.Empty;
            List<string> remotesSerialNumbers = Helper_AccessoryHandler_CleanupRegisteredSerialNumbersAndGetRemotesSerialNumbers();
            List<string> pagersSerialNumbers = Helper_AccessoryHandler_CleanupRegisteredSerialNumbersAndGetPagersSerialNumbers();
            remotesSerialNumbersRequiringUpdates = new List<string>();
            pagersSerialNumbersRequiringUpdates = new List<string>();
            offlineRemotesSerialNumbersRequiringUpdates = new List<string>();
            offlinePagersSerialNumbersRequiringUpdates = new List<string>();

            VersionNumbers versionNumbers = new VersionNumbers();
            // The version helper reports failure as a non-empty message. In that case nothing is
            // classified and every list stays empty.
            if ((mainWindowReply = Helper_VersionHandler.VersionController_GetVersionNumbersFromExistingZonemix(ref versionNumbers)) != string.Empty)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage(mainWindowReply, "Error", PromptAlertWindowButtonEnum.Cancel);
                return false;
            }

            //Check how many remotesSerialnumbers found are online vs offline.
            foreach (var remoteSerialNumber in remotesSerialNumbers)
            {
                //Check if the device online.
                if (Helper_AccessoryHandler_IsSlaveIsOnline(remoteSerialNumber) != string.Empty)
                {
                    //Get the firmware version of the device.
                    string firmwareVersion = string.Empty;
                    if ((firmwareVersion = Helper_AccessoryHandler_GetFirmwareVersion(remoteSerialNumber)) != string.Empty)
                    {
                        //Prepare a comparator string to compare the firmware version.
                        string comparatorString = string.Empty;
                        if (remoteSerialNumber.Contains("EH") || remoteSerialNumber.Contains("FP") || remoteSerialNumber.Contains("FM") || remoteSerialNumber.Contains("FQ"))
                        {
                            comparatorString = versionNumbers.WP4R_WPVOL.Major.ToString() + "." + versionNumbers.WP4R_WPVOL.Minor.ToString() + "." + versionNumbers.WP4R_WPVOL.Build.ToString();
                        }
                        else if (remoteSerialNumber.Contains("EJ") || remoteSerialNumber.Contains("FN"))
                        {
                            comparatorString = versionNumbers.WP10.Major.ToString() + "." + versionNumbers.WP10.Minor.ToString() + "." + versionNumbers.WP10.Build.ToString();
                        }
                        else if (remoteSerialNumber.Contains("EW") || remoteSerialNumber.Contains("FR"))
                        {
                            comparatorString = versionNumbers.WPBT.Major.ToString() + "." + versionNumbers.WPBT.Minor.ToString() + "." + versionNumbers.WPBT.Build.ToString();
                        }
                        else if (remoteSerialNumber.Contains("GH") || remoteSerialNumber.Contains("GJ") || remoteSerialNumber.Contains("GK") || remoteSerialNumber.Contains("GL"))
                        {
                            comparatorString = versionNumbers.WP4R_WPVOL_EU.Major.ToString() + "." + versionNumbers.WP4R_WPVOL_EU.Minor.ToString() + "." + versionNumbers.WP4R_WPVOL_EU.Build.ToString();
                        }
                        else if (remoteSerialNumber.Contains("GT") || remoteSerialNumber.Contains("GU") || remoteSerialNumber.Contains("GR") || remoteSerialNumber.Contains("GS")
                            || remoteSerialNumber.Contains("HB") || remoteSerialNumber.Contains("HC") || remoteSerialNumber.Contains("HD") || remoteSerialNumber.Contains("HE"))
                        {
                            comparatorString = versionNumbers.WP4S_WP4S_EU_WP4M_WP4M_EU.Major.ToString() + "." + versionNumbers.WP4S_WP4S_EU_WP4M_WP4M_EU.Minor.ToString() + "." + versionNumbers.WP4S_WP4S_EU_WP4M_WP4M_EU.Build.ToString();
                        }
                        else if (remoteSerialNumber.Contains("GM") || remoteSerialNumber.Contains("GN"))
                        {
                            comparatorString = versionNumbers.WPBT_EU.Major.ToString() + "." + versionNumbers.WPBT_EU.Minor.ToString() + "." + versionNumbers.WPBT_EU.Build.ToString();
                        }

                        //Compare the versions against the app versions.
                        if (!firmwareVersion.Contains(comparatorString))
                        {
                            remotesSerialNumbersRequiringUpdates.Add(remoteSerialNumber);
                        }
                        else { continue; }
                    }
                    else
                    {
                        remotesSerialNumbersRequiringUpdates.Add(remoteSerialNumber);
                    }
                }
                else
                {
                    offlineRemotesSerialNumbersRequiringUpdates.Add(remoteSerialNumber);
                }
            }

            //Check how many pagersSerialNumbers found are online vs offline.
            foreach (var pagerSerialNumber in pagersSerialNumbers)
            {
                //Check if the device online.
                if (Helper_AccessoryHandler_IsSlaveIsOnline(pagerSerialNumber) != string.Empty)
                {
                    //Get the firmware version of the device.
                    string firmwareVersion = string.Empty;
                    if ((firmwareVersion = Helper_AccessoryHandler_GetFirmwareVersion(pagerSerialNumber)) != string.Empty)
                    {
                        //Prepare a comparator string to compare the firmware version.
                        string comparatorString = string.Empty;
                        // Pagers are only those containing EG. Any other pager serial has an empty
                        // comparator and is never listed.
                        if (pagerSerialNumber.Contains("EG"))
                        {
                            comparatorString = versionNumbers.ZMPS.Major.ToString() + "." + versionNumbers.ZMPS.Minor.ToString() + "." + versionNumbers.ZMPS.Build.ToString();
                        }

                        //Compare the versions against the app versions.
                        if (!firmwareVersion.Contains(comparatorString))
                        {
                            pagersSerialNumbersRequiringUpdates.Add(pagerSerialNumber);
                        }
                        else { continue; }
                    }
                    else
                    {
                        pagersSerialNumbersRequiringUpdates.Add(pagerSerialNumber);
                    }
                }
                else
                {
                    offlinePagersSerialNumbersRequiringUpdates.Add(pagerSerialNumber);
                }
            }
            return true;
        }

        /// <summary>
        /// A function to check if a device is online.
        /// </summary>
        /// <param name="serialNumberShort">A device serial number.</param>
        /// <returns>Result returned.</returns>
        public static string Helper_AccessoryHandler_IsSlaveIsOnline(string serialNumberShort)
        {
            string mainWindowReply = string.Empty;

            if ((mainWindowReply = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_Console("slave isinapp " + serialNumberShort)) == string.Empty)
            {
                mainWindowReply = string.Empty;
                MainWindowHelper.Helper_WaitForXMilliSeconds(300, true, "Processing...");
                if ((mainWindowReply = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_Console("slave isinapp " + serialNumberShort)) == string.Empty)
                {
                    Console.WriteLine("Slave is not online.");
                }
            }
            return mainWindowReply;
        }

        /// <summary>
        /// A function to get firmware version.
        /// </summary>
        /// <param name="serialNumberShort">A device serial number.</param>
        /// <returns>Version number returned.</returns>
        public static string Helper_AccessoryHandler_GetFirmwareVersion(string serialNumberShort)
        {
            string mainWindowReply = string.Empty;
            try
            {
                if ((mainWindowReply = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_Console("fw ver " + serialNumberShort)) == string.Empty)
                {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Cannot get the firmware version.", "Error", PromptAlertWindowButtonEnum.Continue);
                }
                mainWindowReply = mainWindowReply.Substring(0, mainWindowReply.IndexOf("\r"));
            }
            catch
            {
                //This is fine.
            }
            return mainWindowReply;
        }

        /// <summary>
        /// A function to delete a file on the device's file system.
        /// </summary>
        /// <param name="filepath">File path on the device.</param>
        /// <returns>Reply from the device. Empty string equals failure.</returns>
        public static string Helper_AccessoryHandler_DeleteFile(string filepath)
        {
            string mainWindowReply = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_Console("fs del_f \"" + filepath + "\"");
            if (mainWindowReply == string.Empty)
            {
                Console.WriteLine("Cannot delete file in firmware. Path is: " + filepath);
            }
            return mainWindowReply;
        }

        /// <summary>
        /// A function to update an accessory's firmware and wait for it to come back online.
        /// </summary>
        /// <param name="serialNumberShort">A device serial number.</param>
        /// <param name="currIndex">Index of the device in the update queue.</param>
        /// <param name="totalCount">Last index of the update queue.</param>
        /// <returns>Boolean true = completed. Boolean false = error.</returns>
        public static Boolean Helper_AccessoryHandler_UpdateSlaveFirmware(string serialNumberShort, int currIndex, int totalCount)
        {
            string mainWindowReply = "";
            string[] splitReply;
            Boolean status = true;

            ((MainWindow)Application.Current.MainWindow).StopUpdater();
            ((MainWindow)Application.Current.MainWindow).StopLocalUpdater();
            ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_NoReadReply("sendfw " + serialNumberShort);
            // sendfw does not wait for a reply, and this 2 s pause lets the controller start the
            // transfer before its output is read line by line.
            MainWindowHelper.Helper_WaitForXMilliSeconds(2000, true, "Processing...");

            //Follow the firmware transfer progress reported by the controller.
            while (true)
            {
                MainWindowHelper.Helper_WaitForXMilliSeconds(100, true, "Processing...");
                try
                {
                    mainWindowReply = ((MainWindow)Application.Current.MainWindow).MainWindow_ReadComms_ReadLine();
                    Console.WriteLine("Firmware Update Echo: " + mainWindowReply);
                    // This reply means the controller has nothing newer to send, so the loop ends
                    // without a progress bar and the "slave update" steps still run.
                    if (mainWindowReply.Contains("No later version of firmware found"))
                    {
                        break;
                    }
                    if (mainWindowReply.Contains("starting"))
                    {
                        ((MainWindow)Application.Current.MainWindow).ProgressStart("Updating Accessory Firmware");
                        ((MainWindow)Application.Current.MainWindow).ProgressUpdate(0);
                    }
                    else if (mainWindowReply.Contains("%"))
                    {
                        // The text before the first "%" must be a plain integer, such as "45" in
                        // "45%". Any other prefix makes int.Parse throw, and that is reported as a
                        // comms failure.
                        splitReply = Regex.Split(mainWindowReply, "%");
                        ((MainWindow)Application.Current.MainWindow).ProgressUpdate(int.Parse(splitReply[0]));
                    }
                    else if (!mainWindowReply.Contains("finished") && mainWindowReply != "" && mainWindowReply.Contains("SUCCESS"))
                    {
                        ((MainWindow)Application.Current.MainWindow).ProgressUpdate(100);
                        ((MainWindow)Application.Current.MainWindow).ProgressStop();
                        break;
                    }
                }
                catch (Exception ex)
                {
                    ((MainWindow)Application.Current.MainWindow).ProgressStop();
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Error. Unexpected comms failure during accessory firmware update", "Error", PromptAlertWindowButtonEnum.Continue, "Comport response is: " + ex.Message);
                    return false;
                }
            }

            Console.WriteLine("Send command: slave update " + serialNumberShort);
            ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_Console("slave update " + serialNumberShort);
            ((MainWindow)Application.Current.MainWindow).ProgressStart("Waiting for accessory to come back online.\nThis will take around 15 seconds");
            ((MainWindow)Application.Current.MainWindow).ProgressUpdate(0);
            MainWindowHelper.Helper_WaitForXMilliSeconds(100, true, "Processing...");
            // Reads one line to take the controller's answer to "slave update" off the link before
            // the online polling begins.
            Console.WriteLine("REPLY: " + ((MainWindow)Application.Current.MainWindow).MainWindow_ReadComms_ReadLine());
            MainWindowHelper.Helper_WaitForXMilliSeconds(4000, true, "Processing...");

            //Wait up to 15 seconds for the device to come back online.
            Boolean isOnline = false;
            int retryCount = 0;
            // Up to 15 checks, 1 s apart, after the 4 s wait above. Each check can add its own 300
            // ms retry, so the longest wait is about 24 s.
            while (retryCount < 15)
            {
                if (Helper_AccessoryHandler_IsSlaveIsOnline(serialNumberShort) != string.Empty)
                {
                    isOnline = true;
                    break;
                }
                retryCount++;
                MainWindowHelper.Helper_UI_AllowUIToUpdate();
                MainWindowHelper.Helper_WaitForXMilliSeconds(1000, true, "Processing...");
            }
            if (!isOnline)
            {
                ((MainWindow)Application.Current.MainWindow).ProgressStop();
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Wall panel did not come online after firmware update", "Error", PromptAlertWindowButtonEnum.Continue);
                status = false;
                return status;
            }
            ((MainWindow)Application.Current.MainWindow).ProgressStop();

            Console.WriteLine("Send command again: slave update " + serialNumberShort);
            ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_Console("slave update " + serialNumberShort);
            MainWindowHelper.Helper_WaitForXMilliSeconds(1000, true, "Processing...");
            string updateReply = ((MainWindow)Application.Current.MainWindow).MainWindow_ReadComms_ReadLine();
            Console.WriteLine("REPLY: " + updateReply);
            // The final reply is checked case-insensitively for ERROR. Only when it is absent is
            // version.json updated.
            if (updateReply.ToUpper().Contains("ERROR"))
            {
                return false;
            }
            Helper_AccessoryHandler_UpdateSlaveVersionJSON(serialNumberShort, false);
            return status;
        }

        /// <summary>
        /// A function to update a device's version.json file in AppRoaming's AccessorySlaves folder.
        /// </summary>
        /// <param name="serialNumberShort">A device serial number.</param>
        /// <param name="showProgress">Should we show progress bar? True=Yes, False=No.</param>
        /// <returns>Boolean true = completed. Boolean false = error.</returns>
        /// <exception cref="Exception"></exception>
        public static Boolean Helper_AccessoryHandler_UpdateSlaveVersionJSON(string serialNumberShort, Boolean showProgress)
        {
            Boolean status = true;
            //sFind the on-device version.json file and download it over locally.
            if (showProgress)
            {
                ((MainWindow)Application.Current.MainWindow).ProgressStart("Updating accessory version configuration");
                ((MainWindow)Application.Current.MainWindow).ProgressUpdate(0);
            }
            Helper_AccessoryHandler_DownloadVersionJSONFromDevice(serialNumberShort);

            //Read the version.json file from the AccessorySlaves folder download directory.

            string appRoamingAccSlavesSerialNumberVersionJSONFile = Path.Combine(Helper_ApplicationPathHandler.GET_Path_AppRoamingSlaveFolderPath(), serialNumberShort) + "/version.json";
            Config_Version config_Version = new Config_Version();

            // The file is read fully and closed before the StreamWriter below opens the same path
            // for writing.
            FileStream fileStreamToOpen = new FileStream(appRoamingAccSlavesSerialNumberVersionJSONFile, FileMode.Open, FileAccess.Read);
            StreamReader _streamReader = new StreamReader(fileStreamToOpen, Encoding.UTF8);

            string txtDataRx = _streamReader.ReadToEnd().Trim();
            _streamReader.Close();
            fileStreamToOpen.Close();

            //Convert the JSON string to the Object format.
            config_Version = Helper_Version_ConvertJSONStringToObject(txtDataRx);

            //Get the firmware version.
            config_Version.AppVersion = Helper_AccessoryHandler_GetFirmwareVersion(serialNumberShort);

            //Update AppRoaming download version.json on the computer with the updated firmware version so we can overwrite it on the device again.
            try
            {
                using (StreamWriter sw = new StreamWriter(appRoamingAccSlavesSerialNumberVersionJSONFile))
                {
                    // Newtonsoft writes property names as declared on Config_Version. That is the
                    // shape read back by Helper_Version_ConvertJSONStringToObject.
                    string appVersionJson = Newtonsoft.Json.JsonConvert.SerializeObject(config_Version);
                    sw.Write(appVersionJson);
                    sw.Close();
                }
            }
            catch (Exception ex)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Could not write file. Original error: " + ex.Message, "Error", PromptAlertWindowButtonEnum.OK);
                status = false;
            }

            //Upload the new updated app version to the device.
            string appRoamingSLaveIndividualedFilePathJSONFile = Helper_ApplicationPathHandler.GET_Path_AppRoamingSlaveFolderPath() + serialNumberShort + "/version.json";
            string firmwareSLaveIndividualedFilePathJSONFile = Helper_FirmwarePathHandler.GET_Path_AccessorySlaveFolderPath() + serialNumberShort + "/version.json";
            // The controller copy is deleted before sending, so the upload starts from a fresh
            // file. A failed delete only logs and does not stop the upload.
            Helper_AccessoryHandler_DeleteFile(firmwareSLaveIndividualedFilePathJSONFile);

            ((MainWindow)Application.Current.MainWindow).Helper_AccessoryX_SendConfigToDevice(appRoamingSLaveIndividualedFilePathJSONFile, firmwareSLaveIndividualedFilePathJSONFile, true);

            //Zip accessory configurations everytime an accessory firmware is updated.
            string failureResult = Helper_ExportAndUploadAccessoryConfigurationToZipFile(true);
            if (failureResult.Contains("ERROR"))
            {
                throw new Exception("ERROR: Failed to save zip configurations.\nError was: " + failureResult.Replace("ERROR: ", ""));
            }

            if (showProgress)
            {
                ((MainWindow)Application.Current.MainWindow).ProgressStop();
            }
            return status;
        }

        /// <summary>
        /// A function to check and update all accessories version numbers.
        /// </summary>
        /// <returns>Failure result. Empty string equals success.</returns>
        public static string Helper_AccessoryHandler_UpdateAllAccessoriesConfiguration()
        {
            string failureResult = string.Empty;

            try
            {
                if (((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_Console("slave rebuild list") == String.Empty)
                {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("ERROR: Rebuilding the pairing table failed", "Attention", PromptAlertWindowButtonEnum.OK);
                    return "ERROR: Rebuilding the pairing table failed";
                }

                //Show progress bar.
                ((MainWindow)Application.Current.MainWindow).ProgressStart("Updating accessory configuration..");

                //Get all accessory folders.
                string[] serialNumberFolders = System.IO.Directory.GetDirectories(Helper_ApplicationPathHandler.GET_Path_AppRoamingSlaveFolderName());
                for (int i = 0; i < serialNumberFolders.Length; i++)
                {
                    // The percentage is taken before each folder, so it runs from 0 up to
                    // (n-1)*100/n. With 4 folders it shows 0, 25, 50 and 75.
                    int percent = ((i * 100) / serialNumberFolders.Length);

                    ((MainWindow)Application.Current.MainWindow).ProgressUpdate(percent);

                    //Check if the folders are with the right naming before reading into the folders.
                    string currentDirectory = Path.GetFileName(serialNumberFolders[i]);
                    if (currentDirectory != "" && currentDirectory.Length == 8)
                    {
                        //Check if the name is any accessory model names.
                        if (currentDirectory.StartsWith("EH") || currentDirectory.StartsWith("FP")
                            || currentDirectory.StartsWith("EJ") || currentDirectory.StartsWith("FN")
                            || currentDirectory.StartsWith("FM") || currentDirectory.StartsWith("FQ")
                            || currentDirectory.StartsWith("EW") || currentDirectory.StartsWith("FR")
                            || currentDirectory.StartsWith("EG")
                            || currentDirectory.StartsWith("GH") || currentDirectory.StartsWith("GJ") || currentDirectory.StartsWith("GK") || currentDirectory.StartsWith("GL")
                            || currentDirectory.StartsWith("GT") || currentDirectory.StartsWith("GU")
                            || currentDirectory.StartsWith("GR") || currentDirectory.StartsWith("GS")
                            || currentDirectory.StartsWith("HB") || currentDirectory.StartsWith("HC")
                            || currentDirectory.StartsWith("HD") || currentDirectory.StartsWith("HE")
                            || currentDirectory.StartsWith("GM") || currentDirectory.StartsWith("GN"))
                        {
                            if (((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_Console("slave update " + currentDirectory) == String.Empty)
                            {
                                continue;
                            }
                            // Each call also re-zips and uploads the whole folder set, and the
                            // full zip is built again after the loop.
                            Helper_AccessoryHandler_UpdateSlaveVersionJSON(currentDirectory, false);
                        }
                    }
                }
                ((MainWindow)Application.Current.MainWindow).ProgressStop();

                //Zip accessory configurations everytime an accessory firmware is updated.
                failureResult = Helper_ExportAndUploadAccessoryConfigurationToZipFile(true);
                if (failureResult.Contains("ERROR"))
                {
                    throw new Exception("Failed to save zip configurations.\nError was: " + failureResult.Replace("ERROR: ", ""));
                }
            }
            catch (Exception ex)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("ERROR: Failed to update all accessories configurations.\nError was: " + ex.Message.ToString(), "Error", PromptAlertWindowButtonEnum.Continue);
                return "ERROR: Failed to update all accessories configurations.\nError was: " + ex.Message.ToString();
            }
            return string.Empty;
        }

        /// <summary>
        /// A function to download version JSON file from a device.
        /// </summary>
        /// <param name="serialNumberShort">Device serial number.</param>
        /// <returns>Boolean true = success. Boolean false = error.</returns>
        public static Boolean Helper_AccessoryHandler_DownloadVersionJSONFromDevice(string serialNumberShort)
        {
            ((MainWindow)Application.Current.MainWindow).StopLocalUpdater();
            ((MainWindow)Application.Current.MainWindow).StopUpdater();
            if ((((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_Console("fs D:")) == String.Empty)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to access firmware folder", "Attention", PromptAlertWindowButtonEnum.Continue);
                return false;
            }

            //Change our active directory. If that doesn't work, then report error.
            //There is to need to create directory as the firmware would have create the necessary directory and place a file there when it start.
            if ((((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_Console("fs cd D:/slaves/" + serialNumberShort)) == String.Empty)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to access firmware folder", "Attention", PromptAlertWindowButtonEnum.Continue);
                return false;
            }

            //Create an empty file as a file receiving placeholder. The file will be automatically deleted if there are any issues with downloading.
            //This is an empty file placeholder to allow the function Helper_FileSystem_DownloadSingleFile to open a file to write into ready for download. If file does not exist it will throw error.
            string appRoamingLocalFile = ((MainWindow)Application.Current.MainWindow).Helper_File_GenerateEmptyFile(Helper_ApplicationPathHandler.GET_Path_AppRoamingSlaveFolderPath() + serialNumberShort + "\\version.json");

            //Check and begin downloading accessories configurations from the D drive.
            string firmwareSLaveFile = Helper_FirmwarePathHandler.GET_Path_AccessorySlaveFolderPath() + serialNumberShort + "/version.json";
            try
            {
                if ((int)((MainWindow)Application.Current.MainWindow).COMMSMODE == 0)
                {
                    if (!((MainWindow)Application.Current.MainWindow).Helper_FileSystem_XMODEM_RetrieveSingleFile(firmwareSLaveFile, appRoamingLocalFile, true, false, false, false))
                    {
                        Console.WriteLine("Helper_AccessoryHandler_DownloadVersionJSONFromDevice error.");
                        return false;
                    }
                }
                else
                {
                    string statusString = string.Empty;
                    if ((statusString = Helper_NetworkCommsHandler.NetworkComms_HttpGET_GetASingleFileFromFwFileSystem(firmwareSLaveFile, appRoamingLocalFile)) != string.Empty)
                    {
                        Console.WriteLine("Helper_AccessoryHandler_DownloadVersionJSONFromDevice ERROR: " + statusString);
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Accessory version configuration retrieval failed. " + ex.Message, "Error", PromptAlertWindowButtonEnum.OK);
                return false;
            }
            ((MainWindow)Application.Current.MainWindow).ProgressStop();

            return true;
        }

        /// <summary>
        /// A function to download slave.cfg file from a device.
        /// </summary>
        /// <param name="serialNumberShort">Device serial number.</param>
        /// <returns>Boolean true = success. Boolean false = error.</returns>
        public static Boolean Helper_AccessoryHandler_DownloadSlaveCFGFromDevice(string serialNumberShort)
        {
            ((MainWindow)Application.Current.MainWindow).StopLocalUpdater();
            ((MainWindow)Application.Current.MainWindow).StopUpdater();
            if ((((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_Console("fs D:")) == String.Empty)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to access firmware folder", "Attention", PromptAlertWindowButtonEnum.Continue);
                return false;
            }
            //Start progress bar.
            ((MainWindow)Application.Current.MainWindow).ProgressStart("Retrieving accessory's configuration");
            ((MainWindow)Application.Current.MainWindow).ProgressUpdate(0);

            //Change our active directory. If that doesn't work, then report error.
            //There is to need to create directory as the firmware would have create the necessary directory and place a file there when it start.
            if ((((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_Console("fs cd D:/slaves/" + serialNumberShort)) == String.Empty)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to access firmware folder", "Attention", PromptAlertWindowButtonEnum.Continue);
                return false;
            }

            //Create an empty file as a file receiving placeholder. The file will be automatically deleted if there are any issues with downloading.
            //This is an empty file placeholder to allow the function Helper_FileSystem_DownloadSingleFile to open a file to write into ready for download. If file does not exist it will throw error.
            string appRoamingLocalFile = ((MainWindow)Application.Current.MainWindow).Helper_File_GenerateEmptyFile(Helper_ApplicationPathHandler.GET_Path_AppRoamingSlaveFolderPath() + serialNumberShort + "\\slave.cfg");

            //Check and begin downloading accessories configurations from the D drive.
            string firmwareSLaveFile = Helper_FirmwarePathHandler.GET_Path_AccessorySlaveFolderPath() + serialNumberShort + "/slave.cfg";
            try
            {
                if ((int)((MainWindow)Application.Current.MainWindow).COMMSMODE == 0)
                {
                    if (!((MainWindow)Application.Current.MainWindow).Helper_FileSystem_XMODEM_RetrieveSingleFile(firmwareSLaveFile, appRoamingLocalFile, true, false, false, false))
                    {
                        ((MainWindow)Application.Current.MainWindow).ProgressStop();
                        Console.WriteLine("Helper_AccessoryHandler_DownloadSlaveCFGFromDevice error.");
                        return false;
                    }
                }
                else
                {
                    string statusString = string.Empty;
                    if ((statusString = Helper_NetworkCommsHandler.NetworkComms_HttpGET_GetASingleFileFromFwFileSystem(firmwareSLaveFile, appRoamingLocalFile)) != string.Empty)
                    {
                        ((MainWindow)Application.Current.MainWindow).ProgressStop();
                        Console.WriteLine("Helper_AccessoryHandler_DownloadSlaveCFGFromDevice ERROR: " + statusString);
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Accessory version configuration retrieval failed. " + ex.Message, "Error", PromptAlertWindowButtonEnum.OK);
                return false;
            }
            ((MainWindow)Application.Current.MainWindow).ProgressStop();

            return true;
        }

        /// <summary>
        /// A function to download all accessory configurations.
        /// </summary>
        /// <returns>Failure result. Empty string equals success.</returns>
        public static string Helper_DownloadAccessoryZippedConfiguration()
        {
            string failureResult = string.Empty;

            if (!((MainWindow)Application.Current.MainWindow).OfflineModeFlag)
            {
                //Show progress bar.
                ((MainWindow)Application.Current.MainWindow).ProgressStart("Downloading Accessories Files");

                //Change to the D drive directory.
                if (((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_Console("fs D:") == String.Empty)
                {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to change to D drive", "Attention", PromptAlertWindowButtonEnum.OK);
                    return "ERROR: Failed to change to D drive";
                }

                //Change our active directory. If that doesn't work, then create the directory.
                if ((((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_Console("fs cd " + Helper_FirmwarePathHandler.GET_Path_AccessorySlavesConfigurationFolderName())) == String.Empty)
                {
                    // If the folder cannot be entered, it is created instead. The zip check below
                    // runs from whichever directory the console is left in.
                    if ((((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_Console("fs md " + Helper_FirmwarePathHandler.GET_Path_AccessorySlavesConfigurationFolderName())) == String.Empty)
                    {
                        MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to create or move to the accessories configuration directory", "Attention", PromptAlertWindowButtonEnum.OK);
                        return "ERROR: Failed to create or move to the accessories configuration directory";
                    }
                }

                //Check and download the zip file from the D drive.
                //The check must be outside the folder.
                if (((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_Console("fs dir *.zip").ToString().ToLower().Contains("slavesconfiguration"))
                {
                    if ((int)((MainWindow)Application.Current.MainWindow).COMMSMODE == 0)
                    {
                        if (!((MainWindow)Application.Current.MainWindow).Helper_FileSystem_XMODEM_RetrieveSingleFile(Helper_FirmwarePathHandler.GET_Path_AccessoryZippedSlavesConfigurationFilePathAndName(), Helper_ApplicationPathHandler.GET_Path_AppRoamingZippedSlavesConfigurationFileName(), true, true, false, true))
                        {
                            MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to download the accessories configuration, using default configuration.", "Default configuration", PromptAlertWindowButtonEnum.Confirm);
                            return "ERROR: Failed to download the accessories configuration";
                        }
                    }
                    else
                    {
                        if (Helper_NetworkCommsHandler.NetworkComms_HttpGET_GetASingleFileFromFwFileSystem(Helper_FirmwarePathHandler.GET_Path_AccessoryZippedSlavesConfigurationFilePathAndName(), Helper_ApplicationPathHandler.GET_Path_AppRoamingZippedSlavesConfigurationFileName()) != string.Empty)
                        {
                            MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to download the accessories configuration, using default configuration.", "Default configuration", PromptAlertWindowButtonEnum.Confirm);
                            return "ERROR: Failed to download the accessories configuration";
                        }
                    }
                }
                else
                {
                    //Stop progress bar.
                    ((MainWindow)Application.Current.MainWindow).ProgressStop();
                    // No existing zip file exist. It's fine, so continue.
                    return "SUCCESS: No zip file exists.";
                }
            }
            //Stop progress bar.
            ((MainWindow)Application.Current.MainWindow).ProgressStop();
            return String.Empty;
        }

        /// <summary>
        /// A function to export all accessory configurations in the folder and uploading onto the controller's storage.
        /// </summary>
        /// <param name="doUploadFlag">Are we uploading the configurations to the controller storage too? True=Yes, False=No.</param>
        /// <returns>Failure result. Empty string equals success.</returns>
        public static string Helper_ExportAndUploadAccessoryConfigurationToZipFile(Boolean doUploadFlag)
        {
            try
            {
                if (!Directory.Exists(Helper_ApplicationPathHandler.GET_Path_AppRoamingSlaveFolderName()))
                {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Slaves configuration directory could not be found. Please restart the application again if this happens.", "Error", PromptAlertWindowButtonEnum.Continue);
                    return "ERROR: Slaves configuration directory does not exist.";
                }

                //Delete existing ZIP file.
                if (File.Exists(Helper_ApplicationPathHandler.GET_Path_AppRoamingZippedSlavesConfigurationFileName()))
                {
                    File.Delete(Helper_ApplicationPathHandler.GET_Path_AppRoamingZippedSlavesConfigurationFileName());
                }

                //Export the complete "Slave" folder in Repos as a ZIP file.
                ZipFile.CreateFromDirectory(Helper_ApplicationPathHandler.GET_Path_AppRoamingSlaveFolderName(), Helper_ApplicationPathHandler.GET_Path_AppRoamingZippedSlavesConfigurationFileName());
            }
            catch (Exception ex)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Cannot ZIP the Slaves configuration. Please try again.\nError is: " + ex.Message.ToString(), "Error", PromptAlertWindowButtonEnum.Continue);
                return "ERROR: Slaves configuration directory does not exist.";
            }

            //Check and send accessories configurations to the controller D drive.
            if (doUploadFlag)
            {
                if (!((MainWindow)Application.Current.MainWindow).OfflineModeFlag)
                {
                    if (File.Exists(Helper_ApplicationPathHandler.GET_Path_AppRoamingZippedSlavesConfigurationFileName()))
                    {
                        if ((int)((MainWindow)Application.Current.MainWindow).COMMSMODE == 0)
                        {
                            if (!((MainWindow)Application.Current.MainWindow).Helper_FileSystem_XMODEM_SendSingleFile(Helper_FirmwarePathHandler.GET_Path_AccessoryZippedSlavesConfigurationFilePathAndName(), Helper_ApplicationPathHandler.GET_Path_AppRoamingZippedSlavesConfigurationFileName(), true, true, true))
                            {
                                MainWindowHelper.Helper_Popup_ShowAlertMessage("There is an issue when sending the file. Please try again.", "Error", PromptAlertWindowButtonEnum.Continue);
                            }
                        }
                        else
                        {
                            // The network upload reports failure as a result containing ERROR, and
                            // any other result counts as success.
                            if (Helper_NetworkCommsHandler.NetworkComms_HttpPOST_SendASingleFileToFwFileSystemAsync(Helper_FirmwarePathHandler.GET_Path_AccessoryZippedSlavesConfigurationFilePathAndName(), Helper_ApplicationPathHandler.GET_Path_AppRoamingZippedSlavesConfigurationFileName()).Contains("ERROR"))
                            {
                                MainWindowHelper.Helper_Popup_ShowAlertMessage("There is an issue when sending the file. Please try again.", "Error", PromptAlertWindowButtonEnum.Continue);
                            }
                        }
                    }
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// A function to extract all accessories configurations from the ZIP file.
        /// Create the folder structure if missing within AppRoaming.
        /// </summary>
        public static string Helper_UnzipAccessoryConfigurationZipFile()
        {
            //Check to see if the file exist first before performing any operations.
            try
            {
                if (File.Exists(Helper_ApplicationPathHandler.GET_Path_AppRoamingZippedSlavesConfigurationFileName()))
                {
                    //Delete existing folder first.
                    if (System.IO.Directory.Exists(Helper_ApplicationPathHandler.GET_Path_AppRoamingSlaveFolderName()))
                    {
                        try
                        {
                            // If the delete fails, a popup is shown and extraction still runs.
                            // Extraction then fails on any file that remains.
                            System.IO.Directory.Delete(Helper_ApplicationPathHandler.GET_Path_AppRoamingSlaveFolderName(), true);
                        }
                        catch (Exception ex)
                        {
                            MainWindowHelper.Helper_Popup_ShowAlertMessage("There is an issue with deleting the slave folder. \nDefault configuration is used.\nIssue is: " + ex.Message.ToString(), "Default configuration", PromptAlertWindowButtonEnum.Confirm);
                        }

                        //The download and extract function will also ensure every operations is smooth by calling the create new folders function.
                        //However, if the process to convert to zip file fail for any reason, it will ensure that the program still runs.
                        //Hence we will assign the files with default values and create the new folders if it doesn't exist.
                        Helper_ApplicationPathHandler.Helper_CreateDirectories();
                    }

                    //Extract files from ZIP.
                    try
                    {
                        System.IO.Compression.ZipFile.ExtractToDirectory(Helper_ApplicationPathHandler.GET_Path_AppRoamingZippedSlavesConfigurationFileName(), Helper_ApplicationPathHandler.GET_Path_AppRoamingSlaveFolderName());
                    }
                    catch (Exception ex)
                    {
                        MainWindowHelper.Helper_Popup_ShowAlertMessage("There is an issue with extracting the slave zip file. \nDefault configuration is used.\nIssue is: " + ex.Message.ToString(), "Default configuration", PromptAlertWindowButtonEnum.Confirm);
                        return "ERROR: " + ex.Message.ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                return "ERROR: " + ex.Message.ToString();
            }
            return string.Empty;
        }

        /// <summary>
        /// A function to download accessory configurations individually.
        /// </summary>
        /// <returns>Failure result. Empty string equals success.</returns>
        public static string Helper_DownloadAccessoryConfigurationIndividually(Boolean flag_DownloadVersionJSONOnly)
        {
            // Returns an empty string on success. Any other value is a failure message: plain
            // text, "ERROR", or the status from the network transfer.
            string mainWindowReply = "";
            float overallPercent = 0;
            List<string> serialNumbers = new List<string>();
            List<string> accessoryConfigurationsInFirmware = new List<string>();

            ((MainWindow)Application.Current.MainWindow).StopLocalUpdater();
            ((MainWindow)Application.Current.MainWindow).StopUpdater();

            //Get registered serial numbers. Devices updater might have physically re-wired devices
            //causing the non-DFU updated device to have updated their firmware with non-compatible firmware.
            //Therefore this backup checking should be done here for files downloading.
            serialNumbers = Helper_AccessoryHandler_CleanupRegisteredSerialNumbersAndGetAllSerialNumbers();

            //Change to the D drive directory.
            if ((mainWindowReply = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_Console("fs D:")) == string.Empty)
            {
                // This return happens before the progress bar is started, so there is nothing to
                // stop here. The updaters stay stopped.
                return "Failed to access firmware folder";
            }

            //Show progress bar.
            ((MainWindow)Application.Current.MainWindow).ProgressStart("Retrieving Accessories Configuration");
            ((MainWindow)Application.Current.MainWindow).ProgressUpdate(0);

            //Using for loop instead of foreach as we want to retrack location to create folders.
            for (int i = 0; i < serialNumbers.Count; i++)
            {
                //Clear the list that holds accessory configurations from the firmware directories before storing the names in the list.
                accessoryConfigurationsInFirmware.Clear();

                //Change our active directory. If that doesn't work, then report error.
                //There is to need to create directory as the firmware would have create the necessary directory and place a file there when it start.
                if ((mainWindowReply = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_Console("fs cd D:/slaves/" + serialNumbers[i])) == string.Empty)
                {
                    ((MainWindow)Application.Current.MainWindow).ProgressStop();
                    return "Failed to access firmware folder";
                }

                //If we cannot find the necessary files in the directory, we will report error.
                if ((mainWindowReply = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_Console("fs dir")) == string.Empty)
                {
                    ((MainWindow)Application.Current.MainWindow).ProgressStop();
                    return "Failed to access firmware folder";
                }
                foreach (string line in Regex.Split(mainWindowReply, "\r\n"))
                {
                    // Only listing lines naming a .json file, slave.cfg or bt.cfg are counted.
                    // Directory entries and other files are ignored, so they do not affect the
                    // count checks below.
                    if (line.Contains(".json") || line.Contains("slave.cfg") || line.Contains("bt.cfg"))
                    {
                        //Add the name to the list.
                        accessoryConfigurationsInFirmware.Add(line.Replace("\r", ""));
                    }
                }

                //Check file count before downloading to ensure all files are present.
                //If we cannot find all files per slaveX folder including the version.json file, we will report error and restart the tab creation again.
                //Update: Due to the breaking change that went in WP10 wallpanel firmware 4.2.0.0. We have to ignore datetime.json files of earlier models as
                //the datetime was moved into the global.cfg file.
                if ((serialNumbers[i].Contains("EH") || serialNumbers[i].Contains("FP")))
                {
                    // These counts are exact-match rules per serial family: 14 for EH/FP, FM/FQ,
                    // GH/GJ and GK/GL; 18 for EJ/FN; 10 for GT/GU, GR/GS, HB/HC and HD/HE; 3 for
                    // EW/FR and GM/GN; 17 for EG. Any other count, higher or lower, aborts the
                    // whole download, and any accessories later in the list are not fetched.
                    if (accessoryConfigurationsInFirmware.Count != 14)
                    {
                        ((MainWindow)Application.Current.MainWindow).ProgressStop();
                        return "WP4R JSON file mismatch";
                    }
                }
                else if (serialNumbers[i].Contains("EJ") || serialNumbers[i].Contains("FN"))
                {
                    if (accessoryConfigurationsInFirmware.Count != 18)
                    {
                        ((MainWindow)Application.Current.MainWindow).ProgressStop();
                        return "WP10 JSON file mismatch";
                    }
                }
                else if (serialNumbers[i].Contains("FM") || serialNumbers[i].Contains("FQ"))
                {
                    if (accessoryConfigurationsInFirmware.Count != 14)
                    {
                        ((MainWindow)Application.Current.MainWindow).ProgressStop();
                        return "WPVOL JSON file mismatch";
                    }
                }

                else if (serialNumbers[i].Contains("GH") || serialNumbers[i].Contains("GJ"))
                {
                    if (accessoryConfigurationsInFirmware.Count != 14)
                    {
                        ((MainWindow)Application.Current.MainWindow).ProgressStop();
                        return "WP4R-EU JSON file mismatch";
                    }
                }
                else if (serialNumbers[i].Contains("GK") || serialNumbers[i].Contains("GL"))
                {
                    if (accessoryConfigurationsInFirmware.Count != 14)
                    {
                        ((MainWindow)Application.Current.MainWindow).ProgressStop();
                        return "WPVOL-EU JSON file mismatch";
                    }
                }

                else if (serialNumbers[i].Contains("GT") || serialNumbers[i].Contains("GU"))
                {
                    if (accessoryConfigurationsInFirmware.Count != 10)
                    {
                        ((MainWindow)Application.Current.MainWindow).ProgressStop();
                        return "WP4S JSON file mismatch";
                    }
                }
                else if (serialNumbers[i].Contains("GR") || serialNumbers[i].Contains("GS"))
                {
                    if (accessoryConfigurationsInFirmware.Count != 10)
                    {
                        ((MainWindow)Application.Current.MainWindow).ProgressStop();
                        return "WP4S-EU JSON file mismatch";
                    }
                }

                else if (serialNumbers[i].Contains("HB") || serialNumbers[i].Contains("HC"))
                {
                    if (accessoryConfigurationsInFirmware.Count != 10)
                    {
                        ((MainWindow)Application.Current.MainWindow).ProgressStop();
                        return "WP4M JSON file mismatch";
                    }
                }
                else if (serialNumbers[i].Contains("HD") || serialNumbers[i].Contains("HE"))
                {
                    if (accessoryConfigurationsInFirmware.Count != 10)
                    {
                        ((MainWindow)Application.Current.MainWindow).ProgressStop();
                        return "WP4M-EU JSON file mismatch";
                    }
                }
                else if (serialNumbers[i].Contains("EW") || serialNumbers[i].Contains("FR"))
                {
                    if (accessoryConfigurationsInFirmware.Count != 3)
                    {
                        ((MainWindow)Application.Current.MainWindow).ProgressStop();
                        return "WPBT JSON file mismatch";
                    }
                }

                else if (serialNumbers[i].Contains("GM") || serialNumbers[i].Contains("GN"))
                {
                    if (accessoryConfigurationsInFirmware.Count != 3)
                    {
                        ((MainWindow)Application.Current.MainWindow).ProgressStop();
                        return "WPBT-EU JSON file mismatch";
                    }
                }

                else if (serialNumbers[i].Contains("EG"))
                {
                    if (accessoryConfigurationsInFirmware.Count != 17)
                    {
                        ((MainWindow)Application.Current.MainWindow).ProgressStop();
                        return "PAGINGSTATION JSON file mismatch";
                    }
                }
                else
                {
                    ((MainWindow)Application.Current.MainWindow).ProgressStop();
                    // An 8-character serial that matches none of the families stops the loop here.
                    // The folders of every accessory already downloaded stay on disk.
                    return ("Unrecognised serial number: " + serialNumbers[i]);
                }

                //Check and begin downloading accessories configurations from the D drive.
                for (int j = 0; j < accessoryConfigurationsInFirmware.Count; j++)
                {
                    //If we are downloading version JSON, then we will only retrieve the version JSOn and nothing else.
                    if (flag_DownloadVersionJSONOnly == false || (accessoryConfigurationsInFirmware[j].ToString().ToLower().Contains("version")))
                    {
                        /* Math:
                         * 
                         * Each accessory gets an equal share of the overall progress.
                         * Each configuration file takes an equal part of that accessory's share.
                         */
                        float a = (100 / (serialNumbers.Count)); //Percentage share of each accessory.
                        // Each accessory gets an equal share "a" of the bar, and each file gets an
                        // equal part of that share. Because 100 / Count is integer division, "a"
                        // is whole: with 3 accessories a = 33. For the second accessory (i = 1)
                        // with 14 files, the 7th file (j = 6) gives 33 / 14 * 7 + 33 = 49.5, shown
                        // as 50 after the +0.5 rounding below.
                        overallPercent = ((a / accessoryConfigurationsInFirmware.Count) * (j + 1)) + ((i) * (a));
                        // Any value of 90 or more is shown as 100. With 3 accessories the last
                        // file of the last one gives 99, so the bar still reaches 100 even though
                        // the share was truncated to 33.
                        if (overallPercent >= 90f)
                        {
                            overallPercent = 100f;
                        }
                        ((MainWindow)Application.Current.MainWindow).ProgressUpdate((int)(overallPercent + 0.5f));

                        //Create an empty file as a file receiving placeholder. The file will be automatically deleted if there are any issues with downloading.
                        //This is an empty file placeholder to allow the function Helper_FileSystem_DownloadSingleFile to open a file to write into ready for download. If file does not exist it will throw error.
                        string appRoamingLocalFile = ((MainWindow)Application.Current.MainWindow).Helper_File_GenerateEmptyFile(Helper_ApplicationPathHandler.GET_Path_AppRoamingSlaveFolderPath() + serialNumbers[i] + "\\" + accessoryConfigurationsInFirmware[j]);

                        //Check and begin downloading accessories configurations from the D drive.
                        string firmwareSLaveFile = Helper_FirmwarePathHandler.GET_Path_AccessorySlaveFolderPath() + serialNumbers[i] + "/" + accessoryConfigurationsInFirmware[j];
                        // COMMSMODE 0 selects the serial XMODEM transfer. Any other value uses an
                        // HTTP GET over the network, which reports failure as a non-empty status
                        // string.
                        if ((int)((MainWindow)Application.Current.MainWindow).COMMSMODE == 0)
                        {
                            if (!((MainWindow)Application.Current.MainWindow).Helper_FileSystem_XMODEM_RetrieveSingleFile(firmwareSLaveFile, appRoamingLocalFile, true, false, false, false))
                            {
                                ((MainWindow)Application.Current.MainWindow).ProgressStop();
                                Console.WriteLine("Helper_DownloadAccessoryConfigurationIndividually error.");
                                return "ERROR";
                            }
                        }
                        else
                        {
                            string statusString = string.Empty;
                            if ((statusString = Helper_NetworkCommsHandler.NetworkComms_HttpGET_GetASingleFileFromFwFileSystem(firmwareSLaveFile, appRoamingLocalFile)) != string.Empty)
                            {
                                ((MainWindow)Application.Current.MainWindow).ProgressStop();
                                Console.WriteLine("Helper_DownloadAccessoryConfigurationIndividually ERROR: " + statusString);
                                return statusString;
                            }
                        }
                    }
                }
            }
            //Stop progress bar if no exceptions.
            ((MainWindow)Application.Current.MainWindow).ProgressStop();

            ((MainWindow)Application.Current.MainWindow).StartLocalUpdater();
            ((MainWindow)Application.Current.MainWindow).StartUpdater();
            return string.Empty;
        }
    }
}
