/*
 * Lets the user edit one output channel's delay. UpdateFormValues loads the channel's enable flag
 * and delay time from RepoHandler_Get into the controls, and the handlers write each later change
 * straight back through RepoHandler_Save. The handlers are detached during loading so that loading
 * never causes a save. outputIndex must be set before UpdateFormValues is called. The delay in
 * milliseconds is also shown as a distance in feet and metres.
 */
using System;
using System.Windows;
using System.Windows.Input;

using RallaRex.Repository;

namespace RallaRex
{
    /// <summary>
    /// Interaction logic for OutputDelayWindow.xaml
    /// </summary>
    public partial class OutputDelayWindow : Window
    {
        #region svar
        public Int32 outputIndex { get; set; }
        #endregion

        #region initializers

        public OutputDelayWindow()
        {
            InitializeComponent();

            //Set UI scalers WxH when viewing the window since it is different for all devices
            Width = ((MainWindow)Application.Current.MainWindow).Width * 300.0 / 1024.0;
            // Size scales with the main window against a 1024 x 832 base, so a 2048-wide main
            // window gives a 600-wide dialog.
            Height = ((MainWindow)Application.Current.MainWindow).Height * 250.0 / 832.0;
        }

        public void UpdateFormValues()
        {
            // Detaching first keeps the assignments below from firing the save handlers and
            // writing the values just read back to the repository.
            button_enable.Checked -= ToggleButton_enable_IsCheckedChanged;
            button_enable.Unchecked -= ToggleButton_enable_IsCheckedChanged;
            upDown_delay.ValueChanged -= UpDown_delay_Changed;

            //Display the output channel name in the title bar
            label_Title.Content = RepoHandler_Get.RepoGet_active_outX_name(outputIndex).ToString() +" Delay Configuration";

            button_enable.IsChecked = RepoHandler_Get.RepoGet_active_outX_delay_enable(outputIndex);
            upDown_delay.Value = (Double)RepoHandler_Get.RepoGet_active_outX_delay_time(outputIndex);
            Update_delay_metrics();

            button_enable.Checked += ToggleButton_enable_IsCheckedChanged;
            button_enable.Unchecked += ToggleButton_enable_IsCheckedChanged;
            upDown_delay.ValueChanged += UpDown_delay_Changed;
        }
        #endregion

        #region local windows events
        private void TopBanner_MouseDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // DragMove throws when the left mouse button is not down, and the empty catch
                // discards that.
                DragMove();
            }
            catch { }
        }

        private void Button_Exit_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void ToggleButton_enable_IsCheckedChanged(object sender, RoutedEventArgs e)
        {
            // An indeterminate (null) IsChecked is saved as false. The main window's delay button
            // is then refreshed to match.
            RepoHandler_Save.RepoSave_active_outX_delay_enable(outputIndex, ((System.Windows.Controls.Primitives.ToggleButton)sender).IsChecked ?? false );
            ((MainWindow)Application.Current.MainWindow).UpdateOutputDelayButton();
        }

        private void DoubleUpDown_Spinned(object sender, Xceed.Wpf.Toolkit.SpinEventArgs e)
        {
            // Queued at Background priority so the focus reset runs after the pending spin
            // handling rather than inside it.
            Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background,
                                                      new Action(() => {
                                                          System.Windows.Input.Keyboard.ClearFocus();
                                                          ((Xceed.Wpf.Toolkit.DoubleUpDown)sender).Focus();
                                                      }));
        }

        private void UpDown_delay_Changed(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (!upDown_delay.Value.HasValue) return;
            // The cast truncates, so 12.7 ms is stored as 12, while the distance labels are
            // computed from the unrounded spinner value.
            RepoHandler_Save.RepoSave_active_outX_delay_time(outputIndex, (Int32)upDown_delay.Value);
            Update_delay_metrics();
        }

        private void Update_delay_metrics()
        {
            //use the speed of sound to convert to metres & feet.
            Single ms = (Single)upDown_delay.Value;
            // For 10 ms this gives 10 / 1000 * 343 * 3.26 = 11.18, shown as 11.2, and the metres
            // line below gives 10 / 2.933451 = 3.41, shown as 3.4.
            label_feet_value.Content = Math.Round((ms / 1000.0f * 343.0f * 3.26), 1).ToString();
            label_metres_value.Content = Math.Round((ms / 2.933451), 1).ToString();
        }
        #endregion
    }
}
