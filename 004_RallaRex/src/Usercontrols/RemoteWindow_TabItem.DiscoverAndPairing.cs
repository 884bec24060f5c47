/*
 * Pairs a wall panel accessory into one of this tab item's remote slots, from the discover button
 * through firmware update, configuration save and setup wizard start. The click handler sends
 * "pair slave" to the console, reads the firmware version and 16-character model serial from the
 * reply, and classifies the panel by two-letter codes in that serial. A serial equal to a fixed
 * placeholder takes a detour through WPBT_HardCoded_SerialNumberFix, which writes a real serial to
 * the panel, waits for it to reboot, and then re-runs the pairing loop so the panel reports its
 * new serial. A serial that still has a leftover local folder is treated as a half-finished
 * earlier pairing, and it is either rejected or deleted so the user pairs again. Each failure
 * after the device is registered sends "slave delete" and resets the tab. The background updaters
 * stay stopped during pairing and are restarted in the finally block.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using RallaRex.Helpers;
using RallaRex.Repository;

namespace RallaRex.Usercontrols {
	/// <summary>
	/// Interaction logic for RemoteWindow_TabItem.xaml
	/// </summary>
	public partial class RemoteWindow_TabItem : UserControl {

		#region - WallPanelBT Hardcoded Fix - x1 -
		//This function writes the serial number for the WPBT pair of remotes (it requires the S/N to be stored on the device and associated with the configuration file)
		//This will change the short serial number of the wall panel item after the assignment so it is imperative that everything happens afterwards correctly
		private bool WPBT_HardCoded_SerialNumberFix(string serialNumberShort) {
			// Any progress display left open by the caller is closed before
			// Helper_GetWPBTSerialNumber runs, and the check below reads WPBTSerialNumber after
			// that call.
			MainWindow mainWindow = (MainWindow)Application.Current.MainWindow;
			mainWindow.ProgressStop();
			Helper_GetWPBTSerialNumber();

			//Bounce back out of the pairing sequence if the W/P BT serial number was bad
			try {
				// Accepts eight or more characters in any case: "EW" or "FR", then a letter A–Z,
				// then five digits; for example "ewa00001" becomes "EWA00001" and passes. A
				// shorter or null value throws on indexing, and the catch treats that as invalid.
				char[] chars = WPBTSerialNumber.ToUpper().ToCharArray();
				// The two prefix checks are independent, and either one alone sets the flag.
				bool isValidSerial = false;
				if (chars[0] == 'E' && chars[1] == 'W' && chars[2] >= 'A' && chars[2] <= 'Z' && chars[3] >= '0' && chars[3] <= '9' && chars[4] >= '0' && chars[4] <= '9' && chars[5] >= '0' && chars[5] <= '9' && chars[6] >= '0' && chars[6] <= '9' && chars[7] >= '0' && chars[7] <= '9') {
					isValidSerial = true;
				}
				if (chars[0] == 'F' && chars[1] == 'R' && chars[2] >= 'A' && chars[2] <= 'Z' && chars[3] >= '0' && chars[3] <= '9' && chars[4] >= '0' && chars[4] <= '9' && chars[5] >= '0' && chars[5] <= '9' && chars[6] >= '0' && chars[6] <= '9' && chars[7] >= '0' && chars[7] <= '9') {
					isValidSerial = true;
				}
				if (!isValidSerial) {
					// The field is cleared on rejection so the caller's second-pass check, which
					// runs only when this field is non-empty, is not triggered by a bad value.
					WPBTSerialNumber = string.Empty;
					return false;
				}
			} catch {
				WPBTSerialNumber = string.Empty;
				return false;
			}

			//Update the remote
			bool isUpdated = Helper_Remotes_UpdateFirmware();
			if (!isUpdated) {
				// The firmware update is the first step that changes the device. If it fails, the
				// accessory is removed from the system by its current short serial so it is not
				// left registered in a half-updated state.
				if (mainWindow.MainWindow_SendCommand_Console("slave delete " + tabItem_serialNumberShort) == string.Empty) {
					Helper_Popup_ShowErrorDialog("Failed to remove accessory from the system after firmware update failure");
				}
				return false;
			}

			//Generate a new serial number file for the BT remote
			Helper_GenerateWPBTSerialNumber(serialNumberShort, WPBTSerialNumber);

			//Send the serial number file to the accessory
			string localFilePath = Helper_ApplicationPathHandler.GET_Path_AppRoamingSlaveFolderPath() + serialNumberShort + "\\serial.num";
			// The device-side path mirrors the local roaming-folder layout, slaves\<short
			// serial>\serial.num, under the accessory's D: drive.
			string accessoryFilePath = "D:\\slaves\\" + serialNumberShort + "\\serial.num";
			Console.WriteLine("XMODEM-ing: " + accessoryFilePath);
			// The serial file must exist locally before this send, which is why
			// Helper_GenerateWPBTSerialNumber runs first.
			mainWindow.Helper_AccessoryX_SendConfigToDevice(localFilePath, accessoryFilePath, true);

			//Save Configuration
			if (!Helper_SaveConfiguration(true, true, false)) {
				// Any save failure aborts before the reboot wait. The caller then reports that the
				// serial write failed.
				return false;
			}

			//Wall panel reboot
			mainWindow.ProgressStart("Waiting for accessory to come back online.\n     This will take approx 15 seconds");
			mainWindow.ProgressUpdate(0);
			// Fixed 15000 ms wait for the panel to reboot with its new serial. The caller re-runs
			// "pair slave" straight after this returns, so a shorter wait could catch the panel
			// before it answers.
			MainWindowHelper.Helper_WaitForXMilliSeconds(15000, true, "Processing...");
			mainWindow.ProgressStop();

			//Bounce back to the caller
			return true;
		}
		#endregion

		#region - Instantiation Function  x1 -
		/// <summary>
		/// Discover/pair button handler for this tab slot. Success ends by starting setup wizard
		/// step 1. Every exit after the try block restarts the updaters and refreshes the form in
		/// the finally block.
		/// </summary>
		public void Button_controlX_discover_Clicked(object sender, RoutedEventArgs e) {

			#region Local Variables 
			string consoleResponse = "";

			string deviceFullSerialNum = "";
			string localRemoteModelName = "";
			string reportedDeviceShortSerialNumber = "";

			// Holds the version JSON of a previously seen device; its DeviceName is used only in
			// the already-paired message.
			RepoConfig.Config_Version configDataHolder = new RepoConfig.Config_Version();

			List<string> orphanedFoundSlaveFolders = new List<string>();

			string reportedAppFWReadFromRemote = "";
			#endregion

			#region 0 - Function Catches    
			// Offline mode returns before the try block, so the updaters are neither stopped nor
			// restarted on this path.
			if (((MainWindow)Application.Current.MainWindow).OfflineModeFlag) {
				//No pairing while in offline mode
				return;
			}
			#endregion

			#region 0 - Open Pairing Window Tab and Clear Log Output
			InitializeMenuItem();
			Helper_ResetTabItemToNone();
			try {

				#region 1 - Initial Variable Assignments
				// Cleared on each click so a stale value from an earlier attempt cannot trigger
				// the second-pass serial comparison below.
				WPBTSerialNumber = string.Empty;

				// The loop repeats only after a successful WPBT serial rewrite, so the panel is
				// paired a second time under its new serial.
				bool restartPairing;
				do {
					restartPairing = false;

					//Stop the update functions
					((MainWindow)Application.Current.MainWindow).StopLocalUpdater();
					((MainWindow)Application.Current.MainWindow).StopUpdater();

					#region GET LIST OF REGISTERED WALL PANEL SERIAL NUMBERS
					// Taken on every pass, before "pair slave", so the orphan check after the loop
					// uses the list from the last pass.
					orphanedFoundSlaveFolders = Helper_AccessoryFunctionHelpers.Helper_AccessoryHandler_CleanupRegisteredSerialNumbersAndGetRemotesSerialNumbers();
					#endregion

					//Request device details
					consoleResponse = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_Console("pair slave");
					// An empty console reply is treated as no answer from a device in pairing
					// mode.
					if (consoleResponse == string.Empty) {
						Helper_Popup_ShowErrorDialog("Failed to get pairing response.\nPlease ensure that the accessory is in pairing mode.");
						return;
					}
					#endregion

					#region 2 - Log Output Processing

					//Determine if information is received as expected
					if (consoleResponse.Contains("fw_version") & consoleResponse.Contains("model ")) {
						string[] consoleSplitArray = Regex.Split(consoleResponse, "\r\n");
						foreach (string line in consoleSplitArray) {
							if (line.Contains("fw_version")) {
								// The version is the text after the first "fw_version " up to the
								// next carriage return.
								reportedAppFWReadFromRemote = Regex.Split(consoleResponse, "fw_version ")[1];
								reportedAppFWReadFromRemote = Regex.Split(reportedAppFWReadFromRemote, "\\r")[0];
							} else if (line.Contains("model")) {
								deviceFullSerialNum = Regex.Split(consoleResponse, "model ")[1];
								deviceFullSerialNum = Regex.Split(deviceFullSerialNum, "\\r")[0];
								// The short serial is the last eight characters of the full
								// serial; for example "NSNN2111EWA00001" gives "EWA00001".
								reportedDeviceShortSerialNumber = deviceFullSerialNum.Remove(0, 8);
							}
						}
					} else {
						Helper_Popup_ShowErrorDialog("Pairing response error.\nNo firmware or model number received");
						return;
					}

					//If Serial is incorrect clear it and return to the caller
					if (!(deviceFullSerialNum.Length == 16) & !(reportedDeviceShortSerialNumber.Length == 8)) {
						Helper_Popup_ShowErrorDialog("Serial number length read from wall panel is invalid.\nValue read is " + deviceFullSerialNum);
						return;
					}

					//Store the read serial numbers
					tabItem_serialNumberFull = deviceFullSerialNum;
					tabItem_serialNumberShort = reportedDeviceShortSerialNumber;

					//This is the second pass of the awkward wallpanel wireless BT assignment			
					if (WPBTSerialNumber != string.Empty) {
						if (reportedDeviceShortSerialNumber != WPBTSerialNumber) {
							Helper_Popup_ShowErrorDialog("Failed to write new serial number for WPBT\nPlease contact Contoso Audio for assistance");
							Helper_ResetTabItemToNone();
							return;
						}
						// Cleared after a match so a further loop pass does not compare again.
						WPBTSerialNumber = string.Empty;
					}

					//Hotfix for BT remote only
					if (deviceFullSerialNum == "NSNN2111EWA00001") {
						localRemoteModelName = "WPBT";
						ActiveRemoteControlType = RemoteControlEnumType.WPBT;
						bool serialWasUpdated = WPBT_HardCoded_SerialNumberFix(reportedDeviceShortSerialNumber);

						//Remove the serialized placeholder
						consoleResponse = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_Console("slave delete " + reportedDeviceShortSerialNumber);
						if (consoleResponse == string.Empty) {
							Helper_Popup_ShowErrorDialog("Failed to delete device EWA00001 from the system");
						}
						// Uses tabItem_serialNumberShort, which still holds the placeholder short
						// serial at this point. Any failure to delete the folder is ignored.
						string jsonFileLocation = Path.Combine(Helper_ApplicationPathHandler.GET_Path_AppRoamingSlaveFolderPath() + tabItem_serialNumberShort);
						try {
							Directory.Delete(jsonFileLocation, true);
						} catch { }

						//Restart
						if (serialWasUpdated) {
							// The next pass re-reads the panel, which should now report the serial
							// written by the fix.
							restartPairing = true;
						} else {
							Helper_Popup_ShowErrorDialog("Failed to write new serial number for WPBT");
							Helper_ResetTabItemToNone();
							return;
						}
					}
				} while (restartPairing);

				//Cater for wallpanels upgraded and ready to pair again
				foreach (string serial in orphanedFoundSlaveFolders) {
					if (serial == reportedDeviceShortSerialNumber) {

						// Any folder whose name contains the serial is scanned, and only files
						// whose path contains "version" are parsed into configDataHolder.
						foreach (string file in Directory.GetDirectories(Helper_ApplicationPathHandler.GET_Path_AppRoamingSlaveFolderName())) {
							//Find foldername that contains this serial
							if (file.Contains(serial)) {
								//Found the folder now we can find the file
								string[] searchFolder = Directory.GetFiles(file);
								for (int i = 0; i < searchFolder.Length; i++) {
									// Each file is read fully, even though only version files are
									// used. If several version files match, the last one read
									// wins.
									FileStream stream = new FileStream(searchFolder[i], FileMode.Open, FileAccess.Read);
									StreamReader reader = new StreamReader(stream, Encoding.UTF8);
									string data = reader.ReadToEnd().Trim();
									reader.Close();
									stream.Close();

									//Deserialize the string back into a version object
									if (searchFolder[i].Contains("version")) {
										configDataHolder = Helper_AccessoryFunctionHelpers.Helper_Version_ConvertJSONStringToObject(data);
									}
								}
							}
						}

						//Reject if the device is already paired
						RemoteWindow_TabItem[] tabItemRemoteWindows = {
							((MainWindow)Application.Current.MainWindow).remotesSubWindow.RemoteWindow_TabItem_1,
							((MainWindow)Application.Current.MainWindow).remotesSubWindow.RemoteWindow_TabItem_2,
							((MainWindow)Application.Current.MainWindow).remotesSubWindow.RemoteWindow_TabItem_3,
							((MainWindow)Application.Current.MainWindow).remotesSubWindow.RemoteWindow_TabItem_4,
							((MainWindow)Application.Current.MainWindow).remotesSubWindow.RemoteWindow_TabItem_5,
							((MainWindow)Application.Current.MainWindow).remotesSubWindow.RemoteWindow_TabItem_6,
							((MainWindow)Application.Current.MainWindow).remotesSubWindow.RemoteWindow_TabItem_7,
							((MainWindow)Application.Current.MainWindow).remotesSubWindow.RemoteWindow_TabItem_8,
							((MainWindow)Application.Current.MainWindow).remotesSubWindow.RemoteWindow_TabItem_9,
							((MainWindow)Application.Current.MainWindow).remotesSubWindow.RemoteWindow_TabItem_10,
							((MainWindow)Application.Current.MainWindow).remotesSubWindow.RemoteWindow_TabItem_11,
							((MainWindow)Application.Current.MainWindow).remotesSubWindow.RemoteWindow_TabItem_12,
							((MainWindow)Application.Current.MainWindow).remotesSubWindow.RemoteWindow_TabItem_13,
							((MainWindow)Application.Current.MainWindow).remotesSubWindow.RemoteWindow_TabItem_14,
							((MainWindow)Application.Current.MainWindow).remotesSubWindow.RemoteWindow_TabItem_15,
							((MainWindow)Application.Current.MainWindow).remotesSubWindow.RemoteWindow_TabItem_16
						};

						// Every other slot in the 16-tab array is checked, and this tab's own
						// index is skipped, so re-pairing into the same slot is not counted as a
						// duplicate.
						for (int i = 0; i < tabItemRemoteWindows.Length; ++i) {
							if (i != tabItem_index) {
								if (tabItemRemoteWindows[i].tabItem_serialNumberShort == reportedDeviceShortSerialNumber) {
									//Exit the pairing loop
									string message = "Error.\n" + configDataHolder.DeviceName + " has already been paired with the system.\n\nSerial No: " + deviceFullSerialNum;
									Helper_Popup_ShowErrorDialog(message);

									Helper_ResetTabItemToNone();
									return;
								}
							}
						}

						string deviceSearchResult = "This device has already been paired with the system however there was an error during the configuration file transfer.\n" + "Please start the PAIRING process again.";

						// No other slot holds the device, so it is unregistered and the user must
						// start pairing again from scratch.
						consoleResponse = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_Console("slave delete " + reportedDeviceShortSerialNumber);
						if (consoleResponse == string.Empty) {
							Helper_Popup_ShowErrorDialog("Failed to delete device " + reportedDeviceShortSerialNumber + " from the system");
						}

						//Clear previous settings and force the user to pair again
						Helper_Popup_ShowErrorDialog(deviceSearchResult);
						Helper_ResetTabItemToNone();
						return;
					}
				}

				//Determine the device type, reject if unknown
				if (deviceFullSerialNum.Contains("EH") || deviceFullSerialNum.Contains("FP")) { //WP4R Old and New
					localRemoteModelName = "WP4R";
					ActiveRemoteControlType = RemoteControlEnumType.WP4R;
				} else if (deviceFullSerialNum.Contains("EJ") || deviceFullSerialNum.Contains("FN")) { //WP10 Old and New
					localRemoteModelName = "WP10";
					ActiveRemoteControlType = RemoteControlEnumType.WP10;
				} else if (deviceFullSerialNum.Contains("FM") || deviceFullSerialNum.Contains("FQ")) { //WPVOL Old and New
					localRemoteModelName = "WPVOL";
					ActiveRemoteControlType = RemoteControlEnumType.WPVOL;
				} else if (deviceFullSerialNum.Contains("EW") || deviceFullSerialNum.Contains("FR")) { //WPBT Old and New
					localRemoteModelName = "WPBT";
					ActiveRemoteControlType = RemoteControlEnumType.WPBT;
				} else if (deviceFullSerialNum.Contains("GT") || deviceFullSerialNum.Contains("GU")) { //WP4S (4SW)
					localRemoteModelName = "WP4S";
					ActiveRemoteControlType = RemoteControlEnumType.WP4S;
				} else if (deviceFullSerialNum.Contains("GR") || deviceFullSerialNum.Contains("GS")) { //WP4S (4SW-EU)
					localRemoteModelName = "WP4S-EU";
					ActiveRemoteControlType = RemoteControlEnumType.WP4S_EU;
				} else if (deviceFullSerialNum.Contains("HB") || deviceFullSerialNum.Contains("HC")) { //WP4M (WC4A-S)
					localRemoteModelName = "WP4M";
					ActiveRemoteControlType = RemoteControlEnumType.WP4M;
				} else if (deviceFullSerialNum.Contains("HD") || deviceFullSerialNum.Contains("HE")) { //WP4M-EU (WC4A-S EU)
					localRemoteModelName = "WP4M-EU";
					ActiveRemoteControlType = RemoteControlEnumType.WP4M_EU;
				} else if (deviceFullSerialNum.Contains("GJ") || deviceFullSerialNum.Contains("GH")) { //WP4R (4CW-EU)
					localRemoteModelName = "WP4R-EU";
					ActiveRemoteControlType = RemoteControlEnumType.WP4R_EU;
				} else if (deviceFullSerialNum.Contains("GL") || deviceFullSerialNum.Contains("GK")) { //WPVOL (VOLRW-EU)
					localRemoteModelName = "WPVOL-EU";
					ActiveRemoteControlType = RemoteControlEnumType.WPVOL_EU;
				} else if (deviceFullSerialNum.Contains("GN") || deviceFullSerialNum.Contains("GM")) { //WPBT (BTW-EU and WC10B-S EU)
					localRemoteModelName = "WPBT-EU";
					ActiveRemoteControlType = RemoteControlEnumType.WPBT_EU;
				} else { //FAIL IF NOT KNOWN
					localRemoteModelName = "Invalid";
					Helper_ResetTabItemToNone();
					Helper_Popup_ShowErrorDialog("Invalid wallpanel is detected.\nPlease make sure that only wallpanels are set to pairing mode.");
					Helper_DisconnectAccessory(reportedDeviceShortSerialNumber);
					return;
				}
				#endregion

				#region 3 - Update the repo vs device information
				((MainWindow)Application.Current.MainWindow).ProgressStart("Pairing Successful");
				((MainWindow)Application.Current.MainWindow).ProgressUpdate(100);

				//Display Information
				configVersionNumber = 0;
				((MainWindow)Application.Current.MainWindow).ActiveRepo.external.remote[tabItem_index].config = configVersionNumber;
				((MainWindow)Application.Current.MainWindow).ActiveRepo.external.remote[tabItem_index].model = localRemoteModelName;
				((MainWindow)Application.Current.MainWindow).ActiveRepo.external.remote[tabItem_index].name = localRemoteModelName;
				((MainWindow)Application.Current.MainWindow).ActiveRepo.external.remote[tabItem_index].serial = deviceFullSerialNum;
				((MainWindow)Application.Current.MainWindow).ActiveRepo.external.remote[tabItem_index].app = reportedAppFWReadFromRemote;
				((MainWindow)Application.Current.MainWindow).ActiveRepo.external.remote[tabItem_index].boot = "Unused";

				//Verify if the remote was in app already
				bool isInApp = false;
				// An empty reply to "slave isinapp" sets isInApp, which alone forces the firmware
				// update below.
				consoleResponse = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_Console("slave isinapp " + tabItem_serialNumberShort);
				if (consoleResponse == string.Empty) {
					isInApp = true;
				}

				//Verify if the script needs to be updated to the current version
				bool result = Helper_CheckDoesTheFirmwareRequireUpdate(reportedAppFWReadFromRemote, ActiveRemoteControlType);
				// Either condition triggers an update. If the update fails, the device is
				// unregistered so it is not left half-paired.
				if (result | isInApp) {
					if (!Helper_Remotes_UpdateFirmware()) {
						consoleResponse = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_Console("slave delete " + tabItem_serialNumberShort);
						if (consoleResponse == string.Empty) {
							Helper_Popup_ShowErrorDialog("Failed to delete device from the system");
						}
						Helper_ResetTabItemToNone();
						return;
					}
				}

				//Define note for the configuration file - disable versioning here as it'll get done else where post upload
				if (!Helper_PerformSaveConfiguration(true, true, true, false)) {
					consoleResponse = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_Console("slave delete " + tabItem_serialNumberShort);
					if (consoleResponse == string.Empty) {
						Helper_Popup_ShowErrorDialog("Failed to delete device from the system");
					}
					Helper_ResetTabItemToNone();
					return;
				}
				#endregion

				#region 4 - New/Updated Script Installed - Ensure remote v3 cfg file is registered locally and Update the config (upload and register firmware on the remote side)
				// The configuration file is pulled back from the device by its short serial.
				// Failure is handled like the earlier steps: unregister, then reset.
				if (!Helper_AccessoryFunctionHelpers.Helper_AccessoryHandler_DownloadSlaveCFGFromDevice(reportedDeviceShortSerialNumber)) {
					consoleResponse = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_Console("slave delete " + tabItem_serialNumberShort);
					if (consoleResponse == string.Empty) {
						Helper_Popup_ShowErrorDialog("Failed to delete device from the system");
					}
					Helper_ResetTabItemToNone();
					return;
				}

				//Save and export configuration to the system only to backup to file - use the created repo copy
				string result2 = Helper_AccessoryFunctionHelpers.Helper_ExportAndUploadAccessoryConfigurationToZipFile(true);
				// An export failure is only reported as an alert, and pairing continues. Any
				// "ERROR:" marker is stripped from the message shown.
				if (result2.Contains("ERROR")) {
					MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to save configurations.\nError was: " + result2.Replace("ERROR:", ""), "Error", PromptAlertWindowButtonEnum.Continue);
				}

				//Recover the app version running on the wallpanel
				consoleResponse = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_Console("fw ver " + tabItem_serialNumberShort);
				if (consoleResponse == string.Empty) {
					Helper_Popup_ShowErrorDialog("Failed to recover the accessory firmware version from the ZONEMIX");
					Helper_ResetTabItemToNone();
					return;
				}
				// Only the first line of the "fw ver" reply is taken as the running app version.
				string[] versionSplitArray = Regex.Split(consoleResponse, "\r\n");

				//Add the app and version settings to the remote CFG file
				//Cater for incompatibility
				if (versionSplitArray.Length != 0) {
					reportedAppFWReadFromRemote = versionSplitArray[0];
				} else {
					Helper_ResetTabItemToNone();
					return;
				}

				// The repository and the version JSON change only when the version read now
				// differs from the one stored at section 3. When they do, the config version is
				// reset to 0 with it.
				configVersionNumber = 0;
				if (((MainWindow)Application.Current.MainWindow).ActiveRepo.external.remote[tabItem_index].app != reportedAppFWReadFromRemote) {
					((MainWindow)Application.Current.MainWindow).ActiveRepo.external.remote[tabItem_index].app = reportedAppFWReadFromRemote;
					((MainWindow)Application.Current.MainWindow).ActiveRepo.external.remote[tabItem_index].config = configVersionNumber;
					// This failure path stops the updaters again before unregistering, and the
					// finally block restarts them after the return.
					if (!Helper_AccessoryFunctionHelpers.Helper_AccessoryHandler_UpdateSlaveVersionJSON(tabItem_serialNumberShort, true)) {
						((MainWindow)Application.Current.MainWindow).StopLocalUpdater();
						((MainWindow)Application.Current.MainWindow).StopUpdater();
						consoleResponse = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_Console("slave delete " + tabItem_serialNumberShort);
						if (consoleResponse == string.Empty) {
							Helper_Popup_ShowErrorDialog("Failed to delete device from the system");
						}
						Helper_ResetTabItemToNone();
						return;
					}
				}

				// Reached only when every step above succeeded; it moves the tab into the setup
				// wizard at step 1.
				Handle_setupWizardSteps(1);
				#endregion
			} finally {
				((MainWindow)Application.Current.MainWindow).StartLocalUpdater();
				((MainWindow)Application.Current.MainWindow).StartUpdater();
				// Runs on success and on every early return inside the try, so the form reflects
				// the current repository state, including a reset tab.
				UpdateFormValues();
			}
			#endregion
		}
		#endregion
	}
}
