namespace DevComponents.WPF.Controls
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Input;
    using System.Windows.Threading;

    /// <summary>
    /// Represents a control that toggles between two states (On and Off).
    /// </summary>
    public class ToggleSwitch : Control
    {
        internal static double GetKnobRelativePosition(FrameworkElement obj) => (double)obj.GetValue(KnobRelativePositionProperty);

        internal static void SetKnobRelativePosition(FrameworkElement obj, double value) => obj.SetValue(KnobRelativePositionProperty, value);

        internal static double GetKnobTrackLength(DependencyObject obj) => (double)obj.GetValue(KnobTrackLengthProperty);

        internal static void SetKnobTrackLength(DependencyObject obj, double value) => obj.SetValue(KnobTrackLengthProperty, value);
        
        /// <summary>
        /// Identifies the ToggleSwitch.KnobStyle resource key.
        /// </summary>
        public static ComponentResourceKey KnobStyleKey = new ComponentResourceKey(typeof(ToggleSwitch), nameof(KnobStyleKey));

        /// <summary>
        /// Identifies the ToggleSwitch.KnobBackground resource key.
        /// </summary>
        public static ComponentResourceKey KnobBackgroundKey = new ComponentResourceKey(typeof(ToggleSwitch), nameof(KnobBackgroundKey));

        /// <summary>
        /// Identifies the ToggleSwitch.KnobBorderBrush resource key.
        /// </summary>
        public static ComponentResourceKey KnobBorderBrushKey = new ComponentResourceKey(typeof(ToggleSwitch), nameof(KnobBorderBrushKey));

        /// <summary>
        /// Identifies the ToggleSwitch.KnobHoverBackground resource key.
        /// </summary>
        public static ComponentResourceKey KnobHoverBackgroundKey = new ComponentResourceKey(typeof(ToggleSwitch), nameof(KnobHoverBackgroundKey));

        /// <summary>
        /// Identifies the ToggleSwitch.KnobHoverBorderBrush resource key.
        /// </summary>
        public static ComponentResourceKey KnobHoverBorderBrushKey = new ComponentResourceKey(typeof(ToggleSwitch), nameof(KnobHoverBorderBrushKey));

        /// <summary>
        /// Identifies the ToggleSwitch.KnobPressedBackground resource key.
        /// </summary>
        public static ComponentResourceKey KnobPressedBackgroundKey = new ComponentResourceKey(typeof(ToggleSwitch), nameof(KnobPressedBackgroundKey));

        /// <summary>
        /// Identifies the ToggleSwitch.KnobPressedBorderBrush resource key.
        /// </summary>
        public static ComponentResourceKey KnobPressedBorderBrushKey = new ComponentResourceKey(typeof(ToggleSwitch), nameof(KnobPressedBorderBrushKey));

        /// <summary>
        /// Identifies the ToggleSwitch.VerticalPadding resource key.
        /// </summary>
        public static ComponentResourceKey VerticalPaddingKey = new ComponentResourceKey(typeof(ToggleSwitch), nameof(VerticalPaddingKey));

        /// <summary>
        /// Identifies the ToggleSwitch.HorizontalPadding resource key.
        /// </summary>
        public static ComponentResourceKey HorizontalPaddingKey = new ComponentResourceKey(typeof(ToggleSwitch), nameof(HorizontalPaddingKey));

        /// <summary>
        /// Identifies the ToggleSwitch.BorderThickness resource key.
        /// </summary>
        public static ComponentResourceKey BorderThicknessKey = new ComponentResourceKey(typeof(ToggleSwitch), nameof(BorderThicknessKey));

        /// <summary>
        /// Identifies the ToggleSwitch.InnerBorderThickness resource key.
        /// </summary>
        public static ComponentResourceKey InnerBorderThicknessKey = new ComponentResourceKey(typeof(ToggleSwitch), nameof(InnerBorderThicknessKey));

        /// <summary>
        /// Identifies the ToggleSwitch.KnobBorderThickness resource key.
        /// </summary>
        public static ComponentResourceKey KnobBorderThicknessKey = new ComponentResourceKey(typeof(ToggleSwitch), nameof(KnobBorderThicknessKey));

        /// <summary>
        /// Identifies the ToggleSwitch.OnOffContentForeground resource key.
        /// </summary>
        public static ComponentResourceKey OnOffContentForegroundKey = new ComponentResourceKey(typeof(ToggleSwitch), nameof(OnOffContentForegroundKey));

        /// <summary>
        /// Identifies the ToggleSwitch.HeaderForeground resource key.
        /// </summary>
        public static ComponentResourceKey HeaderForegroundKey = new ComponentResourceKey(typeof(ToggleSwitch), nameof(HeaderForegroundKey));

        /// <summary>
        /// Identifies the ToggleSwitch.Background resource key.
        /// </summary>
        public static ComponentResourceKey BackgroundKey = new ComponentResourceKey(typeof(ToggleSwitch), nameof(BackgroundKey));

        /// <summary>
        /// Identifies the ToggleSwitch.BorderBrush resource key.
        /// </summary>
        public static ComponentResourceKey BorderBrushKey = new ComponentResourceKey(typeof(ToggleSwitch), nameof(BorderBrushKey));

        /// <summary>
        /// Identifies the ToggleSwitch.InnerBorderBrush resource key.
        /// </summary>
        public static ComponentResourceKey InnerBorderBrushKey = new ComponentResourceKey(typeof(ToggleSwitch), nameof(InnerBorderBrushKey));

        public static ComponentResourceKey OnBackgroundKey = new ComponentResourceKey(typeof(ToggleSwitch), nameof(OnBackgroundKey));

        public static ComponentResourceKey OffBackgroundKey = new ComponentResourceKey(typeof(ToggleSwitch), nameof(OffBackgroundKey));

        /// <summary>
        /// Identifies the ToggleSwitch.HoverBorderBrush resource key.
        /// </summary>
        public static ComponentResourceKey HoverBorderBrushKey = new ComponentResourceKey(typeof(ToggleSwitch), nameof(HoverBorderBrushKey));

        public static ComponentResourceKey OnHoverBackgroundKey = new ComponentResourceKey(typeof(ToggleSwitch), nameof(OnHoverBackgroundKey));

        public static ComponentResourceKey OffHoverBackgroundKey = new ComponentResourceKey(typeof(ToggleSwitch), nameof(OffHoverBackgroundKey));

        /// <summary>
        /// Identifies the ToggleSwitch.OnContentTemplateSelector resource key.
        /// </summary>
        public static ComponentResourceKey OnContentTemplateSelectorKey = new ComponentResourceKey(typeof(ToggleSwitch), nameof(OnContentTemplateSelectorKey));

        /// <summary>
        /// Identifies the ToggleSwitch.OffContentTemplateSelector resource key.
        /// </summary>
        public static ComponentResourceKey OffContentTemplateSelectorKey = new ComponentResourceKey(typeof(ToggleSwitch), "OffContentTemplateSelector");

        /// <summary>
        /// Identifies the ToggleSwitch.ToggledOff routed event.
        /// </summary>
        public static readonly RoutedEvent ToggledOffEvent = EventManager.RegisterRoutedEvent("ToggledOff", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ToggleSwitch));

        /// <summary>
        /// Identifies the ToggleSwitch.ToggledOn routed event.
        /// </summary>
        public static readonly RoutedEvent ToggledOnEvent = EventManager.RegisterRoutedEvent("ToggledOn", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ToggleSwitch));

        /// <summary>
        /// Identifies the ToggleSwitch.CornerRadius dependency property.
        /// </summary>
        public static readonly DependencyProperty CornerRadiusProperty = Border.CornerRadiusProperty.AddOwner(typeof(ToggleSwitch));

        /// <summary>
        /// Identifies the ToggleSwitch.KnobRelativePosition attached property.
        /// </summary>
        public static readonly DependencyProperty KnobRelativePositionProperty = DependencyProperty.RegisterAttached("KnobRelativePosition",
            typeof(double),
            typeof(ToggleSwitch),
            new PropertyMetadata(0d,
                (s, e) => EnsureKnobPosition((FrameworkElement)s, (double)e.NewValue), (s, v) => Math.Min(1d, Math.Max(0d, (double)v))));

        /// <summary>
        /// Identifies the ToggleSwitch.KnobTrackLength attached property.
        /// </summary>
        public static readonly DependencyProperty KnobTrackLengthProperty = DependencyProperty.RegisterAttached("KnobTrackLength",
            typeof(double),
            typeof(ToggleSwitch),
            new PropertyMetadata(0d,
                (s, e) =>
                {
                    // A new track length changes the free travel, so the spacers are recomputed
                    // for the current relative position.
                    var knob = (FrameworkElement)s;
                    EnsureKnobPosition(knob, GetKnobRelativePosition(knob));
                }));

        /// <summary>
        /// Identifies the <see cref="ContentPlacement" /> dependency property.
        /// </summary>
        public static readonly DependencyProperty ContentPlacementProperty = DependencyProperty.Register("ContentPlacement", typeof(ToggleSwitchContentPlacement), typeof(ToggleSwitch),
            new PropertyMetadata(ToggleSwitchContentPlacement.Center, (s, e) => ((ToggleSwitch)s).HandleContentPlacementChanged((ToggleSwitchContentPlacement)e.OldValue, (ToggleSwitchContentPlacement)e.NewValue)));

        /// <summary>
        /// Identifies the ToggleSwitch.Header dependency property. Inherited from the HeaderedContentControl class.
        /// </summary>
        public static readonly DependencyProperty HeaderProperty = HeaderedContentControl.HeaderProperty.AddOwner(typeof(ToggleSwitch));

        /// <summary>
        /// Identifies the ToggleSwitch.HeaderPadding dependency property.
        /// </summary>
        public static readonly DependencyProperty HeaderPaddingProperty =
            DependencyProperty.Register("HeaderPadding", typeof(Thickness), typeof(ToggleSwitch), new PropertyMetadata(new Thickness()));

        /// <summary>
        /// Identifies the <see cref="HeaderPlacement" /> dependency property.
        /// </summary>
        public static readonly DependencyProperty HeaderPlacementProperty = DependencyProperty.Register("HeaderPlacement", typeof(Dock), typeof(ToggleSwitch), new PropertyMetadata(Dock.Left));

        /// <summary>
        /// Identifies the ToggleSwitch.HeaderTemplate dependency property. Inherited from the HeaderedContentControl class.
        /// </summary>
        public static readonly DependencyProperty HeaderTemplateProperty = HeaderedContentControl.HeaderTemplateProperty.AddOwner(typeof(ToggleSwitch));

        /// <summary>
        /// Identifies the <see cref="HorizontalHeaderAlignment" /> dependency property.
        /// </summary>
        public static readonly DependencyProperty HorizontalHeaderAlignmentProperty = DependencyProperty.Register("HorizontalHeaderAlignment", typeof(HorizontalAlignment), typeof(ToggleSwitch), new PropertyMetadata(HorizontalAlignment.Left));

        /// <summary>
        /// Identifies the ToggleSwitch.IsOn dependency property.
        /// </summary>
        public static readonly DependencyProperty IsOnProperty = DependencyProperty.Register("IsOn", typeof(bool), typeof(ToggleSwitch), new PropertyMetadata(false, (s, e) => ((ToggleSwitch)s).HandleIsOnChanged((bool)e.NewValue)));

        /// <summary>
        /// Identifies the ToggleSwitch.OffContent dependency property.
        /// </summary>
        public static readonly DependencyProperty OffContentProperty = DependencyProperty.Register(nameof(OffContent), typeof(object), typeof(ToggleSwitch), new PropertyMetadata(null));

        /// <summary>
        /// Identifies the ToggleSwitch.OffContentTemplate dependency property.
        /// </summary>
        public static readonly DependencyProperty OffContentTemplateProperty = DependencyProperty.Register(nameof(OffContentTemplate), typeof(DataTemplate), typeof(ToggleSwitch), new PropertyMetadata(null));

        /// <summary>
        /// Identifies the ToggleSwitch.OnContent dependency property.
        /// </summary>
        public static readonly DependencyProperty OnContentProperty = DependencyProperty.Register(nameof(OnContent), typeof(object), typeof(ToggleSwitch), new PropertyMetadata(null));

        /// <summary>
        /// Identifies the ToggleSwitch.OnContentTemplate dependency property.
        /// </summary>
        public static readonly DependencyProperty OnContentTemplateProperty = DependencyProperty.Register(nameof(OnContentTemplate), typeof(DataTemplate), typeof(ToggleSwitch), new PropertyMetadata(null));

        /// <summary>
        /// Identifies the ToggleSwitch.Orientation dependency property.
        /// </summary>
        public static readonly DependencyProperty OrientationProperty = DependencyProperty.Register("Orientation", typeof(Orientation), typeof(ToggleSwitch), new PropertyMetadata(Orientation.Horizontal));

        /// <summary>
        /// Identifies the <see cref="VerticalHeaderAlignment" /> dependency property.
        /// </summary>
        public static readonly DependencyProperty VerticalHeaderAlignmentProperty = DependencyProperty.Register("VerticalHeaderAlignment", typeof(VerticalAlignment), typeof(ToggleSwitch), new PropertyMetadata(VerticalAlignment.Center));

        private Thumb _Knob;

        /// <summary>
        /// Initializes static members of the <see cref="ToggleSwitch" /> class.
        /// </summary>
        static ToggleSwitch()
        {
            // The default template is looked up by this type, so the theme must define a style for
            // ToggleSwitch containing the named parts.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ToggleSwitch), new FrameworkPropertyMetadata(typeof(ToggleSwitch)));
        }

        /// <summary>
        /// Occurs when the toggle switch is toggled to the off position.
        /// </summary>
        public event RoutedEventHandler ToggledOff
        {
            add => AddHandler(ToggledOffEvent, value);
            remove => RemoveHandler(ToggledOffEvent, value);
        }

        /// <summary>
        /// Occurs when the toggle switch is toggled to the on position.
        /// </summary>
        public event RoutedEventHandler ToggledOn
        {
            add => AddHandler(ToggledOnEvent, value);
            remove => RemoveHandler(ToggledOnEvent, value);
        }

        /// <summary>
        /// Gets or sets the radius for the corners of the ToggleSwitch.
        /// </summary>
        /// <seealso cref="Border.CornerRadius"/>
        public CornerRadius CornerRadius
        {
            get => (CornerRadius)GetValue(CornerRadiusProperty);
            set => SetValue(CornerRadiusProperty, value);
        }

        /// <summary>
        /// Gets or sets the placement of the on/off content.
        /// </summary>
        public ToggleSwitchContentPlacement ContentPlacement
        {
            get => (ToggleSwitchContentPlacement)GetValue(ContentPlacementProperty);
            set => SetValue(ContentPlacementProperty, value);
        }

        /// <summary>
        /// Gets or sets the content displayed in the header area of the ToggleSwitch.
        /// </summary>
        public object Header
        {
            get => GetValue(HeaderProperty);
            set => SetValue(HeaderProperty, value);
        }

        /// <summary>
        /// Gets or sets the header padding of the ToggleSwitchHeader.
        /// </summary>
        public Thickness HeaderPadding
        {
            get => (Thickness)GetValue(HeaderPaddingProperty);
            set => SetCurrentValue(HeaderPaddingProperty, value);
        }

        /// <summary>
        /// Gets or sets the placement of the header.
        /// </summary>
        public Dock HeaderPlacement
        {
            get => (Dock)GetValue(HeaderPlacementProperty);
            set => SetCurrentValue(HeaderPlacementProperty, value);
        }

        /// <summary>
        /// Gets or sets the DataTemplate used to display the content of the control's header.
        /// </summary>
        public DataTemplate HeaderTemplate
        {
            get => (DataTemplate)GetValue(HeaderTemplateProperty);
            set => SetValue(HeaderTemplateProperty, value);
        }

        /// <summary>
        /// Gets or sets the horizontal alignment of the header.
        /// </summary>
        public HorizontalAlignment HorizontalHeaderAlignment
        {
            get => (HorizontalAlignment)GetValue(HorizontalHeaderAlignmentProperty);
            set => SetCurrentValue(HorizontalHeaderAlignmentProperty, value);
        }

        /// <summary>
        /// Gets or sets a value that indicates whether a ToggleSwitch is in the On or Off position.
        /// </summary>
        public bool IsOn
        {
            get => (bool)GetValue(IsOnProperty);
            // SetCurrentValue changes the value without replacing a binding or style setter that
            // supplies IsOn. Clicks therefore keep two-way bindings intact.
            set => SetCurrentValue(IsOnProperty, value);
        }

        /// <summary>
        /// Gets or sets the content that appears on the off part of a ToggleSwitch.
        /// </summary>
        public object OffContent
        {
            get => GetValue(OffContentProperty);
            set => SetCurrentValue(OffContentProperty, value);
        }

        /// <summary>
        /// Gets or sets the data template that is used to display the content of the off part of a ToggleSwitch.
        /// </summary>
        public DataTemplate OffContentTemplate
        {
            get => (DataTemplate)GetValue(OffContentTemplateProperty);
            set => SetCurrentValue(OffContentTemplateProperty, value);
        }

        /// <summary>
        /// Gets or sets the content that appears on the on part of a ToggleSwitch.
        /// </summary>
        public object OnContent
        {
            get => GetValue(OnContentProperty);
            set => SetCurrentValue(OnContentProperty, value);
        }

        /// <summary>
        /// Gets or sets the data template that is used to display the content of the on part of a ToggleSwitch.
        /// </summary>
        public DataTemplate OnContentTemplate
        {
            get => (DataTemplate)GetValue(OnContentTemplateProperty);
            set => SetCurrentValue(OnContentTemplateProperty, value);
        }

        /// <summary>
        /// Gets or sets the orientation of the control.
        /// </summary>
        public Orientation Orientation
        {
            get => (Orientation)GetValue(OrientationProperty);
            set => SetCurrentValue(OrientationProperty, value);
        }

        /// <summary>
        /// Gets or sets the vertical alignment of the header.
        /// </summary>
        public VerticalAlignment VerticalHeaderAlignment
        {
            get => (VerticalAlignment)GetValue(VerticalHeaderAlignmentProperty);
            set => SetCurrentValue(VerticalHeaderAlignmentProperty, value);
        }

        /// <summary>
        /// When overridden in a derived class, is invoked whenever application code or internal processes (such as a rebuilding layout pass) call <see cref="FrameworkElement.ApplyTemplate" />. In simplest terms, this means the method is called just before a UI element displays in an application.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            _Knob = GetTemplateChild("Knob") as Thumb;
            if (_Knob != null)
            {
                _Knob.DragStarted += (s, e) =>
                {
                    // The drag events are marked handled so they do not bubble further as the
                    // switch's own input.
                    e.Handled = true;
                    VisualStateManager.GoToState(this, "Dragging", true);
                };
                _Knob.DragDelta += (s, e) =>
                {
                    e.Handled = true;
                    var knob = (Thumb)s;
                    // The pixel drag change is turned into a fraction of the free travel. Example:
                    // with track 60 and knob 20, a drag of 10 pixels adds 10 / 40 = 0.25. The
                    // coerce callback then clamps the result to the range 0 to 1.
                    var knobRelativePosition = Orientation == Orientation.Horizontal
                        ? GetKnobRelativePosition(knob) + (e.HorizontalChange / (GetKnobTrackLength(knob) - knob.RenderSize.Width))
                        : GetKnobRelativePosition(knob) + (e.VerticalChange / (GetKnobTrackLength(knob) - knob.RenderSize.Height));
                    SetKnobRelativePosition(knob, knobRelativePosition);
                };
                _Knob.DragCompleted += (s, e) =>
                {
                    e.Handled = true;
                    // Releasing with no movement counts as a click and flips the state. After a
                    // real drag, the state follows whichever half the knob ended in, and exactly
                    // 0.5 counts as On.
                    if (e.HorizontalChange == 0 && e.VerticalChange == 0)
                    {
                        IsOn = !IsOn;
                    }
                    else
                    {
                        IsOn = GetKnobRelativePosition((FrameworkElement)s) >= .5;
                    }
                    // The visual state is set explicitly because IsOn may end up with its old
                    // value after a drag. In that case no change callback fires, and the knob
                    // would stay wherever it was dropped.
                    GoToIsOnState(IsOn);
                };
            }
            var onContentPresenter = GetTemplateChild("OnContentPresenter") as FrameworkElement;
            if (onContentPresenter != null)
            {
                // A size change in either content presenter can change the space the switch needs,
                // so the minimum size is recomputed.
                onContentPresenter.SizeChanged += (a, b) => EnsureMinSize();
            }

            var offContentPresenter = GetTemplateChild("OffContentPresenter") as FrameworkElement;
            if (offContentPresenter != null)
            {
                offContentPresenter.SizeChanged += (a, b) => EnsureMinSize();
            }
            // The template may be applied after IsOn was set, so the initial visual state is
            // applied here.
            GoToIsOnState(IsOn);
        }

        /// <summary>
        /// Provides class handling for the <see cref="M:Mouse.MouseMove" /> event that occurs when the mouse moves while over this element.
        /// </summary>
        /// <param name="e">The event data.</param>
        protected override void OnMouseMove(System.Windows.Input.MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (_Knob != null)
            {
                // The knob gets its own state so its template can react to hovering anywhere over
                // the switch, not only over the knob itself.
                VisualStateManager.GoToState(_Knob, "MouseOverSwitch", true);
            }
            VisualStateManager.GoToState(this, "MouseOver", true);
        }

        /// <summary>
        /// Invoked when an unhandled <see cref="M:System.Windows.Input.Mouse.MouseLeave" /> attached event reaches an element in its route that is derived from this class. Implement this method to add class handling for this event.
        /// </summary>
        /// <param name="e">The <see cref="T:System.Windows.Input.MouseEventArgs" /> that contains the event data.</param>
        protected override void OnMouseLeave(System.Windows.Input.MouseEventArgs e)
        {
            base.OnMouseLeave(e);
            VisualStateManager.GoToState(this, "Normal", true);

            if (_Knob != null)
            {
                VisualStateManager.GoToState(_Knob, "Normal", true);
            }
        }

        /// <summary>
        /// Provides class handling for the <see cref="M:Mouse.MouseDown" /> routed event that occurs when the mouse pointer is pressed while over this element.
        /// </summary>
        /// <param name="e">The event data.</param>
        protected override void OnMouseDown(MouseButtonEventArgs e)
        {
            base.OnMouseDown(e);
            // Every mouse press on the control toggles the state, whichever button is used. A
            // press on the knob's Thumb is normally handled by the Thumb, so clicks there go
            // through the DragCompleted path instead.
            IsOn = !IsOn;
        }

        /// <summary>
        /// Invokes the <see cref="ToggledOn" /> event.
        /// </summary>
        protected virtual void OnToggledOn() => RaiseEvent(new RoutedEventArgs(ToggledOnEvent, this));

        /// <summary>
        /// Invokes the <see cref="ToggledOff" /> event.
        /// </summary>
        protected virtual void OnToggledOff() => RaiseEvent(new RoutedEventArgs(ToggledOffEvent, this));

        private static void EnsureKnobPosition(FrameworkElement knob, double offset)
        {
            // The knob must be a part of a ToggleSwitch template. A knob used elsewhere is
            // ignored.
            var toggleButton = (ToggleSwitch)knob.TemplatedParent;
            if (toggleButton == null) return;

            var knobTrackLength = GetKnobTrackLength(knob);
            // If the track is no longer than the knob, there is no room to travel and the divisor
            // (track minus knob) would be zero or negative. Leaving the columns untouched keeps
            // them from getting negative or infinite sizes.
            if (toggleButton.Orientation == Orientation.Horizontal && knobTrackLength <= knob.RenderSize.Width || toggleButton.Orientation == Orientation.Vertical && knobTrackLength <= knob.RenderSize.Height)
            {
                return;
            }
            // The template must place the knob in a Grid with a spacer column (or row) on each
            // side of it. idx - 1 and idx + 1 must both exist, or the indexer throws.
            var track = knob.Parent as Grid;
            if (track == null) return;

            if (toggleButton.Orientation == Orientation.Horizontal)
            {
                var idx = Grid.GetColumn(knob);
                // The free travel (track minus knob) is split between the two spacers by the
                // relative offset. Example: track 60, knob 20, offset 0.25 gives a left spacer of
                // 10 and a right spacer of 30.
                var leftLength = offset * (knobTrackLength - knob.RenderSize.Width);
                var rightLength = (1 - offset) * (knobTrackLength - knob.RenderSize.Width);

                // Min and Max are set to the same value so each spacer is pinned to exactly this
                // size. Star sizing can then not redistribute the space and move the knob.
                track.ColumnDefinitions[idx - 1].MinWidth = leftLength;
                track.ColumnDefinitions[idx + 1].MinWidth = rightLength;
                track.ColumnDefinitions[idx - 1].MaxWidth = leftLength;
                track.ColumnDefinitions[idx + 1].MaxWidth = rightLength;
            }
            else
            {
                var idx = Grid.GetRow(knob);
                var topLength = offset * (knobTrackLength - knob.RenderSize.Height);
                var bottomLength = (1 - offset) * (knobTrackLength - knob.RenderSize.Height);
                track.RowDefinitions[idx - 1].MinHeight = topLength;
                track.RowDefinitions[idx - 1].MaxHeight = topLength;
                track.RowDefinitions[idx + 1].MinHeight = bottomLength;
                track.RowDefinitions[idx + 1].MaxHeight = bottomLength;
            }

            if (offset == 0 || offset == 1)
            {
                // At either end stop the position is written again on a later dispatcher pass. The
                // widths above were computed from the knob's RenderSize at that moment, and this
                // re-entry redoes the layout once the knob has been measured. A value that is
                // already 0 or 1 would not raise a change, so re-setting it is there to re-run the
                // calculation.
                Dispatcher.CurrentDispatcher.BeginInvoke(new Action(() => SetKnobRelativePosition(knob, offset)));
            }
        }

        private void HandleContentPlacementChanged(ToggleSwitchContentPlacement oldPlacement, ToggleSwitchContentPlacement newPlacement)
        {
            // Before the control is loaded, the presenters have not been measured and the min-size
            // pass would run against stale sizes, so nothing is done.
            if (!IsLoaded)
            {
                return;
            }
            // Only a change to or from Center alters the minimum size, because only Center adds
            // the knob on top of the content. Moving between two edge placements needs no
            // recalculation.
            if (oldPlacement != ToggleSwitchContentPlacement.Center && newPlacement != ToggleSwitchContentPlacement.Center)
            {
                return;
            }
            // force new size calculations
            var on = OnContent;
            var off = OffContent;
            // Clearing and later restoring the content makes both presenters re-measure. Restoring
            // it on a later dispatcher pass gives layout a chance to run with the content gone
            // first.
            OnContent = null;
            OffContent = null;
            Dispatcher.BeginInvoke(new Action(() =>
            {
                OnContent = on;
                OffContent = off;
                EnsureMinSize();
            }));
        }

        /// <summary>
        /// A min size set earlier by this class through SetCurrentValue is dropped first. Without
        /// that step, the guard that only grows the size would never let it shrink after the
        /// content gets smaller.
        /// </summary>
        private void EnsureMinSize()
        {
            // IsCurrent is true only for values set through SetCurrentValue. A MinHeight or
            // MinWidth set by the user or a style is kept and acts as the floor for the comparison
            // below.
            if (DependencyPropertyHelper.GetValueSource(this, MinHeightProperty).IsCurrent)
            {
                InvalidateProperty(MinHeightProperty);
            }
            if (DependencyPropertyHelper.GetValueSource(this, MinWidthProperty).IsCurrent)
            {
                InvalidateProperty(MinWidthProperty);
            }
            if (Orientation == Orientation.Horizontal)
            {
                // This dereferences _Knob, so it assumes the template supplied a Thumb named Knob.
                EnsureMinWidth(_Knob);
            }
            else
            {
                EnsureMinHeight(_Knob);
            }
        }

        /// <summary>
        /// This computes the control's minimum height in vertical orientation. It takes the taller
        /// of the On and Off content, plus the knob when the content sits centered in the track.
        /// With Top or Bottom placement the content is outside the track, so no minimum is imposed.
        /// </summary>
        private void EnsureMinHeight(FrameworkElement knob)
        {
            var contentPlacement = ContentPlacement;
            if (contentPlacement == ToggleSwitchContentPlacement.Top || contentPlacement == ToggleSwitchContentPlacement.Bottom)
            {
                return;
            }
            var height = 0d;
            var onContentPresenter = GetTemplateChild("OnContentPresenter") as FrameworkElement;
            if (onContentPresenter != null)
            {
                if (!onContentPresenter.IsMeasureValid)
                {
                    // An unmeasured presenter reports a DesiredSize of zero. Measuring it with
                    // unbounded space gives its natural size.
                    onContentPresenter.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
                }
                height = onContentPresenter.DesiredSize.Height;
            }

            var offContentPresenter = GetTemplateChild("OffContentPresenter") as FrameworkElement;
            if (offContentPresenter != null)
            {
                if (!offContentPresenter.IsMeasureValid)
                {
                    offContentPresenter.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
                }
                height = Math.Max(height, offContentPresenter.DesiredSize.Height);
            }
            if (contentPlacement == ToggleSwitchContentPlacement.Center)
            {
                // add in knob height
                height += knob.RenderSize.Height + knob.Margin.Top + knob.Margin.Bottom;
            }
            // The value is only raised, never lowered here, so the existing MinHeight stays as the
            // floor.
            if (height > MinHeight)
            {
                SetCurrentValue(MinHeightProperty, height);
            }
        }

        /// <summary>
        /// This is the horizontal counterpart of EnsureMinHeight. It takes the wider of the On and
        /// Off content, plus the knob and its margins when the content is centered. With Left or
        /// Right placement no minimum is imposed.
        /// </summary>
        private void EnsureMinWidth(FrameworkElement knob)
        {
            var contentPlacement = ContentPlacement;
            if (contentPlacement == ToggleSwitchContentPlacement.Left || contentPlacement == ToggleSwitchContentPlacement.Right)
            {
                return;
            }
            var width = 0d;
            var onContentPresenter = GetTemplateChild("OnContentPresenter") as FrameworkElement;
            if (onContentPresenter != null)
            {
                if (!onContentPresenter.IsMeasureValid)
                {
                    onContentPresenter.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
                }
                width = onContentPresenter.DesiredSize.Width;
            }
            var offContentPresenter = GetTemplateChild("OffContentPresenter") as FrameworkElement;
            if (offContentPresenter != null)
            {
                if (!offContentPresenter.IsMeasureValid)
                {
                    offContentPresenter.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
                }
                width = Math.Max(width, offContentPresenter.DesiredSize.Width);
            }
            if (contentPlacement == ToggleSwitchContentPlacement.Center)
            {
                // add in knob width
                width += knob.RenderSize.Width + knob.Margin.Left + knob.Margin.Right;
            }
            // The value is only raised, never lowered here, so the existing MinWidth stays as the
            // floor.
            if (width > MinWidth)
            {
                SetCurrentValue(MinWidthProperty, width);
            }
        }

        /// <summary>
        /// Both the visual state and the event follow every change of IsOn, whether it comes from a
        /// click, a drag, a binding or code.
        /// </summary>
        private void HandleIsOnChanged(bool isOn)
        {
            GoToIsOnState(isOn);

            if (isOn)
            {
                OnToggledOn();
            }
            else
            {
                OnToggledOff();
            }
        }

        private void GoToIsOnState(bool isOn) => VisualStateManager.GoToState(this, isOn ? "On" : "Off", true);
    }

    /// <summary>
    /// Represents a window whose background is transparent and does not interact with the mouse.
    /// </summary>
    public class TransparentWindow : Window
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TransparentWindow" /> class.
        /// </summary>
        public TransparentWindow()
        {
            // AllowsTransparency is only accepted together with WindowStyle.None and before the
            // window is shown. Setting both in the constructor meets that rule.
            AllowsTransparency = true;
            Background = System.Windows.Media.Brushes.Transparent;
            WindowStyle = WindowStyle.None;
        }

        /// <summary>
        /// Raises the <see cref="Window.SourceInitialized" /> event.
        /// </summary>
        /// <param name="e">The data used to handle the underlying Win32 WM_CREATE message.</param>
        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);
            var hwnd = new System.Windows.Interop.WindowInteropHelper(this).Handle;
            // The extended window style gets one extra bit ORed in while the existing bits are
            // kept. This is what lets mouse input pass through the window, as the class summary
            // describes. It can only be done once the native handle exists, which is why it
            // happens in OnSourceInitialized.
            NativeMethods.SetWindowLongPtr(hwnd, GWL.EXSTYLE, new IntPtr(((IntPtr)NativeMethods.GetWindowLongPtr(hwnd, GWL.EXSTYLE)).ToInt32() | 0x20));
        }
    }
}
