using System.Windows;
using System.Windows.Input;

namespace DevComponents.WpfEditors.Primitives
{
    /// <summary>
    /// Shows whether the hour of its hour input is before or after noon. Up, Down or the first
    /// letter of the other designator moves the hour by twelve.
    /// </summary>
    public class HourPeriodInput : EditorInputBase
    {
        private NumericHourInput _HourInput;

        /// <summary>
        /// Gets or sets the hour input that the period belongs to.
        /// </summary>
        public NumericHourInput HourInput
        {
            get { return _HourInput; }
            set
            {
                if (_HourInput != null)
                    _HourInput.RemoveHandler(InputChangedEvent, new RoutedEventHandler(HourInputChanged));
                _HourInput = value;
                if (_HourInput != null)
                    _HourInput.AddHandler(InputChangedEvent, new RoutedEventHandler(HourInputChanged));
                HourInputChanged(this, null);
            }
        }

        private void HourInputChanged(object sender, RoutedEventArgs e)
        {
            InvalidateMeasure();
            InvalidateVisual();
        }

        public override bool IsEmpty
        {
            get { return _HourInput == null || !_HourInput.Value.HasValue; }
        }

        private bool IsPM
        {
            get { return !IsEmpty && _HourInput.Value.Value >= 12; }
        }

        protected override string GetDisplayText()
        {
            var format = EditorsSettings.GetActiveCulture().DateTimeFormat;
            if (IsEmpty)
                return new string('-', format.AMDesignator.Length);
            return IsPM ? format.PMDesignator : format.AMDesignator;
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.Key == Key.Up || e.Key == Key.Down)
            {
                SwitchPeriod();
                e.Handled = true;
            }
            base.OnKeyDown(e);
        }

        protected override void OnTextInput(TextCompositionEventArgs e)
        {
            var format = EditorsSettings.GetActiveCulture().DateTimeFormat;
            string other = IsPM ? format.AMDesignator : format.PMDesignator;
            if (!IsEmpty && e.Text.Length > 0 && other.StartsWith(e.Text, System.StringComparison.CurrentCultureIgnoreCase))
            {
                SwitchPeriod();
                e.Handled = true;
                OnInputComplete();
            }
            base.OnTextInput(e);
        }

        private void SwitchPeriod()
        {
            if (!IsEmpty)
                _HourInput.Value = (_HourInput.Value.Value + 12) % 24;
        }
    }
}
