/*
 * Lets the user view and edit the high-pass and low-pass filter of one output, whose index is held
 * in outputIndex, and shows each filter's response curve. UpdateFormValues loads the enable flag,
 * family code, slope and frequency from Repository into the controls while their change handlers
 * are detached, then reattaches them. From then on, each control edit is saved straight to
 * Repository through RepoHandler_Save. Family and slope are stored as a one-letter code plus a
 * dB/octave number, and the combo boxes translate between that pair and a position in
 * arrayFilterFamily. Each plot is rebuilt from the stored values by CreatePlotModel_Hpf or
 * CreatePlotModel_Lpf, which pass them to FilterHelper and draw the returned points.
 */
using OxyPlot;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace RallaRex
{
    /// <summary>
    /// Interaction logic for OutputFilterWindow.xaml
    /// </summary>
    public partial class OutputFilterWindow : Window
    {
        /// <summary>
        /// Index of the output whose filters this window shows and edits. Every Repository call
        /// here passes it, so it must be set before UpdateFormValues is called. Within each output,
        /// filter index 0 is the high-pass filter and 1 is the low-pass filter.
        /// </summary>
        public int outputIndex { get; set; }
        String[] arrayFilterType = new String[2] { "High Pass", "Low Pass" };
        /// <summary>
        /// Both combo boxes use this array as their items, so a label's position is the
        /// SelectedIndex that UpdateFormValues sets and that the SelectionChanged handlers switch
        /// on. Reordering or inserting entries means changing all four of those switches to match.
        /// </summary>
        String[] arrayFilterFamily = new String[11]
        {
            "Butterworth 6dB/octave",
            "Butterworth 12dB/octave",
            "Butterworth 18dB/octave",
            "Butterworth 24dB/octave",
            "Bessel 12dB/octave",
            "Bessel 18dB/octave",
            "Bessel 24dB/octave",
            "Linkwitz-Riley 12dB/octave",
            "Linkwitz-Riley 24dB/octave",
            "Linkwitz-Riley 36dB/octave",
            "Linkwitz-Riley 48dB/octave" };

        /// <summary>
        /// Fills both family combo boxes and sizes the window relative to the main window. The form
        /// values themselves come later, from UpdateFormValues.
        /// </summary>
        public OutputFilterWindow()
        {
            // Set up the Output's configuration window
            InitializeComponent();

            // Output Filter High Pass - set up drop-down menu items from the contents of the above array
            comboBox_family_hpf.ItemsSource = arrayFilterFamily;
            // Output Filter High Pass - Initialize drop-down menu to show first text label from the above array
            comboBox_family_hpf.SelectedIndex = 0;

            // Output Filter Low Pass - set up drop-down menu items from the contents of the above array
            comboBox_family_lpf.ItemsSource = arrayFilterFamily;
            // Output Filter Low Pass - Initialize drop-down menu to show first text label from the above array
            comboBox_family_lpf.SelectedIndex = 0;

            // The size scales with the main window at construction time: a 1024 by 832 main window
            // gives 600 by 528, and a 1280 by 1040 one gives 750 by 660. Later resizes of the main
            // window are not followed, and the cast requires the application's main window to be a
            // MainWindow.
            Width = ((MainWindow)Application.Current.MainWindow).Width * 600.0 / 1024.0;
            Height = ((MainWindow)Application.Current.MainWindow).Height * 528.0 / 832.0;
        }

        // Initialize Filter Window with values that are saved in Repository
        public void UpdateFormValues()
        {
            // The handlers are detached while the controls are loaded, because setting IsChecked,
            // SelectedIndex and Value raises the same events a user edit does. Left attached,
            // loading would write each value straight back to Repository, call
            // UpdateOutputFilterButton and rebuild the plots several times over.
            button_enable_hpf.Checked -= ToggleButton_enable_hpf_IsCheckedChanged;
            button_enable_hpf.Unchecked -= ToggleButton_enable_hpf_IsCheckedChanged;
            comboBox_family_hpf.SelectionChanged -= ComboBox_family_hpf_SelectionChanged;
            upDown_freq_hpf.ValueChanged -= UpDown_freq_hpf_Changed;

            // Same detaching for the low-pass controls, so neither filter's loading triggers
            // saves.
            button_enable_lpf.Checked -= ToggleButton_enable_lpf_IsCheckedChanged;
            button_enable_lpf.Unchecked -= ToggleButton_enable_lpf_IsCheckedChanged;
            comboBox_family_lpf.SelectionChanged -= ComboBox_family_lpf_SelectionChanged;
            upDown_freq_lpf.ValueChanged -= UpDown_freq_lpf_Changed;

            //
            // Title Bar
            //
            label_Title.Content = Repository.RepoHandler_Get.RepoGet_active_outX_name(outputIndex).ToString() + " - Filter Configuration";

            //
            // Output Filter Configuration
            //
            // Output Filter High Pass - Information from Repository
            button_enable_hpf.IsChecked = Repository.RepoHandler_Get.RepoGet_active_outX_filterX_enable(outputIndex, 0);
            // Family code and slope are read separately and then mapped to one combo index: "b"
            // picks indices 0–3, "s" picks 4–6 and "l" picks 7–10.
            string filterFamily_type = Repository.RepoHandler_Get.RepoGet_active_outX_filterX_family(outputIndex, 0);
            switch (filterFamily_type)
            {
                case "b":
                // Any code other than "s" or "l" falls into the Butterworth branch, so an unknown
                // code with slope 24 shows index 3.
                default:
                    switch (Repository.RepoHandler_Get.RepoGet_active_outX_filterX_slope(outputIndex, 0))
                    {
                        case 6:
                        // A slope that the family does not list shows its lowest entry, so
                        // Butterworth with slope 30 shows index 0.
                        default:
                            comboBox_family_hpf.SelectedIndex = 0;
                            break;
                        case 12:
                            comboBox_family_hpf.SelectedIndex = 1;
                            break;
                        case 18:
                            comboBox_family_hpf.SelectedIndex = 2;
                            break;
                        case 24:
                            comboBox_family_hpf.SelectedIndex = 3;
                            break;
                    }
                    break;
                // "s" is the code that the combo handlers save for the Bessel entries, indices
                // 4–6.
                case "s":
                    switch (Repository.RepoHandler_Get.RepoGet_active_outX_filterX_slope(outputIndex, 0))
                    {
                        case 12:
                        // Bessel has no 6 dB entry, so slope 6, or any other unlisted value,
                        // selects index 4.
                        default:
                            comboBox_family_hpf.SelectedIndex = 4;
                            break;
                        case 18:
                            comboBox_family_hpf.SelectedIndex = 5;
                            break;
                        case 24:
                            comboBox_family_hpf.SelectedIndex = 6;
                            break;
                    }
                    break;
                case "l":
                    switch (Repository.RepoHandler_Get.RepoGet_active_outX_filterX_slope(outputIndex, 0))
                    {
                        case 12:
                        // Linkwitz-Riley lists 12, 24, 36 and 48, so slope 18 lands here and shows
                        // index 7. Only the combo display falls back; the plot is still drawn from
                        // the slope stored in Repository.
                        default:
                            comboBox_family_hpf.SelectedIndex = 7;
                            break;
                        case 24:
                            comboBox_family_hpf.SelectedIndex = 8;
                            break;
                        case 36:
                            comboBox_family_hpf.SelectedIndex = 9;
                            break;
                        case 48:
                            comboBox_family_hpf.SelectedIndex = 10;
                            break;
                    }
                    break;
            }
            // Output Filter Low Pass - Information from Repository
            button_enable_lpf.IsChecked = Repository.RepoHandler_Get.RepoGet_active_outX_filterX_enable(outputIndex, 1);
            // The low-pass filter, index 1, goes through the same mapping and the same fallbacks
            // as the high-pass block above.
            filterFamily_type = Repository.RepoHandler_Get.RepoGet_active_outX_filterX_family(outputIndex, 1);
            switch (filterFamily_type)
            {
                case "b":
                default:
                    switch (Repository.RepoHandler_Get.RepoGet_active_outX_filterX_slope(outputIndex, 1))
                    {
                        case 6:
                        default:
                            comboBox_family_lpf.SelectedIndex = 0;
                            break;
                        case 12:
                            comboBox_family_lpf.SelectedIndex = 1;
                            break;
                        case 18:
                            comboBox_family_lpf.SelectedIndex = 2;
                            break;
                        case 24:
                            comboBox_family_lpf.SelectedIndex = 3;
                            break;
                    }
                    break;
                case "s":
                    switch (Repository.RepoHandler_Get.RepoGet_active_outX_filterX_slope(outputIndex, 1))
                    {
                        case 12:
                        default:
                            comboBox_family_lpf.SelectedIndex = 4;
                            break;
                        case 18:
                            comboBox_family_lpf.SelectedIndex = 5;
                            break;
                        case 24:
                            comboBox_family_lpf.SelectedIndex = 6;
                            break;
                    }
                    break;
                case "l":
                    switch (Repository.RepoHandler_Get.RepoGet_active_outX_filterX_slope(outputIndex, 1))
                    {
                        case 12:
                        default:
                            comboBox_family_lpf.SelectedIndex = 7;
                            break;
                        case 24:
                            comboBox_family_lpf.SelectedIndex = 8;
                            break;
                        case 36:
                            comboBox_family_lpf.SelectedIndex = 9;
                            break;
                        case 48:
                            comboBox_family_lpf.SelectedIndex = 10;
                            break;
                    }
                    break;
            }
            // Output Filter freq
            upDown_freq_hpf.Value = Repository.RepoHandler_Get.RepoGet_active_outX_filterX_freq(outputIndex, 0);
            // Output Filter freq
            upDown_freq_lpf.Value = Repository.RepoHandler_Get.RepoGet_active_outX_filterX_freq(outputIndex, 1);

            //
            // plotView_Graph
            //
            // Output Filter High Pass - Set Graph View
            plotView_Graph_Hpf.Model = CreatePlotModel_Hpf();
            // Output Filter Low Pass - Set Graph View
            plotView_Graph_Lpf.Model = CreatePlotModel_Lpf();

            // Handlers are reattached only after every control and both plots are set, so from
            // here on each user edit saves to Repository. Because each handler is removed above
            // before being added here, repeated calls do not stack duplicate subscriptions.
            button_enable_hpf.Checked += ToggleButton_enable_hpf_IsCheckedChanged;
            button_enable_hpf.Unchecked += ToggleButton_enable_hpf_IsCheckedChanged;
            comboBox_family_hpf.SelectionChanged += ComboBox_family_hpf_SelectionChanged;
            upDown_freq_hpf.ValueChanged += UpDown_freq_hpf_Changed;

            button_enable_lpf.Checked += ToggleButton_enable_lpf_IsCheckedChanged;
            button_enable_lpf.Unchecked += ToggleButton_enable_lpf_IsCheckedChanged;
            comboBox_family_lpf.SelectionChanged += ComboBox_family_lpf_SelectionChanged;
            upDown_freq_lpf.ValueChanged += UpDown_freq_lpf_Changed;
        }

        void TopBanner_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove throws InvalidOperationException when the left mouse button is not pressed,
            // for example on a right-click on the banner. The empty catch drops that, so such
            // clicks do nothing.
            try { DragMove(); } catch { } // Allows window to be dragged by clicking and holding on its TopBanner
        }

        void Button_Exit_Click(object sender, RoutedEventArgs e)
        {
            // Closing only ends this window. Values were already saved as each control changed, so
            // there is nothing to commit here.
            Close();
        }

        /// <summary>
        /// Saves the high-pass enable flag whenever the toggle is checked or unchecked, then
        /// refreshes the main window's output filter button. The plot is left as it is.
        /// </summary>
        void ToggleButton_enable_hpf_IsCheckedChanged(object sender, RoutedEventArgs e)
        {
            int outputFilterIndex = 0;// high pass filter

            bool newValue;
            // IsChecked is a nullable bool, so comparing it with true maps both false and the
            // indeterminate null to false.
            if ((sender as System.Windows.Controls.Primitives.ToggleButton).IsChecked == true)
                newValue = true;
            else
                newValue = false;

            // The flag is saved first, so it is already in Repository before the main window's
            // button is refreshed.
            Repository.RepoHandler_Save.RepoSave_active_outX_filterX_enable(outputIndex, outputFilterIndex, newValue);

            ((MainWindow)Application.Current.MainWindow).UpdateOutputFilterButton();
        }

        /// <summary>
        /// Saves the family code and slope for the high-pass filter. Family is written before
        /// slope, and the two calls are separate, so an observer between them may see a mismatched
        /// pair. Changing the type here rebuilds the plot, as a frequency change does.
        /// </summary>
        void ComboBox_family_hpf_SelectionChanged(object sender, RoutedEventArgs e)
        {
            // Index 0 targets the same high-pass filter that UpdateFormValues and
            // CreatePlotModel_Hpf read.
            int outputFilterIndex = 0;// high pass filter

            bool successful = true;
            // Each case writes the pair that UpdateFormValues maps back to the same index, so a
            // saved choice reloads unchanged: index 9 saves "l" and 36, which reloads as index 9.
            // A SelectedIndex of -1 matches no case, so nothing is saved, but the plot is still
            // rebuilt.
            switch (comboBox_family_hpf.SelectedIndex)
            {
                case 0: // "Butterworth 6dB/octave"
                    successful &= Repository.RepoHandler_Save.RepoSave_active_outX_filterX_family(outputIndex, outputFilterIndex, "b");
                    successful &= Repository.RepoHandler_Save.RepoSave_active_outX_filterX_slope(outputIndex, outputFilterIndex, 6);
                    break;
                case 1: // "Butterworth 12dB/octave"
                    successful &= Repository.RepoHandler_Save.RepoSave_active_outX_filterX_family(outputIndex, outputFilterIndex, "b");
                    successful &= Repository.RepoHandler_Save.RepoSave_active_outX_filterX_slope(outputIndex, outputFilterIndex, 12);
                    break;
                case 2: // "Butterworth 18dB/octave"
                    successful &= Repository.RepoHandler_Save.RepoSave_active_outX_filterX_family(outputIndex, outputFilterIndex, "b");
                    successful &= Repository.RepoHandler_Save.RepoSave_active_outX_filterX_slope(outputIndex, outputFilterIndex, 18);
                    break;
                case 3: // "Butterworth 24dB/octave"
                    successful &= Repository.RepoHandler_Save.RepoSave_active_outX_filterX_family(outputIndex, outputFilterIndex, "b");
                    successful &= Repository.RepoHandler_Save.RepoSave_active_outX_filterX_slope(outputIndex, outputFilterIndex, 24);
                    break;
                case 4: // "Bessel 12dB/octave"
                    successful &= Repository.RepoHandler_Save.RepoSave_active_outX_filterX_family(outputIndex, outputFilterIndex, "s");
                    successful &= Repository.RepoHandler_Save.RepoSave_active_outX_filterX_slope(outputIndex, outputFilterIndex, 12);
                    break;
                case 5: // "Bessel 18dB/octave"
                    successful &= Repository.RepoHandler_Save.RepoSave_active_outX_filterX_family(outputIndex, outputFilterIndex, "s");
                    successful &= Repository.RepoHandler_Save.RepoSave_active_outX_filterX_slope(outputIndex, outputFilterIndex, 18);
                    break;
                case 6: // "Bessel 24dB/octave"
                    successful &= Repository.RepoHandler_Save.RepoSave_active_outX_filterX_family(outputIndex, outputFilterIndex, "s");
                    successful &= Repository.RepoHandler_Save.RepoSave_active_outX_filterX_slope(outputIndex, outputFilterIndex, 24);
                    break;
                case 7: // "Linkwitz-Riley 12dB/octave"
                    successful &= Repository.RepoHandler_Save.RepoSave_active_outX_filterX_family(outputIndex, outputFilterIndex, "l");
                    successful &= Repository.RepoHandler_Save.RepoSave_active_outX_filterX_slope(outputIndex, outputFilterIndex, 12);
                    break;
                case 8: // "Linkwitz-Riley 24dB/octave"
                    successful &= Repository.RepoHandler_Save.RepoSave_active_outX_filterX_family(outputIndex, outputFilterIndex, "l");
                    successful &= Repository.RepoHandler_Save.RepoSave_active_outX_filterX_slope(outputIndex, outputFilterIndex, 24);
                    break;
                case 9: // "Linkwitz-Riley 36dB/octave"
                    successful &= Repository.RepoHandler_Save.RepoSave_active_outX_filterX_family(outputIndex, outputFilterIndex, "l");
                    successful &= Repository.RepoHandler_Save.RepoSave_active_outX_filterX_slope(outputIndex, outputFilterIndex, 36);
                    break;
                case 10: // "Linkwitz-Riley 48dB/octave"
                    successful &= Repository.RepoHandler_Save.RepoSave_active_outX_filterX_family(outputIndex, outputFilterIndex, "l");
                    successful &= Repository.RepoHandler_Save.RepoSave_active_outX_filterX_slope(outputIndex, outputFilterIndex, 48);
                    break;
            }

            // Create model and update View Graph
            plotView_Graph_Hpf.Model = CreatePlotModel_Hpf();
        }

        /// <summary>
        /// Mirrors the high-pass handler for filter index 1 and rebuilds only the low-pass plot.
        /// </summary>
        void ComboBox_family_lpf_SelectionChanged(object sender, RoutedEventArgs e)
        {
            int outputFilterIndex = 1;// low pass filter

            bool successful = true;
            switch (comboBox_family_lpf.SelectedIndex)
            {
                case 0: // "Butterworth 6dB/octave"
                    successful &= Repository.RepoHandler_Save.RepoSave_active_outX_filterX_family(outputIndex, outputFilterIndex, "b");
                    successful &= Repository.RepoHandler_Save.RepoSave_active_outX_filterX_slope(outputIndex, outputFilterIndex, 6);
                    break;
                case 1: // "Butterworth 12dB/octave"
                    successful &= Repository.RepoHandler_Save.RepoSave_active_outX_filterX_family(outputIndex, outputFilterIndex, "b");
                    successful &= Repository.RepoHandler_Save.RepoSave_active_outX_filterX_slope(outputIndex, outputFilterIndex, 12);
                    break;
                case 2: // "Butterworth 18dB/octave"
                    successful &= Repository.RepoHandler_Save.RepoSave_active_outX_filterX_family(outputIndex, outputFilterIndex, "b");
                    successful &= Repository.RepoHandler_Save.RepoSave_active_outX_filterX_slope(outputIndex, outputFilterIndex, 18);
                    break;
                case 3: // "Butterworth 24dB/octave"
                    successful &= Repository.RepoHandler_Save.RepoSave_active_outX_filterX_family(outputIndex, outputFilterIndex, "b");
                    successful &= Repository.RepoHandler_Save.RepoSave_active_outX_filterX_slope(outputIndex, outputFilterIndex, 24);
                    break;
                case 4: // "Bessel 12dB/octave"
                    successful &= Repository.RepoHandler_Save.RepoSave_active_outX_filterX_family(outputIndex, outputFilterIndex, "s");
                    successful &= Repository.RepoHandler_Save.RepoSave_active_outX_filterX_slope(outputIndex, outputFilterIndex, 12);
                    break;
                case 5: // "Bessel 18dB/octave"
                    successful &= Repository.RepoHandler_Save.RepoSave_active_outX_filterX_family(outputIndex, outputFilterIndex, "s");
                    successful &= Repository.RepoHandler_Save.RepoSave_active_outX_filterX_slope(outputIndex, outputFilterIndex, 18);
                    break;
                case 6: // "Bessel 24dB/octave"
                    successful &= Repository.RepoHandler_Save.RepoSave_active_outX_filterX_family(outputIndex, outputFilterIndex, "s");
                    successful &= Repository.RepoHandler_Save.RepoSave_active_outX_filterX_slope(outputIndex, outputFilterIndex, 24);
                    break;
                case 7: // "Linkwitz-Riley 12dB/octave"
                    successful &= Repository.RepoHandler_Save.RepoSave_active_outX_filterX_family(outputIndex, outputFilterIndex, "l");
                    successful &= Repository.RepoHandler_Save.RepoSave_active_outX_filterX_slope(outputIndex, outputFilterIndex, 12);
                    break;
                case 8: // "Linkwitz-Riley 24dB/octave"
                    successful &= Repository.RepoHandler_Save.RepoSave_active_outX_filterX_family(outputIndex, outputFilterIndex, "l");
                    successful &= Repository.RepoHandler_Save.RepoSave_active_outX_filterX_slope(outputIndex, outputFilterIndex, 24);
                    break;
                case 9: // "Linkwitz-Riley 36dB/octave"
                    successful &= Repository.RepoHandler_Save.RepoSave_active_outX_filterX_family(outputIndex, outputFilterIndex, "l");
                    successful &= Repository.RepoHandler_Save.RepoSave_active_outX_filterX_slope(outputIndex, outputFilterIndex, 36);
                    break;
                case 10: // "Linkwitz-Riley 48dB/octave"
                    successful &= Repository.RepoHandler_Save.RepoSave_active_outX_filterX_family(outputIndex, outputFilterIndex, "l");
                    successful &= Repository.RepoHandler_Save.RepoSave_active_outX_filterX_slope(outputIndex, outputFilterIndex, 48);
                    break;
            }

            // Create model and update View Graph
            plotView_Graph_Lpf.Model = CreatePlotModel_Lpf();
        }

        /// <summary>
        /// Low-pass counterpart of the enable handler. It saves filter index 1's flag, counting
        /// null as false, then refreshes the main window's output filter button.
        /// </summary>
        void ToggleButton_enable_lpf_IsCheckedChanged(object sender, RoutedEventArgs e)
        {
            int outputFilterIndex = 1;// low pass filter

            bool newValue;
            if ((sender as System.Windows.Controls.Primitives.ToggleButton).IsChecked == true)
                newValue = true;
            else
                newValue = false;

            Repository.RepoHandler_Save.RepoSave_active_outX_filterX_enable(outputIndex, outputFilterIndex, newValue);

            ((MainWindow)Application.Current.MainWindow).UpdateOutputFilterButton();
        }

        void UpDown_freq_hpf_Changed(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            int outputFilterIndex = 0;// high pass filter

            // The decimal value is truncated to an int before saving, so 120.9 Hz is stored as
            // 120. Nothing is saved while the up-down is cleared to null.
            if (upDown_freq_hpf.Value == null)
                return;
            // The value is read from the control rather than from the event args. The plot rebuilt
            // below reads the truncated integer back from Repository, so the curve matches what
            // was stored.
            Repository.RepoHandler_Save.RepoSave_active_outX_filterX_freq(outputIndex, outputFilterIndex, (int)upDown_freq_hpf.Value.Value);

            // Create model and update View Graph
            plotView_Graph_Hpf.Model = CreatePlotModel_Hpf();
        }

        void UpDown_freq_lpf_Changed(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            int outputFilterIndex = 1;// low pass filter

            // Truncates like the high-pass handler: 4999.5 Hz is saved as 4999. Nothing is saved
            // while the value is null.
            if (upDown_freq_lpf.Value == null)
                return;
            // CreatePlotModel_Lpf then reads the stored integer back, so the curve follows the
            // saved frequency rather than any fraction still shown in the control.
            Repository.RepoHandler_Save.RepoSave_active_outX_filterX_freq(outputIndex, outputFilterIndex, (int)upDown_freq_lpf.Value.Value);

            // Create model and update View Graph
            plotView_Graph_Lpf.Model = CreatePlotModel_Lpf();
        }

        /// <summary>
        /// The focus reset is posted at Background priority, so it runs after the spin and any
        /// pending input and render work have been handled. It then clears keyboard focus and gives
        /// it back to the spun DecimalUpDown, so that control loses focus and regains it.
        /// </summary>
        private void DecimalUpDown_Spinned(object sender, Xceed.Wpf.Toolkit.SpinEventArgs e)
        {
            Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background,
                new Action(delegate ()
                {
                    Keyboard.ClearFocus();
                    (sender as Xceed.Wpf.Toolkit.DecimalUpDown).Focus();
                }));
        }
        /// <summary>
        /// Same deferred clear-and-refocus, but here the sender is taken as a DoubleUpDown.
        /// </summary>
        private void DoubleUpDown_Spinned(object sender, Xceed.Wpf.Toolkit.SpinEventArgs e)
        {
            Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background,
                new Action(delegate ()
                {
                    Keyboard.ClearFocus();
                    (sender as Xceed.Wpf.Toolkit.DoubleUpDown).Focus();
                }));
        }

        // Output Filter High Pass Graph
        private PlotModel CreatePlotModel_Hpf()
        {
            // Values come from Repository, not from the controls, so the curve follows what is
            // stored: the integer frequency and the saved family and slope. Gain is read and
            // passed on, although this window has no control for it.
            int freq = Repository.RepoHandler_Get.RepoGet_active_outX_filterX_freq(outputIndex, 0);
            int slope = Repository.RepoHandler_Get.RepoGet_active_outX_filterX_slope(outputIndex, 0);
            double gain = Repository.RepoHandler_Get.RepoGet_active_outX_filterX_gain(outputIndex, 0);
            string family = Repository.RepoHandler_Get.RepoGet_active_outX_filterX_family(outputIndex, 0);

            // Sets the window's DataContext to itself each time a plot is built.
            // CreatePlotModel_Lpf repeats the assignment with the same effect.
            DataContext = this;

            // Create the plot model
            var tmpModel = new PlotModel();

            // Set up x Axis - Logarithmic
            var xAxisLogarithm = new OxyPlot.Axes.LogarithmicAxis { Position = OxyPlot.Axes.AxisPosition.Bottom, Title = "Frequency (Hz)" };
            xAxisLogarithm.MajorGridlineStyle = OxyPlot.LineStyle.Solid;
            xAxisLogarithm.MinorGridlineStyle = OxyPlot.LineStyle.Solid;
            // The frequency axis is fixed at 20 Hz to 20 kHz and the gain axis at ±24 dB, so the
            // view does not rescale to fit the curve. Any point beyond those limits lies outside
            // the visible area.
            xAxisLogarithm.Maximum = 20000;
            xAxisLogarithm.Minimum = 20;

            // Set up y Axis
            var xAxisLinear = new OxyPlot.Axes.LinearAxis { Position = OxyPlot.Axes.AxisPosition.Left, Title = "Gain (dB)" };
            xAxisLinear.MajorGridlineStyle = OxyPlot.LineStyle.Solid;
            xAxisLinear.MinorGridlineStyle = OxyPlot.LineStyle.Solid;
            xAxisLinear.Maximum = 24;
            xAxisLinear.Minimum = -24;

            // Both axes are added explicitly, so OxyPlot uses these rather than creating default
            // axes.
            tmpModel.Axes.Add(xAxisLogarithm);
            tmpModel.Axes.Add(xAxisLinear);

            // isHighPass asks FilterHelper for the high-pass response. CreatePlotModel_Lpf passes
            // false with filter index 1 and is otherwise the same.
            bool isHighPass = true;
            FilterHelper filterHelper = new FilterHelper();
            // Each returned array holds a frequency at [0] and a gain in dB at [1]. The LineSeries
            // joins them in list order, so the points need to be in ascending frequency for the
            // curve to run left to right.
            List<double[]> dataPoints = filterHelper.dataPoints_generate_nthOrderFilter_HighLowPass(family, slope, freq, gain, isHighPass);

            var tmpSeries = new OxyPlot.Series.LineSeries();

            // An empty list yields a series with no points, and the plot shows only the axes.
            foreach (double[] datapoint in dataPoints)
            {
                double freqPoint = datapoint[0];
                double gainPoint = datapoint[1];

                OxyPlot.DataPoint tmpPoint = new DataPoint(freqPoint, gainPoint);
                tmpSeries.Points.Add(tmpPoint);
            }

            tmpModel.Series.Add(tmpSeries);

            // A fresh model is returned on each call, and the caller assigns it to the PlotView,
            // replacing the old model rather than editing it in place.
            return tmpModel;
        }

        // Output Filter Low Pass Graph
        private PlotModel CreatePlotModel_Lpf()
        {
            // Same as the high-pass builder, but reading filter index 1 of the output.
            int freq = Repository.RepoHandler_Get.RepoGet_active_outX_filterX_freq(outputIndex, 1);
            int slope = Repository.RepoHandler_Get.RepoGet_active_outX_filterX_slope(outputIndex, 1);
            double gain = Repository.RepoHandler_Get.RepoGet_active_outX_filterX_gain(outputIndex, 1);
            string family = Repository.RepoHandler_Get.RepoGet_active_outX_filterX_family(outputIndex, 1);

            DataContext = this;

            // Create the plot model
            var tmpModel = new PlotModel();

            // Set up x Axis - Logarithmic
            var xAxisLogarithm = new OxyPlot.Axes.LogarithmicAxis { Position = OxyPlot.Axes.AxisPosition.Bottom, Title = "Frequency (Hz)" };
            xAxisLogarithm.MajorGridlineStyle = OxyPlot.LineStyle.Solid;
            xAxisLogarithm.MinorGridlineStyle = OxyPlot.LineStyle.Solid;
            xAxisLogarithm.Maximum = 20000;
            xAxisLogarithm.Minimum = 20;

            // Set up y Axis
            var xAxisLinear = new OxyPlot.Axes.LinearAxis { Position = OxyPlot.Axes.AxisPosition.Left, Title = "Gain (dB)" };
            xAxisLinear.MajorGridlineStyle = OxyPlot.LineStyle.Solid;
            xAxisLinear.MinorGridlineStyle = OxyPlot.LineStyle.Solid;
            xAxisLinear.Maximum = 24;
            xAxisLinear.Minimum = -24;

            tmpModel.Axes.Add(xAxisLogarithm);
            tmpModel.Axes.Add(xAxisLinear);

            // false asks FilterHelper for the low-pass response from the same four stored values.
            bool isHighPass = false;
            FilterHelper filterHelper = new FilterHelper();
            List<double[]> dataPoints = filterHelper.dataPoints_generate_nthOrderFilter_HighLowPass(family, slope, freq, gain, isHighPass);

            var tmpSeries = new OxyPlot.Series.LineSeries();

            // Copies each [frequency, gain] pair into an OxyPlot DataPoint in list order, as the
            // high-pass builder does.
            foreach (double[] datapoint in dataPoints)
            {
                double freqPoint = datapoint[0];
                double gainPoint = datapoint[1];

                OxyPlot.DataPoint tmpPoint = new DataPoint(freqPoint, gainPoint);
                tmpSeries.Points.Add(tmpPoint);
            }

            tmpModel.Series.Add(tmpSeries);

            return tmpModel;
        }
    }
}
