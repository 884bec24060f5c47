/*
 * Shows the active culture's AM or PM designator for the hour of a linked hour input, and measures
 * and redraws itself again whenever that input raises InputChanged. The HourInput setter moves
 * this handler from the old input to the new one.
 */
using System.Windows;

namespace DevComponents.WpfEditors.Primitives
{
    /// <summary>
    /// Shows whether the hour of its hour input is before or after noon.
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
                // A new delegate to the same method on the same instance compares equal, so this
                // removes the handler added earlier.
                if (_HourInput != null)
                    _HourInput.RemoveHandler(InputChangedEvent, new RoutedEventHandler(HourInputChanged));
                _HourInput = value;
                if (_HourInput != null)
                    _HourInput.AddHandler(InputChangedEvent, new RoutedEventHandler(HourInputChanged));
                // Refreshes at once so the text matches the new input before it next changes.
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
            // Hour 12 counts as PM and 11 as AM.
            get { return !IsEmpty && _HourInput.Value.Value >= 12; }
        }

        protected override string GetDisplayText()
        {
            var format = EditorsSettings.GetActiveCulture().DateTimeFormat;
            // One dash per character of the AM designator, so "AM" gives "--".
            if (IsEmpty)
                return new string('-', format.AMDesignator.Length);
            return IsPM ? format.PMDesignator : format.AMDesignator;
        }
    }
}
