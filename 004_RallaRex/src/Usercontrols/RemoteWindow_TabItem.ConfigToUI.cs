/*
 * Maps a remote panel's stored configuration back onto this tab's menus and text fields. Button
 * and encoder command strings are matched against fixed patterns to pick a menu caption, and the
 * matching menu item is then selected by calling MenuItemClicked on it, just as a user click
 * would. Menu lookup walks a Menu by level, case-insensitively: top headers first, then their
 * children, then grandchildren. Version data goes both into text blocks and into the active
 * repository's remote entry at tabItem_index. Serial allocation scans stored device folders to set
 * the tab's serial fields and remote type.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace RallaRex.Usercontrols
{ public partial class RemoteWindow_TabItem : UserControl {
		/// <summary>
		/// Searches all top-level headers before any child, and all children before any grandchild,
		/// so a shallower item wins over a deeper one with the same caption. Headers are compared
		/// after ToString and ToLower on both sides, so "Disabled" matches a header "disabled". The
		/// first match is clicked with null event args and true is returned; false means nothing
		/// was clicked. Every item at the three levels must be a MenuItem, because the foreach
		/// casts each one.
		/// </summary>
		public bool Helper_FindAndExecuteMenuItem(ref Menu ref_menu, string searchString) { bool found = false; foreach (MenuItem category in ref_menu.Items) { if (category.Header.ToString().ToLower() == searchString.ToLower()) { MenuItemClicked(category, null); found = true; return found; } } if (!found) { foreach (MenuItem category in ref_menu.Items) { foreach (MenuItem item in category.Items) { if (item.Header.ToString().ToLower() == searchString.ToLower()) { MenuItemClicked(item, null); found = true; return found; } } } } if (!found) { foreach (MenuItem category in ref_menu.Items) { foreach (MenuItem item in category.Items) { foreach (MenuItem subitem in item.Items) { if (subitem.Header.ToString().ToLower() == searchString.ToLower()) { MenuItemClicked(subitem, null); found = true; return found; } } } } } return found; }
		/// <summary>
		/// Uses the same three-level order as the lookup above, but a caption match only counts
		/// when the item's MenuItemData tag equals the given tag; otherwise the search goes on. Any
		/// item whose caption matches must carry a MenuItemData in Tag, or the cast or member
		/// access throws.
		/// </summary>
		public bool Helper_FindAndExecuteMenuItemFromTag(ref Menu ref_menu, string searchString, string tag) { bool found = false;
			foreach (MenuItem category in ref_menu.Items)
			{ if (category.Header.ToString().ToLower() == searchString.ToLower())
				{ MenuItemData MenuItemData = (MenuItemData)category.Tag;
					// The tag comparison is ordinal and case-sensitive, unlike the header
					// comparison.
					if (MenuItemData.Tag == tag)
					{
						MenuItemClicked(category, null); found = true; return found; } } } if (!found)
			{ foreach (MenuItem category in ref_menu.Items)
				{ foreach (MenuItem item in category.Items)
					{ if (item.Header.ToString().ToLower() == searchString.ToLower())
						{ MenuItemData MenuItemData = (MenuItemData)item.Tag;
							if (MenuItemData.Tag == tag)
							{
								MenuItemClicked(item, null); found = true; return found; } } } } } if (!found)
			{ foreach (MenuItem category in ref_menu.Items)
				{ foreach (MenuItem item in category.Items)
					{ foreach (MenuItem subitem in item.Items)
						{ if (subitem.Header.ToString().ToLower() == searchString.ToLower()) { if (((MenuItemData)subitem.Tag).Tag == tag) { MenuItemClicked(subitem, null); found = true; return found; } } } } } } return found; }
		/// <summary>
		/// Branches are tried in order and only the first matching one runs, so a command that fits
		/// two patterns is read by the earlier one. Returns false only when a zone, input or preset
		/// number fails to parse, and leaves the menu unchanged in that case. Otherwise it returns
		/// true, whether or not a menu item was found.
		/// </summary>
		public bool Helper_Button_ReadAndWriteConfigurationToUI(Repository.RepoConfig.Config_Button config_Button, ref Menu ref_menu)
		{
			// Short-circuit evaluation matters here: an empty Command list is caught before any
			// later branch indexes Command[0].
			if (!config_Button.Btn.Used || config_Button.Btn.Command.Count == 0)
			{
				Helper_FindAndExecuteMenuItem(ref ref_menu, "disabled");
			}

			else if (config_Button.Btn.Command[0].Contains("set active mixout") && config_Button.Btn.Command[0].Contains("mute true") && config_Button.Btn.Command[0].Contains("mute false")) //! mut toggle
			{
				// "set active " is 11 characters long, so "mixout" starts at 11. The zone digit is
				// then read at 17, and the two-character input field at 20–21 (index2). Substring
				// throws if the command ends before those positions, and that exception is not
				// caught here.
				int index = config_Button.Btn.Command[0].ToString().IndexOf("mixout") + 6;
				int index2 = config_Button.Btn.Command[0].ToString().IndexOf("mixout") + 9;
				int ZoneNumber = -1;
				int InputNumber = -1;
				// The zone is a single character; a non-digit there aborts with false before any
				// menu change.
				if (!Int32.TryParse(config_Button.Btn.Command[0].ToString().Substring(index, 1), out ZoneNumber)) { return false; }
				if (!Int32.TryParse(config_Button.Btn.Command[0].ToString().Substring(index2, 2).Trim(), out InputNumber)) { return false; }
				// Inputs above 9 map to the local input. The zone in the menu text comes from the
				// parsed zone digit.
				if (InputNumber > 9)
				{
					Helper_FindAndExecuteMenuItem(ref ref_menu, "enable/disable zone " + ZoneNumber.ToString() + " local input");
				}
				else
				{
					Helper_FindAndExecuteMenuItem(ref ref_menu, "enable/disable zone " + ZoneNumber.ToString() + " input " + (InputNumber).ToString());
				}
			}
			
			else if (config_Button.Btn.Command[0].Contains("set active mixout") && config_Button.Btn.Command[0].Contains("vol up"))
			{
				int index = config_Button.Btn.Command[0].ToString().IndexOf("mixout") + 6;
				int index2 = config_Button.Btn.Command[0].ToString().IndexOf("mixout") + 9;
				int ZoneNumber = -1;
				int InputNumber = -1;
				if (!Int32.TryParse(config_Button.Btn.Command[0].ToString().Substring(index, 1), out ZoneNumber)) { return false; }
				if (!Int32.TryParse(config_Button.Btn.Command[0].ToString().Substring(index2, 2).Trim(), out InputNumber)) { return false; }
				// Like the mute toggle, this uses the parsed zone digit for the local input.
				if (InputNumber > 9)
				{
					Helper_FindAndExecuteMenuItem(ref ref_menu, "volume up zone " + ZoneNumber.ToString() + " local input");
				}
				else
				{
					Helper_FindAndExecuteMenuItem(ref ref_menu, "volume up zone " + ZoneNumber.ToString() + " input " + (InputNumber).ToString());
				}
			}
			else if (config_Button.Btn.Command[0].Contains("set active mixout") && config_Button.Btn.Command[0].Contains("vol down"))
			{
				int index = config_Button.Btn.Command[0].ToString().IndexOf("mixout") + 6;
				int index2 = config_Button.Btn.Command[0].ToString().IndexOf("mixout") + 9;
				int ZoneNumber = -1;
				int InputNumber = -1;
				if (!Int32.TryParse(config_Button.Btn.Command[0].ToString().Substring(index, 1), out ZoneNumber)) { return false; }
				if (!Int32.TryParse(config_Button.Btn.Command[0].ToString().Substring(index2, 2).Trim(), out InputNumber)) { return false; }
				if (InputNumber > 9)
				{
					Helper_FindAndExecuteMenuItem(ref ref_menu, "volume down zone " + ZoneNumber.ToString() + " local input");
				}
				else
				{
					Helper_FindAndExecuteMenuItem(ref ref_menu, "volume down zone " + ZoneNumber.ToString() + " input " + (InputNumber).ToString());
				}
			}
			else if (config_Button.Btn.Command[0].Contains("set active out") && config_Button.Btn.Command[0].Contains("vol up"))
			{
				// IndexOf finds the first "out" in the command. For "set active out", that is at
				// 11, so the zone digit is read at 14.
				int index = config_Button.Btn.Command[0].ToString().IndexOf("out") + 3;
				int ZoneNumber = -1;
				if (!Int32.TryParse(config_Button.Btn.Command[0].ToString().Substring(index, 1), out ZoneNumber)) { return false; }
				Helper_FindAndExecuteMenuItem(ref ref_menu, "volume up zone " + ZoneNumber.ToString() + " master");
			}
			else if (config_Button.Btn.Command[0].Contains("set active out") && config_Button.Btn.Command[0].Contains("vol down "))
			{
				int index = config_Button.Btn.Command[0].ToString().IndexOf("out") + 3;
				int ZoneNumber = -1;
				if (!Int32.TryParse(config_Button.Btn.Command[0].ToString().Substring(index, 1), out ZoneNumber)) { return false; }
				Helper_FindAndExecuteMenuItem(ref ref_menu, "volume down zone " + ZoneNumber.ToString() + " master");
			}
			else if (config_Button.Btn.Command[0].Contains("set device preset recall"))
			{
				int PresetNumber = -1;
				// Only one digit is parsed below, so preset 10 has to be caught as a literal
				// first, or it would be read as preset 1.
				if (config_Button.Btn.Command[0].Contains("set device preset recall 10")) { PresetNumber = 10; }
				else
				{
					// Adding 7 skips "recall" plus the following space. For "set device preset
					// recall 4", this lands on the 4.
					int index = config_Button.Btn.Command[0].ToString().IndexOf("recall") + 7;
					if (!Int32.TryParse(config_Button.Btn.Command[0].ToString().Substring(index, 1), out PresetNumber)) { return false; }
				}
				Helper_FindAndExecuteMenuItem(ref ref_menu, "recall global preset " + PresetNumber.ToString());
			}
			else if (config_Button.Btn.Command[0].Contains("set device contacts"))
			{
				// Keywords are tested in this order against the lowercased command. If none is
				// present, no menu item is clicked and the method still returns true.
				if (config_Button.Btn.Command[0].ToLower().Contains("evac"))
				{
					Helper_FindAndExecuteMenuItem(ref ref_menu, "Trigger EVAC tone");
				}
				else if (config_Button.Btn.Command[0].ToLower().Contains("intruder"))
				{
					Helper_FindAndExecuteMenuItem(ref ref_menu, "Trigger INTRUDER tone");
				}
				else if (config_Button.Btn.Command[0].ToLower().Contains("alert"))
				{
					Helper_FindAndExecuteMenuItem(ref ref_menu, "Trigger ALERT tone");
				}
				else if (config_Button.Btn.Command[0].ToLower().Contains("bell"))
				{
					Helper_FindAndExecuteMenuItem(ref ref_menu, "Trigger BELL tone");
				}
				else if (config_Button.Btn.Command[0].ToLower().Contains("chime"))
				{
					Helper_FindAndExecuteMenuItem(ref ref_menu, "Trigger CHIME tone");
				}
			}

			else if (config_Button.Btn.Command[0].Contains("set active out") && config_Button.Btn.Command[0].Contains("mute true") && config_Button.Btn.Command[0].Contains("mute false"))
			{
				int index = config_Button.Btn.Command[0].ToString().IndexOf("out") + 3;
				int index2 = -1;
				if (!Int32.TryParse(config_Button.Btn.Command[0].ToString().Substring(index, 1), out index2)) { return false; }
				Helper_FindAndExecuteMenuItem(ref ref_menu, "zone " + index2.ToString() + " master mute");
			}
			else if (config_Button.Btn.Command[0].Contains("XXX") && config_Button.Btn.Command[0].Contains("mute true") && config_Button.Btn.Command[0].Contains("mute false"))
			{
			}

			else if (config_Button.Btn.Gpo1 != "")
			{
				if (config_Button.Btn.Gpo1.ToLower().Contains("high"))
				{
					Helper_FindAndExecuteMenuItem(ref ref_menu, "local gpo 1 high");
				}
				else if (config_Button.Btn.Gpo1.ToLower().Contains("low"))
				{
					Helper_FindAndExecuteMenuItem(ref ref_menu, "local gpo 1 low");
				}
				else if (config_Button.Btn.Gpo1.ToLower().Contains("toggle"))
				{
					Helper_FindAndExecuteMenuItem(ref ref_menu, "local gpo 1 toggle");
				}
			}
			else if (config_Button.Btn.Gpo2 != "")
			{
				if (config_Button.Btn.Gpo2.ToLower().Contains("high"))
				{
					Helper_FindAndExecuteMenuItem(ref ref_menu, "local gpo 2 high");
				}
				else if (config_Button.Btn.Gpo2.ToLower().Contains("low"))
				{
					Helper_FindAndExecuteMenuItem(ref ref_menu, "local gpo 2 low");
				}
				else if (config_Button.Btn.Gpo2.ToLower().Contains("toggle"))
				{
					Helper_FindAndExecuteMenuItem(ref ref_menu, "local gpo 2 toggle");
				}
			}
			else if (config_Button.Btn.Gpo3 != "")
			{
				if (config_Button.Btn.Gpo3.ToLower().Contains("high"))
				{
					Helper_FindAndExecuteMenuItem(ref ref_menu, "local gpo 3 high");
				}
				else if (config_Button.Btn.Gpo3.ToLower().Contains("low"))
				{
					Helper_FindAndExecuteMenuItem(ref ref_menu, "local gpo 3 low");
				}
				else if (config_Button.Btn.Gpo3.ToLower().Contains("toggle"))
				{
					Helper_FindAndExecuteMenuItem(ref ref_menu, "local gpo 3 toggle");
				}
			}

			else if (config_Button.Btn.Command[0].Contains("set device task global cancel task true"))
			{
				Helper_FindAndExecuteMenuItem(ref ref_menu, "Cancel Running Task");
			}

			else if (config_Button.Btn.Command[0].Contains("scheduler enable"))
			{
				Helper_FindAndExecuteMenuItem(ref ref_menu, "scheduler on/off");
			}
			else if (config_Button.Btn.Command[0].Contains("wallpanel execute"))
			{
				string tString = config_Button.Btn.Command[0];
				string tagString = String.Empty;

				// The command is split at the literal text SEND_CMD, and the part after the first
				// occurrence is then split at each double quote.
				System.Text.RegularExpressions.Regex strSplitter = new System.Text.RegularExpressions.Regex(@"SEND_CMD");
				System.Text.RegularExpressions.Regex doubleQuotesSplitter = new System.Text.RegularExpressions.Regex("\"");

				try
				{
					string[] temp1 = strSplitter.Split(tString); // the 2nd index [1] should contain the actual command
					string[] temp2 = doubleQuotesSplitter.Split(temp1[1]); // the 4th index contains the name of the task
					// Because | binds tighter than &&, the length test is done first and guards
					// the temp2[3] access. Seven pieces means exactly six quotes, and the file
					// name sits inside the second quoted string: x"a"y"name.tsk"z"b"w splits into
					// x, a, y, name.tsk, z, b, w.
					if (temp2.Length == 7 && temp2[3].Contains(".tsk") | temp2[3].Contains(".grp"))
					{
						if (temp2[3].Contains(".tsk"))
						{
							// A name holding both extensions ends up tagged "rg", since that test
							// runs second and overwrites tString. Replace removes every occurrence
							// of the extension.
							tagString = "rt";
							tString = temp2[3].Replace(".tsk", "");
						}
						if (temp2[3].Contains(".grp"))
						{
							tagString = "rg";
							tString = temp2[3].Replace(".grp", "");
						}
						// The tag decides whether a task or a group of the same name is chosen. If
						// neither is in the menu, the button falls back to "disabled".
						if (! Helper_FindAndExecuteMenuItemFromTag(ref ref_menu, tString, tagString)){
							Helper_FindAndExecuteMenuItem(ref ref_menu, "disabled");
						}
							
					}
					else
					{
						// This throw, and an out-of-range index when there is no SEND_CMD in the
						// command, both end in the catch below, which selects "disabled".
						throw new Exception("Task Parsing Failure");
					}
				}
				catch
				{
					Helper_FindAndExecuteMenuItem(ref ref_menu, "disabled");
				}
			}

			else if (config_Button.Btn.Command[0].Contains("scheduler override"))
			{
				string tString = config_Button.Btn.Command[0];
				

				System.Text.RegularExpressions.Regex strSplitter = new System.Text.RegularExpressions.Regex(@"SEND_CMD");
				// Here the text after the second SEND_CMD is split at each pair of double quotes.
				// Three pieces means exactly two pairs, with the day name in the middle:
				// a""name.day""b gives a, name.day, b.
				System.Text.RegularExpressions.Regex doubleQuotesSplitter = new System.Text.RegularExpressions.Regex("\"\"");

				try
				{
					string[] temp1 = strSplitter.Split(tString); // the 3rd index [2] should contain the actual command
					string[] temp2 = doubleQuotesSplitter.Split(temp1[2]); // the 2nd index contains the name of the override day
					if (temp2.Length == 3 && temp2[1].Contains(".day"))
					{
						tString = temp2[1].Replace(".day", "");							
						// Override days are looked up by caption only, with no tag check.
						if (!Helper_FindAndExecuteMenuItem(ref ref_menu, tString))
						{
							Helper_FindAndExecuteMenuItem(ref ref_menu, "disabled");
						}


					}
					else
					{
						throw new Exception("Override Day Parsing Failure");
					}
				}
				catch
				{
					Helper_FindAndExecuteMenuItem(ref ref_menu, "disabled");
				}
			}
			else
				{ Helper_FindAndExecuteMenuItem(ref ref_menu, "disabled"); }
			// true here only means no number failed to parse; it does not mean a menu item was
			// clicked.
			return true;
		}
		/// <summary>
		/// Only CommandLeft is read. The two pattern checks are separate ifs, not else-if, so a
		/// command containing both patterns would click both items, the second one last. An encoder
		/// in use whose command fits neither pattern leaves the menu unchanged and returns true.
		/// </summary>
		public bool Helper_Encoder_ReadAndWriteConfigurationToUI(Repository.RepoConfig.Config_Encoder config_Encoder, ref Menu ref_menu)
		{
			if (!config_Encoder.Encoder.Used)
			{
				Helper_FindAndExecuteMenuItem(ref ref_menu, "disabled");
			}
			else
			{
				if (config_Encoder.Encoder.CommandLeft.Contains("set active out") && config_Encoder.Encoder.CommandLeft.Contains("vol down"))
				{
					int index = config_Encoder.Encoder.CommandLeft.ToString().IndexOf("out") + 3;
					int ZoneNumber = -1;
					if (!Int32.TryParse(config_Encoder.Encoder.CommandLeft.Substring(index, 1), out ZoneNumber)) { return false; }
					Helper_FindAndExecuteMenuItem(ref ref_menu, "volume and mute zone " + ZoneNumber.ToString() + " master");
				}
				if (config_Encoder.Encoder.CommandLeft.Contains("set active mixout") && config_Encoder.Encoder.CommandLeft.Contains("vol down"))
				{
					// The first "out" in "set active mixout" is at 14, so the zone is read at 17,
					// the same place as in the button path. The input field is the two characters
					// after the first "in". If there is no "in", index2 becomes 1 and the parse
					// fails, returning false.
					int index = config_Encoder.Encoder.CommandLeft.ToString().IndexOf("out") + 3;
					int index2 = config_Encoder.Encoder.CommandLeft.ToString().IndexOf("in") + 2;
					int ZoneNumber;
					int InputNumber = -1;
					if (!Int32.TryParse(config_Encoder.Encoder.CommandLeft.Substring(index, 1), out ZoneNumber)) { return false; }
					if (!Int32.TryParse(config_Encoder.Encoder.CommandLeft.Substring(index2, 2), out InputNumber)) { return false; }
					if (InputNumber > 9)
					{
						Helper_FindAndExecuteMenuItem(ref ref_menu, "volume and mute zone " + ZoneNumber.ToString() + " local input");
					}
					else
					{
						Helper_FindAndExecuteMenuItem(ref ref_menu, "volume and mute zone " + ZoneNumber.ToString() + " input " + InputNumber.ToString());
					}
				}
			}
			return true;
		}
		/// <summary>
		/// Requires Application.Current.MainWindow to be a MainWindow and the repository's remote
		/// list to have an entry at tabItem_index. The device name is passed on to
		/// Handle_UpdateDeviceNameButton after the text box is filled, so that call receives the
		/// new name. Always returns true.
		/// </summary>
		public bool Helper_Version_ReadAndWriteConfigurationToUI(Repository.RepoConfig.Config_Version config_Version)
		{
			textbox_controlX_device_name.Text = config_Version.DeviceName;
			textBlock_controlX_Serial.Text = config_Version.SerialNumber;
			textBlock_controlX_Model.Text = config_Version.ModelName;
			textBlock_controlX_Boot.Text = config_Version.Bootloader;
			textBlock_controlX_App.Text = config_Version.AppVersion;
			Handle_UpdateDeviceNameButton(tabItem_index, textbox_controlX_device_name.Text);

			configVersionNumber = config_Version.ConfigVersionNumber;

			// And also assign to the repo objec
			(((MainWindow)Application.Current.MainWindow)).ActiveRepo.external.remote[tabItem_index].serial = config_Version.SerialNumber;
			(((MainWindow)Application.Current.MainWindow)).ActiveRepo.external.remote[tabItem_index].model = config_Version.ModelName;
			(((MainWindow)Application.Current.MainWindow)).ActiveRepo.external.remote[tabItem_index].boot = config_Version.Bootloader;
			(((MainWindow)Application.Current.MainWindow)).ActiveRepo.external.remote[tabItem_index].app = config_Version.AppVersion;

			return true;
		}
		/// <summary>
		/// Reads version.json in each subfolder of the roaming folder path. The first folder whose
		/// TabIndex equals this tab's index and whose path contains one of the listed codes sets
		/// the short serial, the full serial and the config version number. The remote type is then
		/// derived from the short serial. Any exception shows an alert and returns false.
		/// </summary>
		private bool Helper_Tab_AllocateRemotesSerialNumber()
		{
			try
			{
				string[] dirs = System.IO.Directory.GetDirectories(Helpers.Helper_ApplicationPathHandler.GET_Path_AppRoamingSlaveFolderName());

				if (dirs.Length != 0)
				{
					Repository.RepoConfig.Config_Version config_version = new Repository.RepoConfig.Config_Version();
					foreach (string folder in dirs)
					{


						// Load in the version file
						System.IO.FileStream fileStream = new System.IO.FileStream(folder + "\\version.json", System.IO.FileMode.Open, System.IO.FileAccess.Read);
						System.IO.StreamReader streamReader = new System.IO.StreamReader(fileStream, System.Text.Encoding.UTF8);
						string json = streamReader.ReadToEnd().Trim();
						streamReader.Close();
						fileStream.Close();

						config_version = Helpers.Helper_AccessoryFunctionHelpers.Helper_Version_ConvertJSONStringToObject(json);
						if (config_version.TabIndex == tabItem_index)
						{

							// Contains is applied to the full path, not just the last folder name.
							if (folder.Contains("EH") || folder.Contains("FP") || folder.Contains("EJ") || folder.Contains("FN") || folder.Contains("FM") || folder.Contains("FQ") || folder.Contains("EW") || folder.Contains("FR") || folder.Contains("GT") || folder.Contains("GU")
							|| folder.Contains("GR") || folder.Contains("GS") || folder.Contains("HB") || folder.Contains("HC") || folder.Contains("HD") || folder.Contains("HE") || folder.Contains("GJ") || folder.Contains("GH")
							|| folder.Contains("GL") || folder.Contains("GK") || folder.Contains("GN") || folder.Contains("GM"))
							{
								// Takes everything after the last backslash. For a 20-character
								// path with its last backslash at 13, this is Substring(14, 6),
								// the final six characters.
								tabItem_serialNumberShort = folder.Substring((folder.LastIndexOf("\\") + 1), folder.Length - Convert.ToInt32(folder.LastIndexOf("\\")) - 1);
								configVersionNumber = config_version.ConfigVersionNumber;
								tabItem_serialNumberFull = config_version.SerialNumber;
								break;
							}
						}
					}
					// If no folder matched, tabItem_serialNumberShort keeps whatever it held
					// before, and the type is derived from that value. Code pairs are tested in
					// order, and the first one found decides the type.
					if (tabItem_serialNumberShort.Contains("EH") || tabItem_serialNumberShort.Contains("FP")) { ActiveRemoteControlType = RemoteControlEnumType.WP4R; }
					else if (tabItem_serialNumberShort.Contains("EJ") || tabItem_serialNumberShort.Contains("FN")) { ActiveRemoteControlType = RemoteControlEnumType.WP10; }
					else if (tabItem_serialNumberShort.Contains("FM") || tabItem_serialNumberShort.Contains("FQ")) { ActiveRemoteControlType = RemoteControlEnumType.WPVOL; }
					else if (tabItem_serialNumberShort.Contains("EW") || tabItem_serialNumberShort.Contains("FR")) { ActiveRemoteControlType = RemoteControlEnumType.WPBT; }
					else if (tabItem_serialNumberShort.Contains("GT") || tabItem_serialNumberShort.Contains("GU")) { ActiveRemoteControlType = RemoteControlEnumType.WP4S; }
					else if (tabItem_serialNumberShort.Contains("GR") || tabItem_serialNumberShort.Contains("GS")) { ActiveRemoteControlType = RemoteControlEnumType.WP4S_EU; }
					else if (tabItem_serialNumberShort.Contains("HB") || tabItem_serialNumberShort.Contains("HC")) { ActiveRemoteControlType = RemoteControlEnumType.WP4M; }
					else if (tabItem_serialNumberShort.Contains("HD") || tabItem_serialNumberShort.Contains("HE")) { ActiveRemoteControlType = RemoteControlEnumType.WP4M_EU; }
					else if (tabItem_serialNumberShort.Contains("GJ") || tabItem_serialNumberShort.Contains("GH")) { ActiveRemoteControlType = RemoteControlEnumType.WP4R_EU; }
					else if (tabItem_serialNumberShort.Contains("GL") || tabItem_serialNumberShort.Contains("GK")) { ActiveRemoteControlType = RemoteControlEnumType.WPVOL_EU; }
					else if (tabItem_serialNumberShort.Contains("GN") || tabItem_serialNumberShort.Contains("GM")) { ActiveRemoteControlType = RemoteControlEnumType.WPBT_EU; }
					else { ActiveRemoteControlType = RemoteControlEnumType.None; }
					return true;
				}
				else
				{
					// With no subfolders the type is set to None, and execution falls through to
					// return true.
					ActiveRemoteControlType = RemoteControlEnumType.None;
				}
			
			}
			catch (Exception ee)
			{
				MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to allocate tab with serial number. Error is " + ee.Message.ToString(), "Error", PromptAlertWindowButtonEnum.OK);
				return false;
			}
			return true;
		}
	}
}
