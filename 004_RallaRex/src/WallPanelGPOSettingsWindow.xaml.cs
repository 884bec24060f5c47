/*
 * Runs a settings window for three general-purpose outputs. For each output the user picks a
 * function, an active logic level, a pulse duration and a display name, and each change is written
 * straight to the repository through RepoHandler_Save. UpdateFormValues fills the form: it
 * rebuilds the function menus and loads labels, toggles and steppers from RepoHandler_Get, with
 * the change handlers detached while it does so. After that, menu clicks, toggle flips and stepper
 * changes each save values. Stepper changes and spinner spins also show the save warning on the
 * remote tab chosen by tabIndex. Renames go through a NameChangeWindow whose callback returns to
 * Helper_UpdateControlX_ControlName.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using RallaRex.Helpers;
using RallaRex.Repository;

namespace RallaRex
{
    /// <summary>
    /// Interaction logic for WallPanelGPOSettingsWindow.xaml
    /// </summary>
    public partial class WallPanelGPOSettingsWindow : Window
    {
        /// <summary>
        /// Holds the single name change window, so another button press brings that window forward
        /// instead of opening a second one.
        /// </summary>
        NameChangeWindow controlNameChangeWindow;
        public PromptPopupWindow dialog_changeToDHCP;
        /// <summary>
        /// Index of the remote tab whose save warning UpdateSaveWarning shows; only values 0 to 15
        /// reach a tab.
        /// </summary>
        int tabIndex;

        /// <summary>
        /// tabItem_index picks the remote tab whose save warning this window raises.
        /// </summary>
        public WallPanelGPOSettingsWindow(int tabItem_index)
        {
            InitializeComponent();
            // Update tabIndex
            this.tabIndex = tabItem_index;

            //Reset window width and height
            MainWindow winRef = (MainWindow)Application.Current.MainWindow;
            // The window is sized in proportion to the main window, as 570 by 330 would be on a
            // 1024 by 832 main window; for example, a 2048 by 1664 main window gives 1140 by 660.
            this.Width = winRef.Width * 570 / 1024;
            this.Height = winRef.Height * 330 / 832;
        }

        /// <summary>
        /// Fills the form from the repository. Setting IsChecked and Value in code raises Checked,
        /// Unchecked and ValueChanged just as a user change would, and those handlers save to the
        /// repository. For that reason every handler is removed first and added back afterwards.
        /// Removing a handler that is not attached does nothing, so this remove-then-add pattern
        /// also keeps repeated calls from stacking extra copies of each handler.
        /// </summary>
        public void UpdateFormValues()
        {
            // Remove existing event handlers
            //Buttons
            button_gpo1.PreviewMouseDown -= new MouseButtonEventHandler(this.Button_gpoX_name_Clicked);
            button_gpo2.PreviewMouseDown -= new MouseButtonEventHandler(this.Button_gpoX_name_Clicked);
            button_gpo3.PreviewMouseDown -= new MouseButtonEventHandler(this.Button_gpoX_name_Clicked);

            //textBoxes
            textBox_gpo1.PreviewMouseDown -= new MouseButtonEventHandler(this.TextBox_gpoX_Clicked);
            textBox_gpo2.PreviewMouseDown -= new MouseButtonEventHandler(this.TextBox_gpoX_Clicked);
            textBox_gpo3.PreviewMouseDown -= new MouseButtonEventHandler(this.TextBox_gpoX_Clicked);

            //Toggles
            toggle_gpo1_state.Checked -= new RoutedEventHandler(Toggle_gpoX_state_Click);
            toggle_gpo2_state.Checked -= new RoutedEventHandler(Toggle_gpoX_state_Click);
            toggle_gpo3_state.Checked -= new RoutedEventHandler(Toggle_gpoX_state_Click);
            toggle_gpo1_state.Unchecked -= new RoutedEventHandler(Toggle_gpoX_state_Click);
            toggle_gpo2_state.Unchecked -= new RoutedEventHandler(Toggle_gpoX_state_Click);
            toggle_gpo3_state.Unchecked -= new RoutedEventHandler(Toggle_gpoX_state_Click);

            //Steppers
            stepper_gpo1_pulse.ValueChanged -= new RoutedPropertyChangedEventHandler<object>(this.Stepper_gpoX_Changed);
            stepper_gpo2_pulse.ValueChanged -= new RoutedPropertyChangedEventHandler<object>(this.Stepper_gpoX_Changed);
            stepper_gpo3_pulse.ValueChanged -= new RoutedPropertyChangedEventHandler<object>(this.Stepper_gpoX_Changed);

            // Update form
            GPO_InitializeMenuItem();
            // Menus are rebuilt before values are loaded, and both steps run while no change
            // handler is attached.
            UpdateValuesFromRepository();

            // Re-add the event handlers after update
            //Buttons
            button_gpo1.PreviewMouseDown += new MouseButtonEventHandler(this.Button_gpoX_name_Clicked);
            button_gpo2.PreviewMouseDown += new MouseButtonEventHandler(this.Button_gpoX_name_Clicked);
            button_gpo3.PreviewMouseDown += new MouseButtonEventHandler(this.Button_gpoX_name_Clicked);

            //textBoxes
            textBox_gpo1.PreviewMouseDown += new MouseButtonEventHandler(this.TextBox_gpoX_Clicked);
            textBox_gpo2.PreviewMouseDown += new MouseButtonEventHandler(this.TextBox_gpoX_Clicked);
            textBox_gpo3.PreviewMouseDown += new MouseButtonEventHandler(this.TextBox_gpoX_Clicked);

            //Toggles
            toggle_gpo1_state.Checked += new RoutedEventHandler(Toggle_gpoX_state_Click);
            toggle_gpo2_state.Checked += new RoutedEventHandler(Toggle_gpoX_state_Click);
            toggle_gpo3_state.Checked += new RoutedEventHandler(Toggle_gpoX_state_Click);
            toggle_gpo1_state.Unchecked += new RoutedEventHandler(Toggle_gpoX_state_Click);
            toggle_gpo2_state.Unchecked += new RoutedEventHandler(Toggle_gpoX_state_Click);
            toggle_gpo3_state.Unchecked += new RoutedEventHandler(Toggle_gpoX_state_Click);

            //Steppers
            stepper_gpo1_pulse.ValueChanged += new RoutedPropertyChangedEventHandler<object>(this.Stepper_gpoX_Changed);
            stepper_gpo2_pulse.ValueChanged += new RoutedPropertyChangedEventHandler<object>(this.Stepper_gpoX_Changed);
            stepper_gpo3_pulse.ValueChanged += new RoutedPropertyChangedEventHandler<object>(this.Stepper_gpoX_Changed);
        }

        /// <summary>
        /// Reads outputs 0 to 2 into the form: friendly names go into the labels, the decoded
        /// function code into the text boxes, active logic into the toggles and durations into the
        /// steppers.
        /// </summary>
        private void UpdateValuesFromRepository()
        {
            //Set Labels
            textBlock_gpo1.Text = RepoHandler_Get.RepoGet_device_gpo_friendlynameX(0);
            textBlock_gpo2.Text = RepoHandler_Get.RepoGet_device_gpo_friendlynameX(1);
            textBlock_gpo3.Text = RepoHandler_Get.RepoGet_device_gpo_friendlynameX(2);
            //Set Textbox content
            textBox_gpo1.Text = ComboBox_RegenerateName("output", 0);
            textBox_gpo2.Text = ComboBox_RegenerateName("output", 1);
            textBox_gpo3.Text = ComboBox_RegenerateName("output", 2);
            //Set Toggles
            if (RepoHandler_Get.RepoGet_device_gpo_activelogicX(0) == "high") { toggle_gpo1_state.IsChecked = true; }
            else { toggle_gpo1_state.IsChecked = false; }
            if (RepoHandler_Get.RepoGet_device_gpo_activelogicX(1) == "high") { toggle_gpo2_state.IsChecked = true; }
            else { toggle_gpo2_state.IsChecked = false; }
            if (RepoHandler_Get.RepoGet_device_gpo_activelogicX(2) == "high") { toggle_gpo3_state.IsChecked = true; }
            else { toggle_gpo3_state.IsChecked = false; }
            //Set Steppers
            stepper_gpo1_pulse.Value = RepoHandler_Get.RepoGet_device_gpo_durationX(0);
            stepper_gpo2_pulse.Value = RepoHandler_Get.RepoGet_device_gpo_durationX(1);
            stepper_gpo3_pulse.Value = RepoHandler_Get.RepoGet_device_gpo_durationX(2);

        }
        /// <summary>
        /// Turns the stored function code of output index into the text shown in its box. The codes
        /// are the Tags of the menu items built below, so a code saved by MenuItemClicked reads
        /// back as that item's Header. An unknown code shows an error alert and leaves the box
        /// blank.
        /// </summary>
        private string ComboBox_RegenerateName(string type, int index)
        {
            string name = "";
            // Retrieve output module name
            name = RepoHandler_Get.RepoGet_device_gpo_configX(index);

            if (name == "zz") { return "None"; }
            if (name == "ll") { return "Logic Level"; }
            if (name == "pl") { return "Pulse"; }
            MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to retrieve repository value.", "Error", PromptAlertWindowButtonEnum.OK);
            return "";
        }

        /// <summary>
        /// A function picked from an output's menu is saved first. For any function other than
        /// None, the current toggle state and pulse duration (unless its stepper is cleared) are
        /// also saved for that output. The first save that fails shows an alert and stops the
        /// remaining writes.
        /// </summary>
        private void MenuItemClicked(object sender, RoutedEventArgs e)
        {
            int function_selection_param = -1;
            // The Tag is the function code, "zz", "ll" or "pl", and it is saved unchanged.
            string selection = ((MenuItem)sender).Tag.ToString();

            //Determine combobox affected
            ComboBox parentCombobox = Helper_ViewController.FindLogicalParent<ComboBox>(sender as DependencyObject);

            // The owning ComboBox's Tag gives the output index 0 to 2. A Tag that is not an
            // integer leaves the index at -1, so no text box changes and the default branch logs
            // the value.
            int.TryParse(parentCombobox.Tag.ToString(), out function_selection_param);
            if (!int.TryParse(parentCombobox.Tag.ToString(), out function_selection_param))
            {
                function_selection_param = -1;
            }

            switch (function_selection_param)
            {
                case 0:
                    textBox_gpo1.Text = ((MenuItem)sender).Header.ToString();
                    break;
                case 1:
                    textBox_gpo2.Text = ((MenuItem)sender).Header.ToString();
                    break;
                case 2:
                    textBox_gpo3.Text = ((MenuItem)sender).Header.ToString();
                    break;
                default:
                    Console.WriteLine("gpo Switch param value not found, param was {0}", function_selection_param);
                    break;
            }

            // Write to repository first
            RepoHandler_Save.RepoSave_device_gpo_configX(function_selection_param, selection);

            // Exclude data requests
            if (selection != "zz")
            {
                // Output 0 uses toggle_gpo1_state and stepper_gpo1_pulse. A checked toggle saves
                // "high" and anything else saves "low".
                if (function_selection_param == 0)
                {
                    if (this.toggle_gpo1_state.IsChecked == true) { if (!RepoHandler_Save.RepoSave_device_gpo_activelogicX(function_selection_param, "high")) { MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to active mode.", "Error", PromptAlertWindowButtonEnum.OK); return; } }
                    else { if (!RepoHandler_Save.RepoSave_device_gpo_activelogicX(function_selection_param, "low")) { MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to active mode.", "Error", PromptAlertWindowButtonEnum.OK); return; } }
                    // Value is a double, and the cast truncates it; for example, 2.7 is stored as
                    // 2. A cleared stepper holds no value, so no duration is saved for it.
                    if (this.stepper_gpo1_pulse.Value.HasValue && !RepoHandler_Save.RepoSave_device_gpo_durationX(function_selection_param, (int)this.stepper_gpo1_pulse.Value)) { MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to duration.", "Error", PromptAlertWindowButtonEnum.OK); return; }
                }
                // Same writes as for output 0, using the second output's toggle and stepper.
                if (function_selection_param == 1)
                {
                    if (this.toggle_gpo2_state.IsChecked == true) { if (!RepoHandler_Save.RepoSave_device_gpo_activelogicX(function_selection_param, "high")) { MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to active mode.", "Error", PromptAlertWindowButtonEnum.OK); return; } }
                    else { if (!RepoHandler_Save.RepoSave_device_gpo_activelogicX(function_selection_param, "low")) { MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to active mode.", "Error", PromptAlertWindowButtonEnum.OK); return; } }
                    if (this.stepper_gpo2_pulse.Value.HasValue && !RepoHandler_Save.RepoSave_device_gpo_durationX(function_selection_param, (int)this.stepper_gpo2_pulse.Value)) { MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to duration.", "Error", PromptAlertWindowButtonEnum.OK); return; }
                }
                // Same writes again, using the third output's toggle and stepper.
                if (function_selection_param == 2)
                {
                    if (this.toggle_gpo3_state.IsChecked == true) { if (!RepoHandler_Save.RepoSave_device_gpo_activelogicX(function_selection_param, "high")) { MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to active mode.", "Error", PromptAlertWindowButtonEnum.OK); return; } }
                    else { if (!RepoHandler_Save.RepoSave_device_gpo_activelogicX(function_selection_param, "low")) { MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to active mode.", "Error", PromptAlertWindowButtonEnum.OK); return; } }
                    if (this.stepper_gpo3_pulse.Value.HasValue && !RepoHandler_Save.RepoSave_device_gpo_durationX(function_selection_param, (int)this.stepper_gpo3_pulse.Value)) { MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to duration.", "Error", PromptAlertWindowButtonEnum.OK); return; }
                }
            }
            else { Console.WriteLine("Error: GPO function write repositroy failed: {0}", selection); }
        }
        #region Create Menu Item Helpers
        /// <summary>
        /// Each helper builds a new item on every call, because a WPF element can sit in only one
        /// parent at a time and each of the three menus needs its own copy. Every item sends its
        /// Click to MenuItemClicked, and its Tag is the code that ComboBox_RegenerateName decodes.
        /// </summary>
        MenuItem GPI_MenuItem_Create_None()
        {
            MenuItem MenuItem_None = new MenuItem() { Header = "None", Tag = "zz" };
            MenuItem_None.Click += new RoutedEventHandler(MenuItemClicked);
            return MenuItem_None;
        }
        MenuItem GPO_MenuItem_Create_LogicLevel()
        {
            MenuItem MenuItem_logicalLevel = new MenuItem() { Header = "Logic Level", Tag = "ll" };
            MenuItem_logicalLevel.Click += new RoutedEventHandler(MenuItemClicked);
            return MenuItem_logicalLevel;
        }
        MenuItem GPO_MenuItem_Create_Pulse()
        {
            MenuItem MenuItem_pulse = new MenuItem() { Header = "Pulse", Tag = "pl" };
            MenuItem_pulse.Click += new RoutedEventHandler(MenuItemClicked);
            return MenuItem_pulse;
        }

        #endregion
        /// <summary>
        /// Clearing each menu before adding keeps repeated calls from UpdateFormValues from piling
        /// up items. Each menu ends with None, Logic Level and Pulse, in that order.
        /// </summary>
        public void GPO_InitializeMenuItem()
        {
            menu_gpo1.Items.Clear();
            menu_gpo1.Items.Add(GPI_MenuItem_Create_None());
            menu_gpo1.Items.Add(GPO_MenuItem_Create_LogicLevel());
            menu_gpo1.Items.Add(GPO_MenuItem_Create_Pulse());

            menu_gpo2.Items.Clear();
            menu_gpo2.Items.Add(GPI_MenuItem_Create_None());
            menu_gpo2.Items.Add(GPO_MenuItem_Create_LogicLevel());
            menu_gpo2.Items.Add(GPO_MenuItem_Create_Pulse());

            menu_gpo3.Items.Clear();
            menu_gpo3.Items.Add(GPI_MenuItem_Create_None());
            menu_gpo3.Items.Add(GPO_MenuItem_Create_LogicLevel());
            menu_gpo3.Items.Add(GPO_MenuItem_Create_Pulse());
        }

        private void TopBanner_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove throws when the left mouse button is not down at the moment of the call,
            // for example on a right click. The exception is swallowed, so such a press simply
            // does nothing.
            try { DragMove(); }
            catch { }
        }

        private void Button_Exit_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Marks the tab as unsaved. It then queues a step at Background priority that clears
        /// keyboard focus and gives focus back to the same spinner, so that step runs after work
        /// already waiting on the dispatcher at higher priority.
        /// </summary>
        private void DecimalUpDown_Spinned(object sender, Xceed.Wpf.Toolkit.SpinEventArgs e)
        {
            UpdateSaveWarning();
            Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background, new Action(() =>
            {
                Keyboard.ClearFocus();
                (sender as Xceed.Wpf.Toolkit.DecimalUpDown).Focus();
            }));
        }

        /// <summary>
        /// Same steps as DecimalUpDown_Spinned, for DoubleUpDown controls.
        /// </summary>
        private void DoubleUpDown_Spinned(object sender, Xceed.Wpf.Toolkit.SpinEventArgs e)
        {
            UpdateSaveWarning();
            Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background, new Action(() =>
            {
                Keyboard.ClearFocus();
                (sender as Xceed.Wpf.Toolkit.DoubleUpDown).Focus();
            }));
        }

        /// <summary>
        /// Shows the save warning on the tab item numbered tabIndex plus one; for example, tabIndex
        /// 4 selects RemoteWindow_TabItem_5. Any value outside 0 to 15 shows an error alert
        /// instead.
        /// </summary>
        public void UpdateSaveWarning()
        {
            if (tabIndex == 0) { ((MainWindow)Application.Current.MainWindow).remotesSubWindow.RemoteWindow_TabItem_1.save_warning.Visibility = Visibility.Visible; }
            else if (tabIndex == 1) { ((MainWindow)Application.Current.MainWindow).remotesSubWindow.RemoteWindow_TabItem_2.save_warning.Visibility = Visibility.Visible; }
            else if (tabIndex == 2) { ((MainWindow)Application.Current.MainWindow).remotesSubWindow.RemoteWindow_TabItem_3.save_warning.Visibility = Visibility.Visible; }
            else if (tabIndex == 3) { ((MainWindow)Application.Current.MainWindow).remotesSubWindow.RemoteWindow_TabItem_4.save_warning.Visibility = Visibility.Visible; }
            else if (tabIndex == 4) { ((MainWindow)Application.Current.MainWindow).remotesSubWindow.RemoteWindow_TabItem_5.save_warning.Visibility = Visibility.Visible; }
            else if (tabIndex == 5) { ((MainWindow)Application.Current.MainWindow).remotesSubWindow.RemoteWindow_TabItem_6.save_warning.Visibility = Visibility.Visible; }
            else if (tabIndex == 6) { ((MainWindow)Application.Current.MainWindow).remotesSubWindow.RemoteWindow_TabItem_7.save_warning.Visibility = Visibility.Visible; }
            else if (tabIndex == 7) { ((MainWindow)Application.Current.MainWindow).remotesSubWindow.RemoteWindow_TabItem_8.save_warning.Visibility = Visibility.Visible; }
            else if (tabIndex == 8) { ((MainWindow)Application.Current.MainWindow).remotesSubWindow.RemoteWindow_TabItem_9.save_warning.Visibility = Visibility.Visible; }
            else if (tabIndex == 9) { ((MainWindow)Application.Current.MainWindow).remotesSubWindow.RemoteWindow_TabItem_10.save_warning.Visibility = Visibility.Visible; }
            else if (tabIndex == 10) { ((MainWindow)Application.Current.MainWindow).remotesSubWindow.RemoteWindow_TabItem_11.save_warning.Visibility = Visibility.Visible; }
            else if (tabIndex == 11) { ((MainWindow)Application.Current.MainWindow).remotesSubWindow.RemoteWindow_TabItem_12.save_warning.Visibility = Visibility.Visible; }
            else if (tabIndex == 12) { ((MainWindow)Application.Current.MainWindow).remotesSubWindow.RemoteWindow_TabItem_13.save_warning.Visibility = Visibility.Visible; }
            else if (tabIndex == 13) { ((MainWindow)Application.Current.MainWindow).remotesSubWindow.RemoteWindow_TabItem_14.save_warning.Visibility = Visibility.Visible; }
            else if (tabIndex == 14) { ((MainWindow)Application.Current.MainWindow).remotesSubWindow.RemoteWindow_TabItem_15.save_warning.Visibility = Visibility.Visible; }
            else if (tabIndex == 15) { ((MainWindow)Application.Current.MainWindow).remotesSubWindow.RemoteWindow_TabItem_16.save_warning.Visibility = Visibility.Visible; }
            else { MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to access tabIndex during GPO settings update", "Error", PromptAlertWindowButtonEnum.OK); }
        }

        /// <summary>
        /// Saves the changed stepper's value as the duration of the output whose index is the
        /// stepper's Tag. int.Parse throws if the Tag is not an integer, and indices outside 0 to 7
        /// only show an alert.
        /// </summary>
        private void Stepper_gpoX_Changed(object sender, RoutedEventArgs e)
        {
            // Update variable
            Xceed.Wpf.Toolkit.DoubleUpDown control_gpo = sender as Xceed.Wpf.Toolkit.DoubleUpDown;
            // Get param
            int param = int.Parse((control_gpo).Tag.ToString());
            // Send commands only if within range
            if (param >= 0 && param <= 7)
            {
                // The warning is shown even for a cleared stepper, whose value is not saved.
                UpdateSaveWarning();
                // Write to repository first; a cleared stepper holds no value, so nothing is saved for it.
                if (control_gpo.Value.HasValue)
                    RepoHandler_Save.RepoSave_device_gpo_durationX(param, (int)control_gpo.Value);
            }
            else { MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to update mode.", "Error", PromptAlertWindowButtonEnum.OK); }

        }

        /// <summary>
        /// Opens or closes the function drop-down when its text box is pressed. The form is
        /// reloaded first, and the event is then marked handled so the text box does not act on the
        /// press itself. The ComboBox must be the first child of the text box's nearest Grid
        /// ancestor.
        /// </summary>
        private void TextBox_gpoX_Clicked(object sender, MouseEventArgs e)
        {
            UpdateFormValues();
            e.Handled = true;
            ComboBox base_combobox = Helper_ViewController.FindVisualParent<Grid>(sender as TextBox).Children[0] as ComboBox;
            // Flipping the current state means a second press closes a drop-down that the first
            // press opened.
            base_combobox.IsDropDownOpen = !base_combobox.IsDropDownOpen;
        }

        /// <summary>
        /// Opens a name change window for the pressed button, or brings the open one forward. The
        /// Tag is a control index in which 8 to 10 stand for the outputs; for example, Tag 8 gives
        /// title number 1 and loads the friendly name of output 0. A Tag that is not an integer
        /// does nothing.
        /// </summary>
        private void Button_gpoX_name_Clicked(object sender, RoutedEventArgs e)
        {
            // Variable update
            string tag = (sender as Button).Tag.ToString();
            int paramIndex = -1;
            if (int.TryParse(tag, out paramIndex))
            {
                // Create a new control name change window
                if (controlNameChangeWindow == null || !controlNameChangeWindow.IsLoaded)
                {
                    // Create child window
                    controlNameChangeWindow = new NameChangeWindow();
                    controlNameChangeWindow.ShowInTaskbar = true;

                    // Set owner window and register event
                    controlNameChangeWindow.Owner = Application.Current.MainWindow; //Register main window as owner of name change window
                                                                                    // Update values
                    controlNameChangeWindow.TitleText = "GPI " + (paramIndex - 7).ToString() + " function name change";
                    // Subtracting 8 turns the control index into the output index the repository
                    // uses.
                    controlNameChangeWindow.NameText = RepoHandler_Get.RepoGet_device_gpo_friendlynameX(paramIndex - 8);
                    // The name window calls this back with the index and the new name, which saves
                    // the name and updates the matching label.
                    controlNameChangeWindow.performNameUpdate = Helper_UpdateControlX_ControlName;
                    controlNameChangeWindow.UpdateFormValues(paramIndex);
                    // Open new window
                    controlNameChangeWindow.Show();
                }
                else { controlNameChangeWindow.Activate(); }    //Restore window if open
            }
        }

        /// <summary>
        /// The Tag is a type letter followed by an index; for example, "o1" saves the active logic
        /// of output 1 and "i3" that of input 3. Only input indices are checked against 0 to 7. A
        /// checked toggle saves "high" and otherwise "low", and a failed save shows an alert.
        /// </summary>
        private void Toggle_gpoX_state_Click(object sender, RoutedEventArgs e)
        {
            // Update variable
            ToggleSwitch.HorizontalToggleSwitch control_gpiX = sender as ToggleSwitch.HorizontalToggleSwitch;
            string gpType = control_gpiX.Tag.ToString().Substring(0, 1);
            int gpParam = int.Parse(control_gpiX.Tag.ToString().Substring(1));

            if (gpType.StartsWith("i"))
            {
                // Send commands only if within range
                if (gpParam >= 0 && gpParam <= 7)
                {
                    if ((sender as ToggleSwitch.HorizontalToggleSwitch).IsChecked == true)
                    {
                        // Write to repository first
                        if (!RepoHandler_Save.RepoSave_device_gpi_activelogicX(gpParam, "high")) { MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to update mode.", "Error", PromptAlertWindowButtonEnum.OK); return; }
                    }
                    else { if (!RepoHandler_Save.RepoSave_device_gpi_activelogicX(gpParam, "low")) { MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to update mode.", "Error", PromptAlertWindowButtonEnum.OK); return; } }
                }
            }
            else if (gpType.StartsWith("o"))
            {
                if ((sender as ToggleSwitch.HorizontalToggleSwitch).IsChecked == true)
                {
                    if (!RepoHandler_Save.RepoSave_device_gpo_activelogicX(gpParam, "high")) { MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to update mode.", "Error", PromptAlertWindowButtonEnum.OK); return; }
                }
                else { if (!RepoHandler_Save.RepoSave_device_gpo_activelogicX(gpParam, "low")) { MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to update mode.", "Error", PromptAlertWindowButtonEnum.OK); return; } }
            }
            else { MainWindowHelper.Helper_Popup_ShowAlertMessage("GPIO toggle index failed.", "Error", PromptAlertWindowButtonEnum.OK); }
        }


        //-------------------------------
        //       ACTION CALLBACKS       -
        //-------------------------------
        #region Name Change Callabcks
        public void Helper_UpdateControlX_ControlName(int nameIndex, string name)
        {
            // Update Datastore
            if (nameIndex > -1 && nameIndex < 8) { RepoHandler_Save.RepoSave_device_gpi_friendlynameX(nameIndex, name); }
            else if (nameIndex > 7 && nameIndex < 16) { RepoHandler_Save.RepoSave_device_gpo_friendlynameX(nameIndex - 8, name); }
            else { Console.WriteLine("Failed to write friendlyname"); return; }


            // Indices 0 to 7 are saved as input names, and 8 to 15 as output names at nameIndex
            // minus 8, so 9 becomes output 1. Any other index only logs and returns before this
            // point. Only 8, 9 and 10 have labels here, so the other saved indices reach the
            // default branch and are logged.
            switch (nameIndex)
            {
                case 8:
                    textBlock_gpo1.Text = name;
                    break;
                case 9:
                    textBlock_gpo2.Text = name;
                    break;
                case 10:
                    textBlock_gpo3.Text = name;
                    break;
                default:
                    Console.WriteLine("Helper_UpdateControlX_ControlName switch param not found. Param was: " + nameIndex.ToString());
                    break;
            }
        }
        #endregion
    }
}
