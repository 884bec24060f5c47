/*
 * Edits the crossover filter kept in filter slot 4 of one output and plots its response. The
 * constructor fills the family list and sizes the window from the main window. UpdateFormValues
 * reads the stored family code, slope and frequency from the repository, turns family and slope
 * into a list position, and draws the plot; its change handlers are detached meanwhile, so loading
 * writes nothing back. After that, picking an entry saves a family code and slope, and changing
 * the frequency saves it and redraws. CreatePlotModel reads the stored values rather than the
 * controls and asks FilterHelper for a low-pass and a high-pass curve.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Xceed.Wpf.Toolkit;

namespace RallaRex
{
    /// <summary>
    /// Interaction logic for OutputCrossoverWindow.xaml
    /// </summary>
    public partial class OutputCrossoverWindow : System.Windows.Window
    {
        /// <summary>
        /// Every repository read and write in the window uses this output number with filter slot
        /// 4, so it has to be set before UpdateFormValues runs.
        /// </summary>
        public int outputIndex { get; set; }

        /// <summary>
        /// List positions are the combo indices that UpdateFormValues and
        /// ComboBox_family_SelectionChanged translate to and from family codes and slopes: 0–3 are
        /// "b" with 6, 12, 18, 24; 4–6 are "s" with 12, 18, 24; 7–10 are "l" with 12, 24, 36, 48.
        /// Reordering or adding entries means changing both switches to match.
        /// </summary>
        private string[] arrayFilterFamily = { "Butterworth 6dB/octave", "Butterworth 12dB/octave", "Butterworth 18dB/octave", "Butterworth 24dB/octave",
                                               "Bessel 12dB/octave", "Bessel 18dB/octave", "Bessel 24dB/octave",
                                               "Linkwitz-Riley 12dB/octave", "Linkwitz-Riley 24dB/octave", "Linkwitz-Riley 36dB/octave", "Linkwitz-Riley 48dB/octave"};

        public OutputCrossoverWindow()
        {
            InitializeComponent();
            // The items are assigned before SelectedIndex so that an entry at index 0 exists to
            // select; it shows until UpdateFormValues loads the stored setting.
            comboBox_family.ItemsSource = arrayFilterFamily;
            comboBox_family.SelectedIndex = 0;
            // Keeps the same proportion to the main window as 600×300 to 1024×832; a 1280-wide
            // main window, for example, gives 1280 × 600 / 1024 = 750.
            this.Width = ((MainWindow)Application.Current.MainWindow).Width * 600 / 1024;
            this.Height = ((MainWindow)Application.Current.MainWindow).Height * 300 / 832;


        }

        public void UpdateFormValues()
        {
            // Detached so that setting SelectedIndex and Value below does not run the save
            // handlers, which would write the just-read values back and redraw; both are attached
            // again at the end.
            comboBox_family.SelectionChanged -= ComboBox_family_SelectionChanged;
            upDown_freq.ValueChanged -= UpDown_freq_Changed;

            label_Title.Content = Repository.RepoHandler_Get.RepoGet_active_outX_name(outputIndex).ToString() + " Crossover Configuration";

            // Any code other than "s" or "l" is handled as the Butterworth group, so an empty or
            // unknown code still lands on entries 0–3.
            string crossoverFilterFamily = Repository.RepoHandler_Get.RepoGet_active_outX_filterX_family(outputIndex, 4);
            // The slope picks the entry within the family, and a slope the family has no entry for
            // falls back to its first entry: "l" with 36 gives entry 9, "s" with 6 gives entry 4.
            if ((crossoverFilterFamily != "s" && crossoverFilterFamily != "l"))
            {
                switch (Repository.RepoHandler_Get.RepoGet_active_outX_filterX_slope(outputIndex, 4))
                {
                    case 6:
                        this.comboBox_family.SelectedIndex = 0;
                        break;
                    case 12:
                        this.comboBox_family.SelectedIndex = 1;
                        break;
                    case 18:
                        this.comboBox_family.SelectedIndex = 2;
                        break;
                    case 24:
                        this.comboBox_family.SelectedIndex = 3;
                        break;
                    default:
                        this.comboBox_family.SelectedIndex = 0;
                        break;
                }
            }
            else if (crossoverFilterFamily == "s")
            {

                switch (Repository.RepoHandler_Get.RepoGet_active_outX_filterX_slope(outputIndex, 4))
                {
                    case 12:
                        this.comboBox_family.SelectedIndex = 4;
                        break;
                    case 18:
                        this.comboBox_family.SelectedIndex = 5;
                        break;
                    case 24:
                        this.comboBox_family.SelectedIndex = 6;
                        break;
                    default:
                        this.comboBox_family.SelectedIndex = 4;
                        break;
                }
            }
            else if (crossoverFilterFamily == "l")
            {
                switch (Repository.RepoHandler_Get.RepoGet_active_outX_filterX_slope(outputIndex, 4))
                {
                    case 12:
                        this.comboBox_family.SelectedIndex = 7;
                        break;
                    case 24:
                        this.comboBox_family.SelectedIndex = 8;
                        break;
                    case 36:
                        this.comboBox_family.SelectedIndex = 9;
                        break;
                    case 48:
                        this.comboBox_family.SelectedIndex = 10;
                        break;
                    default:
                        this.comboBox_family.SelectedIndex = 7;
                        break;
                }
            }

            upDown_freq.Value = Repository.RepoHandler_Get.RepoGet_active_outX_filterX_freq(outputIndex, 4);

            // Drawn here once because the frequency handler, which would otherwise redraw, is
            // detached while the value is set.
            plotView_Graph.Model = CreatePlotModel();

            comboBox_family.SelectionChanged += ComboBox_family_SelectionChanged;
            upDown_freq.ValueChanged += UpDown_freq_Changed;
        }

        /// <summary>
        /// DragMove throws when the left mouse button is not down, as on a right-click, so the
        /// exception is swallowed and the window simply stays put.
        /// </summary>
        private void TopBanner_MouseDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                DragMove();
            }
            catch { }
        }

        private void Button_Exit_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Turns the chosen entry back into its family code and slope and saves both to slot 4;
        /// entry 5, for example, saves "s" and 18. A SelectedIndex of -1 matches no case and saves
        /// nothing.
        /// </summary>
        private void ComboBox_family_SelectionChanged(object sender, RoutedEventArgs e)
        {
            bool returnVal = true;
            switch (comboBox_family.SelectedIndex)
            {
                case 0:
                    returnVal &= Repository.RepoHandler_Save.RepoSave_active_outX_filterX_family(outputIndex, 4, "b");
                    returnVal &= Repository.RepoHandler_Save.RepoSave_active_outX_filterX_slope(outputIndex, 4, 6);
                    break;
                case 1:
                    returnVal &= Repository.RepoHandler_Save.RepoSave_active_outX_filterX_family(outputIndex, 4, "b");
                    returnVal &= Repository.RepoHandler_Save.RepoSave_active_outX_filterX_slope(outputIndex, 4, 12);
                    break;
                case 2:
                    returnVal &= Repository.RepoHandler_Save.RepoSave_active_outX_filterX_family(outputIndex, 4, "b");
                    returnVal &= Repository.RepoHandler_Save.RepoSave_active_outX_filterX_slope(outputIndex, 4, 18);
                    break;
                case 3:
                    returnVal &= Repository.RepoHandler_Save.RepoSave_active_outX_filterX_family(outputIndex, 4, "b");
                    returnVal &= Repository.RepoHandler_Save.RepoSave_active_outX_filterX_slope(outputIndex, 4, 24);
                    break;
                case 4:
                    returnVal &= Repository.RepoHandler_Save.RepoSave_active_outX_filterX_family(outputIndex, 4, "s");
                    returnVal &= Repository.RepoHandler_Save.RepoSave_active_outX_filterX_slope(outputIndex, 4, 12);
                    break;
                case 5:
                    returnVal &= Repository.RepoHandler_Save.RepoSave_active_outX_filterX_family(outputIndex, 4, "s");
                    returnVal &= Repository.RepoHandler_Save.RepoSave_active_outX_filterX_slope(outputIndex, 4, 18);
                    break;
                case 6:
                    returnVal &= Repository.RepoHandler_Save.RepoSave_active_outX_filterX_family(outputIndex, 4, "s");
                    returnVal &= Repository.RepoHandler_Save.RepoSave_active_outX_filterX_slope(outputIndex, 4, 24);
                    break;
                case 7:
                    returnVal &= Repository.RepoHandler_Save.RepoSave_active_outX_filterX_family(outputIndex, 4, "l");
                    returnVal &= Repository.RepoHandler_Save.RepoSave_active_outX_filterX_slope(outputIndex, 4, 12);
                    break;
                case 8:
                    returnVal &= Repository.RepoHandler_Save.RepoSave_active_outX_filterX_family(outputIndex, 4, "l");
                    returnVal &= Repository.RepoHandler_Save.RepoSave_active_outX_filterX_slope(outputIndex, 4, 24);
                    break;
                case 9:
                    returnVal &= Repository.RepoHandler_Save.RepoSave_active_outX_filterX_family(outputIndex, 4, "l");
                    returnVal &= Repository.RepoHandler_Save.RepoSave_active_outX_filterX_slope(outputIndex, 4, 36);
                    break;
                case 10:
                    returnVal &= Repository.RepoHandler_Save.RepoSave_active_outX_filterX_family(outputIndex, 4, "l");
                    returnVal &= Repository.RepoHandler_Save.RepoSave_active_outX_filterX_slope(outputIndex, 4, 48);
                    break;
            }

        }

        private void DecimalUpDown_Spinned(object sender, SpinEventArgs e)
        {
            // Release the focus for decimalupDown boxes after spinned in order to update the spin value when scrolled over it.
            Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background,
            new Action(() =>
            {
                // Queued at Background priority so it runs only after the spin's own input
                // handling; focus is cleared and then handed back to the same box.
                Keyboard.ClearFocus();
                (sender as DecimalUpDown).Focus();
            }));
        }

        private void DoubleUpDown_Spinned(object sender, SpinEventArgs e)
        {
            // Release the focus for decimalupDown boxes after spinned in order to update the spin value when scrolled over it.
            Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background,
            new Action(() =>
            {
                Keyboard.ClearFocus();
                (sender as DoubleUpDown).Focus();
            }));
        }

        /// <summary>
        /// A null Value is ignored so the int cast below cannot throw; the cast drops any
        /// fractional part.
        /// </summary>
        private void UpDown_freq_Changed(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (upDown_freq.Value == null)
                return;
            Repository.RepoHandler_Save.RepoSave_active_outX_filterX_freq(outputIndex, 4, (int)upDown_freq.Value);
            Repository.RepoHandler_Save.RepoSave_active_outX_filterX_freq(outputIndex, 4, (int)upDown_freq.Value);

            // Redrawn after the save because CreatePlotModel takes the frequency from the
            // repository, not from the box.
            plotView_Graph.Model = CreatePlotModel();
        }

        /// <summary>
        /// Builds a new plot each call: a logarithmic frequency axis, a linear gain axis, and one
        /// line series each for the low-pass and high-pass curves from FilterHelper.
        /// </summary>
        private OxyPlot.PlotModel CreatePlotModel()
        {
            // Both parameter sets come from the same slot 4 values, so the two curves share
            // frequency, slope, gain and family and differ only in the high-pass flag.
            int LPfilterFreq = Repository.RepoHandler_Get.RepoGet_active_outX_filterX_freq(outputIndex,4);
            int LPfilterOrder = Repository.RepoHandler_Get.RepoGet_active_outX_filterX_slope(outputIndex, 4);
            double LPfilterBoost = Repository.RepoHandler_Get.RepoGet_active_outX_filterX_gain(outputIndex, 4);
            string LPfilterFamily = Repository.RepoHandler_Get.RepoGet_active_outX_filterX_family(outputIndex, 4);

            int HPfilterFreq = Repository.RepoHandler_Get.RepoGet_active_outX_filterX_freq(outputIndex, 4);
            int HPfilterOrder = Repository.RepoHandler_Get.RepoGet_active_outX_filterX_slope(outputIndex, 4);
            double HPfilterBoost = Repository.RepoHandler_Get.RepoGet_active_outX_filterX_gain(outputIndex, 4);
            string HPfilterFamily = Repository.RepoHandler_Get.RepoGet_active_outX_filterX_family(outputIndex, 4);

            // Create data context
            this.DataContext = this;

            // Create plot model
            var plotModel = new OxyPlot.PlotModel();

            // Create axes
            var xAxis = new OxyPlot.Axes.LogarithmicAxis()
            {
                Position = OxyPlot.Axes.AxisPosition.Bottom,
                Title = "Frequency (Hz)",
            };
            xAxis.MajorGridlineStyle = OxyPlot.LineStyle.Solid;
            xAxis.MinorGridlineStyle = OxyPlot.LineStyle.Solid;
            // The fixed range spans three decades, 20 to 20000 Hz.
            xAxis.Maximum = 20000;
            xAxis.Minimum = 20;

            var yAxis = new OxyPlot.Axes.LinearAxis()
            {
                Position = OxyPlot.Axes.AxisPosition.Left,
                Title = "Gain (dB)",
            };
            yAxis.MajorGridlineStyle = OxyPlot.LineStyle.Solid;
            yAxis.MinorGridlineStyle = OxyPlot.LineStyle.Solid;
            // The gain range is fixed at ±24 dB, so curve points beyond it fall outside the view
            // instead of rescaling the axis.
            yAxis.Maximum = 24;
            yAxis.Minimum = -24;

            // Add axes to plot model
            plotModel.Axes.Add(xAxis);
            plotModel.Axes.Add(yAxis);

            // Generate Dataset
            FilterHelper filterHelper = new FilterHelper();
            // The last argument picks the curve: false gives the low-pass dataset here, true the
            // high-pass one below.
            var lowPassSeriesDataset = filterHelper.dataPoints_generate_nthOrderFilter_HighLowPass(LPfilterFamily, LPfilterOrder, LPfilterFreq, LPfilterBoost, false);
            var highPassSeriesDataset = filterHelper.dataPoints_generate_nthOrderFilter_HighLowPass(HPfilterFamily, HPfilterOrder, HPfilterFreq, HPfilterBoost, true);

            // Create LowPass and HighPass series
            var lowpassSeries = new OxyPlot.Series.LineSeries();
            var highpassSeries = new OxyPlot.Series.LineSeries();

            // Populate the series with data points
            foreach (var dataPoint in lowPassSeriesDataset)
            {
                var x = dataPoint[0]; // Frequency
                var y = dataPoint[1]; // Gain in dB
                var point = new OxyPlot.DataPoint(x, y);
                lowpassSeries.Points.Add(point);
            }
            foreach (var dataPoint in highPassSeriesDataset)
            {
                var x = dataPoint[0]; // Frequency
                var y = dataPoint[1]; // Gain in dB
                var point = new OxyPlot.DataPoint(x, y);
                highpassSeries.Points.Add(point);
            }

            // Add series to plot model
            plotModel.Series.Add(lowpassSeries);
            plotModel.Series.Add(highpassSeries);

            // Return the plot model
            return plotModel;
        }
    }
}
