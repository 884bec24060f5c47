/*
 * Lets the user edit the bass and treble gains of one output channel, which are stored as the
 * gains of two of that channel's filters. UpdateFormValues reads both gains through
 * RepoHandler_Get with the change handlers detached, then reattaches them. Each later change is
 * saved at once through RepoHandler_Save, and the main window's tone button is refreshed.
 * outputIndex must be set before UpdateFormValues runs.
 */
using System;
using System.Windows;
using System.Windows.Input;

using RallaRex.Repository;

namespace RallaRex
{
    /// <summary>
    /// Interaction logic for OutputToneControlWindow.xaml
    /// </summary>
    public partial class OutputToneControlWindow : Window
    {
        public Int32 outputIndex { get; set; }

        /// <summary>
        /// The constructor replaces these with 2 and 3. Unless a caller changes them afterwards,
        /// bass reads and writes filter 2 and treble reads and writes filter 3.
        /// </summary>
        public Int32 ToneControl_bass_filter_index = 1;
        public Int32 ToneControl_treble_filter_index = 2;

        public OutputToneControlWindow()
        {
            InitializeComponent();

            ToneControl_bass_filter_index = 2;
            ToneControl_treble_filter_index = 3;
            
            //Set UI scalers WxH when viewing the window since it is different for all devices
            Width = ((MainWindow)Application.Current.MainWindow).Width * 500.0 / 1024.0;
            // Same scaling idea against a 1024 x 832 base: a 1024-wide main window gives a
            // 500-wide dialog.
            Height = ((MainWindow)Application.Current.MainWindow).Height * 250.0 / 832.0;
        }

        public void UpdateFormValues()
        {
            upDown_bass_gain.ValueChanged -= UpDown_bass_gain_Changed;
            upDown_treble_gain.ValueChanged -= UpDown_treble_gain_Changed;

            //Display the output channel name in the title bar
            label_Title.Content = RepoHandler_Get.RepoGet_active_outX_name(outputIndex).ToString() + " - Tone Control Configuration";

            // The stored gain is converted to Decimal for the spinner. The handlers are detached
            // at this point, so these assignments do not save back.
            upDown_bass_gain.Value = (Decimal)RepoHandler_Get.RepoGet_active_outX_filterX_gain(outputIndex, ToneControl_bass_filter_index);
            upDown_treble_gain.Value = (Decimal)RepoHandler_Get.RepoGet_active_outX_filterX_gain(outputIndex, ToneControl_treble_filter_index);

            upDown_bass_gain.ValueChanged += UpDown_bass_gain_Changed;
            upDown_treble_gain.ValueChanged += UpDown_treble_gain_Changed;
        }

        private void TopBanner_MouseDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // DragMove throws unless the left mouse button is down, and the empty catch
                // discards that.
                DragMove();
            }
            catch { }
        }

        private void Button_Exit_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void DecimalUpDown_Spinned(object sender, Xceed.Wpf.Toolkit.SpinEventArgs e)
        {
            // Deferred at Background priority so that clearing and restoring focus happens after
            // the spin has been handled.
            Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background,
                                                      new Action(() => { 
                                                          System.Windows.Input.Keyboard.ClearFocus();
                                                          ((Xceed.Wpf.Toolkit.DecimalUpDown)sender).Focus();
                                                      }));
        }

        private void UpDown_bass_gain_Changed(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // Saves at once on every change and refreshes the tone button in the main window. A
            // null spinner value is ignored.
            if (upDown_bass_gain.Value == null) return;
            // The spinner's Decimal is narrowed to float for storage.
            RepoHandler_Save.RepoSave_active_outX_filterX_gain(outputIndex, ToneControl_bass_filter_index, (float)(Decimal)upDown_bass_gain.Value);
            ((MainWindow)Application.Current.MainWindow).UpdateOutputToneControlButton();
        }

        private void UpDown_treble_gain_Changed(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // Mirrors the bass handler, but uses the treble filter index.
            if (upDown_treble_gain.Value == null) return;
            RepoHandler_Save.RepoSave_active_outX_filterX_gain(outputIndex, ToneControl_treble_filter_index, (float)(Decimal)upDown_treble_gain.Value);
            ((MainWindow)Application.Current.MainWindow).UpdateOutputToneControlButton();
        }
    }
}
