/*
 * Places a message just below the caret of a TextBox and dismisses it as soon as the text changes
 * or keyboard focus moves in or out. The handlers are hooked on Loaded and unhooked on Unloaded,
 * so they are active only while the adorner sits in the layer.
 */
using System.Windows;
using System.Windows.Controls;

namespace DevComponents.WPF.Controls
{
    public class TextBoxMessageAdorner : MessageAdorner
    {
        public TextBoxMessageAdorner(TextBox adornedElement, DataTemplate messageTemplate)
            : base(adornedElement, messageTemplate)
        {
            Loaded += (a, b) =>
            {
                ((TextBox)AdornedElement).TextChanged += TextBox_TextChanged;
                AdornedElement.IsKeyboardFocusWithinChanged += TextBox_IsKeyboardFocusWithinChanged;
            };

            Unloaded += (a, b) =>
            {
                ((TextBox)AdornedElement).TextChanged -= TextBox_TextChanged;
                AdornedElement.IsKeyboardFocusWithinChanged -= TextBox_IsKeyboardFocusWithinChanged;
            };
        }
        public override Point Offset
        {
            get
            {
                TextBox tb = (TextBox)AdornedElement;
                var r = tb.GetRectFromCharacterIndex(tb.CaretIndex, false);
                Point offset = new Point(0, r.Bottom);
                double newTagValue = r.Left;
                // shift message left to account for wider adorner items.
                if (VisualChild.RenderSize.Width - 10 < r.Left)
                {
                    offset.X = r.Left - VisualChild.RenderSize.Width + 10;
                    newTagValue = VisualChild.RenderSize.Width - 10;
                }
                Point newOffset = EnsureWithinWindowBounds(tb, offset);
                // Tag keeps that caret position corrected for any sideways shift from the window
                // check. It becomes null once the message is flipped above the text box.
                VisualChild.Tag = newOffset.Y < 0 ? null : (object)(newTagValue + (offset.X - newOffset.X));
                return newOffset;
            }
        }
        private void TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            Detach();
        }
        private void TextBox_IsKeyboardFocusWithinChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            Detach();
        }
    }
}
