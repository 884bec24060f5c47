using System;
using System.Windows;
using System.Windows.Input;

namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// Lets several handlers work on one AdvTextBox. They are asked in list order and the first
    /// response other than Default is the one returned.
    /// </summary>
    public class PreviewTextChangeHandlerGroup : PreviewTextChangeHandler
    {
        /// <summary>
        /// Identifies the <see cref="Handlers"/> dependency property. The collection is a Freezable
        /// value, so a change inside any handler raises Changed on the group too.
        /// </summary>
        private static readonly DependencyProperty HandlersProperty =
            DependencyProperty.Register("Handlers", typeof(FreezableCollection<PreviewTextChangeHandler>), typeof(PreviewTextChangeHandlerGroup));

        public PreviewTextChangeHandlerGroup()
        {
            SetValue(HandlersProperty, new FreezableCollection<PreviewTextChangeHandler>());
        }

        /// <summary>
        /// Gets the handlers of the group, in the order they are asked.
        /// </summary>
        public FreezableCollection<PreviewTextChangeHandler> Handlers
        {
            get { return (FreezableCollection<PreviewTextChangeHandler>)GetValue(HandlersProperty); }
        }

        /// <inheritdoc />
        public override PreviewTextChangeResponse PreviewTextSet(string text)
        {
            return FirstResponse(h => h.PreviewTextSet(text));
        }

        /// <inheritdoc />
        public override PreviewTextChangeResponse PreviewTextInput(string inputText, string currentText, int caretIndex, int selectionLength)
        {
            return FirstResponse(h => h.PreviewTextInput(inputText, currentText, caretIndex, selectionLength));
        }

        /// <inheritdoc />
        public override PreviewTextChangeResponse PreviewKeyPress(Key pressedKey, string currentText, int caretIndex, int selectionLength)
        {
            return FirstResponse(h => h.PreviewKeyPress(pressedKey, currentText, caretIndex, selectionLength));
        }

        /// <inheritdoc />
        public override PreviewTextChangeResponse Refresh(string currentText, int caretIndex, int selectionLength)
        {
            return FirstResponse(h => h.Refresh(currentText, caretIndex, selectionLength));
        }

        private PreviewTextChangeResponse FirstResponse(Func<PreviewTextChangeHandler, PreviewTextChangeResponse> preview)
        {
            foreach (var handler in Handlers)
            {
                var response = preview(handler);
                if (response != null && response.Action != PreviewTextChangeAction.Default)
                    return response;
            }

            return PreviewTextChangeResponse.Default;
        }
    }
}
