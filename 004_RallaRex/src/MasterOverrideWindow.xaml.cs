	/*
	 * Edits the master override settings in the main window's active priority repository through a
	 * dialog. UpdateFormValues copies the stored values into the controls while their change
	 * handlers are detached, then attaches them at the end, so user edits only have an effect
	 * after it has run. A half-second timer refreshes the live status label and compares the
	 * controls with the main window's last saved priority repository to show or hide an
	 * unsaved-changes warning. Saving copies every control back into the active repository and
	 * writes the priority config file. Unless the main window is offline, it also sends the file
	 * to the device and issues a console command, reporting the outcome in a popup.
	 */
	#region Using Directives

	using System;
	using System.Collections.Generic;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Input;
	using System.Windows.Media;
	using Xceed.Wpf.Toolkit;
	using System.Windows.Threading;
	using static RallaRex.Repository.RepoConfig;

	#endregion

	namespace RallaRex
	{
		/// <summary>
		///   Master override window
		/// </summary>

		public partial class MasterOverrideWindow : Window
		{
			public ActiveRepository SavedMasterOverrideRepo = new RallaRex.Repository.RepoConfig.ActiveRepository();
			/// <summary>
			/// Holds the trigger and action type choices and is used as the window's DataContext;
			/// UpdateFormValues replaces it with a fresh object on each call.
			/// </summary>
			UserDataContext userDataContext;

			public string[] InputSourceList;
			/// <summary>
			/// Created and started in the constructor and stopped only in WindowClosingCallback;
			/// each tick runs UpdateWindow.
			/// </summary>
			DispatcherTimer updateStatusTimer;

			//////////////////////////////////////////////////////////////////////////
			/// <summary>
			///   Constructor
			/// </summary>
			//////////////////////////////////////////////////////////////////////////

			public MasterOverrideWindow()
			{
				this.InitializeComponent();

				// Create the timer
				updateStatusTimer = new DispatcherTimer();
				updateStatusTimer.Interval = TimeSpan.FromMilliseconds(500);
				// A DispatcherTimer raises Tick on the dispatcher thread that created it, so
				// UpdateWindow can touch controls directly.
				updateStatusTimer.Tick += new EventHandler(UpdateWindow);
				updateStatusTimer.Start();

				// Sizes the dialog in proportion to the main window: a 1024 x 832 main window
				// gives 400 x 750, and a 1280-wide main window gives a width of 500.
				this.Width = Application.Current.MainWindow.Width * 400 / 1024;
				this.Height = Application.Current.MainWindow.Height * 750 / 832;
			}

			/// <summary>
			/// Rebuilds the trigger source list each time it opens, so the names come from the
			/// repository as it is at that moment.
			/// </summary>
			private void ComboBox_Trigger_inputSource_DropDownOpened(object sender, EventArgs e)
			{
				Console.WriteLine("ComboBox_Trigger_inputSource_DropDownOpened");
				int selectedIndex = -1;
				selectedIndex = comboBox_Trigger_inputSource.SelectedIndex;
				// Assigning a new ItemsSource clears the selection, so the index is read first and
				// put back afterwards; the stored setting is this index, not the name.
				comboBox_Trigger_inputSource.ItemsSource = (System.Collections.IEnumerable)MainWindowHelper.RepoGet_inputNames_fromRange(0, 6);
				comboBox_Trigger_inputSource.SelectedIndex = selectedIndex;
			}
			/// <summary>
			/// Does the same refresh as the trigger source list, for the action source combo box.
			/// </summary>
			private void ComboBox_Action_inputSource_DropDownOpened(object sender, EventArgs e)
			{
				Console.WriteLine("ComboBox_Action_inputSource_DropDownOpened");
				int selectedIndex = -1;
				selectedIndex = comboBox_Action_inputSource.SelectedIndex;
				comboBox_Action_inputSource.ItemsSource = (System.Collections.IEnumerable)MainWindowHelper.RepoGet_inputNames_fromRange(0, 6);
				comboBox_Action_inputSource.SelectedIndex = selectedIndex;
			}

			//////////////////////////////////////////////////////////////////////////
			/// <summary>
			///   Closing event callback
			/// </summary>
			//////////////////////////////////////////////////////////////////////////

			public void WindowClosingCallback(object sender, System.EventArgs e)
			{
				// Without this stop, the timer keeps firing UpdateWindow and RepoCompare against
				// this window's controls after it has closed.
				updateStatusTimer.Stop();
				// Reactivate main window
				((MainWindow)Application.Current.MainWindow).Activate();
			}

			//////////////////////////////////////////////////////////////////////////
			/// <summary>
			///   Enable / disable UI control handlers
			/// </summary>
			//////////////////////////////////////////////////////////////////////////

			private void Enable_Handlers()
			{
				// Each call adds one more subscription, so calls must alternate with
				// Disable_Handlers. Every handler below calls Disable first and Enable last, which
				// keeps one subscription per event. The constructor attaches none of them.
				this.toggle_enableMasterOverride.Checked += new System.Windows.RoutedEventHandler(Toggle_EnableMasterOverride_ValueChanged);
				this.toggle_enableMasterOverride.Unchecked += new System.Windows.RoutedEventHandler(Toggle_EnableMasterOverride_ValueChanged);
				this.radioButton_Trigger_GPI.Checked += new System.Windows.RoutedEventHandler(this.RadioButton_Checked);
				this.radioButton_Trigger_GPI.Unchecked += new System.Windows.RoutedEventHandler(this.RadioButton_Unchecked);
				this.radioButton_Trigger_InputSignal.Checked += new System.Windows.RoutedEventHandler(this.RadioButton_Checked);
				this.radioButton_Trigger_InputSignal.Unchecked += new System.Windows.RoutedEventHandler(this.RadioButton_Unchecked);
				this.radioButton_Action_mute.Checked += new System.Windows.RoutedEventHandler(this.RadioButton_Checked);
				this.radioButton_Action_mute.Unchecked += new System.Windows.RoutedEventHandler(this.RadioButton_Unchecked);
				this.radioButton_Action_inputSignal.Checked += new System.Windows.RoutedEventHandler(this.RadioButton_Checked);
				this.radioButton_Action_inputSignal.Unchecked += new System.Windows.RoutedEventHandler(this.RadioButton_Checked);
			}

			private void Disable_Handlers()
			{
				// Removing a freshly created delegate works because delegates for the same method
				// and target compare equal. Removing one that was never attached does nothing,
				// which lets UpdateFormValues call this on first use.
				this.toggle_enableMasterOverride.Checked -= new System.Windows.RoutedEventHandler(Toggle_EnableMasterOverride_ValueChanged);
				this.toggle_enableMasterOverride.Unchecked -= new System.Windows.RoutedEventHandler(Toggle_EnableMasterOverride_ValueChanged);
				this.radioButton_Trigger_GPI.Checked -= new System.Windows.RoutedEventHandler(this.RadioButton_Checked);
				this.radioButton_Trigger_GPI.Unchecked -= new System.Windows.RoutedEventHandler(this.RadioButton_Unchecked);
				this.radioButton_Trigger_InputSignal.Checked -= new System.Windows.RoutedEventHandler(this.RadioButton_Checked);
				this.radioButton_Trigger_InputSignal.Unchecked -= new System.Windows.RoutedEventHandler(this.RadioButton_Unchecked);
				this.radioButton_Action_mute.Checked -= new System.Windows.RoutedEventHandler(this.RadioButton_Checked);
				this.radioButton_Action_mute.Unchecked -= new System.Windows.RoutedEventHandler(this.RadioButton_Unchecked);
				this.radioButton_Action_inputSignal.Checked -= new System.Windows.RoutedEventHandler(this.RadioButton_Checked);
				this.radioButton_Action_inputSignal.Unchecked -= new System.Windows.RoutedEventHandler(this.RadioButton_Checked);

			}

			//////////////////////////////////////////////////////////////////////////
			/// <summary>
			///   Update window
			/// </summary>
			//////////////////////////////////////////////////////////////////////////

			private void UpdateWindow(object sender, System.EventArgs e)
			{
				// Reads index 1 of the device status arrays from the main window's active
				// repository. ACTIVE takes precedence over TRIGGERED, and anything else shows NOT
				// ACTIVE.
				if (((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.system.status.activated[1])
				{
					masterOverrideStatus.Content = "ACTIVE";
					masterOverrideStatus.Foreground = Brushes.Green;
				}
				else if (((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.system.status.triggered[1])
				{
					masterOverrideStatus.Content = "TRIGGERED";
					masterOverrideStatus.Foreground = Brushes.Blue;
				}
				else
				{
					masterOverrideStatus.Content = "NOT ACTIVE";
					masterOverrideStatus.Foreground = Brushes.Red;
				}
				// Re-runs the unsaved-changes check every 500 ms, so the warning follows edits
				// without any per-control change handler.
				RepoCompare();
			}

			//////////////////////////////////////////////////////////////////////////
			/// <summary>
			///   Update window with current settings
			/// </summary>
			//////////////////////////////////////////////////////////////////////////
			public void UpdateFormValues()
			{
				// Handlers stay detached while the controls are filled, so setting the enable
				// toggle here does not go through Toggle_EnableMasterOverride_ValueChanged and
				// write back to the repository.
				Disable_Handlers();
				// Initialize user data context
				userDataContext = new UserDataContext();

				// The enum is set only when trigger_select or action_select matches one of the
				// strings below; any other string leaves it at the type's default value.
				userDataContext.triggerType = new TriggerType();
				userDataContext.actionType = new ActionType();

				// Hide warning about changes not yet saved to device
				this.master_override_changed_warning.Visibility = Visibility.Hidden;

				// check master_override trigger type
				if (((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.masterOverride.trigger_select == "GPI")
				{
					userDataContext.triggerType.triggerTypeEnum = TriggerTypeEnum.TriggerTypeGPI;
				}
				if (((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.masterOverride.trigger_select == "INPUT")
				{
					userDataContext.triggerType.triggerTypeEnum = TriggerTypeEnum.TriggerTypeInputSignal;
				}

				// check master_override action type
				if (((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.masterOverride.action_select == "MUTE")
				{
					userDataContext.actionType.actionTypeEnum = ActionTypeEnum.ActionTypeMuteAll;
				}
				if (((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.masterOverride.action_select == "OVERRIDE")
				{
					userDataContext.actionType.actionTypeEnum = ActionTypeEnum.ActionTypeOverrideSource;
				}

				// The type-specific panels are not switched by these assignments, because
				// RadioButton_Checked is detached at this point.
				this.DataContext = userDataContext;
				// The radio buttons show the stored choice; their handlers are still detached here.
				this.radioButton_Trigger_GPI.IsChecked = userDataContext.triggerType.triggerTypeEnum == TriggerTypeEnum.TriggerTypeGPI;
				this.radioButton_Trigger_InputSignal.IsChecked = userDataContext.triggerType.triggerTypeEnum == TriggerTypeEnum.TriggerTypeInputSignal;
				this.radioButton_Action_mute.IsChecked = userDataContext.actionType.actionTypeEnum == ActionTypeEnum.ActionTypeMuteAll;
				this.radioButton_Action_inputSignal.IsChecked = userDataContext.actionType.actionTypeEnum == ActionTypeEnum.ActionTypeOverrideSource;
				//------------------------------------------------------------

				this.comboBox_Trigger_inputSource.ItemsSource = MainWindowHelper.RepoGet_inputNames_fromRange(0, 6);
				this.comboBox_Trigger_inputSource.SelectedValuePath = "Name";
				// The stored source is an index into the list returned for range 0 to 6. For
				// example, a trigger_input_source of 2 selects the third name.
				this.comboBox_Trigger_inputSource.SelectedIndex = ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.masterOverride.trigger_input_source;
				this.comboBox_Trigger_inputSource.Items.Refresh();

				this.comboBox_Action_inputSource.ItemsSource = MainWindowHelper.RepoGet_inputNames_fromRange(0, 6);
				this.comboBox_Action_inputSource.SelectedValuePath = "Name";
				this.comboBox_Action_inputSource.SelectedIndex = ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.masterOverride.action_input_source;
				this.comboBox_Action_inputSource.Items.Refresh();

				// Only a stored value of exactly 1 turns the toggle on; any other value leaves it
				// off. Paging below follows the same rule.
				if (((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.masterOverride.enable == 1)
				{
					this.toggle_enableMasterOverride.IsChecked = true;
				}
				else
				{
					this.toggle_enableMasterOverride.IsChecked = false;
				}

				if (((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.masterOverride.enable_paging == 1)
				{
					this.toggle_enablePaging.IsChecked = true;
				}
				else
				{
					this.toggle_enablePaging.IsChecked = false;
				}

				// The spinners take double values, so the stored numbers are widened here.
				// RepoCompare and the save path narrow them back to the stored types.
				this.UpDown_Trigger_threshold.Value = (double)((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.masterOverride.trigger_input_threshold;
				this.UpDown_Trigger_attack.Value = (double)((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.masterOverride.trigger_input_attack;
				this.UpDown_Trigger_release.Value = (double)((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.masterOverride.trigger_input_release;

				this.UpDown_Action_inputSourceLevel.Value = (double)((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.masterOverride.action_input_sourcelevel;
				this.UpDown_Action_zoneMasterLevel.Value = (double)((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.masterOverride.action_input_zonemasterlevel;
				// This reads enable from the repository rather than from the toggle, so the group
				// boxes match the stored setting.
				Update_MasterOverrideEnableDisable();
				// Attached last, so later user clicks on the toggle and radio buttons run their
				// handlers.
				Enable_Handlers();
			}

			/// <summary>
			/// Compares the controls with the main window's TempSavedPriorityRepo, not with
			/// ActiveRepo. This matters because the enable toggle writes into ActiveRepo as soon as
			/// it is clicked, before anything is saved.
			/// </summary>
			public void RepoCompare()
			{
				// Starts as false; any single difference found below sets it true, and nothing
				// clears it again.
				bool flag_unsaved = false;
				// if master override enable or paging has chagned, set flag 
				if (((MainWindow)Application.Current.MainWindow).TempSavedPriorityRepo.device_priority.masterOverride.enable != Convert.ToInt16((bool)this.toggle_enableMasterOverride.IsChecked) ||
					((MainWindow)Application.Current.MainWindow).TempSavedPriorityRepo.device_priority.masterOverride.enable_paging != Convert.ToInt16((bool)this.toggle_enablePaging.IsChecked))
				{
					flag_unsaved = true;
				}

				// local variable to store radio button check state
				string selected;
				// With GPI chosen, only trigger_select is compared and the input-signal fields are
				// ignored. Any state other than GPI checked, including neither button checked, is
				// treated as INPUT. For example, a saved GPI with the input button now checked
				// gives INPUT versus GPI, which raises the warning. Attack and release are cast to
				// int?, so a spinner value of 12.7 compares as 12.
				if (radioButton_Trigger_GPI.IsChecked == true) { selected = "GPI"; if (((MainWindow)Application.Current.MainWindow).TempSavedPriorityRepo.device_priority.masterOverride.trigger_select != selected) { flag_unsaved = true; } }
				else { selected = "INPUT"; if (((MainWindow)Application.Current.MainWindow).TempSavedPriorityRepo.device_priority.masterOverride.trigger_input_source != comboBox_Trigger_inputSource.SelectedIndex || ((MainWindow)Application.Current.MainWindow).TempSavedPriorityRepo.device_priority.masterOverride.trigger_input_threshold != (float?)UpDown_Trigger_threshold.Value || ((MainWindow)Application.Current.MainWindow).TempSavedPriorityRepo.device_priority.masterOverride.trigger_input_attack != (int?)UpDown_Trigger_attack.Value || ((MainWindow)Application.Current.MainWindow).TempSavedPriorityRepo.device_priority.masterOverride.trigger_input_release != (int?)UpDown_Trigger_release.Value || ((MainWindow)Application.Current.MainWindow).TempSavedPriorityRepo.device_priority.masterOverride.trigger_select != selected) { flag_unsaved = true; } }
				// Mirrors the trigger check. OVERRIDE compares the source index, both levels and
				// action_select, while every other state counts as MUTE and compares only
				// action_select.
				if (radioButton_Action_inputSignal.IsChecked == true) { selected = "OVERRIDE"; if (((MainWindow)Application.Current.MainWindow).TempSavedPriorityRepo.device_priority.masterOverride.action_input_source != comboBox_Action_inputSource.SelectedIndex || ((MainWindow)Application.Current.MainWindow).TempSavedPriorityRepo.device_priority.masterOverride.action_input_sourcelevel != (float?)UpDown_Action_inputSourceLevel.Value || ((MainWindow)Application.Current.MainWindow).TempSavedPriorityRepo.device_priority.masterOverride.action_input_zonemasterlevel != (float?)UpDown_Action_zoneMasterLevel.Value || ((MainWindow)Application.Current.MainWindow).TempSavedPriorityRepo.device_priority.masterOverride.action_select != selected) { flag_unsaved = true; } }
				else { selected = "MUTE"; if (((MainWindow)Application.Current.MainWindow).TempSavedPriorityRepo.device_priority.masterOverride.action_select != selected) { flag_unsaved = true; } }

				// The warning is the only output of this method; it writes nothing to either
				// repository.
				if (flag_unsaved == true)
				{
					this.master_override_changed_warning.Visibility = Visibility.Visible;
				}
				else
				{
					this.master_override_changed_warning.Visibility = Visibility.Hidden;
				}

			}
			//////////////////////////////////////////////////////////////////////////
			/// <summary>
			///   Write UI settings to repository
			/// </summary>
			//////////////////////////////////////////////////////////////////////////
			private void Helper_WriteAllUIValuesToRepository()
			{
				// Update repository with current UI settings
				
				/*Enable master override and paging*/
				if ((bool)toggle_enableMasterOverride.IsChecked) { ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.masterOverride.enable = 1; }
				else { ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.masterOverride.enable = 0; }
				// A null IsChecked would throw on the bool cast, so both toggles are assumed to
				// hold a definite state.
				if ((bool)toggle_enablePaging.IsChecked) { ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.masterOverride.enable_paging = 1; }
				else { ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.masterOverride.enable_paging = 0; }
				
				/*Update Master Override Trigger Type*/
				if (radioButton_Trigger_GPI.IsChecked == true) { ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.masterOverride.trigger_select = "GPI"; }
				// If neither trigger button is checked, trigger_select keeps its earlier value.
				// The source index and spinner values are written whichever trigger type is
				// chosen. An empty spinner keeps the stored value through ??, and the int casts
				// drop fractions, so an attack of 12.7 becomes 12.
				if (radioButton_Trigger_InputSignal.IsChecked == true) { ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.masterOverride.trigger_select = "INPUT"; }
				((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.masterOverride.trigger_input_source = comboBox_Trigger_inputSource.SelectedIndex;
				((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.masterOverride.trigger_input_threshold = (float)(UpDown_Trigger_threshold.Value ?? ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.masterOverride.trigger_input_threshold);
				((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.masterOverride.trigger_input_attack = (int)(UpDown_Trigger_attack.Value ?? ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.masterOverride.trigger_input_attack);
				((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.masterOverride.trigger_input_release = (int)(UpDown_Trigger_release.Value ?? ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.masterOverride.trigger_input_release);

				/* Master Override Action*/
				if (radioButton_Action_mute.IsChecked == true) { ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.masterOverride.action_select = "MUTE"; }
				// Same rules as the trigger block: with no action button checked, action_select is
				// unchanged, and a SelectedIndex of -1 is written as it stands when nothing is
				// selected.
				if (radioButton_Action_inputSignal.IsChecked == true) { ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.masterOverride.action_select = "OVERRIDE"; }
				((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.masterOverride.action_input_source = comboBox_Action_inputSource.SelectedIndex;
				((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.masterOverride.action_input_sourcelevel = (float)(UpDown_Action_inputSourceLevel.Value ?? ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.masterOverride.action_input_sourcelevel);
				((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.masterOverride.action_input_zonemasterlevel = (float)(UpDown_Action_zoneMasterLevel.Value ?? ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.masterOverride.action_input_zonemasterlevel);
			}

			//////////////////////////////////////////////////////////////////////////
			/// <summary>
			///   Top banner mouse down event handler
			/// </summary>
			//////////////////////////////////////////////////////////////////////////
			private void TopBanner_MouseDown(object sender, MouseButtonEventArgs e)
			{
				// DragMove throws when the left mouse button is not down, for example on a
				// right-click; the catch swallows that so the click is ignored.
				try
				{
					this.DragMove();
				}
				catch
				{
				}
			}

			//////////////////////////////////////////////////////////////////////////
			/// <summary>
			///   Button Save Click
			/// </summary>
			//////////////////////////////////////////////////////////////////////////
			private void Button_Save_Click(object sender, RoutedEventArgs e)
			{
				// The order is required: the repository is updated first, then the priority config
				// file is generated from it, and only after that can it be sent.
				Helper_WriteAllUIValuesToRepository();
				((MainWindow)Application.Current.MainWindow).Helper_Priority_GenerateConfigFile(RallaRex.Helpers.Helper_ApplicationPathHandler.GET_Path_AppRoamingPriorityFileName());
				// In offline mode only the file is written, as in the priority window.
				if (((MainWindow)Application.Current.MainWindow).OfflineModeFlag)
				{
					// When offline, only the file is written. The window closes without sending
					// anything or showing a popup.
					this.Close();
					return;
				}
				// The console command below is issued only when sending the file to the device
				// reports success.
				if ((((MainWindow)Application.Current.MainWindow).Helper_Priority_SendConfigToDevice()))
				{
					string returnvalue = string.Empty;
					returnvalue = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_Console("priority config update");
					// An empty reply counts as failure. The method returns here, so the window
					// stays open and the user can retry.
					if(returnvalue == string.Empty)
					{
						MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to update firmware's master overrides configuration. Please try again.", "Attention", PromptAlertWindowButtonEnum.OK);
						return;
					}
					else
					{
						MainWindowHelper.Helper_Popup_ShowAlertMessage("Successfully updated master overrides configuration.", "Successful", PromptAlertWindowButtonEnum.OK);
					}
				
				}
				else
				{
					// After this error popup, execution falls through and the window still closes.
					MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to update master overrides configuration.", "Error",PromptAlertWindowButtonEnum.OK);
				}
				// closing the window as saving changes will close the window
				this.Close();
			}

			//////////////////////////////////////////////////////////////////////////
			/// <summary>
			///   Button Exit Click
			/// </summary>
			//////////////////////////////////////////////////////////////////////////
			private void Button_Exit_Click(object sender, RoutedEventArgs e)
			{
				this.Close();
			}

			/// <summary>
			/// The delegate is queued at Background priority, so it runs only after the spin and
			/// other higher-priority dispatcher work have finished.
			/// </summary>
			private void DecimalUpDown_Spinned(object sender, SpinEventArgs e)
			{
				// clear keyboard focus, then focus the spun control again
				Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background, (Action)delegate ()
				{
					Keyboard.ClearFocus();
					(sender as DecimalUpDown).Focus(); //set focus to elements
				});
			}
			/// <summary>
			/// Does the same deferred focus reset for DoubleUpDown controls. The cast yields null
			/// for any other sender type.
			/// </summary>
			private void DoubleUpDown_Spinned(object sender, SpinEventArgs e)
			{
				// clear keyboard focus, then focus the spun control again
				Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background, (Action)delegate ()
				{
					Keyboard.ClearFocus();
					(sender as DoubleUpDown).Focus(); //set focus to elements
				});
			}


			public void Button_GPI_Clicked(Object sender, EventArgs e)
			{
				Disable_Handlers();
				Button clickedButton = sender as Button;
				// Compares the style by reference with the resource entry, so a button whose style
				// came from elsewhere counts as inactive and is switched to the active style.
				if (clickedButton.Style == (Style)this.Resources["ButtonActiveStyle"]) { clickedButton.Style = (Style)this.Resources["ButtonInactiveStyle"]; }
				else { clickedButton.Style = (Style)this.Resources["ButtonActiveStyle"]; }
				Enable_Handlers();
			}

			private void RadioButton_Checked(object sender, RoutedEventArgs e)
			{
				Disable_Handlers();
				string str = (sender as RadioButton).Tag.ToString();
				// The Tag string picks the panels to switch. Trigger tags enable one trigger grid
				// and disable the other, action tags enable or disable only the override-source
				// grid, and any other tag changes nothing.
				switch (str)
				{
					case "GPI":
						grid_Trigger_GPI.IsEnabled = true;
						grid_Trigger_InputSignal.IsEnabled = false;
						break;
					case "InputSignalLevel":
						grid_Trigger_GPI.IsEnabled = false;
						grid_Trigger_InputSignal.IsEnabled = true;
						break;
					case "MuteAllOutputs":
						grid_Action_overrideSource.IsEnabled = false;
						break;
					case "OverrideSource":
						grid_Action_overrideSource.IsEnabled = true;
						break;
				}
				Enable_Handlers();
			}

			private void RadioButton_Unchecked(object sender, RoutedEventArgs e)
			{
				Disable_Handlers();
				string str = (sender as RadioButton).Tag.ToString();
				Enable_Handlers();
			}

			/// <summary>
			/// Writes enable straight into ActiveRepo on each click, before Save. Because
			/// RepoCompare compares against TempSavedPriorityRepo, the warning still shows until a
			/// save.
			/// </summary>
			private void Toggle_EnableMasterOverride_ValueChanged(object sender, RoutedEventArgs e)
			{
				Disable_Handlers();
				/* Enable Master Override */
				if ((bool)toggle_enableMasterOverride.IsChecked) { ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.masterOverride.enable = 1; }
				else { ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.masterOverride.enable = 0; }

				// Must run after the write above, because Update_MasterOverrideEnableDisable reads
				// the repository, not the toggle.
				Update_MasterOverrideEnableDisable();
				Enable_Handlers();
			}

			/// <summary>
			/// Any enable value other than 1 disables the paging controls and both group boxes.
			/// Their contents are kept but cannot be edited.
			/// </summary>
			private void Update_MasterOverrideEnableDisable()
			{
				if (((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.masterOverride.enable == 1)
				{
					this.label_enablePaging.IsEnabled = true;
					this.toggle_enablePaging.IsEnabled = true;
					this.groupBox_Trigger.IsEnabled = true;
					this.groupBox_Action.IsEnabled = true;
				}
				else
				{
					this.label_enablePaging.IsEnabled = false;
					this.toggle_enablePaging.IsEnabled = false;
					this.groupBox_Trigger.IsEnabled = false;
					this.groupBox_Action.IsEnabled = false;
				}
			}

			/// <summary>
			/// Passes null sender and arguments to the main window's logic inputs/outputs handler,
			/// so that handler must not rely on them.
			/// </summary>
			private void Button_GPI_configure_Clicked(object sender, System.Windows.RoutedEventArgs e)
			{
				((MainWindow)Application.Current.MainWindow).Button_LogicInputsOutputs_Clicked(null, null);
			}

			//////////////////////////////////////////////////////////////////////////
			/// <summary>
			///   Data context holding trigger and action type
			/// </summary>
			//////////////////////////////////////////////////////////////////////////
			public class UserDataContext
			{
				/// <summary>
				/// Set only by UpdateFormValues; the radio buttons are then filled from these
				/// enums, while the save path reads the radio buttons directly.
				/// </summary>
				public TriggerType triggerType { get; set; }
				public ActionType actionType { get; set; }
			}
		}
	}
