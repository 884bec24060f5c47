using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

namespace DevComponents.WpfEditors.Primitives
{
    /// <summary>
    /// Base of the inputs of an editor group. An input shows its value as text, takes keyboard
    /// focus and tells its group of each change and of each completed entry.
    /// </summary>
    public abstract class EditorInputBase : EditorElement
    {
        /// <summary>
        /// Identifies the InputChanged routed event, raised when the value of the input changes.
        /// </summary>
        public static readonly RoutedEvent InputChangedEvent = EventManager.RegisterRoutedEvent("InputChanged", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(EditorInputBase));

        /// <summary>
        /// Identifies the InputComplete routed event, raised when the user has finished entering the value.
        /// </summary>
        public static readonly RoutedEvent InputCompleteEvent = EventManager.RegisterRoutedEvent("InputComplete", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(EditorInputBase));

        static EditorInputBase()
        {
            FocusableProperty.OverrideMetadata(typeof(EditorInputBase), new FrameworkPropertyMetadata(true));
            // The selection colours show the focus; no dashed focus rectangle is drawn.
            FocusVisualStyleProperty.OverrideMetadata(typeof(EditorInputBase), new FrameworkPropertyMetadata(null));
        }

        /// <summary>
        /// Gets whether the input holds no value.
        /// </summary>
        public abstract bool IsEmpty { get; }

        /// <summary>
        /// Gets the text that shows the value.
        /// </summary>
        protected abstract string GetDisplayText();

        protected void OnInputChanged()
        {
            InvalidateMeasure();
            InvalidateVisual();
            RaiseEvent(new RoutedEventArgs(InputChangedEvent, this));
        }

        protected void OnInputComplete()
        {
            RaiseEvent(new RoutedEventArgs(InputCompleteEvent, this));
        }

        protected override Size MeasureOverride(Size availableSize)
        {
            FormattedText text = CreateText(this, GetDisplayText(), Foreground);
            return new Size(text.WidthIncludingTrailingWhitespace, text.Height);
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            // The background makes the whole input take clicks. The focused input is drawn
            // selected, in the colours of the merged colour scheme or else the system's.
            Brush background = Brushes.Transparent;
            Brush foreground = Foreground;
            if (IsKeyboardFocused)
            {
                background = TryFindResource(EditColors.EditSelectionBackground) as Brush ?? SystemColors.HighlightBrush;
                foreground = TryFindResource(EditColors.EditSelectionForeground) as Brush ?? SystemColors.HighlightTextBrush;
            }
            drawingContext.DrawRectangle(background, null, new Rect(RenderSize));
            drawingContext.DrawText(CreateText(this, GetDisplayText(), foreground), new Point());
        }

        protected override void OnIsKeyboardFocusedChanged(DependencyPropertyChangedEventArgs e)
        {
            InvalidateVisual();
            base.OnIsKeyboardFocusedChanged(e);
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            Focus();
            e.Handled = true;
            base.OnMouseLeftButtonDown(e);
        }
    }
}
