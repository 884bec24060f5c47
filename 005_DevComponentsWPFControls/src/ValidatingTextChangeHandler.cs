using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// This is a utility class for validating text entry. You could also use this class
    /// to impelement custom validation logic.
    /// </summary>
    public class ValidatingTextChangeHandler : PreviewTextChangeHandler
    {
        #region Properties

        #region InvalidCharacters

        /// <summary>
        /// Identifies the <see cref="InvalidCharacters"/> dependency property
        /// </summary>
        public static readonly DependencyProperty InvalidCharactersProperty =
            DependencyProperty.Register("InvalidCharacters", typeof(IEnumerable<char>), typeof(ValidatingTextChangeHandler));

        /// <summary>
        /// Gets/sets the invalid characters
        /// </summary>
        public IEnumerable<char> InvalidCharacters
        {
            get { return (IEnumerable<char>)GetValue(InvalidCharactersProperty); }
            // SetCurrentValue is used so that assigning from code keeps any binding or style on
            // the property.
            set { SetCurrentValue(InvalidCharactersProperty, value); }
        }

        #endregion

        #region InvalidStrings

        /// <summary>
        /// Identifies the <see cref="InvalidStrings"/> dependency property
        /// </summary>
        public static readonly DependencyProperty InvalidStringsProperty =
          DependencyProperty.Register("InvalidStrings", typeof(IEnumerable<string>), typeof(ValidatingTextChangeHandler));

        /// <summary>
        /// Gets/sets the invalid strings
        /// </summary>
        public IEnumerable<string> InvalidStrings
        {
            get { return (IEnumerable<string>)GetValue(InvalidStringsProperty); }
            set { SetCurrentValue(InvalidStringsProperty, value); }
        }

        #endregion

        #region ValidNumberStyles

        /// <summary>
        /// Identifies the <see cref="ValidNumberStyles"/> dependency property
        /// </summary>
        public static readonly DependencyProperty ValidNumberStylesProperty =
            DependencyProperty.Register("ValidNumberStyles", typeof(NumberStyles), typeof(ValidatingTextChangeHandler), new PropertyMetadata(NumberStyles.Number));

        /// <summary>
        /// Gets/sets the valid number styles
        /// </summary>
        public NumberStyles ValidNumberStyles
        {
            // Defaults to NumberStyles.Number, which accepts leading and trailing white space, a
            // sign, a decimal point and group separators.
            get { return (NumberStyles)GetValue(ValidNumberStylesProperty); }
            set { SetCurrentValue(ValidNumberStylesProperty, value); }
        }

        #endregion

        #region RejectNonNumericCharacters

        /// <summary>
        /// Identifies the <see cref="RejectNonNumericCharacters"/> dependency property
        /// </summary>
        public static readonly DependencyProperty RejectNonNumericCharactersProperty =
            DependencyProperty.Register("RejectNonNumericCharacters", typeof(bool), typeof(ValidatingTextChangeHandler), new PropertyMetadata(false));

        /// <summary>
        /// Gets/sets whether non numeric characters are rejected
        /// </summary>
        public bool RejectNonNumericCharacters
        {
            get { return (bool)GetValue(RejectNonNumericCharactersProperty); }
            set { SetCurrentValue(RejectNonNumericCharactersProperty, value); }
        }

        #endregion

        #region ValidCharacters

        /// <summary>
        /// Identifies the <see cref="ValidCharacters"/> dependency property
        /// </summary>
        public static readonly DependencyProperty ValidCharactersProperty =
            DependencyProperty.Register("ValidCharacters", typeof(IEnumerable<char>), typeof(ValidatingTextChangeHandler));

        /// <summary>
        /// Gets/sets the valid characters
        /// </summary>
        public IEnumerable<char> ValidCharacters
        {
            // No default is registered, so this is null until set.
            get { return (IEnumerable<char>)GetValue(ValidCharactersProperty); }
            set { SetCurrentValue(ValidCharactersProperty, value); }
        }

        #endregion

        #endregion

        #region Methods

        /// <inheritdoc />
        public override PreviewTextChangeResponse PreviewTextInput(string inputText, string currentText, int caretIndex, int selectionLength)
        {
            var invalidCharacters = InvalidCharacters;
            var validCharacters = ValidCharacters;
            var invalidStrings = InvalidStrings;
            // The rules are checked against the text as it would be after the input replaces the
            // selection, so an invalid string formed across old and new text is caught too.
            var text = GetProposedText(inputText, currentText, caretIndex, selectionLength);

            if ((invalidCharacters != null && inputText.Any(invalidCharacters.Contains))
                || (validCharacters != null && !inputText.All(validCharacters.Contains))
                || (invalidStrings != null && invalidStrings.Any(text.Contains))
                || (RejectNonNumericCharacters && !IsNumeric(text, ValidNumberStyles, Culture)))
                return new PreviewTextChangeResponse(PreviewTextChangeAction.Reject);

            return PreviewTextChangeResponse.Default;
        }

        /// <inheritdoc />
        public override PreviewTextChangeResponse PreviewKeyPress(Key pressedKey, string currentText, int caretIndex, int selectionLength)
        {
            // The text box raises no text input for Space, so it is checked here as input.
            return pressedKey == Key.Space
                ? PreviewTextInput(" ", currentText, caretIndex, selectionLength)
                : PreviewTextChangeResponse.Default;
        }

        /// <summary>
        /// This is a useful method for using the double.TryParse to determine if a string is numeric, while taking 
        /// the understading the fact that it will return false if a value, for example "1.", is enetered.
        /// </summary>
        /// <param name="str"></param>
        /// <param name="style"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public static bool IsNumeric(string str, NumberStyles style, CultureInfo culture)
        {
            // A trailing "0" is tried as a fallback so a value cut off mid-entry, such as "1." or
            // "-", still counts as numeric; "1." becomes "1.0".
            double result;
            return double.TryParse(str, style, culture, out result)
                       || double.TryParse(str + '0', style, culture, out result);
        }

        #endregion
    }
}
