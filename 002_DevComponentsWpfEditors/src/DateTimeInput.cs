using System;
using System.Windows;
using System.Windows.Controls;

namespace DevComponents.WpfEditors
{
    /// <summary>
    /// Edits a date and time. Its template edits Value through the parts of a DateTimeGroup.
    /// </summary>
    public class DateTimeInput : Control
    {
        /// <summary>
        /// Identifies the Value dependency property.
        /// </summary>
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register("Value", typeof(DateTime?), typeof(DateTimeInput),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnValueChanged, OnCoerceValue));

        /// <summary>
        /// Identifies the ValueChanged routed event.
        /// </summary>
        public static readonly RoutedEvent ValueChangedEvent = EventManager.RegisterRoutedEvent("ValueChanged", RoutingStrategy.Bubble, typeof(RoutedPropertyChangedEventHandler<object>), typeof(DateTimeInput));

        static DateTimeInput()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(DateTimeInput), new FrameworkPropertyMetadata(typeof(DateTimeInput)));
            // Focus goes to the parts, not to the control.
            FocusableProperty.OverrideMetadata(typeof(DateTimeInput), new FrameworkPropertyMetadata(false));
        }

        public DateTimeInput()
        {
            // Coercing the default gives a new input today's date.
            CoerceValue(ValueProperty);
        }

        /// <summary>
        /// Gets or sets the date and time. The input is never empty: null becomes today.
        /// </summary>
        public DateTime? Value
        {
            get { return (DateTime?)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        /// <summary>
        /// Occurs when Value has changed.
        /// </summary>
        public event RoutedPropertyChangedEventHandler<object> ValueChanged
        {
            add { AddHandler(ValueChangedEvent, value); }
            remove { RemoveHandler(ValueChangedEvent, value); }
        }

        private static void OnValueChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            ((DateTimeInput)o).RaiseEvent(new RoutedPropertyChangedEventArgs<object>(e.OldValue, e.NewValue, ValueChangedEvent));
        }

        private static object OnCoerceValue(DependencyObject o, object value)
        {
            return value ?? DateTime.Today;
        }

        /// <summary>
        /// Checks a licence key. No key is accepted: this always returns false.
        /// </summary>
        public static bool ValidateLicenseKey(string key)
        {
            return false;
        }
    }
}
