/*
 * Front-panel settings dialog that mirrors stored values (display enable, five per-feature
 * enables, display contrast and brightness) into its controls, and writes each user change
 * straight back through the repository save calls. UpdateFormValues loads the stored values with
 * every change handler detached, so filling the controls does not echo saves back, and then
 * re-attaches the handlers. The display checkbox gates the five feature checkboxes: when it is off
 * they are shown cleared and disabled, and when it is on their stored values are reloaded and they
 * are re-enabled. The constructor sizes the window from the application's main window.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;


namespace RallaRex
{
    /// <summary>
    /// Interaction logic for FrontPanelWindow.xaml
    /// </summary>
    public partial class FrontPanelWindow : Window
    {
        /// <summary>
        /// Item order is the contract with the repository: the selected index is the brightness
        /// number that is saved and read back, so "Off" is 0 and "High" is 3. Reordering or
        /// inserting items changes what each stored number means.
        /// </summary>
        string[] arrayBrightnessMode = { "Off", "Low", "Medium", "High" };

        public FrontPanelWindow()
        {
            InitializeComponent();

            comboBox_brightness.ItemsSource = arrayBrightnessMode;
            // Starts on "Off" until UpdateFormValues replaces it with the stored brightness.
            comboBox_brightness.SelectedIndex = 0;

            ///Set window width based on main window
            this.Width = (((MainWindow)System.Windows.Application.Current.MainWindow).Width) * (600.0 / 1024.0);
            // Both dimensions scale from the main window by fixed ratios, so a 1024 x 832 main
            // window gives 600 x 350 and a 2048 x 1664 one gives 1200 x 700. The cast needs
            // Application.Current.MainWindow to be a MainWindow at construction time; otherwise it
            // throws InvalidCastException, or NullReferenceException if no main window is set.
            this.Height = (((MainWindow)System.Windows.Application.Current.MainWindow).Height) * (350.0 / 832.0);

        }

        /// <summary>
        /// Refreshes every control from the repository. Removing a handler that isn't attached does
        /// nothing, and each removal is paired with one re-add at the end, so repeated calls don't
        /// stack subscriptions. Any new control value set here must also be detached in the first
        /// block and re-attached in the last, or loading it will immediately save the value just
        /// read.
        /// </summary>
        public void UpdateFormValues()
        {
            ///Note: to prevent triggers on change events when this function updates the window values,
            ///Please unsubscribe from events before setting value of any control

            ///Remove event handlers
            checkBox_inputvol.Checked -= new RoutedEventHandler(Checkbox_inputvol_IsCheckedChanged);
            checkBox_outputvol.Checked -= new RoutedEventHandler(Checkbox_outputvol_IsCheckedChanged);
            checkBox_recallpresets.Checked -= new RoutedEventHandler(Checkbox_recallpresets_IsCheckedChanged);
            checkBox_audiosettings.Checked -= new RoutedEventHandler(Checkbox_audiosettings_IsCheckedChanged);
            checkBox_systemsettings.Checked -= new RoutedEventHandler(Checkbox_systemsettings_IsCheckedChanged);
            checkBox_display.Checked -= new RoutedEventHandler(Checkbox_display_IsCheckedChanged);

            // Setting IsChecked raises Checked or Unchecked depending on the direction of the
            // change, so both events have to be detached.
            checkBox_inputvol.Unchecked -= new RoutedEventHandler(Checkbox_inputvol_IsCheckedChanged);
            checkBox_outputvol.Unchecked -= new RoutedEventHandler(Checkbox_outputvol_IsCheckedChanged);
            checkBox_recallpresets.Unchecked -= new RoutedEventHandler(Checkbox_recallpresets_IsCheckedChanged);
            checkBox_audiosettings.Unchecked -= new RoutedEventHandler(Checkbox_audiosettings_IsCheckedChanged);
            checkBox_systemsettings.Unchecked -= new RoutedEventHandler(Checkbox_systemsettings_IsCheckedChanged);
            checkBox_display.Unchecked -= new RoutedEventHandler(Checkbox_display_IsCheckedChanged);

            // Without this, assigning Value or SelectedIndex below would fire the save handlers
            // with the value that was just read.
            upDown_contrast.ValueChanged -= new RoutedPropertyChangedEventHandler<object>(UpDown_contrast_Changed);
            comboBox_brightness.SelectionChanged -= new SelectionChangedEventHandler(ComboBox_brightness_SelectionChanged);

            ///Set control values

            checkBox_inputvol.IsChecked = Repository.RepoHandler_Get.RepoGet_device_frontpanel_enable_inputvol();
            checkBox_outputvol.IsChecked = Repository.RepoHandler_Get.RepoGet_device_frontpanel_enable_outputvol();
            checkBox_recallpresets.IsChecked = Repository.RepoHandler_Get.RepoGet_device_frontpanel_enable_recallpresets();
            checkBox_audiosettings.IsChecked = Repository.RepoHandler_Get.RepoGet_device_frontpanel_enable_audiosettings();
            checkBox_systemsettings.IsChecked = Repository.RepoHandler_Get.RepoGet_device_frontpanel_enable_systemsettings();
            checkBox_display.IsChecked = Repository.RepoHandler_Get.RepoGet_device_frontpanel_enable_display();

            // The stored contrast is converted to double for the spinner; UpDown_contrast_Changed
            // converts it back to an int by truncation.
            upDown_contrast.Value = (double)Repository.RepoHandler_Get.RepoGet_device_frontpanel_display_contrast();
            // The stored brightness number is used directly as the list index, in
            // arrayBrightnessMode's order.
            comboBox_brightness.SelectedIndex = Repository.RepoHandler_Get.RepoGet_device_frontpanel_display_brightness();

            // Only an explicit false counts as off; a null (indeterminate) display box falls to
            // the else branch and leaves the feature boxes enabled.
            if (checkBox_display.IsChecked == false)
            {
                // These boxes are cleared only on screen. The save handlers are detached, so the
                // stored per-feature values survive and are reloaded when the display is switched
                // back on.
                checkBox_inputvol.IsChecked = false;
                checkBox_outputvol.IsChecked = false;
                checkBox_recallpresets.IsChecked = false;
                checkBox_audiosettings.IsChecked = false;
                checkBox_systemsettings.IsChecked = false;

                checkBox_inputvol.IsEnabled = false;
                checkBox_outputvol.IsEnabled = false;
                checkBox_recallpresets.IsEnabled = false;
                checkBox_audiosettings.IsEnabled = false;
                checkBox_systemsettings.IsEnabled = false;
            }
            else
            {
                checkBox_inputvol.IsEnabled = true;
                checkBox_outputvol.IsEnabled = true;
                checkBox_recallpresets.IsEnabled = true;
                checkBox_audiosettings.IsEnabled = true;
                checkBox_systemsettings.IsEnabled = true;
            }

            ///Attach event handlers
            checkBox_inputvol.Checked += new RoutedEventHandler(Checkbox_inputvol_IsCheckedChanged);
            checkBox_outputvol.Checked += new RoutedEventHandler(Checkbox_outputvol_IsCheckedChanged);
            checkBox_recallpresets.Checked += new RoutedEventHandler(Checkbox_recallpresets_IsCheckedChanged);
            checkBox_audiosettings.Checked += new RoutedEventHandler(Checkbox_audiosettings_IsCheckedChanged);
            checkBox_systemsettings.Checked += new RoutedEventHandler(Checkbox_systemsettings_IsCheckedChanged);
            checkBox_display.Checked += new RoutedEventHandler(Checkbox_display_IsCheckedChanged);

            checkBox_inputvol.Unchecked += new RoutedEventHandler(Checkbox_inputvol_IsCheckedChanged);
            checkBox_outputvol.Unchecked += new RoutedEventHandler(Checkbox_outputvol_IsCheckedChanged);
            checkBox_recallpresets.Unchecked += new RoutedEventHandler(Checkbox_recallpresets_IsCheckedChanged);
            checkBox_audiosettings.Unchecked += new RoutedEventHandler(Checkbox_audiosettings_IsCheckedChanged);
            checkBox_systemsettings.Unchecked += new RoutedEventHandler(Checkbox_systemsettings_IsCheckedChanged);
            checkBox_display.Unchecked += new RoutedEventHandler(Checkbox_display_IsCheckedChanged);

            upDown_contrast.ValueChanged += new RoutedPropertyChangedEventHandler<object>(UpDown_contrast_Changed);
            comboBox_brightness.SelectionChanged += new SelectionChangedEventHandler(ComboBox_brightness_SelectionChanged);
        }

        /// <summary>
        /// DragMove throws InvalidOperationException when the left button is not the one pressed,
        /// for example on a right-click. The empty catch discards that exception, so such a click
        /// does nothing.
        /// </summary>
        private void TopBanner_MouseDown(object sender, MouseButtonEventArgs e)
        {
            ///Move window onclick

            try { DragMove(); }
            catch { }
        }

        private void Button_Exit_Click(object sender, RoutedEventArgs e)
        {

            Close();

        }

        /// <summary>
        /// The work is posted to the dispatcher at Background priority, so the lambda runs after
        /// the spin and the pending higher-priority input and rendering work are processed, not
        /// inside the spin event itself. Focus then goes back to the spinner that raised the event,
        /// through the sender.
        /// </summary>
        private void DoubleUpDown_Spinned(object sender, Xceed.Wpf.Toolkit.SpinEventArgs e)
        {
            ///Remove focus from spinners so arrow keys do not alter their value (UI/UX)
            Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background,
            new Action(() =>
            {
                Keyboard.ClearFocus();
                (sender as Xceed.Wpf.Toolkit.DoubleUpDown).Focus();
            }));
        }

        /// <summary>
        /// Runs on every value change, so each spin step or typed value is saved at once. When
        /// UpdateFormValues sets Value, this handler is detached and nothing is saved.
        /// </summary>
        private void UpDown_contrast_Changed(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // Contrast is stored as an int, so a fractional spinner value is cut toward zero: 12.7
            // saves as 12. A cleared spinner saves nothing.
            if (!upDown_contrast.Value.HasValue) return;
            Repository.RepoHandler_Save.RepoSave_device_frontpanel_display_contrast((int)upDown_contrast.Value);
        }

        /// <summary>
        /// Each index from 0 to 3 saves that same number as the brightness; for example, choosing
        /// "Medium" saves 2.
        /// </summary>
        private void ComboBox_brightness_SelectionChanged(object sender, RoutedEventArgs e)
        {
            bool result = true;

            switch (comboBox_brightness.SelectedIndex)
            {
                case 0:
                    result &= Repository.RepoHandler_Save.RepoSave_device_frontpanel_display_brightness(0);
                    break;
                case 1:
                    result &= Repository.RepoHandler_Save.RepoSave_device_frontpanel_display_brightness(1);
                    break;
                case 2:
                    result &= Repository.RepoHandler_Save.RepoSave_device_frontpanel_display_brightness(2);
                    break;
                case 3:
                    result &= Repository.RepoHandler_Save.RepoSave_device_frontpanel_display_brightness(3);
                    break;
                // Reached with index -1 when nothing is selected; it only logs to the console and
                // saves nothing.
                default:
                    Console.WriteLine("ComboBox_brightness_SelectionChanged switch param not found. Param was " + comboBox_brightness.SelectedIndex.ToString());
                    break;
            }
        }

        /// <summary>
        /// Each feature checkbox handler saves its own repository flag on every Checked or
        /// Unchecked event. It reads the state from the sender rather than from the field.
        /// </summary>
        private void Checkbox_inputvol_IsCheckedChanged(object sender, RoutedEventArgs e)
        {
            ///Cast to bool, convert Null to false
            bool? checkSend = (sender as CheckBox).IsChecked;
            bool checkVal;
            // A null (indeterminate) IsChecked is saved as false; only an explicit true saves
            // true.
            if (checkSend == true) { checkVal = true; } else { checkVal = false; }

            Repository.RepoHandler_Save.RepoSave_device_frontpanel_enable_inputvol(checkVal);
        }

        private void Checkbox_outputvol_IsCheckedChanged(object sender, RoutedEventArgs e)
        {
            ///Cast to bool, convert Null to false
            bool? checkSend = (sender as CheckBox).IsChecked;
            bool checkVal;
            if (checkSend == true) { checkVal = true; } else { checkVal = false; }

            Repository.RepoHandler_Save.RepoSave_device_frontpanel_enable_outputvol(checkVal);
        }

        private void Checkbox_recallpresets_IsCheckedChanged(object sender, RoutedEventArgs e)
        {
            ///Cast to bool, convert Null to false
            bool? checkSend = (sender as CheckBox).IsChecked;
            bool checkVal;
            if (checkSend == true) { checkVal = true; } else { checkVal = false; }

            Repository.RepoHandler_Save.RepoSave_device_frontpanel_enable_recallpresets(checkVal);
        }

        private void Checkbox_audiosettings_IsCheckedChanged(object sender, RoutedEventArgs e)
        {
            ///Cast to bool, convert Null to false
            bool? checkSend = (sender as CheckBox).IsChecked;
            bool checkVal;
            if (checkSend == true) { checkVal = true; } else { checkVal = false; }

            Repository.RepoHandler_Save.RepoSave_device_frontpanel_enable_audiosettings(checkVal);
        }

        private void Checkbox_systemsettings_IsCheckedChanged(object sender, RoutedEventArgs e)
        {
            ///Cast to bool, convert Null to false
            bool? checkSend = (sender as CheckBox).IsChecked;
            bool checkVal;
            if (checkSend == true) { checkVal = true; } else { checkVal = false; }

            Repository.RepoHandler_Save.RepoSave_device_frontpanel_enable_systemsettings(checkVal);
        }

        /// <summary>
        /// Turning the display on restores the five feature boxes from the repository and enables
        /// them; turning it off clears and disables them. In both branches the feature handlers are
        /// detached around the changes, so the feature flags are never written here. Only the
        /// display flag is saved, at the end.
        /// </summary>
        private void Checkbox_display_IsCheckedChanged(object sender, RoutedEventArgs e)
        {
            bool checkVal;

            ///Cast to bool, convert Null to false
            bool? checkSend = (sender as CheckBox).IsChecked;
            // A null IsChecked takes the else branch, so it disables the feature boxes and saves
            // false. UpdateFormValues, by contrast, leaves the feature boxes enabled when the
            // display box is null.
            if (checkSend == true)
            {
                ///Remove event handlers
                checkBox_inputvol.Checked -= new RoutedEventHandler(Checkbox_inputvol_IsCheckedChanged);
                checkBox_outputvol.Checked -= new RoutedEventHandler(Checkbox_outputvol_IsCheckedChanged);
                checkBox_recallpresets.Checked -= new RoutedEventHandler(Checkbox_recallpresets_IsCheckedChanged);
                checkBox_audiosettings.Checked -= new RoutedEventHandler(Checkbox_audiosettings_IsCheckedChanged);
                checkBox_systemsettings.Checked -= new RoutedEventHandler(Checkbox_systemsettings_IsCheckedChanged);
                checkBox_display.Checked -= new RoutedEventHandler(Checkbox_display_IsCheckedChanged);

                checkBox_inputvol.Unchecked -= new RoutedEventHandler(Checkbox_inputvol_IsCheckedChanged);
                checkBox_outputvol.Unchecked -= new RoutedEventHandler(Checkbox_outputvol_IsCheckedChanged);
                checkBox_recallpresets.Unchecked -= new RoutedEventHandler(Checkbox_recallpresets_IsCheckedChanged);
                checkBox_audiosettings.Unchecked -= new RoutedEventHandler(Checkbox_audiosettings_IsCheckedChanged);
                checkBox_systemsettings.Unchecked -= new RoutedEventHandler(Checkbox_systemsettings_IsCheckedChanged);
                checkBox_display.Unchecked -= new RoutedEventHandler(Checkbox_display_IsCheckedChanged);

                // The values are read back from the repository, which still holds each feature's
                // flag because the off branch cleared only the controls.
                checkBox_inputvol.IsChecked = Repository.RepoHandler_Get.RepoGet_device_frontpanel_enable_inputvol();
                checkBox_outputvol.IsChecked = Repository.RepoHandler_Get.RepoGet_device_frontpanel_enable_outputvol();
                checkBox_recallpresets.IsChecked = Repository.RepoHandler_Get.RepoGet_device_frontpanel_enable_recallpresets();
                checkBox_audiosettings.IsChecked = Repository.RepoHandler_Get.RepoGet_device_frontpanel_enable_audiosettings();
                checkBox_systemsettings.IsChecked = Repository.RepoHandler_Get.RepoGet_device_frontpanel_enable_systemsettings();

                checkBox_inputvol.IsEnabled = true;
                checkBox_outputvol.IsEnabled = true;
                checkBox_recallpresets.IsEnabled = true;
                checkBox_audiosettings.IsEnabled = true;
                checkBox_systemsettings.IsEnabled = true;

                checkVal = true;

                ///Attach event handlers
                checkBox_inputvol.Checked += new RoutedEventHandler(Checkbox_inputvol_IsCheckedChanged);
                checkBox_outputvol.Checked += new RoutedEventHandler(Checkbox_outputvol_IsCheckedChanged);
                checkBox_recallpresets.Checked += new RoutedEventHandler(Checkbox_recallpresets_IsCheckedChanged);
                checkBox_audiosettings.Checked += new RoutedEventHandler(Checkbox_audiosettings_IsCheckedChanged);
                checkBox_systemsettings.Checked += new RoutedEventHandler(Checkbox_systemsettings_IsCheckedChanged);
                checkBox_display.Checked += new RoutedEventHandler(Checkbox_display_IsCheckedChanged);

                checkBox_inputvol.Unchecked += new RoutedEventHandler(Checkbox_inputvol_IsCheckedChanged);
                checkBox_outputvol.Unchecked += new RoutedEventHandler(Checkbox_outputvol_IsCheckedChanged);
                checkBox_recallpresets.Unchecked += new RoutedEventHandler(Checkbox_recallpresets_IsCheckedChanged);
                checkBox_audiosettings.Unchecked += new RoutedEventHandler(Checkbox_audiosettings_IsCheckedChanged);
                checkBox_systemsettings.Unchecked += new RoutedEventHandler(Checkbox_systemsettings_IsCheckedChanged);
                checkBox_display.Unchecked += new RoutedEventHandler(Checkbox_display_IsCheckedChanged);
            }
            else
            {
                ///Remove event handlers
                checkBox_inputvol.Checked -= new RoutedEventHandler(Checkbox_inputvol_IsCheckedChanged);
                checkBox_outputvol.Checked -= new RoutedEventHandler(Checkbox_outputvol_IsCheckedChanged);
                checkBox_recallpresets.Checked -= new RoutedEventHandler(Checkbox_recallpresets_IsCheckedChanged);
                checkBox_audiosettings.Checked -= new RoutedEventHandler(Checkbox_audiosettings_IsCheckedChanged);
                checkBox_systemsettings.Checked -= new RoutedEventHandler(Checkbox_systemsettings_IsCheckedChanged);

                checkBox_inputvol.Unchecked -= new RoutedEventHandler(Checkbox_inputvol_IsCheckedChanged);
                checkBox_outputvol.Unchecked -= new RoutedEventHandler(Checkbox_outputvol_IsCheckedChanged);
                checkBox_recallpresets.Unchecked -= new RoutedEventHandler(Checkbox_recallpresets_IsCheckedChanged);
                checkBox_audiosettings.Unchecked -= new RoutedEventHandler(Checkbox_audiosettings_IsCheckedChanged);
                checkBox_systemsettings.Unchecked -= new RoutedEventHandler(Checkbox_systemsettings_IsCheckedChanged);

                // The boxes are cleared with their handlers detached, so the stored per-feature
                // flags stay as they were and the on branch can restore them.
                checkBox_inputvol.IsChecked = false;
                checkBox_outputvol.IsChecked = false;
                checkBox_recallpresets.IsChecked = false;
                checkBox_audiosettings.IsChecked = false;
                checkBox_systemsettings.IsChecked = false;

                checkBox_inputvol.IsEnabled = false;
                checkBox_outputvol.IsEnabled = false;
                checkBox_recallpresets.IsEnabled = false;
                checkBox_audiosettings.IsEnabled = false;
                checkBox_systemsettings.IsEnabled = false;

                checkVal = false;

                ///Attach event handlers
                checkBox_inputvol.Checked += new RoutedEventHandler(Checkbox_inputvol_IsCheckedChanged);
                checkBox_outputvol.Checked += new RoutedEventHandler(Checkbox_outputvol_IsCheckedChanged);
                checkBox_recallpresets.Checked += new RoutedEventHandler(Checkbox_recallpresets_IsCheckedChanged);
                checkBox_audiosettings.Checked += new RoutedEventHandler(Checkbox_audiosettings_IsCheckedChanged);
                checkBox_systemsettings.Checked += new RoutedEventHandler(Checkbox_systemsettings_IsCheckedChanged);

                checkBox_inputvol.Unchecked += new RoutedEventHandler(Checkbox_inputvol_IsCheckedChanged);
                checkBox_outputvol.Unchecked += new RoutedEventHandler(Checkbox_outputvol_IsCheckedChanged);
                checkBox_recallpresets.Unchecked += new RoutedEventHandler(Checkbox_recallpresets_IsCheckedChanged);
                checkBox_audiosettings.Unchecked += new RoutedEventHandler(Checkbox_audiosettings_IsCheckedChanged);
                checkBox_systemsettings.Unchecked += new RoutedEventHandler(Checkbox_systemsettings_IsCheckedChanged);
            }

            // Saved after the controls are updated, using the sender's state mapped as above, so a
            // null state saves false.
            Repository.RepoHandler_Save.RepoSave_device_frontpanel_enable_display(checkVal);
        }
    }
}
