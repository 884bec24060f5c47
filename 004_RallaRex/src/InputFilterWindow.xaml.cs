/*
 * Shows and edits filter 0 of one input channel. The stored enable flag, family code, slope and
 * frequency are loaded into the controls, and any change the user makes is written back to the
 * repository, after which the frequency response plot is rebuilt. Set inputIndex before calling
 * UpdateFormValues. That method detaches the control handlers while it fills the controls, so
 * loading does not save anything back, and then reattaches them. CreatePlotModel reads the stored
 * values back from the repository and plots the points returned by FilterHelper.
 */
using System;
using System.Collections.Generic;
using System.Numerics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using OxyPlot;
using OxyPlot.Axes;
using OxyPlot.Series;
using RallaRex.Repository;

namespace RallaRex
{
    /// <summary>
    /// Interaction logic for InputFilterWindow.xaml
    /// </summary>
    public partial class InputFilterWindow : Window
    {
        /// <summary>
        /// Selects which input's filter every repository call reads and writes, so it must be set
        /// before UpdateFormValues runs. The filter index is always 0 in this window.
        /// </summary>
        public int inputIndex { get; set; }

        // Variables
        private string[] arrayFilterFamily = {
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
           "Linkwitz-Riley 48dB/octave",
        };
                                             
        // ==============================================================================================
        // ----------------------------------------------------------------------------------------------
        //                                       Constructor
        // ----------------------------------------------------------------------------------------------
        // ==============================================================================================

        public InputFilterWindow()
        {
            InitializeComponent();

            // Update filter graph transfer curve drop down
            comboBox_family.ItemsSource = arrayFilterFamily;
            // Gives the combo box a default selection until UpdateFormValues loads the stored
            // family and slope.
            comboBox_family.SelectedIndex = 0;
            
            // The size scales with the main window. A 1024×832 main window gives 600×300, and a
            // 2048-wide main window gives a 1200-wide filter window.
            this.Width = ((MainWindow)App.Current.MainWindow).Width * (600.0 / 1024.0);
            this.Height = ((MainWindow)App.Current.MainWindow).Height * (300.0 / 832.0);
        }
        /// <summary>
        /// Setting IsChecked, SelectedIndex and Value raises Checked/Unchecked, SelectionChanged
        /// and ValueChanged. Without removing the handlers first, loading would save values back
        /// and redraw several times. Removing an unattached handler does nothing, so calling this
        /// repeatedly still leaves one subscription per event.
        /// </summary>
        public void UpdateFormValues()
        {
            // Remove all event handlers
            this.button_enable.Checked       -= ToggleButton_enable_IsCheckedChanged;
            this.button_enable.Unchecked     -= ToggleButton_enable_IsCheckedChanged;
            this.comboBox_family.SelectionChanged -= ComboBox_family_SelectionChanged;
            this.upDown_freq.ValueChanged    -= UpDown_freq_Changed;

            // Update filter title
            if (RepoHandler_Get.RepoGet_active_inX_stereolink(inputIndex))
            {
                // A stereolinked input gets this fixed title whatever inputIndex is.
                label_Title.Content = "Input 1+2 Stereolink Filters Configuration";
            }
            else
            {
                label_Title.Content = RepoHandler_Get.RepoGet_active_inX_name(inputIndex).ToString() + " Filters Configuration";
            }

            // Update button state
            this.button_enable.IsChecked = RepoHandler_Get.RepoGet_active_inX_filterX_enable(inputIndex, 0);

            // Codes "b", "s" and "l" select the Butterworth, Bessel and Linkwitz-Riley ranges of
            // arrayFilterFamily, and any other code is shown as Butterworth. Example: family "l"
            // with slope 36 selects index 9, "Linkwitz-Riley 36dB/octave".
            string first = RepoHandler_Get.RepoGet_active_inX_filterX_family(inputIndex, 0);
            switch (first)
            {
                case "b":
                default:
                    switch (RepoHandler_Get.RepoGet_active_inX_filterX_slope(inputIndex, 0))
                    {
                        // A slope with no entry, such as 30, is shown as 6 dB/octave. This changes
                        // only the display, because the handlers are detached, so the repository
                        // keeps its value.
                        case 6:
                        default:
                            comboBox_family.SelectedIndex = 0;
                            break;
                        case 12:
                            comboBox_family.SelectedIndex = 1;
                            break;
                        case 18:
                            comboBox_family.SelectedIndex = 2;
                            break;
                        case 24:
                            comboBox_family.SelectedIndex = 3;
                            break;
                    }
                    break;
                case "s":
                    switch (RepoHandler_Get.RepoGet_active_inX_filterX_slope(inputIndex, 0))
                    {
                        // Bessel has no 6 dB entry, so unmatched slopes display as 12 dB/octave.
                        case 12:
                        default:
                            comboBox_family.SelectedIndex = 4;
                            break;
                        case 18:
                            comboBox_family.SelectedIndex = 5;
                            break;
                        case 24:
                            comboBox_family.SelectedIndex = 6;
                            break;
                    }
                    break;
                case "l":
                    switch (RepoHandler_Get.RepoGet_active_inX_filterX_slope(inputIndex, 0))
                    {
                        case 12:
                        default:
                            comboBox_family.SelectedIndex = 7;
                            break;
                        case 24:
                            comboBox_family.SelectedIndex = 8;
                            break;
                        case 36:
                            comboBox_family.SelectedIndex = 9;
                            break;
                        case 48:
                            comboBox_family.SelectedIndex = 10;
                            break;
                    }
                    break;
            }

            this.upDown_freq.Value = RepoHandler_Get.RepoGet_active_inX_filterX_freq(inputIndex, 0);

            // Re-draw filter plot
            this.plotView_Graph.Model = this.CreatePlotModel();

            // Add all event handlers
            this.button_enable.Checked += ToggleButton_enable_IsCheckedChanged;
            this.button_enable.Unchecked += ToggleButton_enable_IsCheckedChanged;
            this.comboBox_family.SelectionChanged += ComboBox_family_SelectionChanged;
            this.upDown_freq.ValueChanged += UpDown_freq_Changed;
        }

        #region EVENTHANDLER_XAML_TOPBANNER

        // ==============================================================================================
        // ----------------------------------------------------------------------------------------------
        //                                       Top banner
        // ----------------------------------------------------------------------------------------------
        // ==============================================================================================
        private void TopBanner_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove throws when the left mouse button is not pressed, for example on a right
            // click; the exception is ignored so the window simply does not move.
            try
            {
                this.DragMove();
            }
            catch { }

        }
        private void Button_Exit_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        #endregion

        #region EVENTHANDLER_XAML_CONTENT
        
        /// <summary>
        /// Saves the enable flag and, when stereolinked, also writes input_in[1] filter 0 directly
        /// on the main window's ActiveRepo so the second input follows. The main window's filter
        /// button is then refreshed.
        /// </summary>
        private void ToggleButton_enable_IsCheckedChanged(object sender, RoutedEventArgs e)
        {
            // IsChecked is a nullable bool; comparing with true turns null (indeterminate) into
            // false.
            RepoHandler_Save.RepoSave_active_inX_filterX_enable(inputIndex, 0, ((ToggleButton)sender).IsChecked==true?true:false);
            if(RepoHandler_Get.RepoGet_active_inX_stereolink(inputIndex))
            {
                ((MainWindow)App.Current.MainWindow).ActiveRepo.input_in[1].filter[0].enable[0] = ((ToggleButton)sender).IsChecked == true ? true : false;
            }

            // back to main window
            ((MainWindow)App.Current.MainWindow).UpdateInputFiltersButton();
        }
        /// <summary>
        /// Writes the family code and then the slope for the selected index, the reverse of the
        /// mapping in UpdateFormValues. Example: index 8 stores "l" and 24. An index outside 0-10,
        /// such as -1 with no selection, stores nothing but still redraws.
        /// </summary>
        private void ComboBox_family_SelectionChanged(object sender, RoutedEventArgs e)
        {
            bool success = true;
            switch (comboBox_family.SelectedIndex)
            {
                case 0: success &= RepoHandler_Save.RepoSave_active_inX_filterX_family(inputIndex, 0, "b"); success &= RepoHandler_Save.RepoSave_active_inX_filterX_slope(inputIndex, 0, 6); break;
                case 1: success &= RepoHandler_Save.RepoSave_active_inX_filterX_family(inputIndex, 0, "b"); success &= RepoHandler_Save.RepoSave_active_inX_filterX_slope(inputIndex, 0, 12); break;
                case 2: success &= RepoHandler_Save.RepoSave_active_inX_filterX_family(inputIndex, 0, "b"); success &= RepoHandler_Save.RepoSave_active_inX_filterX_slope(inputIndex, 0, 18); break;
                case 3: success &= RepoHandler_Save.RepoSave_active_inX_filterX_family(inputIndex, 0, "b"); success &= RepoHandler_Save.RepoSave_active_inX_filterX_slope(inputIndex, 0, 24); break;
                case 4: success &= RepoHandler_Save.RepoSave_active_inX_filterX_family(inputIndex, 0, "s"); success &= RepoHandler_Save.RepoSave_active_inX_filterX_slope(inputIndex, 0, 12); break;
                case 5: success &= RepoHandler_Save.RepoSave_active_inX_filterX_family(inputIndex, 0, "s"); success &= RepoHandler_Save.RepoSave_active_inX_filterX_slope(inputIndex, 0, 18); break;
                case 6: success &= RepoHandler_Save.RepoSave_active_inX_filterX_family(inputIndex, 0, "s"); success &= RepoHandler_Save.RepoSave_active_inX_filterX_slope(inputIndex, 0, 24); break;
                case 7: success &= RepoHandler_Save.RepoSave_active_inX_filterX_family(inputIndex, 0, "l"); success &= RepoHandler_Save.RepoSave_active_inX_filterX_slope(inputIndex, 0, 12); break;
                case 8: success &= RepoHandler_Save.RepoSave_active_inX_filterX_family(inputIndex, 0, "l"); success &= RepoHandler_Save.RepoSave_active_inX_filterX_slope(inputIndex, 0, 24); break;
                case 9: success &= RepoHandler_Save.RepoSave_active_inX_filterX_family(inputIndex, 0, "l"); success &= RepoHandler_Save.RepoSave_active_inX_filterX_slope(inputIndex, 0, 36); break;
                case 10: success &= RepoHandler_Save.RepoSave_active_inX_filterX_family(inputIndex, 0, "l"); success &= RepoHandler_Save.RepoSave_active_inX_filterX_slope(inputIndex, 0, 48); break;
            }

            // Re-draw filter plot
            this.plotView_Graph.Model = this.CreatePlotModel();
        }

        private void DecimalUpDown_Spinned(object sender, Xceed.Wpf.Toolkit.SpinEventArgs e)
        {
            // Queued at Background priority so the focus change runs after the spin's own input
            // handling. Keyboard focus is cleared and then given back to the same spinner.
            Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background, new Action(() =>
            {
                Keyboard.ClearFocus();
                ((Xceed.Wpf.Toolkit.DecimalUpDown)sender).Focus();
            }));
        }
        /// <summary>
        /// Same deferred clear-and-refocus as DecimalUpDown_Spinned, for DoubleUpDown controls.
        /// </summary>
        private void DoubleUpDown_Spinned(object sender, Xceed.Wpf.Toolkit.SpinEventArgs e)
        {
            Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background, new Action(() =>
            {
                Keyboard.ClearFocus();
                ((Xceed.Wpf.Toolkit.DoubleUpDown)sender).Focus();
            }));
        }

        private void UpDown_freq_Changed(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // The decimal value is cast to int, dropping any fraction. Nothing is saved while the
            // box is left empty.
            if (!this.upDown_freq.Value.HasValue) return;
            // Example: 1000.7 is stored as 1000, and the redraw below reads the stored 1000 rather
            // than the box value.
            RepoHandler_Save.RepoSave_active_inX_filterX_freq(inputIndex, 0, (int)this.upDown_freq.Value.Value);

            // Re-draw filter plot
            this.plotView_Graph.Model = this.CreatePlotModel();
        }
        #endregion
        #region EVENTHANDLER_FUNCTIONS
        /// <summary>
        /// Builds the plot from repository values rather than control values, so it always shows
        /// what was saved. It uses a logarithmic frequency axis, a linear gain axis and one line
        /// series of the generated points.
        /// </summary>
        private PlotModel CreatePlotModel()
        {
            int freq = RepoHandler_Get.RepoGet_active_inX_filterX_freq(inputIndex, 0);
            int slope = RepoHandler_Get.RepoGet_active_inX_filterX_slope(inputIndex, 0);
            double gain = RepoHandler_Get.RepoGet_active_inX_filterX_gain(inputIndex, 0);
            string family = RepoHandler_Get.RepoGet_active_inX_filterX_family(inputIndex, 0);

            DataContext = this;
            PlotModel myModel = new PlotModel();

            var XAxis = new LogarithmicAxis()
            {
                Position = AxisPosition.Bottom,
                Title = "Frequency (Hz)"
            };
            XAxis.MajorGridlineStyle = LineStyle.Solid;
            XAxis.MinorGridlineStyle = LineStyle.Solid;
            // The axis limits are fixed, so the view covers only 20 Hz-20 kHz and ±24 dB.
            XAxis.Maximum = 20000;
            XAxis.Minimum = 20;

            var yAxis = new LinearAxis()
            {
                Position = AxisPosition.Left,
                Title = "Gain (dB)"
            };
            yAxis.MajorGridlineStyle = LineStyle.Solid;
            yAxis.MinorGridlineStyle = LineStyle.Solid;
            yAxis.Maximum = 24;
            yAxis.Minimum = -24;

            myModel.Axes.Add(XAxis);
            myModel.Axes.Add(yAxis);

            // Only type "hp" is treated as high-pass; any other stored type is plotted as
            // low-pass.
            bool isHighPass = (RepoHandler_Get.RepoGet_active_inX_filterX_type(inputIndex, 0) == "hp") ? true : false;
            FilterHelper fhelper = new FilterHelper();
            List<double[]> generatedData = fhelper.dataPoints_generate_nthOrderFilter_HighLowPass(family, slope, freq, gain, isHighPass);

            var series = new LineSeries();

            // Element 0 of each array is taken as the frequency and element 1 as the magnitude in
            // dB.
            foreach (var dataPoint in generatedData)
            {
                double frequency = dataPoint[0];
                double magnitude = dataPoint[1];
                DataPoint point = new DataPoint(frequency, magnitude);
                series.Points.Add(point);
            }

            myModel.Series.Add(series);

            // return the plotmodel
            return myModel;
        }
        #endregion
    }
}
