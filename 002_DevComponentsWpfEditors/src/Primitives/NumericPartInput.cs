using System.Windows;
using System.Windows.Input;

namespace DevComponents.WpfEditors.Primitives
{
    /// <summary>
    /// Edits one part of a date and time as a number: digits are typed in.
    /// </summary>
    public class NumericPartInput : EditorInputBase, IDateTimePartInput
    {
        private int? _Value;
        private int? _UndoValue;
        private int? _MaxValue;
        /// <summary>
        /// The digits typed since the entry began. Empty between entries.
        /// </summary>
        private string _Typed = "";

        /// <summary>
        /// Gets or sets the part that the input edits.
        /// </summary>
        public eDateTimePart Part { get; set; }

        public int? Value
        {
            get { return _Value; }
            set
            {
                if (_Value == value)
                    return;
                _Value = value;
                OnInputChanged();
            }
        }

        /// <summary>
        /// Gets or sets the largest value that can be typed. Unless set, it is the largest value of the part.
        /// </summary>
        public int MaxValue
        {
            get
            {
                if (_MaxValue.HasValue)
                    return _MaxValue.Value;
                switch (Part)
                {
                    case eDateTimePart.Year: return 9999;
                    case eDateTimePart.Month: return 12;
                    case eDateTimePart.DayName: return 6;
                    case eDateTimePart.DayOfYear: return 366;
                    case eDateTimePart.Hour: return 23;
                    case eDateTimePart.Minute:
                    case eDateTimePart.Second: return 59;
                }
                return 31;
            }
            set { _MaxValue = value; }
        }

        private int MinValue
        {
            get { return Part == eDateTimePart.DayName || Part >= eDateTimePart.Hour ? 0 : 1; }
        }

        /// <summary>
        /// Number of digits shown, and the most that one entry takes.
        /// </summary>
        private int Digits
        {
            get { return Part == eDateTimePart.Year ? 4 : Part == eDateTimePart.DayOfYear ? 3 : Part == eDateTimePart.DayName ? 1 : 2; }
        }

        public override bool IsEmpty
        {
            get { return !_Value.HasValue; }
        }

        public void UndoInput()
        {
            _Typed = "";
            Value = _UndoValue;
        }

        protected override string GetDisplayText()
        {
            if (_Typed.Length > 0)
                return _Typed;
            if (!_Value.HasValue)
                return new string('-', Digits);
            return _Value.Value.ToString("D" + Digits);
        }

        protected override void OnTextInput(TextCompositionEventArgs e)
        {
            foreach (char c in e.Text)
            {
                if (c >= '0' && c <= '9')
                {
                    TypeDigit(c);
                    e.Handled = true;
                }
            }
            base.OnTextInput(e);
        }

        private void TypeDigit(char digit)
        {
            if (_Typed.Length == 0)
                _UndoValue = _Value;
            _Typed += digit;
            int value = int.Parse(_Typed);
            // A digit that takes the number past the maximum starts a new number.
            if (value > MaxValue)
            {
                _Typed = digit.ToString();
                value = digit - '0';
            }
            // A number below the minimum (a leading 0 of a month or day) waits for the next digit.
            if (value >= MinValue)
                Value = value;
            InvalidateMeasure();
            InvalidateVisual();
            // The entry is complete when no further digit could fit.
            if (_Typed.Length >= Digits || value * 10 > MaxValue)
            {
                _Typed = "";
                OnInputComplete();
            }
        }

        protected override void OnIsKeyboardFocusedChanged(DependencyPropertyChangedEventArgs e)
        {
            // An entry ends when focus leaves; the value at focus is what UndoInput puts back.
            _Typed = "";
            _UndoValue = _Value;
            base.OnIsKeyboardFocusedChanged(e);
        }
    }
}
