/*
 * Formats array settings as text, sends a firmware disk image to the device over serial XMODEM or
 * HTTP, and refreshes the main window and its open sub windows from device data. Firmware
 * selection picks an image from the reply to a "dev" command or from a file dialog. Both upload
 * paths read the header length from bytes 4 to 7 and reject an image whose header text can't be
 * parsed into name=value pairs. After a good serial transfer the device is reset, reconnected,
 * logged into again and given a factory-mode save. The two refresh methods clear the
 * developer-window print flag while they read from the device and detach the main window's
 * handlers while they redraw.
 */
namespace RallaRex
{
    using Helpers;
    using System;
    using System.Globalization;
    using System.IO;
    using System.IO.Compression;
    using System.Linq;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Threading.Tasks;
    using System.Windows;
    using System.Windows.Controls;

    public partial class MainWindow : Window
    {
        // Helper
        public String Helper_GetStringFormatFromArrayObjectAndMapper(Object value, Helper_GetStringFormatFromArrayObject_ElementSelect_Enum elementSelect)
        {
            // Turns an array setting into text. FirstElement or SecondElement gives one item,
            // BothElement gives the whole array in brackets, and any other selector gives an empty
            // string. The item index is the selector's integer value minus one. value must be
            // non-null because GetType is called on it. An array type other than bool, string, int
            // or float shows an error popup and returns the empty string.
            Type typeOfTheObject = value.GetType();
            String outputString = "";

            if ((elementSelect == Helper_GetStringFormatFromArrayObject_ElementSelect_Enum.FirstElement) || (elementSelect == Helper_GetStringFormatFromArrayObject_ElementSelect_Enum.SecondElement))
            {
                if (typeof(Boolean[]).IsAssignableFrom(typeOfTheObject))
                {
                    // Boolean.ToString gives "True" or "False", so it is lowercased to "true" or
                    // "false".
                    outputString = ((Boolean[])value)[((int)elementSelect) - 1].ToString().ToLower();
                }
                else if (typeof(String[]).IsAssignableFrom(typeOfTheObject))
                {
                    String[] temp = value as String[];
                    // A single string item is wrapped in double quotes and lowercased, so Main
                    // becomes "main" with its quotes.
                    outputString = '"' + temp[((int)elementSelect) - 1].ToString().ToLower() + '"';
                }
                else if (typeof(Int32[]).IsAssignableFrom(typeOfTheObject))
                {
                    outputString = ((Int32[])value)[((int)elementSelect) - 1].ToString().ToLower();
                }
                else if (typeof(float[]).IsAssignableFrom(typeOfTheObject))
                {
                    // InvariantCulture keeps a dot as the decimal separator whatever the PC
                    // locale, so 0.5f gives 0.5 and never 0,5.
                    outputString = ((float[])value)[((int)elementSelect) - 1].ToString(CultureInfo.InvariantCulture).ToLower();
                }
                else
                {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Error in Helper_GetStringFormatFromArrayObject. Type is unknown", "Error", PromptAlertWindowButtonEnum.OK);
                }
            }
            else if (elementSelect == Helper_GetStringFormatFromArrayObject_ElementSelect_Enum.BothElement)
            {
                if (typeof(Boolean[]).IsAssignableFrom(typeOfTheObject))
                {
                    Boolean[] temp = value as Boolean[];
                    // Join gives "True,False", and lowercasing the bracketed text yields
                    // [true,false].
                    outputString = String.Join(",", temp);
                    outputString = ('[' + outputString.ToString() + ']').ToLower();
                }
                else if (typeof(String[]).IsAssignableFrom(typeOfTheObject))
                {
                    // Each item is quoted and followed by a comma, and the last comma is then
                    // removed. So {"A","b"} becomes ["A","b"]; unlike the single-item case, the
                    // letter case is kept.
                    foreach (var item in (value as String[]))
                    {
                        outputString += '"' + item.ToString() + '"' + ',';
                    }

                    outputString = outputString.Remove(outputString.Length - 1, 1);
                    outputString = '[' + outputString.ToString() + ']';
                }
                else if (typeof(Int32[]).IsAssignableFrom(typeOfTheObject))
                {
                    Int32[] temp = value as Int32[];
                    // Ints need no culture handling, so {3,-12} gives [3,-12].
                    outputString = String.Join(",", temp);
                    outputString = '[' + outputString.ToString() + ']';
                }
                else if (typeof(float[]).IsAssignableFrom(typeOfTheObject))
                {
                    float[] temp = value as float[];
                    // Each float is formatted with InvariantCulture before joining, so commas only
                    // separate items: {1.5f,2f} gives [1.5,2].
                    outputString = String.Join(",", temp.Select(f => f.ToString(CultureInfo.InvariantCulture)));
                    outputString = '[' + outputString.ToString() + ']';
                }
                else
                {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Error in Helper_GetStringFormatFromArrayObject. Type is unknown", "Error", PromptAlertWindowButtonEnum.OK);
                }
            }
            else
            {
                outputString = String.Empty;
            }

            return outputString;
        }

        public String Helper_GetStringFormatFromArrayObject_ElementSelect(Object value, Helper_GetStringFormatFromArrayObject_ElementSelect_Enum elementSelect)
        {
            // Uses the same formatting rules as the method above, but only FirstElement yields a
            // single item. SecondElement takes the bracketed whole-array path, and any other
            // selector returns an empty string.
            Type typeOfTheObject = value.GetType();
            String outputString = "";

            if (elementSelect == Helper_GetStringFormatFromArrayObject_ElementSelect_Enum.FirstElement)
            {
                if (typeof(Boolean[]).IsAssignableFrom(typeOfTheObject))
                {
                    outputString = ((Boolean[])value)[((int)elementSelect) - 1].ToString().ToLower();
                }
                else if (typeof(String[]).IsAssignableFrom(typeOfTheObject))
                {
                    String[] temp = value as String[];
                    outputString = '"' + temp[((int)elementSelect) - 1].ToString().ToLower() + '"';
                }
                else if (typeof(Int32[]).IsAssignableFrom(typeOfTheObject))
                {
                    outputString = ((Int32[])value)[((int)elementSelect) - 1].ToString().ToLower();
                }
                else if (typeof(float[]).IsAssignableFrom(typeOfTheObject))
                {
                    outputString = ((float[])value)[((int)elementSelect) - 1].ToString(CultureInfo.InvariantCulture).ToLower();
                }
                else
                {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Error in Helper_GetStringFormatFromArrayObject. Type is unknown", "Error", PromptAlertWindowButtonEnum.OK);
                }
            }
            else if (elementSelect == Helper_GetStringFormatFromArrayObject_ElementSelect_Enum.SecondElement)
            {
                if (typeof(Boolean[]).IsAssignableFrom(typeOfTheObject))
                {
                    Boolean[] temp = value as Boolean[];
                    outputString = String.Join(",", temp);
                    outputString = ('[' + outputString.ToString() + ']').ToLower();
                }
                else if (typeof(String[]).IsAssignableFrom(typeOfTheObject))
                {
                    foreach (var item in (value as String[]))
                    {
                        outputString += '"' + item.ToString() + '"' + ',';
                    }

                    outputString = outputString.Remove(outputString.Length - 1, 1);
                    outputString = '[' + outputString.ToString() + ']';
                }
                else if (typeof(Int32[]).IsAssignableFrom(typeOfTheObject))
                {
                    Int32[] temp = value as Int32[];
                    outputString = String.Join(",", temp);
                    outputString = '[' + outputString.ToString() + ']';
                }
                else if (typeof(float[]).IsAssignableFrom(typeOfTheObject))
                {
                    float[] temp = value as float[];
                    outputString = String.Join(",", temp.Select(f => f.ToString(CultureInfo.InvariantCulture)));
                    outputString = '[' + outputString.ToString() + ']';
                }
                else
                {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Error in Helper_GetStringFormatFromArrayObject. Type is unknown", "Error", PromptAlertWindowButtonEnum.OK);
                }
            }
            else
            {
                outputString = String.Empty;
            }

            return outputString;
        }

        // Developer Window commands
        private void PrintToDeveloperWindow(String message)
        {
            // Messages are dropped when the developer window isn't open or the print flag is off.
            // The refresh methods at the end of this class clear that flag while they read from
            // the device.
            if ((this.DeveloperSubWindow != null) && PrintToDeveloperWindowEnabledFlag)
            {
                this.DeveloperSubWindow.DeveloperWindow_PrintMessage(message);
            }
        }

        // Helper Functions ( For Firmware Update )
        private Int32 Helper_GetDiskImageHeaderLength(Byte[] dataByteArray)
        {
            // Convert 4 bytes to 1 uint32. Least significant byte first
            Int32 temp2 = dataByteArray[5] << 8;
            // Bytes 4 to 7 hold the header length, least significant first. For example,
            // 0x10,0x01,0x00,0x00 gives 16 + 256 = 272. An array shorter than 8 bytes throws here.
            Int32 temp3 = dataByteArray[6] << 16;
            Int32 temp4 = dataByteArray[7] << 24;
            Int32 uint32Result = dataByteArray[4] + temp2 + temp3 + temp4;

            return uint32Result;
        }

        private Boolean Helper_GetDiskImageHeaderInformationAndConfirm(Byte[] dataByteArray)
        {
            // Returns false after an error popup if anything below throws, and true otherwise. The
            // parsed values are only checked for presence and are not kept.
            try
            {
                // Convert 4 bytes to 1 uint32. Least significant byte first
                Int32 temp2 = dataByteArray[5] << 8;
                Int32 temp3 = dataByteArray[6] << 16;
                Int32 temp4 = dataByteArray[7] << 24;
                Int32 headerLength = dataByteArray[4] + temp2 + temp3 + temp4;

                // Decodes the first headerLength bytes as UTF-8. A length larger than the array
                // makes GetString throw, and that lands in the catch.
                String headerDataOnly = Encoding.UTF8.GetString(dataByteArray, 0, headerLength);
                // If "model" is absent, IndexOf gives -1 and the Substring below throws, so an
                // image without that key is rejected.
                Int32 indexOfModel = headerDataOnly.IndexOf("model");

                // Remove invalid data at the start of the string
                headerDataOnly = headerDataOnly.Substring(indexOfModel, headerDataOnly.Length - indexOfModel);

                // Remove CR LF Character that are invalid for Regex to process. 
                // Replace it with a comma instead so that Regex can process it better.
                headerDataOnly = headerDataOnly.Replace("\r\n", ",");

                // After the CR LF replacement, a header such as model=A then type=B on the next
                // line becomes model=A,type=B and splits into one name=value entry per item.
                String[] splitResults = headerDataOnly.Split(',');

                foreach (var item in splitResults)
                {
                    String[] splitValue = item.Split('=');

                    // Names are matched in lowercase. Reading splitValue[1] throws when a listed
                    // name has no '=', which rejects the file. "webpage version" is accepted
                    // without a value, and unknown names are only logged.
                    switch (splitValue[0].ToLower()) //name
                    {
                        case "model":
                            _ = splitValue[1];
                            break;
                        case "type":
                            _ = splitValue[1];
                            break;
                        case "application version":
                            _ = splitValue[1];
                            break;
                        case "disk image version":
                            _ = splitValue[1];
                            break;
                        case "date":
                            _ = splitValue[1];
                            break;
                        case "webpage version":
                            break;
                        default:
                            Console.WriteLine("Skipped unrecognised data" + item);
                            break;
                    }

                }
            }
            catch
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Firmware file is corrupted. Please re-download it again at https://www.vendor.example/.\n", "Error", PromptAlertWindowButtonEnum.OK);
                return false;
            }

            return true;
        }

        public String UpdateFirmware_GetFirmwareAutomatically(Boolean showConfirmUpdateFlag)
        {
            // Returns the chosen disk image path, or an empty string when the user declines the
            // confirmation. The path is also empty if the dialog is closed without a choice.
            String responseValue = String.Empty;
            String hardwareSelect = String.Empty;

            // Create OpenFileDialog 
            Microsoft.Win32.OpenFileDialog openFileDialog = new Microsoft.Win32.OpenFileDialog()
            {
                Title = "Load firmware application file",
                InitialDirectory = System.AppDomain.CurrentDomain.BaseDirectory,
                Filter = "bin files (*.bin)|*.bin|All files (*.*)|*.*",
                FilterIndex = 1,
            };

            // The reply to "dev" decides the image. An empty reply falls back to the dialog, a
            // reply containing one of the two model texts picks a file, and any other reply is
            // treated as bootloader mode.
            responseValue = this.MainWindow_SendCommand_ReturnSingleLineReply("dev");
            if (responseValue == string.Empty)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Unable to automatically select the Zonemix Disk Image. Please select manually.", "Attention", PromptAlertWindowButtonEnum.OK);
            }
            else
            {
                if (responseValue.ToLower().Contains("zonemix4"))
                    hardwareSelect = "zonemix4";
                else if (responseValue.ToLower().Contains("zonemix8"))
                    hardwareSelect = "zonemix8";

                if (hardwareSelect != string.Empty)
                {
                    // Takes the first file in GetFiles order in the Firmware folder beside the
                    // executable whose lowercased path contains the model text.
                    string[] fileList = Directory.GetFiles($@"{System.AppDomain.CurrentDomain.BaseDirectory}\Firmware");
                    foreach (string file in fileList)
                    {
                        if (file.ToLower().Contains(hardwareSelect))
                        {
                            openFileDialog.FileName = file;
                            break;
                        }
                    }
                }
                else
                {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Bootloader mode detected. Please select the correct Zonemix Disk Image manually.", "Attention", PromptAlertWindowButtonEnum.OK);
                }
            }

            // The dialog opens only when no image was matched automatically, so an automatic match
            // goes on to confirmation without the user picking a file.
            if (openFileDialog.FileName == "")
            {
                openFileDialog.ShowDialog();
            }

            // Confirmation needs both the caller's flag and a successful read of the device
            // version. If that read fails, the path is returned without a prompt.
            if ((showConfirmUpdateFlag) && (RallaRex.Repository.RepoManagement.GetDeviceVersionRepo()))
            {
                // The new version is cut from the file name. The model's "_DiskImage_V" prefix and
                // ".bin" are removed and underscores become dots, so a name ending in V1_4_2.bin
                // gives 1.4.2. It stays empty when no model was detected.
                String newFirmware = "";
                if (hardwareSelect == "zonemix4")
                    newFirmware = openFileDialog.FileName.Substring(openFileDialog.FileName.LastIndexOf("\\") + 1).Replace("Zonemix4_DiskImage_V", "").Replace(".bin", "").Replace("_", ".");
                else if (hardwareSelect == "zonemix8")
                    newFirmware = openFileDialog.FileName.Substring(openFileDialog.FileName.LastIndexOf("\\") + 1).Replace("Zonemix8_DiskImage_V", "").Replace(".bin", "").Replace("_", ".");


                // The current version is built from the first three items of the device's app
                // version. Answering No returns an empty path.
                if (!MainWindowHelper.Helper_Popup_ShowPromptMessage(
                    "The current firmware" + "\t" + ": V" + string.Format("{0}.{1}.{2}\n", RallaRex.Repository.RepoHandler_Get.RepoGet_device_version_app()[0], RallaRex.Repository.RepoHandler_Get.RepoGet_device_version_app()[1], RallaRex.Repository.RepoHandler_Get.RepoGet_device_version_app()[2]) +
                    "will be replaced by " + "\t" + ": V" + newFirmware + "\n\n" +
                    "Do you wish to proceed?", "Confirmation", PromptPopupWindowButtonEnum.YesNo))
                    return "";
            }

            return openFileDialog.FileName;
        }

        public Boolean UpdateFirmware_SERIAL_VIA_XMODEM(String diskImageFilePath, Boolean showConnectionWindowAfterFinishFlag)
        {
            // Returns true only when the transfer, reconnect, re-login and factory-mode save all
            // succeed. Each failure shows its own popup.
            Boolean responseValue = false;
            byte[] dataByteArray;
            Int32 headerLength;
            Int32 totalFileSizeWithHeader;
            String readXmodemMessage = "";
            int retryCount = 0;

            try
            {
                if (File.Exists(diskImageFilePath))
                {
                    dataByteArray = File.ReadAllBytes(diskImageFilePath);
                    FileInfo fi = new FileInfo(diskImageFilePath);
                    headerLength = Helper_GetDiskImageHeaderLength(dataByteArray);
                    // The file must be longer than 400000 bytes plus the header plus eight bytes.
                    // With a 272-byte header, it must exceed 400280 bytes.
                    totalFileSizeWithHeader = 400000 + headerLength + 4 + 4;
                    if (!Helper_GetDiskImageHeaderInformationAndConfirm(dataByteArray))
                    {
                        return responseValue;
                    }

                    if (dataByteArray.Length > totalFileSizeWithHeader)
                    {
                        // The updaters are stopped and other windows closed before the XMODEM
                        // sender is built on the same COM port.
                        StopUpdater();
                        StopLocalUpdater();
                        Helper_CloseAllWindowsExceptInfoPopupWindow();

                        ProgressStart("Firmware Update");

                        XMODEM_FullDotNET xf = new XMODEM_FullDotNET(MainWindow_GetComPort(), XMODEM_FullDotNET.Variants.XModem1K, 26, 4);

                        // The device is told the size of the whole file, header included, before
                        // the upload command is sent.
                        MainWindow_SendCommand_NoReadReply("xmodem set imagesize " + fi.Length);
                        MainWindowHelper.Helper_WaitForXMilliSeconds(200, true, "Processing...");

                        // Send xmodem update command. Slightly delay to allow device to process the command
                        MainWindow_SendCommand_NoReadReply("xmodem u dati");
                        // Replies are appended across polls, so a prompt split over two reads
                        // still matches. The loop ends early once the prompt appears, and
                        // otherwise gives up after 30 polls.
                        retryCount = 30;    // 30 x 2 seconds max = 60 seconds
                        while (retryCount-- > 0)
                        {
                            MainWindowHelper.Helper_WaitForXMilliSeconds(2000, false, "Processing...");
                            readXmodemMessage += MainWindow_ReadComms_ReadExisting();
                            if (readXmodemMessage.Contains("Start XMODEM file send now"))
                            {
                                break;
                            }
                        }

                        if ((readXmodemMessage.Length > 0) && readXmodemMessage.Contains("Start XMODEM file send now"))
                        {
                            // Start Send Image to device via xmodem
                            xf.Send(null); // initialize
                            int progress = 0;
                            foreach (Byte[] chunk in Slice.Slices<Byte>(dataByteArray, 4096))
                            {
                                xf.AddToOutboundPacket(chunk);
                                // Maps the bytes sent onto the 30 to 100 range of the bar. With
                                // half the file sent, the bar shows 30 + 50 × 0.7 = 65.
                                progress = (int)(30f + xf.TotalUserDataBytesSent * 100 / dataByteArray.Length * 0.7f); // 30 + 70% is the portion that the progress bar needs
                                Console.WriteLine("Progress: " + progress);
                                ProgressUpdate(progress);
                            }
                            xf.EndFile();
                            ProgressStop();

                            // Finished Xmodem
                            readXmodemMessage = MainWindow_ReadComms_ReadLine();
                            if (((xf.TotalUserDataBytesSent == dataByteArray.Length)) && (!readXmodemMessage.Contains("ERROR")))
                            {
                                // Up to five connection tests check that the device still answers
                                // before it is reset.
                                retryCount = 5;
                                while (retryCount-- > 0)
                                {
                                    if (TestDeviceConnection())
                                    {
                                        break;
                                    }
                                }

                                if (retryCount > 0)
                                {
                                    // Wait and confirm device reset before completing update
                                    {
                                        ProgressStart("Resetting Device");

                                        try
                                        {
                                            // Theoretically, the device should not reply anything
                                            Console.WriteLine("Resetting device...");
                                            // The link is expected to drop after reset, so an
                                            // exception here is swallowed. Setting OfflineModeFlag
                                            // makes UpdateAllOpenWindows return at once and
                                            // UpdateMainWindow redraw from stored data.
                                            MainWindow_SendCommand_NoReadReply("reset");

                                            // Serialport and network socket will be auto-closed, and all related offline mode flag will be active for at least next 10 seconds
                                            OfflineModeFlag = true;
                                        }
                                        catch
                                        {
                                            // Exception is expected if port is closed without receiving any data
                                        }

                                        // wait for port to close automatically, ~10s
                                        int i;
                                        // Polls up to 100 times at 100 ms each, about 10 s, moving
                                        // the bar 1% per try. An empty string from
                                        // MainWindow_ConnectToDevice(6) counts as connected; any
                                        // other text is logged and retried, and exceptions are
                                        // ignored.
                                        for (i = 1; i <= 100; i++)
                                        {
                                            ProgressUpdate(i);
                                            MainWindowHelper.Helper_WaitForXMilliSeconds(100, true, "Processing...");

                                            try
                                            {
                                                readXmodemMessage = MainWindow_ConnectToDevice(6);
                                                if (string.IsNullOrEmpty(readXmodemMessage))
                                                {
                                                    if (TestDeviceApplicationConnection())
                                                    {
                                                        // Confirmed that device has reset
                                                        Console.WriteLine("Reconnected to device after " + (i * 100) + "ms");

                                                        if (ReLoginToDevice())
                                                        {
                                                            if (RallaRex.Repository.RepoHandler_Save.RepoSave_device_mode_factory('a'))   // Reset using A,A (SSH password, IP Address Setting)
                                                            {
                                                                responseValue = true;

                                                                if (showConnectionWindowAfterFinishFlag)
                                                                {
                                                                    // When requested, the main window is hidden and the
                                                                    // connection window is reused if still loaded or
                                                                    // else created anew. Its port list is then refilled
                                                                    // so the user can reconnect.
                                                                    MainWindowHelper.Helper_WaitForXSeconds(5, "Waiting for ZONEMIX to finish resetting..");

                                                                    MainWindow_CloseSubFunctions();
                                                                    Application.Current.MainWindow.Hide();

                                                                    if ((this.ConnectionSubWindow == null) || (!this.ConnectionSubWindow.IsLoaded))
                                                                    {
                                                                        this.ConnectionSubWindow = new ConnectionWindow();
                                                                        this.ConnectionSubWindow.Owner = Application.Current.MainWindow;
                                                                        this.ConnectionSubWindow.ShowInTaskbar = true;
                                                                    }

                                                                    // On ConnectionWindow_Initialize_comboBox_comport will auto-initialize using the available settings in settings.xml
                                                                    // For the serial port, user may need to select the new port.
                                                                    ConnectionSubWindow.ConnectionWindow_Populate_comboBox_comport();
                                                                    ConnectionSubWindow.Show();
                                                                    ConnectionSubWindow.Activate();

                                                                    responseValue = true;
                                                                }
                                                                responseValue = true;
                                                            }
                                                            else
                                                            {
                                                                MainWindowHelper.Helper_Popup_ShowAlertMessage("Firmware update completed.\nFailed to reset the device configuration to factory default settings.", "Error", PromptAlertWindowButtonEnum.OK);
                                                            }
                                                        }
                                                        else
                                                        {
                                                            MainWindowHelper.Helper_Popup_ShowAlertMessage("Firmware update completed.\nLogin failed.", "Error", PromptAlertWindowButtonEnum.OK);
                                                        }

                                                        break;
                                                    }   // Re-connect the device application in server mode
                                                }
                                                else
                                                {
                                                    Console.WriteLine("err " + readXmodemMessage);
                                                }
                                            }
                                            catch (Exception) { }
                                        }

                                        ProgressStop();

                                        // The reset-failure popup appears when the last connect
                                        // attempt returned text or the loop counter reached 100.
                                        if (!string.IsNullOrEmpty(readXmodemMessage) || i >= 100)
                                        {
                                            MainWindowHelper.Helper_Popup_ShowAlertMessage("Firmware update incomplete.\nUnable to reset device.\n\n• Power device off\n• Wait 2 seconds\n• Power device on\n• Wait for device to start up", "Error", PromptAlertWindowButtonEnum.OK);
                                        }
                                    }
                                }
                                else
                                {
                                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Device connection lost, Firmware update incomplete.\n\n• Power device off\n• Wait 2 seconds\n• Power device on\n• Wait for device to start up", "Error", PromptAlertWindowButtonEnum.OK);
                                }
                            }
                            else
                            {
                                MainWindowHelper.Helper_Popup_ShowAlertMessage("Firmware update failed", "Error", PromptAlertWindowButtonEnum.OK);
                            }
                        }
                        else
                        {
                            ProgressStop();
                            MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to start Firmware update", "Error", PromptAlertWindowButtonEnum.OK);
                        }
                    }
                    else
                    {
                        MainWindowHelper.Helper_Popup_ShowAlertMessage("Invalid file", "Error", PromptAlertWindowButtonEnum.OK);
                        responseValue = false;
                    }
                }
                else
                {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Could not open file", "Error", PromptAlertWindowButtonEnum.OK);
                    responseValue = false;
                }
            }
            catch (Exception exception)
            {
                // Any exception, from reading the file or from the transfer, stops the bar and
                // shows its message. The method then returns whatever responseValue held.
                ProgressStop();
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Firmware update failed. " + exception.Message, "Error", PromptAlertWindowButtonEnum.OK);
            }

            return responseValue;
        }

        public Boolean UpdateFirmware_ETHERNET_VIA_HTTP(String diskImageFilePath, Boolean showConnectionWindowAfterFinishFlag, Boolean showSuccessPopup)
        {
            // Returns true when the device's reply has no "ERROR". showSuccessPopup controls both
            // the success and the failure popups, while missing-file, size and exception errors
            // show a popup regardless.
            Boolean responseValue = false;
            byte[] dataByteArray;

            String dataBufferString = String.Empty;

            try
            {
                if (File.Exists(diskImageFilePath))
                {
                    dataByteArray = File.ReadAllBytes(diskImageFilePath);
                    if (!Helper_GetDiskImageHeaderInformationAndConfirm(dataByteArray))
                    {
                        return responseValue;
                    }

                    // Accepts 0x400000 to 0x500000 bytes inclusive, which is 4,194,304 to
                    // 5,242,880 bytes.
                    if ((dataByteArray.Length >= 0x00400000) && (dataByteArray.Length <= 0x00500000))     // Anything from 4MB to 5MB
                    {
                        // The main window is hidden before the upload and isn't shown again in
                        // this method.
                        Hide(); // Hide the Main Window first

                        Task<String> httpPostTask = Helper_NetworkCommsHandler.NetworkComms_HttpPOST_SystemDiskImageAsync(diskImageFilePath);

                        // The UI thread loops here, calling Helper_UI_AllowUIToUpdate on each
                        // pass, until the POST task ends or the handler's cancel flag is set. A
                        // set flag raises an exception that the catch reports.
                        while (!httpPostTask.IsCompleted)
                        {
                            MainWindowHelper.Helper_UI_AllowUIToUpdate();

                            if (Helper_NetworkCommsHandler.Timer_HTTP_POST_CancelFlag)
                            {
                                responseValue = false;
                                ProgressStop();
                                throw new Exception("ERROR: Request timeout. Firmware does not respond to the request.");
                            }
                        }
                        // Result is read only after the task has completed, so it doesn't wait. A
                        // faulted task throws here, into the catch.
                        dataBufferString = httpPostTask.Result;

                        if (!dataBufferString.Contains("ERROR"))
                        {
                            if (showSuccessPopup)
                            {
                                MainWindowHelper.Helper_Popup_ShowAlertMessage("Successfully uploaded the ZONEMIX firmware!", "Success", PromptAlertWindowButtonEnum.OK);
                            }
                            responseValue = true;
                        }
                        else
                        {
                            if (showSuccessPopup)
                            {
                                MainWindowHelper.Helper_Popup_ShowAlertMessage("Firmware upload failed.\n" + dataBufferString.ToString(), "Failed", PromptAlertWindowButtonEnum.OK);
                            }
                            responseValue = false;
                        }
                    }
                    else
                    {
                        MainWindowHelper.Helper_Popup_ShowAlertMessage("Invalid file", "Error", PromptAlertWindowButtonEnum.OK);
                        responseValue = false;
                    }
                }
                else
                {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Could not open file", "Error", PromptAlertWindowButtonEnum.OK);
                    responseValue = false;
                }
            }
            catch (Exception exception)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Firmware update failed. " + exception.Message, "Error", PromptAlertWindowButtonEnum.OK);
                responseValue = false;
            }

            return responseValue;
        }

        public void UpdateAllOpenWindows()
        {
            // Any one of the UpdateMainWindow that return false will exit and flag to update
            if (!MainWindow.Updater_ExecuteFlag)
            {
                return;
            }

            // Offline mode skips the whole refresh, unlike UpdateMainWindow, which redraws from
            // stored data.
            if (this.OfflineModeFlag)
            {
                return;
            }

            // Developer-window printing is muted during the device reads and is restored only at
            // the end. Every failure below returns before that point.
            this.PrintToDeveloperWindowEnabledFlag = false;

            // Always request the configuration first
            if (RallaRex.Repository.RepoManagement.GetActiveRepo_All())
            {
                // Handlers are detached while controls are set, so the values written here don't
                // run the change handlers, and are reattached afterwards.
                MainWindowRemoveEventHandlers();

                this.textBox_DeviceName.Text = RallaRex.Repository.RepoHandler_Get.RepoGet_device_config_name();
                RedrawTextBox_device_name();
                UpdateDevice();
                UpdateInputs();
                UpdateMixers();
                UpdateOutputs();

                MainWindowAddEventHandlers();
                if ((this.AboutSubWindow != null) && (this.AboutSubWindow.IsLoaded))
                {
                    this.AboutSubWindow.UpdateFormValues();
                }
            }
            else
            {
                // A failed read reports "Security access denied" when the last error contains
                // error:Operation_Denied, and a generic message otherwise. The same choice repeats
                // for each sub window, and the first failure ends the refresh.
                if (this.LastOperationError.Contains("error:Operation_Denied"))
                {
                    MainWindow_Serial_ConfigUpdateFailHandler("Security access denied");
                }
                else
                {
                    MainWindow_Serial_ConfigUpdateFailHandler("Error encountered reading active config data from device");
                }
                return;
            }


            // Input Filters
            for (int i = 0; i < this.ActiveRepo.device_config.numinput; i++)
            {
                // Only loaded sub windows are refreshed, with one device read each. The loop
                // bounds are the channel counts in the active config just fetched.
                InputFilterWindow inputFilterWindow = GetInputFilterWindow(i);
                if ((inputFilterWindow != null) && (inputFilterWindow.IsLoaded))
                {
                    if (RallaRex.Repository.RepoManagement.GetActiveInXFilterRepo(i))
                    {
                        inputFilterWindow.UpdateFormValues();
                    }
                    else
                    {
                        if (this.LastOperationError.Contains("error:Operation_Denied"))
                        {
                            MainWindow_Serial_ConfigUpdateFailHandler("Security access denied");
                        }
                        else
                        {
                            MainWindow_Serial_ConfigUpdateFailHandler("Error encountered reading filter config data from device");
                        }
                        return;
                    }
                }
            }

            // Output Filters
            for (int i = 0; i < this.ActiveRepo.device_config.numoutput; i++)
            {
                OutputFilterWindow outputFilterWindow = GetOutputFilterWindow(i);
                if ((outputFilterWindow != null) && (outputFilterWindow.IsLoaded))
                {
                    if (RallaRex.Repository.RepoManagement.GetActiveOutXFilterRepo(i))
                    {
                        outputFilterWindow.UpdateFormValues();
                    }
                    else
                    {
                        if (this.LastOperationError.Contains("error:Operation_Denied"))
                        {
                            MainWindow_Serial_ConfigUpdateFailHandler("Security access denied");
                        }
                        else
                        {
                            MainWindow_Serial_ConfigUpdateFailHandler("Error encountered reading filter config data from device");
                        }
                        return;
                    }
                }

                // For each output index, the filter, delay and compressor windows are checked in
                // that order.
                OutputDelayWindow outputDelayWindow = GetOutputDelayWindow(i);
                if ((outputDelayWindow != null) && (outputDelayWindow.IsLoaded))
                {
                    if (RallaRex.Repository.RepoManagement.GetActiveOutXDelayRepo(i))
                    {
                        outputDelayWindow.UpdateFormValues();
                    }
                    else
                    {
                        if (this.LastOperationError.Contains("error:Operation_Denied"))
                        {
                            MainWindow_Serial_ConfigUpdateFailHandler("Security access denied");
                        }
                        else
                        {
                            MainWindow_Serial_ConfigUpdateFailHandler("Error encountered reading filter config data from device");
                        }
                        return;
                    }
                }

                OutputCompressorWindow outputCompressorWindow = GetOutputCompressorWindow(i);
                if ((outputCompressorWindow != null) && (outputCompressorWindow.IsLoaded))
                {
                    if (RallaRex.Repository.RepoManagement.GetActiveOutXCompressorRepo(i))
                    {
                        outputCompressorWindow.UpdateFormValues();
                    }
                    else
                    {
                        if (this.LastOperationError.Contains("error:Operation_Denied"))
                        {
                            MainWindow_Serial_ConfigUpdateFailHandler("Security access denied");
                        }
                        else
                        {
                            MainWindow_Serial_ConfigUpdateFailHandler("Error encountered reading compressor config data from device");
                        }
                        return;
                    }
                }
            }

            // Priority Settings
            if ((this.PrioritySubWindow != null) && (this.PrioritySubWindow.IsLoaded))
            {
                // The priority window is refreshed from its own read, and only when it is open.
                if (!RallaRex.Repository.RepoManagement.GetPriorityRepo())
                {
                    if (this.LastOperationError.Contains("error:Operation_Denied"))
                    {
                        MainWindow_Serial_ConfigUpdateFailHandler("Security access denied");
                    }
                    else
                    {
                        MainWindow_Serial_ConfigUpdateFailHandler("Error encountered reading priority config data from device");
                    }
                    return;
                }
            }

            this.PrintToDeveloperWindowEnabledFlag = true;
        }

        public void UpdateMainWindow()
        {
            // If not online, only update mainwindow based on backup data
            if (this.OfflineModeFlag)
            {
                // Offline, the sections are redrawn from data already held, with no device read.
                // The method returns before the updater flag is checked.
                MainWindowRemoveEventHandlers();
                UpdateDevice();
                UpdateInputs();
                UpdateMixers();
                UpdateOutputs();
                MainWindowAddEventHandlers();
                return;
            }

            if (!MainWindow.Updater_ExecuteFlag)
            {
                return;
            }

            this.PrintToDeveloperWindowEnabledFlag = false;

            // The repository mapper is updated before the main-window read on every online pass.
            RallaRex.Repository.RepoManagement.UpdateActiveRepositoryMapper();

            if (RallaRex.Repository.RepoManagement.GetActiveRepo_MainWindow())
            {
                MainWindowRemoveEventHandlers();
                UpdateDevice();
                UpdateInputs();
                UpdateMixers();
                UpdateOutputs();
                MainWindowAddEventHandlers();

                // A successful main read clears the failure count. Each failed read, main or sub
                // window, adds one.
                this.mainWindowUpdateFailureCounter = 0;
            }
            else
            {
                this.mainWindowUpdateFailureCounter++;
            }

            // Sub windows are refreshed even when the main read failed, using the channel counts
            // already held in ActiveRepo.
            for (int i = 0; i < this.ActiveRepo.device_config.numinput; i++)
            {
                InputFilterWindow inputFilterWindow = GetInputFilterWindow(i);
                if ((inputFilterWindow != null) && (inputFilterWindow.IsLoaded))
                {
                    if (RallaRex.Repository.RepoManagement.GetActiveInXFilterRepo(i))
                    {
                        inputFilterWindow.UpdateFormValues();
                    }
                    else
                    {
                        this.mainWindowUpdateFailureCounter++;
                    }
                }

            }

            for (int i = 0; i < this.ActiveRepo.device_config.numoutput; i++)
            {
                OutputFilterWindow outputFilterWindow = GetOutputFilterWindow(i);
                if ((outputFilterWindow != null) && (outputFilterWindow.IsLoaded))
                {
                    if (RallaRex.Repository.RepoManagement.GetActiveOutXFilterRepo(i))
                    {
                        outputFilterWindow.UpdateFormValues();
                    }
                    else
                    {
                        this.mainWindowUpdateFailureCounter++;
                    }
                }

                // For each output, the filter, tone control, crossover, delay and compressor
                // windows are checked in that order.
                OutputToneControlWindow outputToneControlWindow = GetOutputToneControlWindow(i);
                if ((outputToneControlWindow != null) && (outputToneControlWindow.IsLoaded))
                {
                    if (RallaRex.Repository.RepoManagement.GetActiveOutXToneControlRepo(i))
                    {
                        outputToneControlWindow.UpdateFormValues();
                    }
                    else
                    {
                        this.mainWindowUpdateFailureCounter++;
                    }
                }

                OutputCrossoverWindow outputCrossoverWindow = GetOutputCrossoverWindow(i);
                if ((outputCrossoverWindow != null) && (outputCrossoverWindow.IsLoaded))
                {
                    if (RallaRex.Repository.RepoManagement.GetActiveOutXCrossoverRepo(i))
                    {
                        outputCrossoverWindow.UpdateFormValues();
                    }
                    else
                    {
                        this.mainWindowUpdateFailureCounter++;
                    }
                }

                OutputDelayWindow outputDelayWindow = GetOutputDelayWindow(i);
                if ((outputDelayWindow != null) && (outputDelayWindow.IsLoaded))
                {
                    if (RallaRex.Repository.RepoManagement.GetActiveOutXDelayRepo(i))
                    {
                        outputDelayWindow.UpdateFormValues();
                    }
                    else
                    {
                        this.mainWindowUpdateFailureCounter++;
                    }
                }

                OutputCompressorWindow outputCompressorWindow = GetOutputCompressorWindow(i);
                if ((outputCompressorWindow != null) && (outputCompressorWindow.IsLoaded))
                {
                    if (RallaRex.Repository.RepoManagement.GetActiveOutXCompressorRepo(i))
                    {
                        outputCompressorWindow.UpdateFormValues();
                    }
                    else
                    {
                        this.mainWindowUpdateFailureCounter++;
                    }
                }
            }

            this.PrintToDeveloperWindowEnabledFlag = true;

            // 3 consecutive failures will trigger an error
            if (this.mainWindowUpdateFailureCounter >= 3)
            {
                // The count is cleared before reporting. Three failed main reads in successive
                // passes reach 3. So can one pass where the main read succeeds and sets 0, then
                // three open output windows fail their reads.
                this.mainWindowUpdateFailureCounter = 0;

                if (this.LastOperationError.Contains("error:Operation_Denied"))
                {
                    MainWindow_Serial_ConfigUpdateFailHandler("Security access denied");
                }
                else
                {
                    MainWindow_Serial_ConfigUpdateFailHandler("Error encountered reading active config data from device");
                }
            }
        }
    }
}
