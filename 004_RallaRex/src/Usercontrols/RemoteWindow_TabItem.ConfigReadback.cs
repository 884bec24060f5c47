/*
 * Reads the saved configuration files for one wall-panel remote back from disk and pushes them
 * into this tab's controls. Helper_ReadbackRemotesConfigAndUpdateUI first stores the tab's full
 * serial in the active repository's remote entry at tabItem_index. It then picks a remote type
 * from two-letter codes found in tabItem_serialNumberShort and lists the folder named after that
 * short serial under a "slaves" folder. Each file is read as UTF-8 text, turned into a button,
 * LED, encoder or version object by the Helper_AccessoryFunctionHelpers converters, and passed to
 * the matching ReadAndWrite helper with a ref to the target control field. Bluetooth-type remotes
 * instead pass the raw bt.cfg text to their own populate and update helpers. The method sets
 * ActiveRemoteControlType as a side effect, and any exception ends in an alert popup and a false
 * return.
 */
using System;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using RallaRex.Helpers;
using static RallaRex.Repository.RepoConfig;

namespace RallaRex.Usercontrols
{
    public partial class RemoteWindow_TabItem : UserControl
    {
        /// <summary>
        /// Returns true when the readback finishes. That includes the case where the short serial
        /// matches no known code: ActiveRemoteControlType becomes None, no file is read and no
        /// control changes. It returns false only through the catch, after the alert has been
        /// shown. Controls filled before the exception keep their new values, since nothing here
        /// rolls them back.
        /// </summary>
        public Boolean Helper_ReadbackRemotesConfigAndUpdateUI()
        {
            // Sync readback remote configuration

            try
            {
                // Get remote configuration path
                string str_remoteConfigPath = Path.Combine(Helper_ApplicationPathHandler.GET_Path_AppRoamingFolderPath(), "slaves");
                // CreateDirectory does nothing if the folder already exists. It makes only the
                // "slaves" folder and not the per-serial subfolder listed below. If that subfolder
                // is absent, Directory.GetFiles throws DirectoryNotFoundException, which lands in
                // the catch and returns false.
                Directory.CreateDirectory(str_remoteConfigPath);

                // Target behaviour
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.remote[tabItem_index].serial = tabItem_serialNumberFull;

                #region WP4R
                // The branches are tested top to bottom, and the first one whose code appears
                // anywhere in the short serial wins. string.Contains is ordinal and
                // case-sensitive, so "eh" does not match "EH". For example, a short serial holding
                // both "EH" and "GT" is treated as WP4R and never as WP4S. The repository serial
                // above is written before this test, so it is stored even when the None default is
                // taken.
                if (tabItem_serialNumberShort.Contains("EH") || tabItem_serialNumberShort.Contains("FP"))
                {
                    // Remote type
                    ActiveRemoteControlType = RemoteControlEnumType.WP4R;

                    // Get AIO remote config files
                    String[] allfiles = Directory.GetFiles(str_remoteConfigPath + "\\" + tabItem_serialNumberShort + "\\");

                    // WP4R: allfiles holds full paths. The only files that reach a control are
                    // btn1.json to btn4.json, enc.json and version.json. Each pass uses only its
                    // own file's text and its own fresh containers, so the unspecified order
                    // GetFiles returns in does not change which control receives which file.
                    for (int i = 0; i < allfiles.Length; i++)
                    {
                        // FileMode.Open throws if the file was removed between listing and
                        // opening, and that exception goes to the catch. Read access is enough, so
                        // files marked read-only still open.
                        FileStream fs_read = new FileStream(allfiles[i], FileMode.Open, FileAccess.Read);
                        // The text is decoded as UTF-8. This StreamReader constructor still
                        // honours a byte-order mark if the file starts with one.
                        StreamReader str_read = new StreamReader(fs_read, Encoding.UTF8);
                        // Trim strips leading and trailing whitespace, such as a final newline,
                        // before the text reaches a converter. An empty file becomes an empty
                        // string.
                        string fileInfo = str_read.ReadToEnd().Trim();
                        // The reader is closed before the stream it wraps. The whole file is
                        // already held in fileInfo, so nothing later needs either handle.
                        str_read.Close();
                        fs_read.Close();

                        // Initialise containers
                        Config_Button btn = new Config_Button();
                        // Fresh containers are built for every file, so values from one file never
                        // carry into the next. A container whose file type does not match keeps
                        // these empty inner objects instead of staying null.
                        btn.Btn = new Config_ButtonX();

                        Config_Led led = new Config_Led();
                        led.Led = new Config_LedX();

                        Config_Encoder enc = new Config_Encoder();
                        enc.Encoder = new Config_EncoderX();

                        // Config_Version is created without an inner object, unlike the three
                        // containers above.
                        Config_Version vrs= new Config_Version();

                        // Decode contents to the object containers
                        if (!(allfiles[i].Contains("btnenc.json")))
                        {
                            // These tests run on the file name only, not the full path, and the
                            // "btn" test must stay before "enc".
                            if (Path.GetFileName(allfiles[i]).Contains("btn"))
                            {
                                // btnenc.json never gets here because the guard above rejects it.
                                // Its name contains both "btn" and "enc", and its full name also
                                // contains "enc.json", so without the guard the rotary test below
                                // would pick it up.
                                btn = Helper_AccessoryFunctionHelpers.Helper_Button_ConvertJSONStringToObject(fileInfo);
                            }
                            else if (Path.GetFileName(allfiles[i]).Contains("led"))
                            {
                                // Reached by any name that contains "led" but not "btn", for
                                // example led1.json.
                                led = Helper_AccessoryFunctionHelpers.Helper_Led_ConvertJSONStringToObject(fileInfo);
                            }
                            else if (Path.GetFileName(allfiles[i]).Contains("enc"))
                            {
                                // Reached only when the name holds "enc" but neither "btn" nor
                                // "led", as with enc.json. The same file then matches the enc.json
                                // test in the UI chain.
                                enc = Helper_AccessoryFunctionHelpers.Helper_Encoder_ConvertJSONStringToObject(fileInfo);
                            }
                            else if (Path.GetFileName(allfiles[i]).Contains("version"))
                            {
                                // version.json falls through to this last test because its name
                                // contains none of "btn", "led" or "enc".
                                vrs = Helper_AccessoryFunctionHelpers.Helper_Version_ConvertJSONStringToObject(fileInfo);
                            }

                            // Update User Interface
                            if (allfiles[i].Contains("btn1.json"))
                            {
                                // The UI tests run on the full path and look for whole file names,
                                // so each of btn1.json to btn4.json lands on one fixed button
                                // field. The field is passed by ref, so the helper can read or
                                // replace that field itself.
                                Helper_Button_ReadAndWriteConfigurationToUI(btn, ref this.menu_remote_4ButtonsWithVol_button1);
                            }
                            else if (allfiles[i].Contains("btn2.json"))
                            {
                                Helper_Button_ReadAndWriteConfigurationToUI(btn, ref this.menu_remote_4ButtonsWithVol_button2);
                            }
                            else if (allfiles[i].Contains("btn3.json"))
                            {
                                Helper_Button_ReadAndWriteConfigurationToUI(btn, ref this.menu_remote_4ButtonsWithVol_button3);
                            }
                            else if (allfiles[i].Contains("btn4.json"))
                            {
                                // Last button case for this four-button layout. Reached only after
                                // btn1.json, btn2.json and btn3.json have failed.
                                Helper_Button_ReadAndWriteConfigurationToUI(btn, ref this.menu_remote_4ButtonsWithVol_button4);
                            }
                            else if (!(allfiles[i].Contains("btnenc.json")))
                            {
                                // Only enc.json and version.json are handled once the four button
                                // names have been ruled out.
                                if (allfiles[i].Contains("enc.json"))
                                {
                                    // The encoder object decoded from this same enc.json file goes
                                    // to this remote's rotary field.
                                    Helper_Encoder_ReadAndWriteConfigurationToUI(enc, ref this.menu_remote_4ButtonsWithVol_rotary);
                                }
                                else if (allfiles[i].Contains("version.json"))
                                {
                                    // Version data is not tied to a control field, so the helper
                                    // takes only the decoded object.
                                    Helper_Version_ReadAndWriteConfigurationToUI(vrs);
                                }
                            }                      
                        }
                    }
                }
                #endregion

                #region WP10
                else if (tabItem_serialNumberShort.Contains("EJ") || tabItem_serialNumberShort.Contains("FN"))
                {
                    // Remote type
                    ActiveRemoteControlType = RemoteControlEnumType.WP10;

                    // Get AIO remote config files
                    String[] allfiles = Directory.GetFiles(str_remoteConfigPath + "\\" + tabItem_serialNumberShort);

                    // WP10: ten button fields and version.json, with no encoder case in the UI
                    // chain. The btnenc.json guard is kept around both chains here, as in WP4R.
                    for (int i = 0; i < allfiles.Length; i++)
                    {
                        // Same read sequence as the other branches: open read-only, read the whole
                        // file as UTF-8, then trim.
                        FileStream fs_read = new FileStream(allfiles[i], FileMode.Open, FileAccess.Read);
                        StreamReader str_read = new StreamReader(fs_read, Encoding.UTF8);
                        string fileInfo = str_read.ReadToEnd().Trim();
                        str_read.Close();
                        fs_read.Close();

                        // Initialise containers
                        Config_Button btn = new Config_Button();
                        btn.Btn = new Config_ButtonX();

                        Config_Led led = new Config_Led();
                        led.Led = new Config_LedX();

                        Config_Encoder enc = new Config_Encoder();
                        enc.Encoder = new Config_EncoderX();

                        Config_Version vrs = new Config_Version();

                        // Decode contents to the object containers
                        if (!(allfiles[i].Contains("btnenc.json")))
                        {
                            // A name like btn10.json contains "btn" and is decoded as a button
                            // here, like btn1.json to btn9.json.
                            if (Path.GetFileName(allfiles[i]).Contains("btn"))
                            {
                                btn = Helper_AccessoryFunctionHelpers.Helper_Button_ConvertJSONStringToObject(fileInfo);
                            }
                            else if (Path.GetFileName(allfiles[i]).Contains("led"))
                            {
                                led = Helper_AccessoryFunctionHelpers.Helper_Led_ConvertJSONStringToObject(fileInfo);
                            }
                            else if (Path.GetFileName(allfiles[i]).Contains("enc"))
                            {
                                enc = Helper_AccessoryFunctionHelpers.Helper_Encoder_ConvertJSONStringToObject(fileInfo);
                            }
                            else if (Path.GetFileName(allfiles[i]).Contains("version"))
                            {
                                vrs = Helper_AccessoryFunctionHelpers.Helper_Version_ConvertJSONStringToObject(fileInfo);
                            }

                            // Update User Interface
                            if (allfiles[i].Contains("btn1.json"))
                            {
                                // btn1.json is tested first, yet btn10.json does not contain the
                                // substring "btn1.json" because the 0 sits between "btn1" and
                                // ".json". Button 10 is therefore not sent to button 1 and reaches
                                // its own test further down.
                                Helper_Button_ReadAndWriteConfigurationToUI(btn, ref this.menu_remote_10Buttons_button1);
                            }
                            else if (allfiles[i].Contains("btn2.json"))
                            {
                                Helper_Button_ReadAndWriteConfigurationToUI(btn, ref this.menu_remote_10Buttons_button2);
                            }
                            else if (allfiles[i].Contains("btn3.json"))
                            {
                                Helper_Button_ReadAndWriteConfigurationToUI(btn, ref this.menu_remote_10Buttons_button3);
                            }
                            else if (allfiles[i].Contains("btn4.json"))
                            {
                                Helper_Button_ReadAndWriteConfigurationToUI(btn, ref this.menu_remote_10Buttons_button4);
                            }
                            else if (allfiles[i].Contains("btn5.json"))
                            {
                                Helper_Button_ReadAndWriteConfigurationToUI(btn, ref this.menu_remote_10Buttons_button5);
                            }
                            else if (allfiles[i].Contains("btn6.json"))
                            {
                                Helper_Button_ReadAndWriteConfigurationToUI(btn, ref this.menu_remote_10Buttons_button6);
                            }
                            else if (allfiles[i].Contains("btn7.json"))
                            {
                                Helper_Button_ReadAndWriteConfigurationToUI(btn, ref this.menu_remote_10Buttons_button7);
                            }
                            else if (allfiles[i].Contains("btn8.json"))
                            {
                                Helper_Button_ReadAndWriteConfigurationToUI(btn, ref this.menu_remote_10Buttons_button8);
                            }
                            else if (allfiles[i].Contains("btn9.json"))
                            {
                                Helper_Button_ReadAndWriteConfigurationToUI(btn, ref this.menu_remote_10Buttons_button9);
                            }
                            else if (allfiles[i].Contains("btn10.json"))
                            {
                                // Reached only by btn10.json, after btn1.json to btn9.json have
                                // all failed.
                                Helper_Button_ReadAndWriteConfigurationToUI(btn, ref this.menu_remote_10Buttons_button10);
                            }
                            else if (allfiles[i].Contains("version.json"))
                            {
                                // Here version.json sits in the same else-if chain as the button
                                // names, with no separate inner chain.
                                Helper_Version_ReadAndWriteConfigurationToUI(vrs);
                            }
                        }
                    }
                }
                #endregion

                #region WPVOL
                else if (tabItem_serialNumberShort.Contains("FM") || tabItem_serialNumberShort.Contains("FQ"))
                {
                    // Remote type
                    ActiveRemoteControlType = RemoteControlEnumType.WPVOL;

                    // Get AIO remote config files
                    String[] allfiles = Directory.GetFiles(str_remoteConfigPath + "\\" + tabItem_serialNumberShort);

                    // WPVOL: only two files reach the UI. enc.json goes to
                    // menu_remote_VolRotary_rotary, and version.json goes to the version helper.
                    for (int i = 0; i < allfiles.Length; i++)
                    {
                        FileStream fs_read = new FileStream(allfiles[i], FileMode.Open, FileAccess.Read);
                        StreamReader str_read = new StreamReader(fs_read, Encoding.UTF8);
                        string fileInfo = str_read.ReadToEnd().Trim();
                        str_read.Close();
                        fs_read.Close();

                        // Initialise containers
                        Config_Button btn = new Config_Button();
                        btn.Btn = new Config_ButtonX();

                        Config_Led led = new Config_Led();
                        led.Led = new Config_LedX();

                        Config_Encoder enc = new Config_Encoder();
                        enc.Encoder = new Config_EncoderX();

                        Config_Version vrs = new Config_Version();

                        // Decode contents to the object containers
                        if (!(allfiles[i].Contains("btnenc.json")))
                        {
                            // The decode order is the same as in WP4R: btn, then led, then enc,
                            // then version. This keeps any btn file from being read as an encoder.
                            if (Path.GetFileName(allfiles[i]).Contains("btn"))
                            {
                                btn = Helper_AccessoryFunctionHelpers.Helper_Button_ConvertJSONStringToObject(fileInfo);
                            }
                            else if (Path.GetFileName(allfiles[i]).Contains("led"))
                            {
                                led = Helper_AccessoryFunctionHelpers.Helper_Led_ConvertJSONStringToObject(fileInfo);
                            }
                            else if (Path.GetFileName(allfiles[i]).Contains("enc"))
                            {
                                enc = Helper_AccessoryFunctionHelpers.Helper_Encoder_ConvertJSONStringToObject(fileInfo);
                            }
                            else if (Path.GetFileName(allfiles[i]).Contains("version"))
                            {
                                vrs = Helper_AccessoryFunctionHelpers.Helper_Version_ConvertJSONStringToObject(fileInfo);
                            }

                            // Update User Interface
                            if (allfiles[i].Contains("enc.json"))
                            {
                                // btnenc.json would also match this enc.json test on its full
                                // path. The outer guard excludes it before this point, so only a
                                // plain enc.json fills the rotary.
                                Helper_Encoder_ReadAndWriteConfigurationToUI(enc, ref this.menu_remote_VolRotary_rotary);
                            }
                            else if (allfiles[i].Contains("version.json"))
                            {
                                // version.json is the only other file that updates anything in
                                // this branch.
                                Helper_Version_ReadAndWriteConfigurationToUI(vrs);
                            }
                        }
                    }
                }
                #endregion
                #region WPBT
                else if (tabItem_serialNumberShort.Contains("EW") || tabItem_serialNumberShort.Contains("FR"))
                {
                    // Remote type
                    ActiveRemoteControlType = RemoteControlEnumType.WPBT;

                    // Get AIO remote config files
                    String[] allfiles = Directory.GetFiles(str_remoteConfigPath + "\\" + tabItem_serialNumberShort + "\\");

                    // WPBT: only version data goes through a JSON converter, and bt.cfg is handed
                    // on as trimmed raw text. No button, LED or encoder containers are built in
                    // this branch.
                    for (int i = 0; i < allfiles.Length; i++)
                    {
                        FileStream fs_read = new FileStream(allfiles[i], FileMode.Open, FileAccess.Read);
                        StreamReader str_read = new StreamReader(fs_read, Encoding.UTF8);
                        string fileInfo = str_read.ReadToEnd().Trim();
                        str_read.Close();
                        fs_read.Close();

                        // Initialise containers
                        Config_Version vrs = new Config_Version();

                        // Decode contents to the object containers
                        if (Path.GetFileName(allfiles[i]).Contains("version"))
                        {
                            // Decoded whenever the file name contains "version". The object is
                            // shown only if the full path also contains "version.json", which the
                            // chain below checks.
                            vrs = Helper_AccessoryFunctionHelpers.Helper_Version_ConvertJSONStringToObject(fileInfo);
                        }

                        // Matched on the full path with Contains, so any name ending in "bt.cfg"
                        // counts. For example, mybt.cfg would be treated the same way.
                        if (allfiles[i].Contains("bt.cfg"))
                        {
                            // The whole trimmed text is passed as is. No JSON converter runs on
                            // the Bluetooth configuration in this method.
                            Helper_Remote_ReadBackWPBTConfigAndPopulateUI(fileInfo);
                            // Runs after every bt.cfg readback, straight after the populate call,
                            // so the two always run as a pair and in this order.
                            Helper_WPBT_UpdateUIElement();
                        }
                        else if (allfiles[i].Contains("version.json"))
                        {      
                            // Version readback for WPBT follows the same path as in the JSON-based
                            // branches.
                            Helper_Version_ReadAndWriteConfigurationToUI(vrs);
                        }
                    }
                }

                #endregion
                #region WP4S
                else if (tabItem_serialNumberShort.Contains("GT") || tabItem_serialNumberShort.Contains("GU"))
                {
                    // Remote type
                    ActiveRemoteControlType = RemoteControlEnumType.WP4S;

                    // Get AIO remote config files
                    String[] allfiles = Directory.GetFiles(str_remoteConfigPath + "\\" + tabItem_serialNumberShort);

                    // WP4S: four buttons and version, with no encoder and no btnenc.json guard. A
                    // btnenc.json file here would be decoded as a button, because its name
                    // contains "btn", and would then match none of the UI tests.
                    for (int i = 0; i < allfiles.Length; i++)
                    {
                        FileStream fs_read = new FileStream(allfiles[i], FileMode.Open, FileAccess.Read);
                        StreamReader str_read = new StreamReader(fs_read, Encoding.UTF8);
                        string fileInfo = str_read.ReadToEnd().Trim();
                        str_read.Close();
                        fs_read.Close();

                        // Initialise containers
                        Config_Button btn = new Config_Button();
                        btn.Btn = new Config_ButtonX();

                        Config_Led led = new Config_Led();
                        led.Led = new Config_LedX();

                        Config_Version vrs = new Config_Version();

                        // Decode contents to the object containers
                        if (Path.GetFileName(allfiles[i]).Contains("btn"))
                        {
                            // Decode order is btn, then led, then version. There is no enc case,
                            // so a file like enc.json is read but skipped by both chains.
                            btn = Helper_AccessoryFunctionHelpers.Helper_Button_ConvertJSONStringToObject(fileInfo);
                        }
                        else if (Path.GetFileName(allfiles[i]).Contains("led"))
                        {
                            led = Helper_AccessoryFunctionHelpers.Helper_Led_ConvertJSONStringToObject(fileInfo);
                        }
                        else if (Path.GetFileName(allfiles[i]).Contains("version"))
                        {
                            vrs = Helper_AccessoryFunctionHelpers.Helper_Version_ConvertJSONStringToObject(fileInfo);
                        }

                        // Update User Interface
                        if (allfiles[i].Contains("btn1.json"))
                        {
                            // The WP4S fields are separate from the WP4R, WP4S_EU and WP4M ones,
                            // so each remote type fills only its own set of four buttons.
                            Helper_Button_ReadAndWriteConfigurationToUI(btn, ref this.menu_remote_4Buttons_button1_WP4S);
                        }
                        else if (allfiles[i].Contains("btn2.json"))
                        {
                            Helper_Button_ReadAndWriteConfigurationToUI(btn, ref this.menu_remote_4Buttons_button2_WP4S);
                        }
                        else if (allfiles[i].Contains("btn3.json"))
                        {
                            Helper_Button_ReadAndWriteConfigurationToUI(btn, ref this.menu_remote_4Buttons_button3_WP4S);
                        }
                        else if (allfiles[i].Contains("btn4.json"))
                        {
                            Helper_Button_ReadAndWriteConfigurationToUI(btn, ref this.menu_remote_4Buttons_button4_WP4S);
                        }
                        else if (allfiles[i].Contains("version.json"))
                        {
                            // version.json is the last name tested. A file matching none of these
                            // names is read but updates nothing.
                            Helper_Version_ReadAndWriteConfigurationToUI(vrs);
                        }
                    }
                }
                #endregion
                #region WP4S_EU
                else if (tabItem_serialNumberShort.Contains("GR") || tabItem_serialNumberShort.Contains("GS"))
                {
                    // Remote type
                    ActiveRemoteControlType = RemoteControlEnumType.WP4S_EU;

                    // Get AIO remote config files
                    String[] allfiles = Directory.GetFiles(str_remoteConfigPath + "\\" + tabItem_serialNumberShort);

                    // WP4S_EU, chosen for the GR or GS codes, mirrors WP4S step for step but
                    // targets the _WP4S_EU button fields.
                    for (int i = 0; i < allfiles.Length; i++)
                    {
                        FileStream fs_read = new FileStream(allfiles[i], FileMode.Open, FileAccess.Read);
                        StreamReader str_read = new StreamReader(fs_read, Encoding.UTF8);
                        string fileInfo = str_read.ReadToEnd().Trim();
                        str_read.Close();
                        fs_read.Close();

                        // Initialise containers
                        Config_Button btn = new Config_Button();
                        btn.Btn = new Config_ButtonX();

                        Config_Led led = new Config_Led();
                        led.Led = new Config_LedX();

                        Config_Version vrs = new Config_Version();

                        // Decode contents to the object containers
                        if (Path.GetFileName(allfiles[i]).Contains("btn"))
                        {
                            // Same name-based decode as WP4S: btn first, then led, then version,
                            // with no encoder case.
                            btn = Helper_AccessoryFunctionHelpers.Helper_Button_ConvertJSONStringToObject(fileInfo);
                        }
                        else if (Path.GetFileName(allfiles[i]).Contains("led"))
                        {
                            led = Helper_AccessoryFunctionHelpers.Helper_Led_ConvertJSONStringToObject(fileInfo);
                        }
                        else if (Path.GetFileName(allfiles[i]).Contains("version"))
                        {
                            vrs = Helper_AccessoryFunctionHelpers.Helper_Version_ConvertJSONStringToObject(fileInfo);
                        }

                        // Update User Interface
                        if (allfiles[i].Contains("btn1.json"))
                        {
                            // btn1.json to btn4.json map one-to-one onto the four _WP4S_EU fields.
                            Helper_Button_ReadAndWriteConfigurationToUI(btn, ref this.menu_remote_4Buttons_button1_WP4S_EU);
                        }
                        else if (allfiles[i].Contains("btn2.json"))
                        {
                            Helper_Button_ReadAndWriteConfigurationToUI(btn, ref this.menu_remote_4Buttons_button2_WP4S_EU);
                        }
                        else if (allfiles[i].Contains("btn3.json"))
                        {
                            Helper_Button_ReadAndWriteConfigurationToUI(btn, ref this.menu_remote_4Buttons_button3_WP4S_EU);
                        }
                        else if (allfiles[i].Contains("btn4.json"))
                        {
                            Helper_Button_ReadAndWriteConfigurationToUI(btn, ref this.menu_remote_4Buttons_button4_WP4S_EU);
                        }
                        else if (allfiles[i].Contains("version.json"))
                        {
                            // Version readback, as in the other branches.
                            Helper_Version_ReadAndWriteConfigurationToUI(vrs);
                        }
                    }
                }
                #endregion
                #region WP4M
                else if (tabItem_serialNumberShort.Contains("HB") || tabItem_serialNumberShort.Contains("HC"))
                {
                    // Remote type
                    ActiveRemoteControlType = RemoteControlEnumType.WP4M;

                    // Get AIO remote config files
                    String[] allfiles = Directory.GetFiles(str_remoteConfigPath + "\\" + tabItem_serialNumberShort);

                    // WP4M, chosen for HB or HC, uses the same four-button plus version handling
                    // as WP4S, writing to its own _WP4M fields.
                    for (int i = 0; i < allfiles.Length; i++)
                    {
                        FileStream fs_read = new FileStream(allfiles[i], FileMode.Open, FileAccess.Read);
                        StreamReader str_read = new StreamReader(fs_read, Encoding.UTF8);
                        string fileInfo = str_read.ReadToEnd().Trim();
                        str_read.Close();
                        fs_read.Close();

                        // Initialise containers
                        Config_Button btn = new Config_Button();
                        btn.Btn = new Config_ButtonX();

                        Config_Led led = new Config_Led();
                        led.Led = new Config_LedX();

                        Config_Version vrs = new Config_Version();

                        // Decode contents to the object containers
                        if (Path.GetFileName(allfiles[i]).Contains("btn"))
                        {
                            btn = Helper_AccessoryFunctionHelpers.Helper_Button_ConvertJSONStringToObject(fileInfo);
                        }
                        else if (Path.GetFileName(allfiles[i]).Contains("led"))
                        {
                            led = Helper_AccessoryFunctionHelpers.Helper_Led_ConvertJSONStringToObject(fileInfo);
                        }
                        else if (Path.GetFileName(allfiles[i]).Contains("version"))
                        {
                            vrs = Helper_AccessoryFunctionHelpers.Helper_Version_ConvertJSONStringToObject(fileInfo);
                        }

                        // Update User Interface
                        if (allfiles[i].Contains("btn1.json"))
                        {
                            // The _WP4M fields receive btn1.json to btn4.json, in that order of
                            // testing.
                            Helper_Button_ReadAndWriteConfigurationToUI(btn, ref this.menu_remote_4Buttons_button1_WP4M);
                        }
                        else if (allfiles[i].Contains("btn2.json"))
                        {
                            Helper_Button_ReadAndWriteConfigurationToUI(btn, ref this.menu_remote_4Buttons_button2_WP4M);
                        }
                        else if (allfiles[i].Contains("btn3.json"))
                        {
                            Helper_Button_ReadAndWriteConfigurationToUI(btn, ref this.menu_remote_4Buttons_button3_WP4M);
                        }
                        else if (allfiles[i].Contains("btn4.json"))
                        {
                            Helper_Button_ReadAndWriteConfigurationToUI(btn, ref this.menu_remote_4Buttons_button4_WP4M);
                        }
                        else if (allfiles[i].Contains("version.json"))
                        {
                            Helper_Version_ReadAndWriteConfigurationToUI(vrs);
                        }
                    }
                }
                #endregion
                #region WP4M_EU
                else if (tabItem_serialNumberShort.Contains("HD") || tabItem_serialNumberShort.Contains("HE"))
                {
                    // Remote type
                    ActiveRemoteControlType = RemoteControlEnumType.WP4M_EU;

                    // Get AIO remote config files
                    String[] allfiles = Directory.GetFiles(str_remoteConfigPath + "\\" + tabItem_serialNumberShort);

                    // WP4M_EU, chosen for HD or HE, repeats the WP4M handling with the _WP4M_EU
                    // fields.
                    for (int i = 0; i < allfiles.Length; i++)
                    {
                        FileStream fs_read = new FileStream(allfiles[i], FileMode.Open, FileAccess.Read);
                        StreamReader str_read = new StreamReader(fs_read, Encoding.UTF8);
                        string fileInfo = str_read.ReadToEnd().Trim();
                        str_read.Close();
                        fs_read.Close();

                        // Initialise containers
                        Config_Button btn = new Config_Button();
                        btn.Btn = new Config_ButtonX();

                        Config_Led led = new Config_Led();
                        led.Led = new Config_LedX();

                        Config_Version vrs = new Config_Version();

                        // Decode contents to the object containers
                        if (Path.GetFileName(allfiles[i]).Contains("btn"))
                        {
                            btn = Helper_AccessoryFunctionHelpers.Helper_Button_ConvertJSONStringToObject(fileInfo);
                        }
                        else if (Path.GetFileName(allfiles[i]).Contains("led"))
                        {
                            led = Helper_AccessoryFunctionHelpers.Helper_Led_ConvertJSONStringToObject(fileInfo);
                        }
                        else if (Path.GetFileName(allfiles[i]).Contains("version"))
                        {
                            vrs = Helper_AccessoryFunctionHelpers.Helper_Version_ConvertJSONStringToObject(fileInfo);
                        }

                        // Update User Interface
                        if (allfiles[i].Contains("btn1.json"))
                        {
                            // Each of btn1.json to btn4.json fills its own _WP4M_EU button field.
                            Helper_Button_ReadAndWriteConfigurationToUI(btn, ref this.menu_remote_4Buttons_button1_WP4M_EU);
                        }
                        else if (allfiles[i].Contains("btn2.json"))
                        {
                            Helper_Button_ReadAndWriteConfigurationToUI(btn, ref this.menu_remote_4Buttons_button2_WP4M_EU);
                        }
                        else if (allfiles[i].Contains("btn3.json"))
                        {
                            Helper_Button_ReadAndWriteConfigurationToUI(btn, ref this.menu_remote_4Buttons_button3_WP4M_EU);
                        }
                        else if (allfiles[i].Contains("btn4.json"))
                        {
                            Helper_Button_ReadAndWriteConfigurationToUI(btn, ref this.menu_remote_4Buttons_button4_WP4M_EU);
                        }
                        else if (allfiles[i].Contains("version.json"))
                        {
                            Helper_Version_ReadAndWriteConfigurationToUI(vrs);
                        }
                    }
                }
                #endregion
                #region WP4R_EU
                else if (tabItem_serialNumberShort.Contains("GJ") || tabItem_serialNumberShort.Contains("GH"))
                {
                    // Remote type
                    ActiveRemoteControlType = RemoteControlEnumType.WP4R_EU;

                    // Get AIO remote config files
                    String[] allfiles = Directory.GetFiles(str_remoteConfigPath + "\\" + tabItem_serialNumberShort + "\\");

                    // WP4R_EU, chosen for GJ or GH, keeps the WP4R layout on the _WP4R_EU fields:
                    // the btnenc.json guard, four buttons, one rotary and version.
                    for (int i = 0; i < allfiles.Length; i++)
                    {
                        FileStream fs_read = new FileStream(allfiles[i], FileMode.Open, FileAccess.Read);
                        StreamReader str_read = new StreamReader(fs_read, Encoding.UTF8);
                        string fileInfo = str_read.ReadToEnd().Trim();
                        str_read.Close();
                        fs_read.Close();

                        // Initialise containers
                        Config_Button btn = new Config_Button();
                        btn.Btn = new Config_ButtonX();

                        Config_Led led = new Config_Led();
                        led.Led = new Config_LedX();

                        Config_Encoder enc = new Config_Encoder();
                        enc.Encoder= new Config_EncoderX();

                        Config_Version vrs = new Config_Version();

                        // Decode contents to the object containers
                        if (!(allfiles[i].Contains("btnenc.json")))
                        {
                            // Name-based decode in the same order as WP4R, so btnenc-style names
                            // cannot reach the encoder converter even without the guard.
                            if (Path.GetFileName(allfiles[i]).Contains("btn"))
                            {
                                btn = Helper_AccessoryFunctionHelpers.Helper_Button_ConvertJSONStringToObject(fileInfo);
                            }
                            else if (Path.GetFileName(allfiles[i]).Contains("led"))
                            {
                                led = Helper_AccessoryFunctionHelpers.Helper_Led_ConvertJSONStringToObject(fileInfo);
                            }
                            else if (Path.GetFileName(allfiles[i]).Contains("enc"))
                            {
                                enc = Helper_AccessoryFunctionHelpers.Helper_Encoder_ConvertJSONStringToObject(fileInfo);
                            }
                            else if (Path.GetFileName(allfiles[i]).Contains("version"))
                            {
                                vrs = Helper_AccessoryFunctionHelpers.Helper_Version_ConvertJSONStringToObject(fileInfo);
                            }

                            // Update User Interface
                            if (allfiles[i].Contains("btn1.json"))
                            {
                                // Button fields for this branch carry the _WP4R_EU suffix. The
                                // file name tests match the WP4R branch.
                                Helper_Button_ReadAndWriteConfigurationToUI(btn, ref this.menu_remote_4ButtonsWithVol_button1_WP4R_EU);
                            }
                            else if (allfiles[i].Contains("btn2.json"))
                            {
                                Helper_Button_ReadAndWriteConfigurationToUI(btn, ref this.menu_remote_4ButtonsWithVol_button2_WP4R_EU);
                            }
                            else if (allfiles[i].Contains("btn3.json"))
                            {
                                Helper_Button_ReadAndWriteConfigurationToUI(btn, ref this.menu_remote_4ButtonsWithVol_button3_WP4R_EU);
                            }
                            else if (allfiles[i].Contains("btn4.json"))
                            {
                                Helper_Button_ReadAndWriteConfigurationToUI(btn, ref this.menu_remote_4ButtonsWithVol_button4_WP4R_EU);
                            }
                            else if (!(allfiles[i].Contains("btn5.json")) && !(allfiles[i].Contains("btnenc.json")))
                            {
                                // This inner chain is reached by names other than btn1.json to
                                // btn4.json, with btn5.json and btnenc.json ruled out first.
                                // btn5.json is decoded as a button above but is sent to no field.
                                if (allfiles[i].Contains("enc.json"))
                                {
                                    // The rotary field for WP4R_EU receives the encoder decoded
                                    // from enc.json.
                                    Helper_Encoder_ReadAndWriteConfigurationToUI(enc, ref this.menu_remote_4ButtonsWithVol_rotary_WP4R_EU);
                                }
                                else if (allfiles[i].Contains("version.json"))
                                {
                                    // version.json update for WP4R_EU.
                                    Helper_Version_ReadAndWriteConfigurationToUI(vrs);
                                }
                            }
                        }
                    }
                }
                #endregion
                #region WPVOL_EU
                else if (tabItem_serialNumberShort.Contains("GL") || tabItem_serialNumberShort.Contains("GK"))
                {
                    // Remote type
                    ActiveRemoteControlType = RemoteControlEnumType.WPVOL_EU;

                    // Get AIO remote config files
                    String[] allfiles = Directory.GetFiles(str_remoteConfigPath + "\\" + tabItem_serialNumberShort + "\\");

                    // WPVOL_EU, chosen for GL or GK, is the WPVOL handling with the _WPVOL_EU
                    // rotary field.
                    for (int i = 0; i < allfiles.Length; i++)
                    {
                        FileStream fs_read = new FileStream(allfiles[i], FileMode.Open, FileAccess.Read);
                        StreamReader str_read = new StreamReader(fs_read, Encoding.UTF8);
                        string fileInfo = str_read.ReadToEnd().Trim();
                        str_read.Close();
                        fs_read.Close();

                        // Initialise containers
                        Config_Button btn = new Config_Button();
                        btn.Btn = new Config_ButtonX();

                        Config_Led led = new Config_Led();
                        led.Led = new Config_LedX();

                        Config_Encoder enc = new Config_Encoder();
                        enc.Encoder = new Config_EncoderX();

                        Config_Version vrs = new Config_Version();

                        // Decode contents to the object containers
                        if (!(allfiles[i].Contains("btnenc.json")))
                        {
                            // The btnenc.json guard above keeps a combined button and encoder file
                            // out of both chains in this branch too.
                            if (Path.GetFileName(allfiles[i]).Contains("btn"))
                            {
                                btn = Helper_AccessoryFunctionHelpers.Helper_Button_ConvertJSONStringToObject(fileInfo);
                            }
                            else if (Path.GetFileName(allfiles[i]).Contains("led"))
                            {
                                led = Helper_AccessoryFunctionHelpers.Helper_Led_ConvertJSONStringToObject(fileInfo);
                            }
                            else if (Path.GetFileName(allfiles[i]).Contains("enc"))
                            {
                                enc = Helper_AccessoryFunctionHelpers.Helper_Encoder_ConvertJSONStringToObject(fileInfo);
                            }
                            else if (Path.GetFileName(allfiles[i]).Contains("version"))
                            {
                                vrs = Helper_AccessoryFunctionHelpers.Helper_Version_ConvertJSONStringToObject(fileInfo);
                            }

                            // Update User Interface
                            if (allfiles[i].Contains("enc.json"))
                            {
                                // Only a plain enc.json reaches the _WPVOL_EU rotary field.
                                Helper_Encoder_ReadAndWriteConfigurationToUI(enc, ref this.menu_remote_VolRotary_rotary_WPVOL_EU);
                            }
                            else if (allfiles[i].Contains("version.json"))
                            {
                                Helper_Version_ReadAndWriteConfigurationToUI(vrs);
                            }
                        }
                    }
                }
                #endregion
                #region WPBT_EU
                else if (tabItem_serialNumberShort.Contains("GN") || tabItem_serialNumberShort.Contains("GM"))
                {
                    // Remote type
                    ActiveRemoteControlType = RemoteControlEnumType.WPBT_EU;

                    // Get AIO remote config files
                    String[] allfiles = Directory.GetFiles(str_remoteConfigPath + "\\" + tabItem_serialNumberShort + "\\");

                    // WPBT_EU, chosen for GN or GM, mirrors WPBT but calls the _EU populate and
                    // update helpers for bt.cfg.
                    for (int i = 0; i < allfiles.Length; i++)
                    {
                        FileStream fs_read = new FileStream(allfiles[i], FileMode.Open, FileAccess.Read);
                        StreamReader str_read = new StreamReader(fs_read, Encoding.UTF8);
                        string fileInfo = str_read.ReadToEnd().Trim();
                        str_read.Close();
                        fs_read.Close();

                        // Initialise containers
                        Config_Version vrs = new Config_Version();

                        // Decode contents to the object containers
                        if (Path.GetFileName(allfiles[i]).Contains("version"))
                        {
                            vrs = Helper_AccessoryFunctionHelpers.Helper_Version_ConvertJSONStringToObject(fileInfo);
                        }

                        if (allfiles[i].Contains("bt.cfg"))
                        {
                            // The trimmed raw bt.cfg text goes to the EU populate helper
                            // unchanged.
                            Helper_Remote_ReadBackWPBT_EU_ConfigAndPopulateUI(fileInfo);
                            // Runs right after the EU populate call on every bt.cfg, matching the
                            // order used in WPBT.
                            Helper_WPBT_EU_UpdateUIElement();
                        }
                        else if (allfiles[i].Contains("version.json"))
                        {
                            Helper_Version_ReadAndWriteConfigurationToUI(vrs);
                        }
                    }
                }

                #endregion

                // Default behaviour
                else
                {
                    // Remote type
                    ActiveRemoteControlType = RemoteControlEnumType.None;
                }
            }
            catch (Exception ex)
            {
                // Only ex.Message is shown, without the stack trace. The alert is raised here, so
                // callers see only the false return and need not show their own message.
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to readback wallpanels configurations. Error is " + ex.Message.ToString(), "Error", PromptAlertWindowButtonEnum.OK);
                return false;
            }
            // Reached after any branch, including the None default that reads no files.
            return true;
        }
    }
}
