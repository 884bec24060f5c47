// Small stand-in written for this project for the Xceed.Wpf.Toolkit numeric up-down controls:
// a text box with two spin buttons that steps Value by Increment within Minimum..Maximum.
using System;
using System.Globalization;
using System.Numerics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace Xceed.Wpf.Toolkit
{
    /// <summary>
    /// This carries no Direction, unlike Xceed's SpinEventArgs, so a Spinned handler here cannot
    /// tell an up spin from a down one.
    /// </summary>
    public class SpinEventArgs : RoutedEventArgs
    {
        public SpinEventArgs(RoutedEvent routedEvent) : base(routedEvent)
        {
        }
    }

    public abstract class UpDownBase<T> : UserControl where T : struct, INumber<T>, IMinMaxValue<T>
    {
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register("Value", typeof(T?), typeof(UpDownBase<T>),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnValueChanged));
        public static readonly DependencyProperty MinimumProperty = DependencyProperty.Register("Minimum", typeof(T), typeof(UpDownBase<T>), new PropertyMetadata(T.MinValue));
        public static readonly DependencyProperty MaximumProperty = DependencyProperty.Register("Maximum", typeof(T), typeof(UpDownBase<T>), new PropertyMetadata(T.MaxValue));
        public static readonly DependencyProperty IncrementProperty = DependencyProperty.Register("Increment", typeof(T), typeof(UpDownBase<T>), new PropertyMetadata(T.One));
        public static readonly DependencyProperty FormatStringProperty = DependencyProperty.Register("FormatString", typeof(string), typeof(UpDownBase<T>),
            new PropertyMetadata(string.Empty, (d, e) => ((UpDownBase<T>)d).ShowValue()));
        public static readonly DependencyProperty DefaultValueProperty = DependencyProperty.Register("DefaultValue", typeof(T?), typeof(UpDownBase<T>), new PropertyMetadata(null));
        public static readonly RoutedEvent ValueChangedEvent = EventManager.RegisterRoutedEvent("ValueChanged", RoutingStrategy.Bubble,
            typeof(RoutedPropertyChangedEventHandler<object>), typeof(UpDownBase<T>));
        public static readonly RoutedEvent SpinnedEvent = EventManager.RegisterRoutedEvent("Spinned", RoutingStrategy.Bubble,
            typeof(EventHandler<SpinEventArgs>), typeof(UpDownBase<T>));

        private string shownText = string.Empty;
        private readonly TextBox textBox = new TextBox { BorderThickness = new Thickness(0), VerticalContentAlignment = VerticalAlignment.Center };

        protected UpDownBase()
        {
            Focusable = true;
            BorderBrush = SystemColors.ControlDarkBrush;
            BorderThickness = new Thickness(1);
            Grid grid = new Grid();
            grid.ColumnDefinitions.Add(new ColumnDefinition());
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(16) });
            grid.RowDefinitions.Add(new RowDefinition());
            grid.RowDefinitions.Add(new RowDefinition());
            Grid.SetRowSpan(textBox, 2);
            grid.Children.Add(textBox);
            grid.Children.Add(SpinButton("\u25B2", 0, true));
            grid.Children.Add(SpinButton("\u25BC", 1, false));
            Content = grid;
            textBox.LostKeyboardFocus += (s, e) => CommitText();
            textBox.PreviewKeyDown += TextBox_PreviewKeyDown;
        }

        public T? Value { get { return (T?)GetValue(ValueProperty); } set { SetValue(ValueProperty, value); } }
        public T Minimum { get { return (T)GetValue(MinimumProperty); } set { SetValue(MinimumProperty, value); } }
        public T Maximum { get { return (T)GetValue(MaximumProperty); } set { SetValue(MaximumProperty, value); } }
        public T Increment { get { return (T)GetValue(IncrementProperty); } set { SetValue(IncrementProperty, value); } }
        public string FormatString { get { return (string)GetValue(FormatStringProperty); } set { SetValue(FormatStringProperty, value); } }
        /// <summary>The value taken when the text is emptied, and by a spin from no value.</summary>
        public T? DefaultValue { get { return (T?)GetValue(DefaultValueProperty); } set { SetValue(DefaultValueProperty, value); } }

        public event RoutedPropertyChangedEventHandler<object> ValueChanged
        {
            add { AddHandler(ValueChangedEvent, value); }
            remove { RemoveHandler(ValueChangedEvent, value); }
        }

        public event EventHandler<SpinEventArgs> Spinned
        {
            add { AddHandler(SpinnedEvent, value); }
            remove { RemoveHandler(SpinnedEvent, value); }
        }

        private RepeatButton SpinButton(string glyph, int row, bool up)
        {
            RepeatButton button = new RepeatButton { Content = glyph, FontSize = 7, Padding = new Thickness(0), Focusable = false };
            Grid.SetColumn(button, 1);
            Grid.SetRow(button, row);
            button.Click += (s, e) => Spin(up);
            return button;
        }

        /// <summary>
        /// Only the arrow keys and the buttons spin here, while Xceed's up-down controls also spin
        /// on the mouse wheel.
        /// </summary>
        private void TextBox_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Up || e.Key == Key.Down)
            {
                Spin(e.Key == Key.Up);
                e.Handled = true;
            }
            else if (e.Key == Key.Enter)
            {
                CommitText();
            }
        }

        private void Spin(bool up)
        {
            CommitText();
            RaiseEvent(new SpinEventArgs(SpinnedEvent));
            // A spin from no value takes DefaultValue (or zero) itself, as the first step.
            if (Value.HasValue)
                Value = Clamp(up ? Value.Value + Increment : Value.Value - Increment);
            else
                Value = Clamp(DefaultValue ?? T.Zero);
        }

        private T Clamp(T value)
        {
            return T.Max(Minimum, T.Min(Maximum, value));
        }

        /// <summary>Takes edited text as the new value (clamped), or shows the current value again when it is no number.</summary>
        private void CommitText()
        {
            if (textBox.Text == shownText)
                return;
            string text = textBox.Text.Trim();
            if (text.Length == 0)
                Value = DefaultValue;
            else if (T.TryParse(text, NumberStyles.Number, CultureInfo.CurrentCulture, out T typed))
                Value = Clamp(typed);
            ShowValue();
        }

        private void ShowValue()
        {
            shownText = Value.HasValue ? Value.Value.ToString(FormatString, CultureInfo.CurrentCulture) : string.Empty;
            textBox.Text = shownText;
        }

        private static void OnValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            UpDownBase<T> upDown = (UpDownBase<T>)d;
            upDown.ShowValue();
            upDown.RaiseEvent(new RoutedPropertyChangedEventArgs<object>(e.OldValue, e.NewValue, ValueChangedEvent));
        }
    }

    public class DoubleUpDown : UpDownBase<double>
    {
    }

    public class DecimalUpDown : UpDownBase<decimal>
    {
    }
}
