using System;
using System.Collections;
using System.Linq;
using System.Windows;

namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// Completes the text typed at the end of an AdvTextBox with the first item of
    /// <see cref="AutoCompleteList"/> that starts with it, and selects the completed part.
    /// </summary>
    public class AutoCompleteTextChangeHandler : PreviewTextChangeHandler
    {
        /// <summary>
        /// Identifies the <see cref="AutoCompleteList"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty AutoCompleteListProperty =
            DependencyProperty.Register("AutoCompleteList", typeof(IEnumerable), typeof(AutoCompleteTextChangeHandler));

        /// <summary>
        /// Gets/sets the items whose text completes the input.
        /// </summary>
        public IEnumerable AutoCompleteList
        {
            get { return (IEnumerable)GetValue(AutoCompleteListProperty); }
            set { SetCurrentValue(AutoCompleteListProperty, value); }
        }

        /// <summary>
        /// Identifies the <see cref="AutoCompleteOption"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty AutoCompleteOptionProperty =
            DependencyProperty.Register("AutoCompleteOption", typeof(AutoCompleteOptions), typeof(AutoCompleteTextChangeHandler), new PropertyMetadata(AutoCompleteOptions.Off));

        /// <summary>
        /// Gets/sets the auto-complete option; Off turns completion off.
        /// </summary>
        public AutoCompleteOptions AutoCompleteOption
        {
            get { return (AutoCompleteOptions)GetValue(AutoCompleteOptionProperty); }
            set { SetCurrentValue(AutoCompleteOptionProperty, value); }
        }

        /// <inheritdoc />
        public override PreviewTextChangeResponse PreviewTextInput(string inputText, string currentText, int caretIndex, int selectionLength)
        {
            var list = AutoCompleteList;
            var text = GetProposedText(inputText, currentText, caretIndex, selectionLength);
            // Only typing at the end of the text is completed, so editing in the middle is left
            // alone.
            if (AutoCompleteOption == AutoCompleteOptions.Off || list == null || caretIndex + inputText.Length != text.Length)
                return PreviewTextChangeResponse.Default;

            var match = list.Cast<object>().Select(item => Convert.ToString(item, Culture))
                .FirstOrDefault(item => item != null && item.Length > text.Length && Culture.CompareInfo.IsPrefix(item, text, System.Globalization.CompareOptions.IgnoreCase));
            if (match == null)
                return PreviewTextChangeResponse.Default;

            // The typed text keeps its own casing; only the completed part comes from the item.
            return new PreviewTextChangeResponse(PreviewTextChangeAction.Coerce, new CoerceTextInfo
            {
                Text = text + match.Substring(text.Length),
                CaretIndex = text.Length,
                SelectionLength = match.Length - text.Length
            });
        }
    }
}
