using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

namespace DevComponents.WpfEditors.Primitives
{
    /// <summary>
    /// An editor group whose inputs together make one value. It follows which input has focus,
    /// moves focus on when an input's entry is complete, and shows a watermark while empty.
    /// </summary>
    public abstract class EditorInputGroup : EditorGroup
    {
        /// <summary>
        /// Identifies the AllowEmptyState dependency property.
        /// </summary>
        public static readonly DependencyProperty AllowEmptyStateProperty = DependencyProperty.Register("AllowEmptyState", typeof(bool), typeof(EditorInputGroup), new FrameworkPropertyMetadata(false, OnAllowEmptyStateChanged));

        /// <summary>
        /// Identifies the IsEmpty dependency property.
        /// </summary>
        public static readonly DependencyProperty IsEmptyProperty = DependencyProperty.Register("IsEmpty", typeof(bool), typeof(EditorInputGroup), new FrameworkPropertyMetadata(false, OnIsEmptyChanged));

        /// <summary>
        /// Identifies the Watermark dependency property.
        /// </summary>
        public static readonly DependencyProperty WatermarkProperty = DependencyProperty.Register("Watermark", typeof(string), typeof(EditorInputGroup), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));

        private EditorElement _FocusedItem;

        protected EditorInputGroup()
        {
            AddHandler(EditorInputBase.InputChangedEvent, new RoutedEventHandler(ChildInputChanged));
            AddHandler(EditorInputBase.InputCompleteEvent, new RoutedEventHandler(ChildInputComplete));
        }

        #region Public properties
        /// <summary>
        /// Gets or sets whether the group may hold no value.
        /// </summary>
        public bool AllowEmptyState
        {
            get { return (bool)GetValue(AllowEmptyStateProperty); }
            set { SetValue(AllowEmptyStateProperty, value); }
        }

        /// <summary>
        /// Gets or sets whether the group holds no value.
        /// </summary>
        public bool IsEmpty
        {
            get { return (bool)GetValue(IsEmptyProperty); }
            set { SetValue(IsEmptyProperty, value); }
        }

        /// <summary>
        /// Gets or sets the hint shown while the group is empty and has no focus.
        /// </summary>
        public string Watermark
        {
            get { return (string)GetValue(WatermarkProperty); }
            set { SetValue(WatermarkProperty, value); }
        }

        /// <summary>
        /// Gets whether the watermark is shown.
        /// </summary>
        public bool RenderWatermark
        {
            get { return IsEmpty && !IsKeyboardFocusWithin && !string.IsNullOrEmpty(Watermark); }
        }

        /// <summary>
        /// Gets the item that holds keyboard focus, or null.
        /// </summary>
        public EditorElement FocusedItem
        {
            get { return _FocusedItem; }
        }
        #endregion

        /// <summary>
        /// Sets IsEmpty from the items: the group is empty when none of its inputs and nested groups holds a value.
        /// </summary>
        public void UpdateIsEmpty()
        {
            bool empty = true;
            foreach (UIElement item in Items)
            {
                if (item is EditorInputBase && !((EditorInputBase)item).IsEmpty || item is EditorInputGroup && !((EditorInputGroup)item).IsEmpty)
                    empty = false;
            }
            IsEmpty = empty;
        }

        private static void OnAllowEmptyStateChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            ((EditorInputGroup)o).OnAllowEmptyStateChanged((bool)e.OldValue, (bool)e.NewValue);
        }

        protected virtual void OnAllowEmptyStateChanged(bool oldValue, bool newValue)
        {
        }

        private static void OnIsEmptyChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            ((EditorInputGroup)o).OnIsEmptyChanged();
        }

        protected virtual void OnIsEmptyChanged()
        {
            InvalidateVisual();
        }

        /// <summary>
        /// Clears the value of the group, or gives it a value when it may not be empty.
        /// </summary>
        protected abstract void ResetValue();

        private void ChildInputChanged(object sender, RoutedEventArgs e)
        {
            OnChildInputChanged(e);
        }

        /// <summary>
        /// Called when the value of an input in the group has changed.
        /// </summary>
        protected virtual void OnChildInputChanged(RoutedEventArgs eventArgs)
        {
        }

        private void ChildInputComplete(object sender, RoutedEventArgs e)
        {
            HandleInputComplete(e);
        }

        /// <summary>
        /// Called when the user has finished an entry in an input: a valid entry moves focus to
        /// the next input, and after the last input the group's input is complete.
        /// </summary>
        protected virtual void HandleInputComplete(RoutedEventArgs e)
        {
            var item = e.OriginalSource as EditorElement;
            if (item == null || Items.IndexOf(item) < 0 || !ValidateInput(item))
                return;
            if (!FocusNextInput(Items.IndexOf(item)))
                OnGroupInputComplete();
        }

        /// <summary>
        /// Checks the entry of an input when it is complete or loses focus. Returns false when it was rejected.
        /// </summary>
        protected virtual bool ValidateInput(EditorElement inputItem)
        {
            return true;
        }

        /// <summary>
        /// Called when the entry in the last input of the group is complete.
        /// </summary>
        protected virtual void OnGroupInputComplete()
        {
        }

        /// <summary>
        /// Called after FocusedItem has changed.
        /// </summary>
        protected virtual void OnFocusedItemChanged(EditorElement previousFocus)
        {
        }

        private void SetFocusedItem(EditorElement item)
        {
            if (item == _FocusedItem)
                return;
            EditorElement previous = _FocusedItem;
            if (previous != null)
                ValidateInput(previous);
            _FocusedItem = item;
            OnFocusedItemChanged(previous);
        }

        /// <summary>
        /// Focuses the next input after the item at index. Returns false when there is none.
        /// </summary>
        private bool FocusNextInput(int index)
        {
            for (int i = index + 1; i < Items.Count; i++)
            {
                var input = Items[i] as EditorInputBase;
                if (input != null && input.IsVisible)
                    return input.Focus();
            }
            return false;
        }

        protected override void OnGotKeyboardFocus(KeyboardFocusChangedEventArgs e)
        {
            // The focused item is the item of this group that holds the focused element.
            var element = e.NewFocus as DependencyObject;
            while (element is Visual && VisualTreeHelper.GetParent(element) != this)
                element = VisualTreeHelper.GetParent(element);
            SetFocusedItem(element as EditorElement);
            base.OnGotKeyboardFocus(e);
        }

        protected override void OnIsKeyboardFocusWithinChanged(DependencyPropertyChangedEventArgs e)
        {
            if (!IsKeyboardFocusWithin)
                SetFocusedItem(null);
            InvalidateVisual();
            base.OnIsKeyboardFocusWithinChanged(e);
        }

        /// <summary>
        /// Gets the area that the watermark is drawn in.
        /// </summary>
        protected virtual Rect GetWatermarkBounds()
        {
            return new Rect(RenderSize);
        }

        protected override void OnRender(DrawingContext dc)
        {
            base.OnRender(dc);
            if (RenderWatermark)
            {
                Rect bounds = GetWatermarkBounds();
                if (bounds.Width > 0)
                {
                    FormattedText text = EditorElement.CreateText(this, Watermark, SystemColors.GrayTextBrush);
                    text.MaxTextWidth = bounds.Width;
                    text.MaxLineCount = 1;
                    text.Trimming = TextTrimming.CharacterEllipsis;
                    dc.DrawText(text, bounds.TopLeft);
                }
            }
        }
    }
}
