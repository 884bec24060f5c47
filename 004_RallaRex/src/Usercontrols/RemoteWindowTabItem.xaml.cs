/*
 * Code-behind for a tab that edits one remote control unit: it finds ancestors in the WPF visual
 * or logical tree, sends the tab's device name to the open RemotesWindow, and writes the unit's
 * configuration files into a per-serial folder under the application's roaming data path.
 * Helper_ConfigFiles_GenerateFunctionalConfig picks a per-model generator from
 * ActiveRemoteControlType. Each generator shown creates the folder and writes one JSON file per
 * button, LED and encoder, built by the Helper_Generate...XConfig methods, or a KEY=VALUE bt.cfg
 * for WPBT, and always ends with version.json. Every file name is appended to the shared
 * configurationFileList before its write is tried. tabItem_index selects both the tab in the
 * parent window and the repository entries read for version.json. A failed write shows an alert,
 * and the remaining files are still written.
 */
using Microsoft.Win32;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media;
using RallaRex.Helpers;
using RallaRex.Repository;

namespace RallaRex.Usercontrols
{
    /// <summary>
    /// Interaction logic for RemoteWindow_TabItem.xaml
    /// </summary>
    public partial class RemoteWindow_TabItem : UserControl
    {
        //=======================================================
        //  MISC
        //=======================================================        

        public static T FindVisualParent<T>(DependencyObject child) where T : DependencyObject
        {

            //Evaluates child every iteration, gets the visual parent control of the dependency object
            DependencyObject parentObject = VisualTreeHelper.GetParent(child);

            // Walks up the visual tree one parent per recursive call and returns the nearest
            // ancestor that is a T; the starting child itself is never tested. Reaching the root,
            // where GetParent gives null, ends the search with null, not with any other object.
            if (parentObject == null) //checks if a visual object was fould. If a visual object was not found, return a default dependancy object.
                return null;

            // The as cast yields null instead of throwing when the parent is some other type,
            // which is what lets the search carry on upward.
            T parent = parentObject as T; //Checks if the parent object type is the same as specified type. (Looking for a parent object of a specific type)
            if (parent != null) //If a parent object is found, return the parent object.
            {
                return parent; 
            }
            else //if the parent is not found, look for a parent of the parents using recursion.
            {
                // Each call moves one level up; if the Grid sought is the third ancestor of a
                // TextBox, FindVisualParent<Grid> makes three calls in all before returning it.
                return FindVisualParent<T>(parentObject); 
                
            }                    
        }

        /// <summary>
        /// Same search as FindVisualParent, but over the logical tree from LogicalTreeHelper, so
        /// elements created only by control templates are not passed through; the two searches can
        /// return different ancestors for the same child.
        /// </summary>
        public static T FindLogicalParent<T>(DependencyObject child) where T : DependencyObject
        {

            //Evaluates child every iteration, gets the logical parent control of the dependency object
            DependencyObject parentObject = LogicalTreeHelper.GetParent(child);
            

            // Null here means the top of the logical tree was reached without finding a T, and
            // that null is passed back unchanged through every recursive call.
            if (parentObject == null) //checks if a logical object was found. If a logical object was not found, return a default dependancy object.
                return null;

            T parent = parentObject as T; //Checks if the parent object type is the same as specified type. (Looking for a parent object of a specific type)
            if (parent != null) //If a parent object is found, return the parent object.
            {
                return parent;
            }
            else //if the parent is not found, look for a parent of the parents using recursion.
            {
                // The chain ends either at the first matching ancestor or at the root.
                return FindLogicalParent<T>(parentObject);

            }
        }

        /// <summary>
        /// Sends the device name typed in this tab to the RemotesWindow; tabItem_index tells that
        /// window which of its tabs to rename.
        /// </summary>
        private void Handle_update_parentform()
        {
            // Scans every window the application has open and keeps only those of type
            // RemotesWindow.
            var remoteWindow_search = Application.Current.Windows.OfType<RemotesWindow>();

            // If no RemotesWindow is open nothing happens; if several are open, only the first one
            // found is updated.
            if (remoteWindow_search.Count() > 0)
            {
                // The textbox text is passed as it stands, with no trimming or empty check.
                remoteWindow_search.ElementAt(0).UpdateTabName(tabItem_index, textbox_controlX_device_name.Text);
            }
        }

        /// <summary>
        /// Dispatches to the generator for the current ActiveRemoteControlType, passing both
        /// arguments through unchanged; a type with no matching branch writes nothing and raises no
        /// error. In the generators shown, configVersionNumber ends up in version.json and
        /// serialNumber names the output folder.
        /// </summary>
        public void Helper_ConfigFiles_GenerateFunctionalConfig(int configVersionNumber, String serialNumber)
        {
            //=============================================
            // WP10 configuration file creation helper
            //=============================================
            if (ActiveRemoteControlType == RemoteControlEnumType.WP10)
            {
                // WP10 gets ten button files and six LED files, with no encoder file.
                Helper_GenerateWP10ConfigurationFiles(configVersionNumber, serialNumber);
            }
            //=============================================
            // WP4R configuration file creation helper
            //=============================================
            else if (ActiveRemoteControlType == RemoteControlEnumType.WP4R)
            {
                // WP4R and WPVOL produce the same file names: five buttons, six LEDs and one
                // encoder.
                Helper_GenerateWP4RConfigurationFiles(configVersionNumber, serialNumber);
            }
            //=============================================
            // WPVOL configuration file creation helper
            //=============================================
            else if (ActiveRemoteControlType == RemoteControlEnumType.WPVOL)
            {
                Helper_GenerateWPVOLConfigurationFiles(configVersionNumber, serialNumber);
            }
            //=============================================
            // WPBT configuration file creation helper
            //=============================================
            else if (ActiveRemoteControlType == RemoteControlEnumType.WPBT)
            {
                // WPBT writes a text bt.cfg built from this tab's Bluetooth controls instead of
                // JSON button and LED files.
                Helper_GenerateWPBTConfigurationFiles(configVersionNumber, serialNumber);
            }
            //=============================================
            // WP4S configuration file creation helper
            //=============================================
            else if (ActiveRemoteControlType == RemoteControlEnumType.WP4S)
            {
                // WP4S and WP4M each get four buttons and four LEDs.
                Helper_GenerateWP4S_ConfigurationFiles(configVersionNumber, serialNumber);
            }
            //=============================================
            // WP4S_EU configuration file creation helper
            //=============================================
            else if (ActiveRemoteControlType == RemoteControlEnumType.WP4S_EU)
            {
                // Each EU variant goes to its own generator rather than reusing the non-EU one.
                Helper_GenerateWP4S_EU_ConfigurationFiles(configVersionNumber, serialNumber); 
            }
            //=============================================
            // WP4M configuration file creation helper
            //=============================================
            else if (ActiveRemoteControlType == RemoteControlEnumType.WP4M)
            {
                Helper_GenerateWP4M_ConfigurationFiles(configVersionNumber, serialNumber);
            }
            //=============================================
            // WP4M_EU configuration file creation helper
            //=============================================
            else if (ActiveRemoteControlType == RemoteControlEnumType.WP4M_EU)
            {
                Helper_GenerateWP4M_EU_ConfigurationFiles(configVersionNumber, serialNumber); 
            }
            else if (ActiveRemoteControlType == RemoteControlEnumType.WP4R_EU)
            {
                Helper_GenerateWP4R_EU_ConfigurationFiles(configVersionNumber, serialNumber);
            }
            else if (ActiveRemoteControlType == RemoteControlEnumType.WPVOL_EU)
            {
                Helper_GenerateWPVOL_EU_ConfigurationFiles(configVersionNumber, serialNumber);
            }
            else if (ActiveRemoteControlType == RemoteControlEnumType.WPBT_EU)
            {
                Helper_GenerateWPBT_EU_ConfigurationFiles(configVersionNumber, serialNumber);
            }
        }
        /// <summary>
        /// Writes the WP10 set into a folder named after serialNumber: btn1 to btn10, led1 to led6
        /// and then version.json. Each file is written in its own try, so one failed write shows an
        /// alert while the rest still go ahead.
        /// </summary>
        public void Helper_GenerateWP10ConfigurationFiles(int configVersionNumber, String serialNumber)
        {
            // The position in this array is the zero-based index passed to
            // Helper_GenerateButtonXConfig, so btn1.json comes from index 0 and btn10.json from
            // index 9.
            string[] buttonX_string = { "btn1.json", "btn2.json", "btn3.json", "btn4.json", "btn5.json", "btn6.json", "btn7.json", "btn8.json", "btn9.json", "btn10.json" };
            // Six LED files, indexed 0 to 5 in the same way.
            string[] ledX_string = { "led1.json", "led2.json", "led3.json", "led4.json", "led5.json", "led6.json" };
            string[] versionInfo_string = { "version.json" };


            // The serial is appended by plain string concatenation, so the slave folder path must
            // already end with a separator; given a single element, Path.Combine returns that
            // string unchanged.
            string configName = Path.Combine(new string[] { RallaRex.Helpers.Helper_ApplicationPathHandler.GET_Path_AppRoamingSlaveFolderPath() + serialNumber });
            // CreateDirectory also creates any missing parent folders and does nothing when the
            // folder already exists, so regenerating a config reuses the same folder.
            System.IO.Directory.CreateDirectory(configName);

            //=============================================
            //Create the Button configuration files & remove undesired JSON properties
            //=============================================
            for (int i = 0; i < buttonX_string.Length; i++)
            {
                // The name goes into configurationFileList before the write is tried, so it stays
                // listed even when the write below fails.
                configurationFileList.Add(buttonX_string[i]);
                RepoConfig.Config_Button temp_valueHolder = Helper_GenerateButtonXConfig(i, RemoteControlEnumType.WP10);

                try
                {
                    // StreamWriter opened on a path creates the file or truncates an existing one,
                    // so old content never survives a regeneration.
                    using (StreamWriter file = new StreamWriter(configName + "\\" + buttonX_string[i]))
                    {
                        // Going through a JObject lets properties be dropped from the serialized
                        // button before it is written, which a plain SerializeObject call cannot
                        // do.
                        JObject jo = JObject.FromObject(temp_valueHolder);
                        // The button data is expected under a Btn property; if it were absent the
                        // cast gives null, the Remove call throws, and the catch below turns that
                        // into the alert.
                        JObject btnObj = (JObject)jo["Btn"];
                        // Zones, Chime and Filename are removed from the Btn object only;
                        // JObject.Remove returns false and changes nothing when the property is
                        // not there.
                        btnObj.Remove("Zones");
                        btnObj.Remove("Chime");
                        btnObj.Remove("Filename");

                        // Formatting.None writes the JSON on one line with no indentation, the
                        // same compact form JsonConvert.SerializeObject gives the other files.
                        string resultJson = jo.ToString(Newtonsoft.Json.Formatting.None);

                        file.Write(resultJson);
                        file.Close();
                    }
                }

                catch (System.Exception ex)
                {
                    // The error is shown and the loop moves on to the next button, so a partly
                    // written set is possible.
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Could not write file. Original error: " + ex.Message, "Error", PromptAlertWindowButtonEnum.OK);
                }
            }
            //=============================================
            //Create the Led configuration files
            //=============================================
            for (int i = 0; i < ledX_string.Length; i++)
            {

                configurationFileList.Add(ledX_string[i]);
                // LED settings are serialized as they are, with no properties removed.
                RepoConfig.Config_Led temp_valueHolder = Helper_GenerateLedXConfig(i, RemoteControlEnumType.WP10);

                try
                {
                    using (StreamWriter file = new StreamWriter(configName + "\\" + ledX_string[i]))
                    {
                        string resultJson = JsonConvert.SerializeObject(temp_valueHolder);

                        file.Write(resultJson);
                        file.Close();
                    }
                }

                catch(System.Exception ex) 
                {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Could not write file. Original error: " + ex.Message, "Error", PromptAlertWindowButtonEnum.OK);
                }
                
                
            }
            //=============================================
            //Creates the Version configuration file
            //=============================================
            RepoConfig.Config_Version version_valueHolder = Helper_GenerateVersionConfig(tabItem_index, AccJSONVersion, configVersionNumber, System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString().Remove(5, 2), RepoHandler_Get.RepoGet_external_remoteX_name(tabItem_index), RepoHandler_Get.RepoGet_external_remoteX_serial(tabItem_index), RepoHandler_Get.RepoGet_external_remoteX_app(tabItem_index), RepoHandler_Get.RepoGet_external_remoteX_boot(tabItem_index), RepoHandler_Get.RepoGet_external_remoteX_model(tabItem_index));
            configurationFileList.Add("version.json");

            try
            {
                // version.json is written last, after every button and LED file has been tried.
                using (StreamWriter file = new StreamWriter(configName + "\\" + "version.json"))
                {
                    // Default serializer settings are used, so every public property of the
                    // version object appears, including those that are null.
                    string resultJson = JsonConvert.SerializeObject(version_valueHolder);
                    file.Write(resultJson);
                    file.Close();
                }
            }

            catch (System.Exception ex)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Could not write file. Original error: " + ex.Message, "Error", PromptAlertWindowButtonEnum.OK);
            }
        }

        /// <summary>
        /// Writes the WP4R set: four numbered buttons plus btnenc.json, six LED files including
        /// led_mute and led_bg, one encoder file and version.json. The folder is built from the
        /// roaming folder plus a slaves subfolder, not from the slave folder helper the WP10 method
        /// uses.
        /// </summary>
        public void Helper_GenerateWP4RConfigurationFiles(int configVersionNumber, String serialNumber)
        {
                        // btnenc.json is the fifth entry, so it is generated with button index 4.
                        string[] buttonX_string = { "btn1.json", "btn2.json", "btn3.json", "btn4.json", "btnenc.json" };
            // Only the first entry is used, for a single encoder at index 0.
            string[] encX_string = { "enc.json" };
            // led_mute.json and led_bg.json take LED indexes 4 and 5.
            string[] ledX_string = { "led1.json", "led2.json", "led3.json", "led4.json", "led_mute.json", "led_bg.json" };
            string[] versionInfo_string = { "version.json" };

            
            // Path.Combine adds a separator after the roaming path when one is needed; a serial of
            // ABC gives the roaming path followed by slaves\ABC.
            string configName = Path.Combine(Helper_ApplicationPathHandler.GET_Path_AppRoamingFolderPath(), "slaves\\" + serialNumber);
            System.IO.Directory.CreateDirectory(configName);

            //=============================================
            //Create the Button configuration files & remove undesired JSON properties
            //=============================================
            for (int i = 0; i < buttonX_string.Length; i++)
            {
                configurationFileList.Add(buttonX_string[i]);
                // The model is passed along with the index because the same index values are used
                // by every model's button set.
                RepoConfig.Config_Button temp_valueHolder = Helper_GenerateButtonXConfig(i, RemoteControlEnumType.WP4R);

                try
                {
                    using (StreamWriter file = new StreamWriter(configName + "\\" + buttonX_string[i]))
                    {
                        JObject jo = JObject.FromObject(temp_valueHolder);
                        JObject btnObj = (JObject)jo["Btn"];
                        btnObj.Remove("Zones");
                        btnObj.Remove("Chime");
                        btnObj.Remove("Filename");

                        string resultJson = jo.ToString(Newtonsoft.Json.Formatting.None);

                        file.Write(resultJson);
                        file.Close();
                    }
                }

                catch (System.Exception ex)
                {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Could not write file. Original error: " + ex.Message, "Error", PromptAlertWindowButtonEnum.OK);
                }
            }
            //=============================================
            //Create the Led configuration files
            //=============================================
            for (int i = 0; i < ledX_string.Length; i++)
            {

                configurationFileList.Add(ledX_string[i]);
                RepoConfig.Config_Led temp_valueHolder = Helper_GenerateLedXConfig(i, RemoteControlEnumType.WP4R);

                try
                {
                    using (StreamWriter file = new StreamWriter(configName + "\\" + ledX_string[i]))
                    {
                        string resultJson = JsonConvert.SerializeObject(temp_valueHolder);

                        file.Write(resultJson);
                        file.Close();
                    }
                }

                catch (System.Exception ex)
                {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Could not write file. Original error: " + ex.Message, "Error", PromptAlertWindowButtonEnum.OK);
                }
            }
            //=============================================
            //Create the Encoder configuration files
            //=============================================
            configurationFileList.Add(encX_string[0]);
            // The encoder object is written in full, with no property removal, and it is tried
            // even if every button and LED write failed.
            RepoConfig.Config_Encoder temp_valueHolder2 = Helper_GenerateEncoderXConfig(0, RemoteControlEnumType.WP4R);

            try
            {
                using (StreamWriter file = new StreamWriter(configName + "\\" + encX_string[0]))
                {
                    string resultJson = JsonConvert.SerializeObject(temp_valueHolder2);

                    file.Write(resultJson);
                    file.Close();
                }
            }

            catch (System.Exception ex)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Could not write file. Original error: " + ex.Message, "Error", PromptAlertWindowButtonEnum.OK);
            }

            //=============================================
            //Creates the Version configuration file
            //=============================================
            RepoConfig.Config_Version version_valueHolder = Helper_GenerateVersionConfig(tabItem_index, AccJSONVersion, configVersionNumber, System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString().Remove(5, 2), RepoHandler_Get.RepoGet_external_remoteX_name(tabItem_index), RepoHandler_Get.RepoGet_external_remoteX_serial(tabItem_index), RepoHandler_Get.RepoGet_external_remoteX_app(tabItem_index), RepoHandler_Get.RepoGet_external_remoteX_boot(tabItem_index), RepoHandler_Get.RepoGet_external_remoteX_model(tabItem_index));
            // The same version record as the other generators, written after the encoder file.
            configurationFileList.Add("version.json");

            try
            {
                using (StreamWriter file = new StreamWriter(configName + "\\" + "version.json"))
                {
                    string resultJson = JsonConvert.SerializeObject(version_valueHolder);
                    file.Write(resultJson);
                    file.Close();
                }
            }

            catch (System.Exception ex)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Could not write file. Original error: " + ex.Message, "Error", PromptAlertWindowButtonEnum.OK);
            }
        }

        /// <summary>
        /// Produces exactly the same file names, in the same order, as the WP4R method; only the
        /// model passed to the button, LED and encoder generators differs, so any difference in
        /// content comes from those generators.
        /// </summary>
        public void Helper_GenerateWPVOLConfigurationFiles(int configVersionNumber, String serialNumber)
        {
            
            string[] buttonX_string = { "btn1.json", "btn2.json", "btn3.json", "btn4.json", "btnenc.json" };
            string[] encX_string = { "enc.json" };
            string[] ledX_string = { "led1.json", "led2.json", "led3.json", "led4.json", "led_mute.json", "led_bg.json" };
            string[] versionInfo_string = { "version.json" };


            // Same slaves subfolder scheme as the WP4R method.
            string configName = Path.Combine(Helper_ApplicationPathHandler.GET_Path_AppRoamingFolderPath(), "slaves\\" + serialNumber);
            System.IO.Directory.CreateDirectory(configName);

            //=============================================
            //Create the Button configuration files & remove undesired JSON properties
            //=============================================
            for (int i = 0; i < buttonX_string.Length; i++)
            {
                configurationFileList.Add(buttonX_string[i]);
                RepoConfig.Config_Button temp_valueHolder = Helper_GenerateButtonXConfig(i, RemoteControlEnumType.WPVOL);

                try
                {
                    using (StreamWriter file = new StreamWriter(configName + "\\" + buttonX_string[i]))
                    {
                        JObject jo = JObject.FromObject(temp_valueHolder);
                        JObject btnObj = (JObject)jo["Btn"];
                        btnObj.Remove("Zones");
                        btnObj.Remove("Chime");
                        btnObj.Remove("Filename");

                        string resultJson = jo.ToString(Newtonsoft.Json.Formatting.None);

                        file.Write(resultJson);
                        file.Close();
                    }
                }

                catch (System.Exception ex)
                {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Could not write file. Original error: " + ex.Message, "Error", PromptAlertWindowButtonEnum.OK);
                }

            }

            //=============================================
            //Create the Led configuration files
            //=============================================
            for (int i = 0; i < ledX_string.Length; i++)
            {
                configurationFileList.Add(ledX_string[i]);
                // LED indexes run from 0 to 5 here as well, ending with the mute and background
                // LEDs.
                RepoConfig.Config_Led temp_valueHolder = Helper_GenerateLedXConfig(i, RemoteControlEnumType.WPVOL);

                try
                {
                    using (StreamWriter file = new StreamWriter(configName + "\\" + ledX_string[i]))
                    {
                        string resultJson = JsonConvert.SerializeObject(temp_valueHolder);

                        file.Write(resultJson);
                        file.Close();
                    }
                }

                catch (System.Exception ex)
                {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Could not write file. Original error: " + ex.Message, "Error", PromptAlertWindowButtonEnum.OK);
                }

            }
            //=============================================
            //Create the Encoder configuration files
            //=============================================
            configurationFileList.Add(encX_string[0]);
            // A single encoder at index 0, generated for WPVOL.
            RepoConfig.Config_Encoder temp_valueHolder2 = Helper_GenerateEncoderXConfig(0, RemoteControlEnumType.WPVOL);

            try
            {
                using (StreamWriter file = new StreamWriter(configName + "\\" + encX_string[0]))
                {
                    string resultJson = JsonConvert.SerializeObject(temp_valueHolder2);

                    file.Write(resultJson);
                    file.Close();
                }
            }

            catch (System.Exception ex)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Could not write file. Original error: " + ex.Message, "Error", PromptAlertWindowButtonEnum.OK);
            }

            //=============================================
            //Creates the Version configuration file
            //=============================================
            RepoConfig.Config_Version version_valueHolder = Helper_GenerateVersionConfig(tabItem_index, AccJSONVersion, configVersionNumber, System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString().Remove(5, 2), RepoHandler_Get.RepoGet_external_remoteX_name(tabItem_index), RepoHandler_Get.RepoGet_external_remoteX_serial(tabItem_index), RepoHandler_Get.RepoGet_external_remoteX_app(tabItem_index), RepoHandler_Get.RepoGet_external_remoteX_boot(tabItem_index), RepoHandler_Get.RepoGet_external_remoteX_model(tabItem_index));
            // version.json closes the set, as it does for every model.
            configurationFileList.Add("version.json");

            try
            {
                using (StreamWriter file = new StreamWriter(configName + "\\" + "version.json"))
                {
                    string resultJson = JsonConvert.SerializeObject(version_valueHolder);
                    file.Write(resultJson);
                    file.Close();
                }
            }

            catch (System.Exception ex)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Could not write file. Original error: " + ex.Message, "Error", PromptAlertWindowButtonEnum.OK);
            }
        }

        /// <summary>
        /// Writes bt.cfg as KEY=VALUE lines taken from the Bluetooth controls on this tab, then
        /// version.json. Unlike the JSON generators, this one reads UI state and can change it: a
        /// placeholder name in the name box is replaced before it is written.
        /// </summary>
        public void Helper_GenerateWPBTConfigurationFiles(int configVersionNumber, String serialNumber)
        {
            string[] versionInfo_string = { "version.json" };



            // Same slaves subfolder scheme as the WP4R method.
            string configName = Path.Combine(Helper_ApplicationPathHandler.GET_Path_AppRoamingFolderPath(), "slaves\\" + serialNumber);
            System.IO.Directory.CreateDirectory(configName);

            //=============================================
            //Create the WPBT configuration files
            //=============================================
            try
            {
                // bt.cfg is listed before the writer is opened, so it stays listed even if the
                // file cannot be created.
                configurationFileList.Add("bt.cfg");

                using (StreamWriter file = new StreamWriter(configName + "\\" + "bt.cfg"))
                {
                    // Lines starting with # are header comments in the output; the date and time
                    // lines use the local clock and the current culture's long formats.
                    file.WriteLine("# This is a configuration file for a Northwind Audio product");
                    file.WriteLine("# Device: WPBT");
                    file.WriteLine("# Date:   " + DateTime.Now.ToLongDateString());
                    file.WriteLine("# Time:   " + DateTime.Now.ToLongTimeString());
                    file.WriteLine("#----------------------------------------------------------------------------------------");
                    file.WriteLine("# WARNING: Modifying this configuration incorrectly could prevent the device working");

                    // Bluetooth is always written as enabled, whatever the toggles say.
                    file.WriteLine("BT_ENABLED=TRUE");

                    //--IF the user creates a new config, but does not specify a name, create a new name
                    if (textbox_bluetoothName.Text == "DUMMY2626")
                    {
                        // A name box still holding DUMMY2626 is treated as no name chosen. A new
                        // name is made from a fixed prefix and the last four characters of a
                        // millisecond-based id, so an id of 90123456 gives 3456; Substring needs
                        // the id to have at least four characters.
                        String temp_randomname = RallaRex.Helpers.Helper_Utils.GenerateIdFromCurrentMilliSeconds().ToString();
                        String temp_randomname_4digits = temp_randomname.Substring(temp_randomname.Length-4);

                        // The generated name is written back to the textbox, so the tab shows it
                        // and a later regeneration keeps it instead of making another one.
                        textbox_bluetoothName.Text = "ALBENO" + temp_randomname_4digits;
                    }

                    // The name is wrapped in double quotes; quotes inside the name are not
                    // escaped.
                    file.WriteLine("BT_NAME=\"" + textbox_bluetoothName.Text.ToString() + "\"");

                    // IsChecked is a nullable bool: True or False become TRUE or FALSE after
                    // ToUpper, and an unset state gives an empty string, leaving PIN_ENABLED= with
                    // no value.
                    file.WriteLine("PIN_ENABLED=" + toggle_requirePIN.IsChecked.ToString().ToUpper());
                    // The PIN line is written even when PIN_ENABLED is FALSE.
                    file.WriteLine("PIN=" + textbox_bluetoothPIN.Text.ToString());

                    file.WriteLine("PHONE_ENABLED=" + toggle_supportPhoneCalling.IsChecked.ToString().ToUpper());
                    file.WriteLine("PAIRING_TIMEOUT_ENABLED=" + toggle_pairingMode.IsChecked.ToString().ToUpper());
                    // The up-down value is written through its ToString and upper-cased like the
                    // other values.
                    file.WriteLine("TIMEOUT_PERIOD=" + UpDown_TimeoutPeriod.Value.ToString().ToUpper());
                    // PAIRING_MODE is f when the always-forget radio button is checked and 7
                    // otherwise; .Value throws if IsChecked is null, and the catch below reports
                    // that.
                    file.WriteLine("PAIRING_MODE=" + (radioButton_mode_alwaysforget.IsChecked.Value ? "f" : "7"));

                    // Stereo is always written as disabled.
                    file.WriteLine("STEREO_ENABLED=FALSE");

                    file.Close();
                }
            }

            catch (System.Exception ex)
            {
                // A failure anywhere in the block can leave bt.cfg partly written, and by then the
                // name box may already hold a generated name.
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Could not write file. Original error: " + ex.Message, "Error", PromptAlertWindowButtonEnum.OK);
            }



            //=============================================
            //Creates the Version configuration file
            //=============================================
            RepoConfig.Config_Version version_valueHolder = Helper_GenerateVersionConfig(tabItem_index, AccJSONVersion, configVersionNumber, System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString().Remove(5, 2), RepoHandler_Get.RepoGet_external_remoteX_name(tabItem_index), RepoHandler_Get.RepoGet_external_remoteX_serial(tabItem_index), RepoHandler_Get.RepoGet_external_remoteX_app(tabItem_index), RepoHandler_Get.RepoGet_external_remoteX_boot(tabItem_index), RepoHandler_Get.RepoGet_external_remoteX_model(tabItem_index));
            // version.json is still written even if bt.cfg failed.
            configurationFileList.Add("version.json");

            try
            {
                using (StreamWriter file = new StreamWriter(configName + "\\" + "version.json"))
                {
                    string resultJson = JsonConvert.SerializeObject(version_valueHolder);
                    file.Write(resultJson);
                    file.Close();
                }
            }

            catch (System.Exception ex)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Could not write file. Original error: " + ex.Message, "Error", PromptAlertWindowButtonEnum.OK);

            }
        }

        /// <summary>
        /// Writes newSerialNumber as the whole content of serial.num in the folder named by
        /// serialNumberShort. Unlike the generator outputs, this file is not added to
        /// configurationFileList.
        /// </summary>
        public void Helper_GenerateWPBTSerialNumber(String serialNumberShort, string newSerialNumber)
        {
            // Uses the same concatenated slave folder path as the WP10 method, so for a matching
            // serial, serial.num lands beside that method's files.
            string configName = Path.Combine(Helper_ApplicationPathHandler.GET_Path_AppRoamingSlaveFolderPath() + serialNumberShort);
            System.IO.Directory.CreateDirectory(configName);

            try
            {
                using (StreamWriter file = new StreamWriter(configName + "\\" + "serial.num"))
                {
                    // Write, not WriteLine, so the file holds exactly the serial text with no line
                    // ending; any existing file is overwritten.
                    file.Write(newSerialNumber);
                    file.Close();
                }
            }

            catch (System.Exception ex)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Could not write file. Original error: " + ex.Message, "Error", PromptAlertWindowButtonEnum.OK);
            }
        }
        /// <summary>
        /// Writes four button files, four LED files and version.json into the concatenated slave
        /// folder, leaving out the encoder, led_mute and led_bg files that the WP4R set has.
        /// </summary>
        public void Helper_GenerateWP4S_ConfigurationFiles(int configVersionNumber, String serialNumber)
        {
            //WP4S does not have encoders and does not have backgrounds LEDs
            string[] buttonX_string = { "btn1.json", "btn2.json", "btn3.json", "btn4.json" };
            // Only four LEDs, so LED indexes stop at 3.
            string[] ledX_string = { "led1.json", "led2.json", "led3.json", "led4.json" };
            string[] versionInfo_string = { "version.json" };

            // The folder path is built by concatenation, as in the WP10 method.
            string configName = Path.Combine(new string[] { Helper_ApplicationPathHandler.GET_Path_AppRoamingSlaveFolderPath() + serialNumber });
            System.IO.Directory.CreateDirectory(configName);

            //=============================================
            //Create the Button configuration files & remove undesired JSON properties
            //=============================================
            for (int i = 0; i < buttonX_string.Length; i++)
            {
                configurationFileList.Add(buttonX_string[i]);
                // Index i runs from 0 to 3, matching btn1 to btn4.
                RepoConfig.Config_Button temp_valueHolder = Helper_GenerateButtonXConfig(i, RemoteControlEnumType.WP4S);

                try
                {
                    using (StreamWriter file = new StreamWriter(configName + "\\" + buttonX_string[i]))
                    {
                        JObject jo = JObject.FromObject(temp_valueHolder);
                        JObject btnObj = (JObject)jo["Btn"];
                        btnObj.Remove("Zones");
                        btnObj.Remove("Chime");
                        btnObj.Remove("Filename");

                        string resultJson = jo.ToString(Newtonsoft.Json.Formatting.None);

                        file.Write(resultJson);
                        file.Close();
                    }
                }

                catch (System.Exception ex)
                {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Could not write file. Original error: " + ex.Message, "Error", PromptAlertWindowButtonEnum.OK);
                }
            }
            //=============================================
            //Create the Led configuration files
            //=============================================
            for (int i = 0; i < ledX_string.Length; i++)
            {

                configurationFileList.Add(ledX_string[i]);
                RepoConfig.Config_Led temp_valueHolder = Helper_GenerateLedXConfig(i, RemoteControlEnumType.WP4S);



                try
                {
                    using (StreamWriter file = new StreamWriter(configName + "\\" + ledX_string[i]))
                    {
                        string resultJson = JsonConvert.SerializeObject(temp_valueHolder);

                        file.Write(resultJson);
                        file.Close();
                    }
                }

                catch (System.Exception ex)
                {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Could not write file. Original error: " + ex.Message, "Error", PromptAlertWindowButtonEnum.OK);
                }


            }
            //=============================================
            //Creates the Version configuration file
            //=============================================
            RepoConfig.Config_Version version_valueHolder = Helper_GenerateVersionConfig(tabItem_index, AccJSONVersion, configVersionNumber, System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString().Remove(5, 2), RepoHandler_Get.RepoGet_external_remoteX_name(tabItem_index), RepoHandler_Get.RepoGet_external_remoteX_serial(tabItem_index), RepoHandler_Get.RepoGet_external_remoteX_app(tabItem_index), RepoHandler_Get.RepoGet_external_remoteX_boot(tabItem_index), RepoHandler_Get.RepoGet_external_remoteX_model(tabItem_index));
            // version.json is written last, as for every model.
            configurationFileList.Add("version.json");

            try
            {
                using (StreamWriter file = new StreamWriter(configName + "\\" + "version.json"))
                {
                    string resultJson = JsonConvert.SerializeObject(version_valueHolder);
                    file.Write(resultJson);
                    file.Close();
                }
            }

            catch (System.Exception ex)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Could not write file. Original error: " + ex.Message, "Error", PromptAlertWindowButtonEnum.OK);
            }
        }
        /// <summary>
        /// Same file set and order as the WP4S method, with WP4M passed to the button and LED
        /// generators.
        /// </summary>
        public void Helper_GenerateWP4M_ConfigurationFiles(int configVersionNumber, String serialNumber)
        {
            //WP4M does not have encoders and does not have backgrounds LEDs
            string[] buttonX_string = { "btn1.json", "btn2.json", "btn3.json", "btn4.json" };
            string[] ledX_string = { "led1.json", "led2.json", "led3.json", "led4.json" };
            string[] versionInfo_string = { "version.json" };

            // Concatenated slave folder path, as in the WP10 and WP4S methods.
            string configName = Path.Combine(new string[] { Helper_ApplicationPathHandler.GET_Path_AppRoamingSlaveFolderPath() + serialNumber });
            System.IO.Directory.CreateDirectory(configName);

            //=============================================
            //Create the Button configuration files & remove undesired JSON properties
            //=============================================
            for (int i = 0; i < buttonX_string.Length; i++)
            {
                configurationFileList.Add(buttonX_string[i]);
                // WP4M tells the shared generator which model's button settings to build for index
                // i.
                RepoConfig.Config_Button temp_valueHolder = Helper_GenerateButtonXConfig(i, RemoteControlEnumType.WP4M);

                try
                {
                    using (StreamWriter file = new StreamWriter(configName + "\\" + buttonX_string[i]))
                    {
                        JObject jo = JObject.FromObject(temp_valueHolder);
                        JObject btnObj = (JObject)jo["Btn"];
                        // Button JSON is trimmed of the same three properties as every other
                        // model's.
                        btnObj.Remove("Zones");
                        btnObj.Remove("Chime");
                        btnObj.Remove("Filename");

                        string resultJson = jo.ToString(Newtonsoft.Json.Formatting.None);

                        file.Write(resultJson);
                        file.Close();
                    }
                }

                catch (System.Exception ex)
                {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Could not write file. Original error: " + ex.Message, "Error", PromptAlertWindowButtonEnum.OK);
                }
            }
            //=============================================
            //Create the Led configuration files
            //=============================================
            for (int i = 0; i < ledX_string.Length; i++)
            {

                configurationFileList.Add(ledX_string[i]);
                RepoConfig.Config_Led temp_valueHolder = Helper_GenerateLedXConfig(i, RemoteControlEnumType.WP4M);



                try
                {
                    using (StreamWriter file = new StreamWriter(configName + "\\" + ledX_string[i]))
                    {
                        // LED objects are written in full.
                        string resultJson = JsonConvert.SerializeObject(temp_valueHolder);

                        file.Write(resultJson);
                        file.Close();
                    }
                }

                catch (System.Exception ex)
                {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Could not write file. Original error: " + ex.Message, "Error", PromptAlertWindowButtonEnum.OK);
                }


            }
            //=============================================
            //Creates the Version configuration file
            //=============================================
            RepoConfig.Config_Version version_valueHolder = Helper_GenerateVersionConfig(tabItem_index, AccJSONVersion, configVersionNumber, System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString().Remove(5, 2), RepoHandler_Get.RepoGet_external_remoteX_name(tabItem_index), RepoHandler_Get.RepoGet_external_remoteX_serial(tabItem_index), RepoHandler_Get.RepoGet_external_remoteX_app(tabItem_index), RepoHandler_Get.RepoGet_external_remoteX_boot(tabItem_index), RepoHandler_Get.RepoGet_external_remoteX_model(tabItem_index));
            // The final version.json for this model; a failure is reported like any other file's.
            configurationFileList.Add("version.json");

            try
            {
                using (StreamWriter file = new StreamWriter(configName + "\\" + "version.json"))
                {
                    string resultJson = JsonConvert.SerializeObject(version_valueHolder);
                    file.Write(resultJson);
                    file.Close();
                }
            }
            

            catch (System.Exception ex)
            {
                // After this alert the method returns normally, so a caller cannot tell from the
                // return whether any file failed.
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Could not write file. Original error: " + ex.Message, "Error", PromptAlertWindowButtonEnum.OK);
            }
        }
    }
}
