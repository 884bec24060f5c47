/*
 * Edits the compressor or limiter settings of the output channel given by outputIndex, reading
 * from and writing to the repository. UpdateFormValues loads the stored values into the controls
 * with every change handler detached, then attaches them again. From then on each handler writes
 * its control's value back through RepoHandler_Save, and the threshold, ratio, knee and makeup
 * handlers also redraw the transfer-curve plot. CreatePlotModel takes its numbers from the
 * repository, not from the controls. Choosing a mode runs SelectCompressorMode or
 * SelectLimiterMode, which set default values and which controls are enabled; while handlers are
 * attached, any default that changes a value is saved as well.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using OxyPlot;
using OxyPlot.Series;
using OxyPlot.Axes;
using RallaRex.Repository;
using Xceed.Wpf.Toolkit;

namespace RallaRex
{
    public partial class OutputCompressorWindow : Window
    {
        /// <summary>
        /// Channel index passed to every repository call, so it must be set before UpdateFormValues
        /// runs.
        /// </summary>
        public int outputIndex { get; set; }
        /// <summary>
        /// Last mode applied by SelectCompressorMode or SelectLimiterMode. It starts at
        /// Mode_Unknown, so neither check in UpdateFormValues matches on the first call and one of
        /// the two is always applied.
        /// </summary>
        private ModeEnum mode = ModeEnum.Mode_Unknown;

        private enum ModeEnum
        {
            Mode_Unknown = 0x00,
            Mode_Compressor,
            Mode_Limiter
        };

        /// <summary>
        /// Constructor.
        /// </summary>
        public OutputCompressorWindow()
        {
            InitializeComponent();
            //
            // Set width and height relative to the main window
            this.Width = (((MainWindow)(System.Windows.Application.Current.MainWindow)).Width) * (700.0 / 1024.0);
            // Scales the same way as the width: an 832-pixel-high main window gives 386, and one
            // 1664 high gives 772. Both casts throw InvalidCastException if the application's
            // MainWindow is not a MainWindow.
            this.Height = (((MainWindow)(System.Windows.Application.Current.MainWindow)).Height) * (386.0 / 832.0);
        }

        /// <summary>
        /// Update all form values with values from repository.
        /// </summary>
        public void UpdateFormValues()
        {
            //
            // Get current state
            comboBox_Mode.SelectionChanged -= ComboBox_Mode_SelectionChanged;
            // With every handler detached, the assignments below fire nothing, so no value is
            // saved back and the plot is not redrawn once per control. The same handlers are
            // attached again at the end.
            comboBox_Mode.DropDownClosed -= ComboBox_mode_action_DropDownClosed;
            button_enable.Checked -= ToggleButton_enable_IsCheckedChanged;
            button_enable.Unchecked -= ToggleButton_enable_IsCheckedChanged;
            upDown_threshold.ValueChanged -= UpDown_threshold_Changed;
            upDown_ratio.ValueChanged -= UpDown_ratio_Changed;
            upDown_knee.ValueChanged -= UpDown_knee_Changed;
            upDown_attack.ValueChanged -= UpDown_attack_Changed;
            upDown_hold.ValueChanged -= UpDown_hold_Changed;
            upDown_release.ValueChanged -= UpDown_release_Changed;
            upDown_makeup.ValueChanged -= UpDown_makeup_Changed;
            label_mode.MouseDoubleClick -= EasterEggFound;

            // The stored bool fills the nullable IsChecked, and because the toggle handlers are
            // detached, this is not saved again.
            button_enable.IsChecked = RepoHandler_Get.RepoGet_active_outX_compressor_enable(outputIndex);

            // Mode compressor/limiter
            // As in OC Remote2, a ratio greater than 20 is defined as Limiter.
            if (RepoHandler_Get.RepoGet_active_outX_compressor_ratio(outputIndex) > 20.0)
            {
                // The mode is switched only when the stored ratio points to a different mode than
                // the cached one. The ratio, knee and attack defaults set during the switch are
                // then replaced by the repository values just below.
                if (mode != ModeEnum.Mode_Limiter)
                {
                    // SelectedIndex is set before the mode method because CreatePlotModel takes
                    // the plot title from it. SelectionChanged is detached, so this does not
                    // trigger the mode action again.
                    comboBox_Mode.SelectedIndex = 1;
                    SelectLimiterMode();
                }

            }
            else
            {
                if (mode != ModeEnum.Mode_Compressor)
                {
                    comboBox_Mode.SelectedIndex = 0;
                    SelectCompressorMode();
                }
            }

            // These come after the mode switch so stored values win over its defaults: for
            // example, a stored ratio of 4 replaces the compressor default of 2.
            upDown_threshold.Value = RepoHandler_Get.RepoGet_active_outX_compressor_threshold(outputIndex);
            upDown_ratio.Value = RepoHandler_Get.RepoGet_active_outX_compressor_ratio(outputIndex);

            upDown_knee.Value = RepoHandler_Get.RepoGet_active_outX_compressor_knee(outputIndex);
            upDown_attack.Value = RepoHandler_Get.RepoGet_active_outX_compressor_attack(outputIndex);
            upDown_hold.Value = RepoHandler_Get.RepoGet_active_outX_compressor_hold(outputIndex);
            upDown_release.Value = RepoHandler_Get.RepoGet_active_outX_compressor_release(outputIndex);
            upDown_makeup.Value = RepoHandler_Get.RepoGet_active_outX_compressor_makeup(outputIndex);
            // Needed even when no mode switch happened, because the mode methods are the only
            // other place in UpdateFormValues that draws the plot.
            plotView_Graph.Model = CreatePlotModel();

            comboBox_Mode.SelectionChanged += ComboBox_Mode_SelectionChanged;
            comboBox_Mode.DropDownClosed += ComboBox_mode_action_DropDownClosed;
            button_enable.Checked += ToggleButton_enable_IsCheckedChanged;
            button_enable.Unchecked += ToggleButton_enable_IsCheckedChanged;
            upDown_threshold.ValueChanged += UpDown_threshold_Changed;
            upDown_ratio.ValueChanged += UpDown_ratio_Changed;
            upDown_knee.ValueChanged += UpDown_knee_Changed;
            upDown_attack.ValueChanged += UpDown_attack_Changed;
            upDown_hold.ValueChanged += UpDown_hold_Changed;
            upDown_release.ValueChanged += UpDown_release_Changed;
            upDown_makeup.ValueChanged += UpDown_makeup_Changed;
            label_mode.MouseDoubleClick += EasterEggFound;

        }

        /// <summary>
        /// Allows the window to be moved by dragging it
        /// </summary>
        private void TopBanner_MouseDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // DragMove throws InvalidOperationException when the left mouse button is not
                // down, for example on a right-button press. The empty catch ignores that and any
                // other exception.
                this.DragMove();
            }
            catch (Exception)
            {

            }
        }
        /// <summary>
        /// Closes this window.
        /// </summary>
        private void Button_Exit_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

 
        /// <summary>
        /// Enable toggle button clicked.
        /// </summary>
        private void ToggleButton_enable_IsCheckedChanged(object sender, RoutedEventArgs e)
        {
            // IsChecked is a nullable bool; a null (indeterminate) state counts as disabled.
            bool enabled = (sender as ToggleButton).IsChecked == true ? true : false;

            //
            // Write value to repository and update the main window button.
            RepoHandler_Save.RepoSave_active_outX_compressor_enable(outputIndex, enabled);
            ((MainWindow)(System.Windows.Application.Current.MainWindow)).UpdateOutputCompressorButton();
        }

        private void DecimalUpDown_Spinned(Object sender, SpinEventArgs e)
        {
            /* Upon valuechanging the window normally handles flashing the cursor in the text entry, 
             * this is an override to stop that happening which causes a lot of visual flickering as value changes */
            System.Windows.Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Background, new Action(() =>
            {
                // Background priority queues this behind input and render work, so the spin's
                // value update finishes before focus is dropped and taken back.
                Keyboard.ClearFocus();
                (sender as DecimalUpDown).Focus();
            }));
        }

        /// <summary>
        /// Same focus reset as the decimal version, but the cast inside works only when the sender
        /// is a DoubleUpDown.
        /// </summary>
        private void DoubleUpDown_Spinned(Object sender, SpinEventArgs e)
        {
            System.Windows.Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Background, new Action(() =>
            {
                Keyboard.ClearFocus();
                (sender as DoubleUpDown).Focus();
            }));
        }

        private void UpDown_threshold_Changed(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // A cleared text box leaves Value null; then nothing is saved or redrawn, and the
            // repository keeps its last value.
            if (!upDown_threshold.Value.HasValue) return;
            //
            // Write value to repository.
            RepoHandler_Save.RepoSave_active_outX_compressor_threshold(outputIndex, (float)upDown_threshold.Value);

            //
            // Update plot.
            plotView_Graph.Model = CreatePlotModel();
        }

        private void UpDown_ratio_Changed(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // Ratio sets the plot slope 1/ratio − 1, so changing it reshapes the curve above the
            // threshold.
            if (!upDown_ratio.Value.HasValue) return;
            //
            // Write value to repository.
            RepoHandler_Save.RepoSave_active_outX_compressor_ratio(outputIndex, (float)upDown_ratio.Value);

            //
            // Update plot.
            plotView_Graph.Model = CreatePlotModel();
        }

        private void UpDown_knee_Changed(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // Knee is stored as an int, so the decimal is cut toward zero: 3.7 is saved as 3.
            if (!upDown_knee.Value.HasValue) return;
            //
            // Write value to repository.
            RepoHandler_Save.RepoSave_active_outX_compressor_knee(outputIndex, (int)upDown_knee.Value);

            //
            // Update plot.
            plotView_Graph.Model = CreatePlotModel();
        }

        private void UpDown_attack_Changed(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // Attack, hold and release are only saved, because CreatePlotModel does not read them
            // and so there is nothing to redraw.
            if (!upDown_attack.Value.HasValue) return;
            //
            // Write value to repository.
            RepoHandler_Save.RepoSave_active_outX_compressor_attack(outputIndex, (int)upDown_attack.Value);
        }

        private void UpDown_hold_Changed(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (!upDown_hold.Value.HasValue) return;
            //
            // Write value to repository.
            RepoHandler_Save.RepoSave_active_outX_compressor_hold(outputIndex, (int)upDown_hold.Value);
        }

        private void UpDown_release_Changed(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (!upDown_release.Value.HasValue) return;
            //
            // Write value to repository.
            RepoHandler_Save.RepoSave_active_outX_compressor_release(outputIndex, (int)upDown_release.Value);
        }

        private void UpDown_makeup_Changed(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // Makeup is added to every plotted output value, so a change moves the whole curve up
            // or down.
            if (!upDown_makeup.Value.HasValue) return;
            //
            // Write value to repository.
            RepoHandler_Save.RepoSave_active_outX_compressor_makeup(outputIndex, (float)upDown_makeup.Value);

            //
            // Update plot.
            plotView_Graph.Model = CreatePlotModel();
        }

        /*
        * The Selection Changed event is fired when the combobox is opened and closed
        * The DropDownClosed event is fired after ComboBoxItem_MouseUp is fired
        * ComboBoxItem_MouseUp is followed-up by Selection Changed and DropDownClosed
        */
        bool comboBox_Mode_handleFlag = true;

        private void ComboBox_Mode_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBox comboBox = sender as ComboBox;
            // If the selection changes while the dropdown is open, the flag is cleared so the
            // DropDownClosed that follows does not run the action a second time. A change made
            // while the list is closed, such as from the keyboard, leaves the flag true.
            comboBox_Mode_handleFlag = !comboBox.IsDropDownOpen;
            ComboBox_Mode_action_SelectionMade();
        }
        private void ComboBox_mode_action_DropDownClosed(object sender, EventArgs e)
        {
            // Runs when no selection change was handled during this open dropdown. That means
            // closing it without a change applies the current mode's defaults again.
            if (comboBox_Mode_handleFlag)
            {
                ComboBox_Mode_action_SelectionMade();
            }
            // Reset so the next close is handled unless another open-dropdown selection clears the
            // flag first.
            comboBox_Mode_handleFlag = true;
        }

        private void SelectCompressorMode()
        {
            // Once handlers are attached, the assignments below fire the ratio, knee and attack
            // handlers whenever the value actually changes, which saves 2, 0 and 100 and redraws
            // the plot.
            double initialAttackValue = 100.0;
            mode = ModeEnum.Mode_Compressor;
            label_Title.Content = RepoHandler_Get.RepoGet_active_outX_name(outputIndex).ToString() + " - Compressor Configuration";
            label_ratio.IsEnabled = true;
            label_1.IsEnabled = true;
            upDown_ratio.Value = 2;
            upDown_ratio.Visibility = Visibility.Visible;
            rectangle_ratio.Visibility = Visibility.Hidden;
            textBlock_ratio.Visibility = Visibility.Hidden;
            label_knee.IsEnabled = true;
            label_dB2.IsEnabled = true;
            upDown_knee.IsEnabled = true;
            upDown_knee.Value = 0;
            label_attack.IsEnabled = true;
            label_ms1.IsEnabled = true;
            upDown_attack.IsEnabled = true;
            // The attack control holds a decimal, hence the cast from the double local.
            upDown_attack.Value = (decimal)initialAttackValue;

            //
            // Update Plot.
            plotView_Graph.Model = CreatePlotModel();
        }

        private void SelectLimiterMode()
        {
            mode = ModeEnum.Mode_Limiter;
            label_Title.Content = RepoHandler_Get.RepoGet_active_outX_name(outputIndex).ToString() + " Limiter Configuration";
            label_ratio.IsEnabled = false;
            label_1.IsEnabled = false;
            // 999999 keeps the stored ratio above 20, so the next UpdateFormValues reads it as
            // limiter again. It also makes the plot slope about −1, which flattens the output
            // above the threshold at threshold plus makeup.
            upDown_ratio.Value = (double)999999;
            upDown_ratio.Visibility = Visibility.Hidden;
            // The ratio box is hidden and a rectangle and text block take its place; knee and
            // attack are disabled and set to 0.
            rectangle_ratio.Visibility = Visibility.Visible;
            textBlock_ratio.Visibility = Visibility.Visible;
            label_knee.IsEnabled = false;
            label_dB2.IsEnabled = false;
            upDown_knee.IsEnabled = false;
            upDown_knee.Value = (decimal)0;
            label_attack.IsEnabled = false;
            label_ms1.IsEnabled = false;
            upDown_attack.IsEnabled = false;
            upDown_attack.Value = (decimal)0;
            //
            // Update Plot.
            plotView_Graph.Model = CreatePlotModel();
        }

        /// <summary>
        /// Update all form values depending on selected mode (limiter or compressor).
        /// </summary>

        void ComboBox_Mode_action_SelectionMade()
        {
            // Every index other than 0 goes to limiter, including −1 when nothing is selected.
            if (comboBox_Mode.SelectedIndex == 0)
            {
                SelectCompressorMode();
            }
            else
            {
                SelectLimiterMode();
            }
        }
        /// <summary>
        /// Builds the input/output curve from the repository's threshold, ratio, knee and makeup,
        /// not from the controls. This is why each change handler saves its value before calling
        /// here.
        /// </summary>
        private PlotModel CreatePlotModel()
        {
            LinearAxis xAxis, yAxis;
            double threshold = RepoHandler_Get.RepoGet_active_outX_compressor_threshold(outputIndex);
            double makeup = RepoHandler_Get.RepoGet_active_outX_compressor_makeup(outputIndex);
            double ratio = RepoHandler_Get.RepoGet_active_outX_compressor_ratio(outputIndex);
            double knee = RepoHandler_Get.RepoGet_active_outX_compressor_knee(outputIndex);

            // Each plot build sets the window again as its own binding source.
            this.DataContext = this;

            // Create the plot model
            PlotModel tmpModel = new PlotModel();

            // Create the x and y axis
            xAxis = new LinearAxis { Position = AxisPosition.Bottom, Title = "Input (dB)" };
            xAxis.MajorGridlineStyle = LineStyle.Solid;
            xAxis.MinorGridlineStyle = LineStyle.Solid;
            // Both axes are fixed to −100..10 dB so the curve stays in the same frame between
            // redraws.
            xAxis.Maximum = 10;
            xAxis.Minimum = -100;
            xAxis.MinorStep = 10;
            xAxis.MajorStep = 50;

            yAxis = new LinearAxis { Position = AxisPosition.Left, Title = "Output (dB)" };
            yAxis.MajorGridlineStyle = LineStyle.Solid;
            yAxis.MinorGridlineStyle = LineStyle.Solid;
            yAxis.Maximum = 10;
            yAxis.Minimum = -100;
            yAxis.MinorStep = 10;
            yAxis.MajorStep = 50;
            var s1 = new LineSeries { Color = OxyColors.DarkBlue, StrokeThickness = 1 };

            knee = knee / 6.0 * 6.0;

            // Example: threshold −20 and knee 6 give kneeThreshold 3, kneeMin −23 and kneeMax −17.
            double kneeThreshold = knee / 2.0;
            double kneeMin = threshold - kneeThreshold;
            double kneeMax = threshold + kneeThreshold;

            // Gain change per dB above the threshold: ratio 2 gives −0.5, and ratio 1 gives 0, a
            // straight unity line.
            double slope = ((1.0 / ratio) - 1.0) / 1.0;

            double x;
            double y;
            double delta;

            for (int k = 0; k < 34; k++)
            {
                // The 34 points run from −93 to 6 dB in steps of 3.
                x = -93 + (float)k * 3;

                if (x < kneeMin)
                {
                    // Below the knee the gain change is 0, so output equals input plus makeup.
                    y = 0;
                }
                else if (x > kneeMax)
                {
                    // Example: threshold −20, ratio 2, x = −5 gives y = −0.5·15 = −7.5, so the
                    // plotted output is −12.5 plus makeup.
                    y = slope * (x - threshold);
                }
                else
                {
                    // With knee 0, kneeMin and kneeMax both equal the threshold, so only x equal
                    // to the threshold lands here. The straight formula then gives 0 and avoids
                    // dividing by zero.
                    if (knee == 0)
                    {
                        y = slope * (x - threshold);
                    }
                    else
                    {
                        // Quadratic blend: 0 at kneeMin, and at kneeMax it gives
                        // slope·knee²/(2·knee) = slope·knee/2, which matches the straight segment.
                        // With knee 6 and slope −0.5, x = −17 gives −1.5.
                        y = (slope * (Math.Pow(x - threshold + kneeThreshold, 2.0)) / (2 * knee));
                    }
                }

                // Plotted output is input plus gain change plus makeup.
                s1.Points.Add(new OxyPlot.DataPoint(x, x + y + makeup));

            }

            // The title comes from the combo box selection, not from the mode field.
            tmpModel.Title = (comboBox_Mode.SelectedIndex == 0) ? "Compressor" : "Limiter";

            //
            // Add series to container.
            tmpModel.Axes.Add(xAxis);
            tmpModel.Axes.Add(yAxis);
            tmpModel.Series.Add(s1);

            return tmpModel;
        }

        /// <summary>
        /// Novelty model of four closed-form curves that replaces the transfer plot until a change
        /// handler or UpdateFormValues draws it again. Each series is sampled from −8 to 8 in
        /// 0.0001 steps, which is 160,000 intervals.
        /// </summary>
        private PlotModel CreateBatmanPlotModel()
        {
            this.DataContext = this;
            // Create the plot model
            var model = new PlotModel { Title = "Batman" };
            Func<double, double> Curve1 = x =>
            {
                return 2 * Math.Sqrt(-Math.Abs(Math.Abs(x) - 1) * Math.Abs(3 - Math.Abs(x)) / ((Math.Abs(x) - 1) * (3 - Math.Abs(x)))) * (1 + Math.Abs(Math.Abs(x) - 3) / (Math.Abs(x) - 3)) * Math.Sqrt(1 - Math.Pow(x / 7, 2)) + (5 + 0.97 * (Math.Abs(x - 0.5) + Math.Abs(x + 0.5)) - 3 * (Math.Abs(x - 0.75) + Math.Abs(x + 0.75))) * (1 + Math.Abs(1 - Math.Abs(x)) / (1 - Math.Abs(x)));
            };
            Func<double, double> Curve2 = x => -3 * Math.Sqrt(1 - Math.Pow(x / 7, 2)) * Math.Sqrt(Math.Abs(Math.Abs(x) - 4) / (Math.Abs(x) - 4));
            Func<double, double> Curve3 = x => Math.Abs(x / 2) - 0.0913722 * Math.Pow(x, 2) - 3 + Math.Sqrt(1 - Math.Pow(Math.Abs(Math.Abs(x) - 2) - 1, 2));
            Func<double, double> Curve4 = x => (2.71052 + (1.5 - 0.5 * Math.Abs(x)) - 1.35526 * Math.Sqrt(4 - Math.Pow(Math.Abs(x) - 1, 2))) * Math.Sqrt(Math.Abs(Math.Abs(x) - 1) / (Math.Abs(x) - 1)) + 0.9;
            model.Series.Add(new FunctionSeries(Curve1, -8, 8, 0.0001));
            model.Series.Add(new FunctionSeries(Curve2, -8, 8, 0.0001));
            model.Series.Add(new FunctionSeries(Curve3, -8, 8, 0.0001));
            model.Series.Add(new FunctionSeries(Curve4, -8, 8, 0.0001));
            // Unlike the fixed transfer plot, these axes scale automatically, with 10% padding at
            // each end.
            model.Axes.Add(new LinearAxis { Position = AxisPosition.Bottom, MaximumPadding = 0.1, MinimumPadding = 0.1 });
            model.Axes.Add(new LinearAxis { Position = AxisPosition.Left, MaximumPadding = 0.1, MinimumPadding = 0.1 });
            return model;
        }

        private void EasterEggFound(object sender, EventArgs e)
        {
            // Called when label_mode is double-clicked; UpdateFormValues detaches it while
            // loading.
            plotView_Graph.Model = CreateBatmanPlotModel();
        }
    }
}
