using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using RallaRex.Helpers;
using RallaRex.Repository;
using NLog;
using System.Xml;
using System.CodeDom.Compiler;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace RallaRex.Usercontrols
{
    /// <summary>
    /// Interaction logic for RemoteWindow_TabItem.xaml
    /// </summary>
    public partial class RemoteWindow_TabItem : UserControl
    {
        /// <summary>
        /// Writes four button files, four LED files and version.json for a WP4S_EU panel into the
        /// folder for serialNumber. Each file is written on its own: a failure shows a popup and
        /// generation goes on with the next file. Existing files with the same names are
        /// overwritten.
        /// </summary>
        public void Helper_GenerateWP4S_EU_ConfigurationFiles(int configVersionNumber, string serialNumber)
        {
            // Define the names for each of the JSON files we will generate
            string[] buttonFileNames = { "btn1.json", "btn2.json", "btn3.json", "btn4.json" };
            string[] ledFileNames = { "led1.json", "led2.json", "led3.json", "led4.json" };
            string[] versionFileName = { "version.json" };

            #region Create Folder
            // Start process of making folder containing configurations as JSON files
            string folderPath = Path.Combine(Helper_ApplicationPathHandler.GET_Path_AppRoamingSlaveFolderPath() + serialNumber); // SLAVE FOLDER PATH

            // Create a directory in that location
            Directory.CreateDirectory(folderPath);
            #endregion

            #region Create JSON Configurations
            // Create the button JSON files
            for (int btn = 0; btn < buttonFileNames.Length; btn++)
            {
                // The name is added before the file is written, so the list also holds names whose
                // write failed. Calling the method again adds the names again, because nothing
                // here clears or de-duplicates the list.
                configurationFileList.Add(buttonFileNames[btn]);

                // btn is zero-based: btn1.json is generated from index 0.
                RepoConfig.Config_Button Btn1 = Helper_GenerateButtonXConfig(btn, RemoteControlEnumType.WP4S_EU);

                // Each file has its own try. One failed write shows one popup and does not stop
                // the remaining files.
                try
                {
                    // StreamWriter creates the file or truncates an existing one, so older
                    // settings are replaced instead of merged.
                    using (StreamWriter file = new StreamWriter(folderPath + "\\" + buttonFileNames[btn]))   // all JSON config files need to be in it's corresponding S_XXX_XXX folder.
                    {
                        // Create a JSON object from the button and strip the fields the device doesn't use
                        JObject joConfig = JObject.FromObject(Btn1);
                        // If the serialized button has no "Btn" object, the cast gives null and
                        // the Remove calls throw. The catch then reports that as a write error,
                        // and an empty file is left behind.
                        JObject joZone = (JObject)joConfig["Btn"];

                        // These keys are dropped only from the nested "Btn" object, so the panel
                        // receives the button settings without them. Remove returns false when a
                        // key is absent, which is harmless.
                        joZone.Remove("Zones");
                        joZone.Remove("Chime");
                        joZone.Remove("Filename");

                        // Formatting.None writes compact JSON on a single line, the same form as
                        // the SerializeObject output used for the other files.
                        string ts = joConfig.ToString(Newtonsoft.Json.Formatting.None);

                        // Write the cleaned up JSON to the file.
                        file.Write(ts);
                        // The using block also disposes the writer. This explicit Close makes the
                        // flush happen before the block ends; closing twice is allowed.
                        file.Close();
                    }
                }
                catch (Exception e)
                {
                    // The popup is shown for each failed file, so several failures produce several
                    // popups.
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Could not write file. Original error: " + e.Message, "Error", PromptAlertWindowButtonEnum.OK);
                }
            }
            #endregion

            #region Create JSON Config for LEDs
            // i is zero-based: led1.json is generated from index 0.
            for (int i = 0; i < ledFileNames.Length; i++)
            {
                configurationFileList.Add(ledFileNames[i]);

                RepoConfig.Config_Led Led1 = Helper_GenerateLedXConfig(i, RemoteControlEnumType.WP4S_EU);

                try
                {
                    using (StreamWriter file = new StreamWriter(folderPath + "\\" + ledFileNames[i]))   // all JSON config files need to be in it's corresponding S_XXX_XXX folder.
                    {
                        string ts = JsonConvert.SerializeObject(Led1);

                        // Write the JSON to the file.
                        file.Write(ts);
                        file.Close();
                    }
                }
                catch (Exception e)
                {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Could not write file. Original error: " + e.Message, "Error", PromptAlertWindowButtonEnum.OK);
                }
            } 
            #endregion

            #region Create JSON Config for Version
            // finally, generate a version file
            RepoConfig.Config_Version ConfigFileVersion = Helper_GenerateVersionConfig(tabItem_index, AccJSONVersion, configVersionNumber, System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString().Remove(5,2), RepoHandler_Get.RepoGet_external_remoteX_name(tabItem_index), RepoHandler_Get.RepoGet_external_remoteX_serial(tabItem_index), RepoHandler_Get.RepoGet_external_remoteX_app(tabItem_index), RepoHandler_Get.RepoGet_external_remoteX_boot(tabItem_index), RepoHandler_Get.RepoGet_external_remoteX_model(tabItem_index));
            // The version file name is listed even when its write fails, like the other files.
            configurationFileList.Add(versionFileName[0]);

            try
            {
                using (StreamWriter file = new StreamWriter(folderPath + "\\" + versionFileName[0]))   // all JSON config files need to be in it's corresponding S_XXX_XXX folder.
                {
                    string ts = JsonConvert.SerializeObject(ConfigFileVersion);
                    // Write the JSON to the file.
                    file.Write(ts);
                    file.Close();
                }
            }
            catch (Exception e)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Could not write file. Original error: " + e.Message, "Error", PromptAlertWindowButtonEnum.OK);
            }
            #endregion
        }

        /// <summary>
        /// The same steps as the WP4S_EU method, with WP4M_EU passed to the generators: four
        /// buttons, four LEDs and version.json.
        /// </summary>
        public void Helper_GenerateWP4M_EU_ConfigurationFiles(int configVersionNumber, string serialNumber)
        {

            // Define the names for each of the JSON files we will generate
            string[] buttonFileNames = { "btn1.json", "btn2.json", "btn3.json", "btn4.json" };
            string[] ledFileNames = { "led1.json", "led2.json", "led3.json", "led4.json" };
            string[] versionFileName = { "version.json" };

            #region Create Folder
            // Start process of making folder containing configurations as JSON files
            string folderPath = Path.Combine(Helper_ApplicationPathHandler.GET_Path_AppRoamingSlaveFolderPath() + serialNumber); // SLAVE FOLDER PATH

            // Create a directory in that location
            Directory.CreateDirectory(folderPath);
            #endregion

            #region Create JSON Configurations
            // Create the button JSON files
            for (int btn = 0; btn < buttonFileNames.Length; btn++)
            {
                configurationFileList.Add(buttonFileNames[btn]);

                // Index 0 maps to btn1.json.
                RepoConfig.Config_Button Btn1 = Helper_GenerateButtonXConfig(btn, RemoteControlEnumType.WP4M_EU);

                try
                {
                    using (StreamWriter file = new StreamWriter(folderPath + "\\" + buttonFileNames[btn]))   // all JSON config files need to be in it's corresponding S_XXX_XXX folder.
                    {
                        // Create a JSON object from the button and strip the fields the device doesn't use
                        JObject joConfig = JObject.FromObject(Btn1);
                        // A missing "Btn" object makes the Remove calls throw; the catch reports
                        // it as a write error.
                        JObject joZone = (JObject)joConfig["Btn"];

                        joZone.Remove("Zones");
                        joZone.Remove("Chime");
                        joZone.Remove("Filename");

                        string ts = joConfig.ToString(Newtonsoft.Json.Formatting.None);

                        // Write the cleaned up JSON to the file.
                        file.Write(ts);
                        file.Close();
                    }
                }
                catch (Exception e)
                {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Could not write file. Original error: " + e.Message, "Error", PromptAlertWindowButtonEnum.OK);
                }
            }
            #endregion

            #region Create JSON Config for LEDs
            for (int i = 0; i < ledFileNames.Length; i++)
            {
                configurationFileList.Add(ledFileNames[i]);

                // Index 0 maps to led1.json.
                RepoConfig.Config_Led Led1 = Helper_GenerateLedXConfig(i, RemoteControlEnumType.WP4M_EU);

                try
                {
                    using (StreamWriter file = new StreamWriter(folderPath + "\\" + ledFileNames[i]))   // all JSON config files need to be in it's corresponding S_XXX_XXX folder.
                    {
                        string ts = JsonConvert.SerializeObject(Led1);

                        // Write the JSON to the file.
                        file.Write(ts);
                        file.Close();
                    }
                }
                catch (Exception e)
                {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Could not write file. Original error: " + e.Message, "Error", PromptAlertWindowButtonEnum.OK);
                }
            }
            #endregion

            #region Create JSON Config for Version
            // finally, generate a version file
            RepoConfig.Config_Version ConfigFileVersion = Helper_GenerateVersionConfig(tabItem_index, AccJSONVersion, configVersionNumber, System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString().Remove(5, 2), RepoHandler_Get.RepoGet_external_remoteX_name(tabItem_index), RepoHandler_Get.RepoGet_external_remoteX_serial(tabItem_index), RepoHandler_Get.RepoGet_external_remoteX_app(tabItem_index), RepoHandler_Get.RepoGet_external_remoteX_boot(tabItem_index), RepoHandler_Get.RepoGet_external_remoteX_model(tabItem_index));
            configurationFileList.Add(versionFileName[0]);

            try
            {
                using (StreamWriter file = new StreamWriter(folderPath + "\\" + versionFileName[0]))   // all JSON config files need to be in it's corresponding S_XXX_XXX folder.
                {
                    string ts = JsonConvert.SerializeObject(ConfigFileVersion);
                    // Write the JSON to the file.
                    file.Write(ts);
                    file.Close();
                }
            }
            catch (Exception e)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Could not write file. Original error: " + e.Message, "Error", PromptAlertWindowButtonEnum.OK);
            }
            #endregion
        }
        /// <summary>
        /// Writes five button files, six LED files, one encoder file and version.json for a WP4R_EU
        /// panel. The folder is built as "slaves\" plus the serial number under the application
        /// folder.
        /// </summary>
        public void Helper_GenerateWP4R_EU_ConfigurationFiles(int configVersionNumber, string serialNumber)
        {
            // Define the names for each of the JSON files we will generate
            string[] buttonFileNames = { "btn1.json", "btn2.json", "btn3.json", "btn4.json", "btnenc.json" };
            string[] encoderFileNames = { "enc.json" };
            // led_mute.json is generated from index 4 and led_bg.json from index 5. Reordering
            // this array changes which LED goes into which file.
            string[] ledFileNames = { "led1.json", "led2.json", "led3.json", "led4.json", "led_mute.json", "led_bg.json" };
            string[] versionFileName = { "version.json" };

            #region Create Folder
            // Start process of making folder containing configurations as JSON files
            string folderPath = Path.Combine(Helper_ApplicationPathHandler.GET_Path_AppRoamingFolderPath(), "slaves\\" + serialNumber);

            // Create a directory in that location
            Directory.CreateDirectory(folderPath);
            #endregion

            #region Create JSON Configurations
            // Create the button JSON files
            for (int btn = 0; btn < buttonFileNames.Length; btn++)
            {
                configurationFileList.Add(buttonFileNames[btn]);

                // The WP4R_EU type is passed so the generator builds this model's button settings
                // for each index.
                RepoConfig.Config_Button Btn1 = Helper_GenerateButtonXConfig(btn, RemoteControlEnumType.WP4R_EU);

                try
                {
                    using (StreamWriter file = new StreamWriter(folderPath + "\\" + buttonFileNames[btn]))   // all JSON config files need to be in it's corresponding S_XXX_XXX folder.
                    {
                        // Create a JSON object from the button and strip the fields the device doesn't use
                        JObject joConfig = JObject.FromObject(Btn1);
                        JObject joZone = (JObject)joConfig["Btn"];

                        joZone.Remove("Zones");
                        joZone.Remove("Chime");
                        joZone.Remove("Filename");

                        string ts = joConfig.ToString(Newtonsoft.Json.Formatting.None);

                        // Write the cleaned up JSON to the file.
                        file.Write(ts);
                        file.Close();
                    }
                }
                catch (Exception e)
                {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Could not write file. Original error: " + e.Message, "Error", PromptAlertWindowButtonEnum.OK);
                }
            }
            #endregion

            #region Create JSON Config for LEDs
            for (int i = 0; i < ledFileNames.Length; i++)
            {
                configurationFileList.Add(ledFileNames[i]);

                // The WP4R_EU type is passed for every LED index, including the mute and
                // background entries.
                RepoConfig.Config_Led Led1 = Helper_GenerateLedXConfig(i, RemoteControlEnumType.WP4R_EU);

                try
                {
                    using (StreamWriter file = new StreamWriter(folderPath + "\\" + ledFileNames[i]))   // all JSON config files need to be in it's corresponding S_XXX_XXX folder.
                    {
                        string ts = JsonConvert.SerializeObject(Led1);

                        // Write the JSON to the file.
                        file.Write(ts);
                        file.Close();
                    }
                }
                catch (Exception e)
                {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Could not write file. Original error: " + e.Message, "Error", PromptAlertWindowButtonEnum.OK);
                }
            }
            #endregion

            #region Create JSON Config for Encoder
            // Generate the Config_Encoder and add it to the file list.
            configurationFileList.Add(encoderFileNames[0]);

            // There is a single encoder, so index 0 is the only one requested.
            RepoConfig.Config_Encoder Enc1 = Helper_GenerateEncoderXConfig(0, RemoteControlEnumType.WP4R_EU);
            try
            {
                // The encoder file is written with the same per-file error handling as the buttons
                // and LEDs.
                using (StreamWriter file = new StreamWriter(folderPath + "\\" + encoderFileNames[0]))   // all JSON config files need to be in it's corresponding S_XXX_XXX folder.
                {
                    string ts = JsonConvert.SerializeObject(Enc1);

                    // Write the JSON to the file.
                    file.Write(ts);
                    file.Close();
                }
            }
            catch (Exception e)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Could not write file. Original error: " + e.Message, "Error", PromptAlertWindowButtonEnum.OK);
            }
            #endregion

            #region Create JSON Config for Version
            // finally, generate a version file
            RepoConfig.Config_Version ConfigFileVersion = Helper_GenerateVersionConfig(tabItem_index, AccJSONVersion, configVersionNumber, System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString().Remove(5, 2), RepoHandler_Get.RepoGet_external_remoteX_name(tabItem_index), RepoHandler_Get.RepoGet_external_remoteX_serial(tabItem_index), RepoHandler_Get.RepoGet_external_remoteX_app(tabItem_index), RepoHandler_Get.RepoGet_external_remoteX_boot(tabItem_index), RepoHandler_Get.RepoGet_external_remoteX_model(tabItem_index));
            configurationFileList.Add(versionFileName[0]);

            try
            {
                using (StreamWriter file = new StreamWriter(folderPath + "\\" + versionFileName[0]))   // all JSON config files need to be in it's corresponding S_XXX_XXX folder.
                {
                    string ts = JsonConvert.SerializeObject(ConfigFileVersion);
                    // Write the JSON to the file.
                    file.Write(ts);
                    file.Close();
                }
            }
            catch (Exception e)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Could not write file. Original error: " + e.Message, "Error", PromptAlertWindowButtonEnum.OK);
            }
            #endregion
        }

        /// <summary>
        /// The same file set and folder layout as the WP4R_EU method, with WPVOL_EU passed to the
        /// generators.
        /// </summary>
        public void Helper_GenerateWPVOL_EU_ConfigurationFiles(int configVersionNumber, string serialNumber)
        {
            // Define the names for each of the JSON files we will generate
            string[] buttonFileNames = { "btn1.json", "btn2.json", "btn3.json", "btn4.json", "btnenc.json" };
            string[] encoderFileNames = { "enc.json" };
            // led_mute.json is generated from index 4 and led_bg.json from index 5.
            string[] ledFileNames = { "led1.json", "led2.json", "led3.json", "led4.json", "led_mute.json", "led_bg.json" };
            string[] versionFileName = { "version.json" };

            #region Create Folder
            // Start process of making folder containing configurations as JSON files
            string folderPath = Path.Combine(Helper_ApplicationPathHandler.GET_Path_AppRoamingFolderPath(), "slaves\\" + serialNumber);

            // Create a directory in that location
            Directory.CreateDirectory(folderPath);
            #endregion

            #region Create JSON Configurations
            // Create the button JSON files
            for (int btn = 0; btn < buttonFileNames.Length; btn++)
            {
                configurationFileList.Add(buttonFileNames[btn]);

                RepoConfig.Config_Button Btn1 = Helper_GenerateButtonXConfig(btn, RemoteControlEnumType.WPVOL_EU);

                try
                {
                    using (StreamWriter file = new StreamWriter(folderPath + "\\" + buttonFileNames[btn]))   // all JSON config files need to be in it's corresponding S_XXX_XXX folder.
                    {
                        // Create a JSON object from the button and strip the fields the device doesn't use
                        JObject joConfig = JObject.FromObject(Btn1);
                        JObject joZone = (JObject)joConfig["Btn"];

                        joZone.Remove("Zones");
                        joZone.Remove("Chime");
                        joZone.Remove("Filename");

                        string ts = joConfig.ToString(Newtonsoft.Json.Formatting.None);

                        // Write the cleaned up JSON to the file.
                        file.Write(ts);
                        file.Close();
                    }
                }
                catch (Exception e)
                {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Could not write file. Original error: " + e.Message, "Error", PromptAlertWindowButtonEnum.OK);
                }
            }
            #endregion

            #region Create JSON Config for LEDs
            for (int i = 0; i < ledFileNames.Length; i++)
            {
                configurationFileList.Add(ledFileNames[i]);

                RepoConfig.Config_Led Led1 = Helper_GenerateLedXConfig(i, RemoteControlEnumType.WPVOL_EU);

                try
                {
                    using (StreamWriter file = new StreamWriter(folderPath + "\\" + ledFileNames[i]))   // all JSON config files need to be in it's corresponding S_XXX_XXX folder.
                    {
                        string ts = JsonConvert.SerializeObject(Led1);

                        // Write the JSON to the file.
                        file.Write(ts);
                        file.Close();
                    }
                }
                catch (Exception e)
                {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Could not write file. Original error: " + e.Message, "Error", PromptAlertWindowButtonEnum.OK);
                }
            }
            #endregion

            #region Create JSON Config for Encoder
            // Generate the Config_Encoder and add it to the file list.
            configurationFileList.Add(encoderFileNames[0]);

            // Index 0 is the only encoder for this model.
            RepoConfig.Config_Encoder Enc1 = Helper_GenerateEncoderXConfig(0, RemoteControlEnumType.WPVOL_EU);
            try
            {
                using (StreamWriter file = new StreamWriter(folderPath + "\\" + encoderFileNames[0]))   // all JSON config files need to be in it's corresponding S_XXX_XXX folder.
                {
                    string ts = JsonConvert.SerializeObject(Enc1);

                    // Write the JSON to the file.
                    file.Write(ts);
                    file.Close();
                }
            }
            catch (Exception e)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Could not write file. Original error: " + e.Message, "Error", PromptAlertWindowButtonEnum.OK);
            }
            #endregion

            #region Create JSON Config for Version
            // finally, generate a version file
            RepoConfig.Config_Version ConfigFileVersion = Helper_GenerateVersionConfig(tabItem_index, AccJSONVersion, configVersionNumber, System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString().Remove(5, 2), RepoHandler_Get.RepoGet_external_remoteX_name(tabItem_index), RepoHandler_Get.RepoGet_external_remoteX_serial(tabItem_index), RepoHandler_Get.RepoGet_external_remoteX_app(tabItem_index), RepoHandler_Get.RepoGet_external_remoteX_boot(tabItem_index), RepoHandler_Get.RepoGet_external_remoteX_model(tabItem_index));
            configurationFileList.Add(versionFileName[0]);

            try
            {
                using (StreamWriter file = new StreamWriter(folderPath + "\\" + versionFileName[0]))   // all JSON config files need to be in it's corresponding S_XXX_XXX folder.
                {
                    string ts = JsonConvert.SerializeObject(ConfigFileVersion);
                    // Write the JSON to the file.
                    file.Write(ts);
                    file.Close();
                }
            }
            catch (Exception e)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Could not write file. Original error: " + e.Message, "Error", PromptAlertWindowButtonEnum.OK);
            }
            #endregion
        }

        /// <summary>
        /// Writes bt.cfg from the current state of the Bluetooth controls, then version.json. This
        /// model gets no button, LED or encoder files.
        /// </summary>
        public void Helper_GenerateWPBT_EU_ConfigurationFiles(int configVersionNumber, string serialNumber)
        {
            #region Define variables
            string[] versionFileName = { "version.json" };
            #endregion
            #region Create Folder
            // Start process of making folder containing configurations as JSON files
            string folderPath = Path.Combine(Helper_ApplicationPathHandler.GET_Path_AppRoamingFolderPath(), "slaves\\" + serialNumber);

            // Create a directory in that location
            Directory.CreateDirectory(folderPath);
            #endregion

            #region Create BT File
            // Create a new BT file
            try
            {
                // bt.cfg is listed before it is written, so it stays in the list even if the write
                // fails.
                configurationFileList.Add("bt.cfg");

                // Now, let's hand craft a BT.CFG file and save it
                using (StreamWriter file = new StreamWriter(folderPath + "\\" + "bt.cfg"))   // all config files need to be in it's corresponding S_XXX_XXX folder.
                {
                    // first, some housekeeping
                    file.WriteLine("# This is a configuration file for a Northwind Sound product");
                    // Lines starting with # are comment lines in bt.cfg. The key=value lines
                    // follow them.
                    file.WriteLine("# Device: WPBT-EU");
                    // The date and time use the current culture's long formats, so these header
                    // lines vary by machine. They are comment lines only; the keys below do not
                    // depend on them.
                    file.WriteLine("# Date:   " + DateTime.Now.ToLongDateString());
                    file.WriteLine("# Time:   " + DateTime.Now.ToLongTimeString());
                    file.WriteLine("#----------------------------------------------------------------------------------------");
                    file.WriteLine("# WARNING: Modifying this configuration incorrectly could prevent the device working");

                    // now the actual data...
                    file.WriteLine("BT_ENABLED=TRUE");                                                // This is always true on a BT firmware
                    // Only this exact text is replaced. The generated name is written back to the
                    // text box, so the UI shows the name that went into bt.cfg, and a later run
                    // keeps it instead of generating a new one.
                    if (textbox_bluetoothName_WPBT_EU.Text == "DUMMY2626")
                    {
                        string str = Helper_Utils.GenerateIdFromCurrentMilliSeconds().ToString();
                        // This takes the last four characters of the millisecond-based id.
                        // Substring throws if the id has fewer than four digits. For example,
                        // "1712345678901" gives "8901".
                        string lastFourDigits = str.Substring(str.Length - 4);
                        textbox_bluetoothName_WPBT_EU.Text = "ALBENO" + lastFourDigits;
                    }
                    // BT_NAME is written in double quotes; the text is not escaped, so a quote
                    // inside the name ends up in the file as typed.
                    file.WriteLine("BT_NAME=\"" + textbox_bluetoothName_WPBT_EU.Text.ToString() + "\"");
                    // IsChecked is a bool?, so ToString() gives "True", "False" or "" for null.
                    // ToUpper turns these into the TRUE/FALSE form used by the other keys. A null
                    // toggle would write an empty value.
                    file.WriteLine("PIN_ENABLED=" + toggle_requirePIN_WPBT_EU.IsChecked.ToString().ToUpper());
                    // The PIN is written even when PIN_ENABLED is FALSE.
                    file.WriteLine("PIN=" + textbox_bluetoothPIN_WPBT_EU.Text.ToString());
                    file.WriteLine("PHONE_ENABLED=" + toggle_supportPhoneCalling_WPBT_EU.IsChecked.ToString().ToUpper());
                    file.WriteLine("PAIRING_TIMEOUT_ENABLED=" + toggle_pairingMode_WPBT_EU.IsChecked.ToString().ToUpper());
                    // Value is nullable. An empty up-down writes "TIMEOUT_PERIOD=" with no number.
                    // ToUpper has no effect on the digits and only keeps the line in the same form
                    // as the others.
                    file.WriteLine("TIMEOUT_PERIOD=" + UpDown_TimeoutPeriod_WPBT_EU.Value.ToString().ToUpper());
                    // Checked writes the value "f" and unchecked writes "7". IsChecked.Value
                    // throws InvalidOperationException if the radio button is ever in the
                    // indeterminate (null) state; the catch below would then report it and bt.cfg
                    // would be left cut short.
                    file.WriteLine("PAIRING_MODE=" + (radioButton_mode_alwaysforget_WPBT_EU.IsChecked.Value ? "f" : "7"));
                    // Stereo is always written as disabled, whatever the UI shows.
                    file.WriteLine("STEREO_ENABLED=FALSE"); //false

                    // An exception in any line above ends the block early and leaves a partial
                    // bt.cfg on disk.
                    file.Close();
                }
            }
            catch (Exception e)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Could not write file. Original error: " + e.Message, "Error", PromptAlertWindowButtonEnum.OK);
            }
            #endregion

            #region Create JSON Config for Version
            // finally, generate a version file
            RepoConfig.Config_Version ConfigFileVersion = Helper_GenerateVersionConfig(tabItem_index, AccJSONVersion, configVersionNumber, System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString().Remove(5, 2), RepoHandler_Get.RepoGet_external_remoteX_name(tabItem_index), RepoHandler_Get.RepoGet_external_remoteX_serial(tabItem_index), RepoHandler_Get.RepoGet_external_remoteX_app(tabItem_index), RepoHandler_Get.RepoGet_external_remoteX_boot(tabItem_index), RepoHandler_Get.RepoGet_external_remoteX_model(tabItem_index));
            // version.json is written even when bt.cfg failed, so the two files can disagree.
            configurationFileList.Add(versionFileName[0]);

            try
            {
                using (StreamWriter file = new StreamWriter(folderPath + "\\" + versionFileName[0]))   // all JSON config files need to be in it's corresponding S_XXX_XXX folder.
                {
                    string ts = JsonConvert.SerializeObject(ConfigFileVersion);
                    // Write the JSON to the file.
                    file.Write(ts);
                    file.Close();
                }
            }
            catch (Exception e)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Could not write file. Original error: " + e.Message, "Error", PromptAlertWindowButtonEnum.OK);
            }
            #endregion
        }
    }
}
