using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;

namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// This class overrides the <see cref="PreviewTextChangeHandler"/> to use a <see cref="MaskedTextProvider"/>
    /// to maintain complex mask related logic.
    /// <para>
    /// This class was built to recreate W8 like behavior that cannot be supplied via the provided 
    /// <see cref="MaskedTextProvider"/>.
    /// </para>
    /// </summary>
    public class MaskedTextChangeHandler : PreviewTextChangeHandler
    {
        #region Properties

        #region MaskProvider

        private MaskedTextProvider _MaskProvider;

        /// <summary>
        /// Gets/sets the MaskedTextProvider that will be used by the handler to process text input.
        /// </summary>
        public MaskedTextProvider MaskProvider
        {
            get
            {
                if (_MaskProvider != null)
                    return _MaskProvider;

                try
                {
                    // The provider is built lazily from the current Mask, Culture,
                    // AllowPromptAsInput and PromptChar; a null or invalid mask makes the
                    // constructor throw ArgumentException, in which case null is returned and
                    // every caller falls back to default behavior.
                    return _MaskProvider = new MaskedTextProvider(Mask, Culture, AllowPromptAsInput, PromptChar, '\0', false);
                }
                catch (ArgumentException)
                {
                    // Nothing is cached on failure, so the next access tries to build the provider
                    // again.
                    return null;
                }
            }
            set
            {
                // Null is ignored, so a provider cannot be cleared through this setter.
                if (value == _MaskProvider || value == null)
                    return;

                _MaskProvider = value;

                // Copying the provider's settings back raises the change callbacks;
                // HandleMaskChanged then clears _MaskProvider and builds a new provider from the
                // old provider's text.
                Mask = _MaskProvider.Mask;
                AllowPromptAsInput = _MaskProvider.AllowPromptAsInput;
                PromptChar = _MaskProvider.PromptChar;
            }
        }

        #endregion

        #region AllowPromptAsInput

        /// <summary>
        /// Identifies the <see cref="AllowPromptAsInput"/> dependency property
        /// </summary>
        public static readonly DependencyProperty AllowPromptAsInputProperty =
            DependencyProperty.Register("AllowPromptAsInput", typeof(bool), typeof(MaskedTextChangeHandler), new PropertyMetadata(true, (s, e) =>
            {
                ((MaskedTextChangeHandler)s).HandleAllowPromptAsImputChanged((bool)e.NewValue);
            }));

        /// <summary>
        /// Gets/sets whether the prompt character is accepted as input
        /// </summary>
        public bool AllowPromptAsInput
        {
            get { return (bool)GetValue(AllowPromptAsInputProperty); }
            set { SetCurrentValue(AllowPromptAsInputProperty, value); }
        }

        #endregion

        #region Mask

        /// <summary>
        /// Identifies the <see cref="Mask"/> dependency property
        /// </summary>
        public static readonly DependencyProperty MaskProperty = AdvTextBox.MaskProperty.AddOwner(
                typeof(MaskedTextChangeHandler),
                new PropertyMetadata(null, (s, e) => ((MaskedTextChangeHandler)s).HandleMaskChanged((string)e.OldValue, (string)e.NewValue)));

        /// <summary>
        /// Gets/sets the mask
        /// </summary>
        public string Mask
        {
            get { return (string)GetValue(MaskProperty); }
            set { SetCurrentValue(MaskProperty, value); }
        }

        #endregion

        #region PromptChar

        /// <summary>
        /// Identifies the <see cref="PromptChar"/> dependency property
        /// </summary>
        public static readonly DependencyProperty PromptCharProperty =
            DependencyProperty.Register("PromptChar", typeof(char), typeof(MaskedTextChangeHandler), new PropertyMetadata('_', (s, e) =>
            {
                ((MaskedTextChangeHandler)s).HandlePromptCharChanged((char)e.NewValue);
            }));

        /// <summary>
        /// Gets/sets the prompt character
        /// </summary>
        public char PromptChar
        {
            get { return (char)GetValue(PromptCharProperty); }
            set { SetCurrentValue(PromptCharProperty, value); }
        }

        #endregion

        #endregion

        #region Methods

        #region PreviewKeyPress

        /// <inheritdoc />
        public override PreviewTextChangeResponse PreviewKeyPress(Key pressedKey, string currentText, int caretIndex, int selectionLength)
        {
            string inputText;
            switch (pressedKey)
            {
                case Key.Space:
                    inputText = " ";
                    break;
                case Key.Delete:
                    inputText = string.Empty;
                    // Delete with no selection acts on the one character after the caret.
                    if (selectionLength == 0)
                        selectionLength = 1;
                    break;
                case Key.Back:
                    inputText = string.Empty;
                    // Without a mask, PreviewTextChange leaves Backspace to the text box.
                    if (selectionLength == 0 && MaskProvider != null)
                    {
                        // Backspace with no selection steps back to the nearest edit position,
                        // skipping literals, and clears that one character; with no edit position
                        // before the caret nothing is cleared.
                        selectionLength = MaskProvider.FindEditPositionFrom(caretIndex - 1, false) == MaskedTextProvider.InvalidIndex ? 0 : 1;
                        caretIndex = FindCaretIndexFrom(caretIndex - 1, false);
                    }
                    break;
                default:
                    // Keys other than Space, Delete and Backspace fall through to the text box's
                    // normal handling.
                    return PreviewTextChangeResponse.Default;
            }

            return PreviewTextChange(inputText, ref caretIndex, selectionLength, false);
        }

        #endregion

        #region PreviewTextInput

        /// <inheritdoc />
        public override PreviewTextChangeResponse PreviewTextInput(string inputText, string currentText, int caretIndex, int selectionLength)
        {
            return PreviewTextChange(inputText, ref caretIndex, selectionLength, false);
        }

        #endregion

        #region PreviewTextSet

        /// <inheritdoc />
        public override PreviewTextChangeResponse PreviewTextSet(string text)
        {
            var caretIndex = 0;
            // A set replaces the whole text, so it is applied from position zero with nothing
            // selected.
            var response = PreviewTextChange(text, ref caretIndex, 0, true);

            if (response.CoerceTextInfo != null)
                response.CoerceTextInfo.CaretIndex = 0;

            return response;
        }

        #endregion

        #region Refresh

        /// <inheritdoc />
        public override PreviewTextChangeResponse Refresh(string currentText, int caretIndex, int selectionLength)
        {
            if (MaskProvider == null)
                return base.Refresh(currentText, caretIndex, selectionLength);

            var text = MaskProvider.ToDisplayString();

            // Returning Default when the display already matches avoids coercing the text box to
            // the same value.
            if (text == currentText)
                return PreviewTextChangeResponse.Default;

            return new PreviewTextChangeResponse(PreviewTextChangeAction.Coerce, new CoerceTextInfo
            {
                Text = text,
                CaretIndex = 0,
                SelectionLength = 0
            });
        }

        #endregion

        #region Helper Methods

        private void HandleMaskChanged(string oldMask, string newMask)
        {
            // With no previous mask there is no provider whose text needs carrying over.
            if (oldMask == null)
                return;

            // The old provider's raw text, without prompts or literals, is read before the
            // provider is dropped so it can be reapplied under the new mask; a provider that was
            // never built holds no text.
            var text = _MaskProvider?.ToString(false, false);
            _MaskProvider = null;

            if (newMask == null) return;

            var position = 0;
            // Touching MaskProvider here rebuilds the provider with the new mask before the old
            // text is inserted.
            UpdateMaskText(text, ref position, 0);
        }

        private void HandlePromptCharChanged(char newPromptChar)
        {
            // The prompt character is changed in place unless it equals the password character.
            if (_MaskProvider != null && _MaskProvider.PasswordChar != newPromptChar)
                _MaskProvider.PromptChar = newPromptChar;
        }

        private void HandleAllowPromptAsImputChanged(bool allow)
        {
            if (_MaskProvider != null && _MaskProvider.AllowPromptAsInput != allow)
            {
                // The provider cannot change this setting in place, so it is rebuilt and the old
                // provider's raw text is reapplied, as when the mask changes.
                var text = _MaskProvider.ToString(false, false);
                _MaskProvider = null;

                var position = 0;
                UpdateMaskText(text, ref position, 0);
            }
        }

        private int FindCaretIndexFrom(int position, bool forward)
        {
            var newPosition = MaskProvider.FindEditPositionFrom(position, forward);
            if (newPosition == MaskedTextProvider.InvalidIndex)
                newPosition = forward ? MaskProvider.Length : 0;
            return newPosition;
        }

        private PreviewTextChangeResponse PreviewTextChange(string inputText, ref int caretIndex, int selectionLength, bool textSet)
        {
            if (MaskProvider == null)
                return new PreviewTextChangeResponse(PreviewTextChangeAction.Default);

            if (textSet)
            {
                // Setting the same text the provider already holds does nothing, which keeps the
                // entered content from being cleared and re-entered.
                if (inputText == MaskProvider.ToString())
                    return PreviewTextChangeResponse.Default;
                MaskProvider.Clear();
            }

            if (!UpdateMaskText(inputText, ref caretIndex, selectionLength))
                return new PreviewTextChangeResponse(PreviewTextChangeAction.Reject);

            return new PreviewTextChangeResponse(PreviewTextChangeAction.Coerce, new CoerceTextInfo
            {
                Text = MaskProvider.ToDisplayString(),
                CaretIndex = caretIndex
            });
        }

        private bool UpdateMaskText(string text, ref int caret, int selectionLength)
        {
            if (MaskProvider == null)
                return true;

            var caretIndex = caret;
            // The range from caretIndex to anchorIndex is the selection; characters inside it are
            // replaced, those after it are inserted.
            var anchorIndex = caretIndex + selectionLength;

            var textPosition = 0;
            var affectCount = 0;
            var textLength = string.IsNullOrEmpty(text) ? 0 : text.Length;

            // Empty input counts as success, so Delete and Backspace reach the clearing loop
            // below.
            var result = textLength == 0;
            var processed = true;

            // replace characters for values in text
            while (textPosition < textLength)
            {
                MaskedTextResultHint hint;
                int testPosition;

                if (caretIndex < anchorIndex)
                    // replace some stuff
                    processed = MaskProvider.Replace(text[textPosition], caretIndex, out testPosition, out hint);
                else
                {
                    processed = MaskProvider.InsertAt(text[textPosition], caretIndex, out testPosition, out hint);

                    // HACK: This is the W8 like mask behavior that inserts a value like a grid characterts, and 
                    //          shifts other content over as a result
                    if (!processed && hint == MaskedTextResultHint.UnavailableEditPosition && TryShiftRight(caretIndex))
                        processed = MaskProvider.InsertAt(text[textPosition], caretIndex, out testPosition, out hint);
                }

                // Input stops at the first character that cannot be placed; characters already
                // placed stay.
                if (!processed)
                    break;

                result = true;
                ++textPosition;
                caretIndex = testPosition + 1;
                // The next character and the returned caret follow the provider's actual position,
                // which may skip past literals, not just the count of characters.
                caret = testPosition + 1;
            }   // while

            // Any part of the selection not covered by the input is cleared one position at a
            // time, first by writing a prompt and then by removing the character.
            selectionLength = anchorIndex - caretIndex;
            while (processed && selectionLength > 0)
            {
                MaskedTextResultHint hint;
                int testPosition;

                processed = MaskProvider.Replace(
                    MaskProvider.PromptChar.ToString(), caretIndex, out testPosition, out hint);

                if (!processed)
                {
                    // try removing
                    processed = MaskProvider.RemoveAt(caretIndex, caretIndex, out testPosition, out hint);
                    if (!processed)
                        break;
                }

                result = true;
                --selectionLength;
                ++caretIndex;
            }   // while

            return result;
        }

        // start ort W8 like functions

        private bool TryShiftRight(int fromPos)
        {
            int nextPos = MaskProvider.FindUnassignedEditPositionFrom(fromPos, true);
            // A result at or before fromPos, including InvalidIndex, means there is no free slot
            // to shift into.
            if (nextPos <= fromPos) return false;

            // Every move is checked first so the shift is all or nothing and no partial shift is
            // left in the provider.
            for (int i = nextPos; i > fromPos; i--)
            {
                if (!MaskProvider.IsEditPosition(i - 1)) return false;
                MaskedTextResultHint h;
                if (!MaskProvider.VerifyChar(MaskProvider[i - 1], i, out h)) return false;
            }

            // Characters are moved from the right end toward fromPos so each lands in a slot that
            // has already been emptied.
            for (int i = nextPos; i > fromPos; i--)
            {
                if (!MaskProvider.InsertAt(MaskProvider[i - 1], i)) return false;

                MaskProvider.RemoveAt(i - 1);
            }
            return true;
        }

        #endregion

        #endregion
    }
}
