using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace DevComponents.WpfSchedule
{

    /// <summary>
    /// Represent a control that displays a timeline for the specified list of appointments.
    /// </summary>
    [System.ComponentModel.DesignTimeVisible(false)]
    public class CondensedTimeline : Control
    {
        #region Static constructor

        /// <summary>
        /// Registers this type as its own default style key so the theme style and template for
        /// CondensedTimeline are picked up instead of the base Control style.
        /// </summary>
        static CondensedTimeline()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(CondensedTimeline),
                new FrameworkPropertyMetadata(typeof(CondensedTimeline)));
        }

        /// <summary>
        /// Statically initializes the <see cref="CondensedTimeline"/> class.
        /// </summary>
        public static void StaticInit()
        {
            // Touching the static event field forces the type's static initializers to run, so the
            // routed event and dependency properties are registered before any instance exists.
            object.Equals(UserDateChangedEvent, null);
        }

        #endregion

        #region Fields

        /// <summary>
        /// Represents a default timeline panel width that is returned if we
        /// can't measure the width from the layout data.
        /// </summary>
        internal static int DefaultTimelinePanelWidth = 800;
        /// <summary>
        /// Cache of brushes looked up by color key; cleared whenever Items is replaced so stale
        /// keys do not linger.
        /// </summary>
        private Dictionary<string, Brush> _LineBrushes = new Dictionary<string, Brush>();
        private List<CondensedTimelineItem> _Items = new List<CondensedTimelineItem>();
        /// <summary>
        /// Slots built by the last measure pass; arrange reads them, so arrange must never run with
        /// items that were not measured.
        /// </summary>
        private List<CondensedItemSlot> _Slots;
        private Rect _ViewBounds;
        private CondensedTimelineItemComparer _StartTimeComparer;
        private TimelineCalendarView _ParentTimeline;

        #endregion

        #region Public

        #region UserDateChanged event

        /// <summary>
        /// Occurs when user date changed.
        /// </summary>
        public event RoutedEventHandler UserDateChanged
        {
            // Routed event accessors; handlers attach to the element's routed event store rather
            // than a CLR delegate field.
            add { AddHandler(UserDateChangedEvent, value); }
            remove { RemoveHandler(UserDateChangedEvent, value); }
        }


        /// <summary>
        /// Raises the <see cref="UserDateChanged"/> event.
        /// </summary>
        protected virtual void OnUserDateChanged()
        {
            RoutedEventArgs e = new RoutedEventArgs(UserDateChangedEvent);
            RaiseEvent(e);
        }
        /// <summary>
        /// Identifies the <see cref="UserDateChanged"/> event.
        /// </summary>
        public static readonly RoutedEvent UserDateChangedEvent =
            EventManager.RegisterRoutedEvent("UserDateChanged",
                RoutingStrategy.Bubble,
                typeof(RoutedEventHandler),
                typeof(CondensedTimeline));

        #endregion

        #region Constructor
        #endregion

        #region CondensedLineBrush

        /// <summary>
        /// Gets or sets brush used to draw the time blocks line within the timeline control.
        /// </summary>
        public Brush CondensedLineBrush
        {
            get { return (Brush)GetValue(CondensedLineBrushProperty); }
            set { SetValue(CondensedLineBrushProperty, value); }
        }
        /// <summary>
        /// Identifies <see cref="CondensedLineBrush"/> property.
        /// </summary>
        public static readonly DependencyProperty CondensedLineBrushProperty =
            DependencyProperty.Register("CondensedLineBrush", typeof(Brush), typeof(CondensedTimeline), new UIPropertyMetadata(null));

        #endregion

        #region ViewBackground

        /// <summary>
        /// Gets or sets the background brush used to paint timeline view region.
        /// </summary>
        public Brush ViewBackground
        {
            get { return (Brush)GetValue(ViewBackgroundProperty); }
            set { SetValue(ViewBackgroundProperty, value); }
        }
        /// <summary>
        /// Identifies <see cref="ViewBackground"/> property.
        /// </summary>
        public static readonly DependencyProperty ViewBackgroundProperty =
            DependencyProperty.Register("ViewBackground", typeof(Brush), typeof(CondensedTimeline), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));

        #endregion

        #region ViewBorderBrush

        /// <summary>
        /// Gets or sets the border brush drawn around the view area.
        /// </summary>
        public Brush ViewBorderBrush
        {
            get { return (Brush)GetValue(ViewBorderBrushProperty); }
            set { SetValue(ViewBorderBrushProperty, value); }
        }
        /// <summary>
        /// Identifies <see cref="ViewBorderBrush"/> property.
        /// </summary>
        public static readonly DependencyProperty ViewBorderBrushProperty =
            DependencyProperty.Register("ViewBorderBrush", typeof(Brush), typeof(CondensedTimeline), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));

        #endregion

        #region CondensedStartDate

        /// <summary>
        /// Gets or sets the condensed timeline start date.
        /// </summary>
        public DateTime CondensedStartDate
        {
            get { return (DateTime)GetValue(CondensedStartDateProperty); }
            set { SetValue(CondensedStartDateProperty, value); }
        }
        /// <summary>
        /// Identifies <see cref="CondensedStartDate"/> property.
        /// </summary>
        public static readonly DependencyProperty CondensedStartDateProperty =
            DependencyProperty.Register("CondensedStartDate", typeof(DateTime), typeof(CondensedTimeline), new UIPropertyMetadata(DateTime.MinValue));

        #endregion

        #region CondensedEndDate

        /// <summary>
        /// Gets or sets the condensed timeline end date.
        /// </summary>
        public DateTime CondensedEndDate
        {
            get { return (DateTime)GetValue(CondensedEndDateProperty); }
            set { SetValue(CondensedEndDateProperty, value); }
        }
        /// <summary>
        /// Identifies <see cref="CondensedEndDate"/> property.
        /// </summary>
        public static readonly DependencyProperty CondensedEndDateProperty =
            DependencyProperty.Register("CondensedEndDate", typeof(DateTime), typeof(CondensedTimeline), new UIPropertyMetadata(DateTime.MinValue));
        #endregion

        #region ViewStartDate

        /// <summary>
        /// Gets or sets the timeline view start date.
        /// </summary>
        public DateTime ViewStartDate
        {
            get { return (DateTime)GetValue(ViewStartDateProperty); }
            set { SetValue(ViewStartDateProperty, value); }
        }
        /// <summary>
        /// Identifies <see cref="ViewStartDate"/> property.
        /// </summary>
        public static readonly DependencyProperty ViewStartDateProperty =
            DependencyProperty.Register("ViewStartDate", typeof(DateTime), typeof(CondensedTimeline), new FrameworkPropertyMetadata(DateTime.MinValue, FrameworkPropertyMetadataOptions.AffectsRender, OnViewStartDateChanged));
        /// <summary>
        /// Forwards the static property callback to the instance virtual so derived classes can
        /// react to view start changes.
        /// </summary>
        private static void OnViewStartDateChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            CondensedTimeline control = o as CondensedTimeline;
            if (control != null)
                control.OnViewStartDateChanged((DateTime)e.OldValue, (DateTime)e.NewValue);
        }

        /// <summary>
        /// Called when <see cref="ViewStartDate"/> property has changed.
        /// </summary>
        /// <param name="oldValue">Old property value.</param>
        /// <param name="newValue">New property value.</param>
        protected virtual void OnViewStartDateChanged(DateTime oldValue, DateTime newValue)
        {
        }
        #endregion

        #region ViewEndDate

        /// <summary>
        /// Gets or sets the timeline view end date.
        /// </summary>
        public DateTime ViewEndDate
        {
            get { return (DateTime)GetValue(ViewEndDateProperty); }
            set { SetValue(ViewEndDateProperty, value); }
        }
        /// <summary>
        /// Identifies <see cref="ViewEndDate"/> property.
        /// </summary>
        public static readonly DependencyProperty ViewEndDateProperty =
            DependencyProperty.Register("ViewEndDate", typeof(DateTime), typeof(CondensedTimeline), new FrameworkPropertyMetadata(DateTime.MinValue, FrameworkPropertyMetadataOptions.AffectsRender));
        #endregion

        #region CondensedItemHeight

        /// <summary>
        /// Gets or sets height of condensed items.
        /// </summary>
        public double CondensedItemHeight
        {
            get { return (double)GetValue(CondensedItemHeightProperty); }
            set { SetValue(CondensedItemHeightProperty, value); }
        }
        /// <summary>
        /// Identifies <see cref="CondensedItemHeight"/> property.
        /// </summary>
        public static readonly DependencyProperty CondensedItemHeightProperty =
            DependencyProperty.Register("CondensedItemHeight", typeof(double), typeof(CondensedTimeline), new FrameworkPropertyMetadata(2.0, FrameworkPropertyMetadataOptions.AffectsRender));
        #endregion

        #region OnMeasure
        /// <summary>
        /// Measures the size required by the control and slots the timeline items into rows.
        /// </summary>
        /// <param name="availableSize">The available size that parent can give to the child. The child can decide which size it wants to take within the given available size.</param>
        /// <returns>
        /// The desired size of the control.
        /// </returns>
        protected override Size MeasureOverride(Size availableSize)
        {
            // Width falls back to DefaultTimelinePanelWidth when the parent offers infinite, NaN
            // or zero width, so a timeline inside a ScrollViewer or StackPanel still gets a usable
            // size. Height is recomputed below from the row count.
            Size desiredSize = new Size(
                Math.Max(0, Double.IsInfinity(availableSize.Width) || Double.IsNaN(availableSize.Width) || availableSize.Width == 0 ? DefaultTimelinePanelWidth : Math.Round(availableSize.Width)),
                availableSize.Height);

            // exit if condensed timeline is empty...
            if (CondensedEndDate <= CondensedStartDate)
                return base.MeasureOverride(availableSize);

            // Rows that hold non-overlapping items directly; items that collide with any of them
            // are deferred and slotted afterwards.
            List<CondensedItemSlot> allRows = new List<CondensedItemSlot>(_Items.Count);
            List<CondensedItemSlot> delayedSlots = new List<CondensedItemSlot>(_Items.Count);

            // refresh appointment rendering metrics
            // and create row slots...
            foreach (CondensedTimelineItem item in _Items)
            {
                // load line brush for item
                if (!String.IsNullOrEmpty(item.ColorKey) && !_LineBrushes.ContainsKey(item.ColorKey))
                {
                    // Per-color brushes are resolved from theme resources as CondensedLine plus
                    // the color key; a missing resource leaves the key uncached, and rendering
                    // then falls back to CondensedLineBrush.
                    Brush brush = TryFindResource(new ComponentResourceKey(typeof(ScheduleColors), ScheduleColors.CondensedLine + item.ColorKey)) as Brush;
                    if (brush != null)
                        _LineBrushes.Add(item.ColorKey, brush);
                }

                CondensedItemSlot slot = new CondensedItemSlot(item);

                // see if the item overlaps anything in the caluclated rows
                if (TimelineHelpers.TimeOveralaps(allRows, slot.Item))
                    delayedSlots.Add(slot);
                else
                    allRows.Add(slot);
            }

            // slot the rest of the items...
            int maxColumn = 1; // asing at least one column
            // Deferred slots are placed in reverse order; each placement can raise ColumnCount,
            // and the largest count sets how many rows of bars the control needs.
            for (int i = delayedSlots.Count - 1; i >= 0; i--)
            {
                TimelineHelpers.SlotAppointmentIn(allRows, delayedSlots[i]);
                maxColumn = Math.Max(maxColumn, delayedSlots[i].ColumnCount);
            }

            // calculate proper height for for condensed timeline...
            desiredSize.Height = (maxColumn * (CondensedItemHeight + 2)) + 4;
            // Only allRows is kept; the delayed slots are expected to have been merged into it by
            // SlotAppointmentIn, because arrange positions only what is in _Slots.
            _Slots = allRows;

            return desiredSize;
        }

        #endregion

        #region OnArrange

        /// <summary>
        /// When overridden in a derived class, positions child elements and determines a size for a <see cref="T:System.Windows.FrameworkElement"></see> derived class.
        /// </summary>
        /// <param name="finalSize">The final area within the parent that this object should use to arrange itself and its children.</param>
        /// <returns>
        /// The actual size that is used after the element is arranged in layout.
        /// </returns>
        protected override Size ArrangeOverride(Size finalSize)
        {
            // exit if condensed timeline is empty...
            if (CondensedEndDate <= CondensedStartDate)
                return base.ArrangeOverride(finalSize);

            // The first row starts 3 pixels down, inside the border.
            double yOffset = 3;

            DateTime startTime = CondensedStartDate;
            DateTime endTime = CondensedEndDate;
            
            double totalHours = endTime.Subtract(startTime).TotalHours;
            // Scale for the whole condensed range; for example, 800 pixels over a 200-hour range
            // gives 4 pixels per hour. The empty-range check above keeps totalHours positive.
            double pixelsPerHour = finalSize.Width / totalHours;
            double rowHeight = CondensedItemHeight;
            
            foreach (CondensedItemSlot slot in _Slots)
            {
                // make sure the visible rectangle is calculated for the timeline block 
                DateTime itemStart = slot.Item.StartTime;
                DateTime itemEnd = slot.Item.EndTime;
                
                // Items are clamped to the condensed range so bars never start left of zero or run
                // past the right edge.
                if (itemStart < startTime)
                    itemStart = startTime;

                if (itemEnd > endTime)
                    itemEnd = endTime;

                // get item position in the timeline...
                double itemStartPixel = itemStart.Subtract(startTime).TotalHours * pixelsPerHour;
                double itemWidth = itemEnd.Subtract(itemStart).TotalHours * pixelsPerHour;

                // A negative width means the item lies entirely outside the range; it gets zero
                // width and OnRender skips it. Anything visible is widened to at least 1 pixel so
                // very short appointments still show.
                if (itemWidth < 0)
                    itemWidth = 0;
                else
                    itemWidth = Math.Max(1, itemWidth);

                // Column is 1-based, so column 1 sits at yOffset and each further column moves
                // down by the row height plus 2.
                slot.Item.Bounds = new Rect(itemStartPixel, yOffset + ((slot.Column - 1) * (rowHeight + 2)), itemWidth, rowHeight);
            }

            // calculate proper view bounds rectangle...
            double viewHours = ViewEndDate.Subtract(ViewStartDate).TotalHours;
            // The 0.5 offset puts the 1-pixel frame on pixel centers for a crisp line; width is at
            // least 5 pixels so a short view stays grabbable. For example, a view start 10 hours
            // in at 4 pixels per hour gives x = 40.5.
            _ViewBounds = new Rect(Math.Round(ViewStartDate.Subtract(startTime).TotalHours * pixelsPerHour) + 0.5, 1.5, Math.Max(5, Math.Round(viewHours * pixelsPerHour)), finalSize.Height - 2);

            return base.ArrangeOverride(finalSize);
        }

        #endregion

        #region OnRender

        /// <summary>
        /// When overridden in a derived class, participates in rendering operations that are directed by the layout system.
        /// The rendering instructions for this element are not used directly when this method is invoked, and are instead
        /// preserved for later asynchronous use by layout and drawing.
        /// </summary>
        /// <param name="drawingContext">The drawing instructions for a specific element. This context is provided to the layout system.</param>
        protected override void OnRender(DrawingContext drawingContext)
        {
            Brush condensedLineBrush = this.CondensedLineBrush;

            Brush background = this.Background;
            Brush borderBrush = this.BorderBrush;
            Thickness borderThickness = this.BorderThickness;
            // The view frame colors are fixed here; the ViewBackground and ViewBorderBrush
            // properties are not read in this method.
            Brush viewBorder = Brushes.DarkGray;
            Brush viewBackground = Brushes.White;

            if (background != null && viewBackground != null)
            {
                // draw back
                drawingContext.DrawRectangle(background, null, new Rect(RenderSize));

                // draw view area...
                drawingContext.DrawRoundedRectangle(viewBackground, null, _ViewBounds, 1, 1);
            }

            // draw border
            RenderHelpers.DrawBorder(drawingContext, new Rect(RenderSize), borderBrush, borderThickness);

            // draw condensed timeline items...
            foreach (CondensedTimelineItem item in _Items)
            {
                if (item.Bounds.Width == 0)
                    continue;

                Brush lineBrush = null;
                
                // Items without a color key, or whose key had no theme brush, are drawn with
                // CondensedLineBrush.
                if (String.IsNullOrEmpty(item.ColorKey) || !_LineBrushes.TryGetValue(item.ColorKey, out lineBrush))
                    lineBrush = condensedLineBrush;

                drawingContext.DrawRectangle(lineBrush, null, item.Bounds);
            }

            Pen viewBorderPen = new Pen(viewBorder, 1);
            
            // always draw the view bounds last...
            drawingContext.DrawRoundedRectangle(null, viewBorderPen, _ViewBounds, 1, 1);

            base.OnRender(drawingContext);
        }

        #endregion

        #region Items
        /// <summary>
        /// Gets or sets items rendered in the control.
        /// </summary>
        public List<CondensedTimelineItem> Items
        {
            get { return _Items; }
            set
            {
                // Replacing the list resets the brush cache and requests a full measure, arrange
                // and render, because slot rows and heights depend on the items. Changing the
                // contents of the same list triggers none of this.
                _Items = value;
                _LineBrushes.Clear();
                this.InvalidateMeasure();
                this.InvalidateArrange();
                this.InvalidateVisual();
            }
        }
        #endregion

        #region GetCondensedTimelineItemComparer
        private IComparer<CondensedTimelineItem> GetCondensedTimelineItemComparer()
        {
            if (_StartTimeComparer == null)
                _StartTimeComparer = new CondensedTimelineItemComparer();

            return _StartTimeComparer;
        }
        #endregion

        #region GetDateAt

        /// <summary>
        /// Gets the date at the specified client coordinate.
        /// </summary>
        /// <param name="clientPoint">Point in control coordinates.</param>
        /// <returns>Date at the point, or DateTime.MinValue if the point lies outside the control.</returns>
        public DateTime GetDateAt(Point clientPoint)
        {
            // Points outside the rendered area return DateTime.MinValue, which callers must treat
            // as "no date".
            Rect bounds = new Rect(RenderSize);
            if (!bounds.Contains(clientPoint))
                return DateTime.MinValue;

            DateTime startTime = CondensedStartDate;
            DateTime endTime = CondensedEndDate;
            
            double totalHours = endTime.Subtract(startTime).TotalHours;
            double pixelsPerHour = RenderSize.Width / totalHours;
            
            // Converts x back to hours using the same scale as ArrangeOverride; at 4 pixels per
            // hour, x = 100 maps to 25 hours after the start.
            double myHours = clientPoint.X / pixelsPerHour;
            return CondensedStartDate.AddHours(myHours);
        }

        #endregion

        #region UpdateViewStartDate

        /// <summary>
        /// Centers the view frame on the mouse position, moves ViewStartDate and raises
        /// UserDateChanged; ViewEndDate is not changed here.
        /// </summary>
        private void UpdateViewStartDate(Point mousePos)
        {
            DateTime startTime = CondensedStartDate;
            DateTime endTime = CondensedEndDate;

            double totalHours = endTime.Subtract(startTime).TotalHours;
            double pixelsPerHour = RenderSize.Width / totalHours;

            double myHours = mousePos.X / pixelsPerHour;

            // Period length in hours, from minutes; without a parent timeline the 1 minute default
            // yields a value below 24, so no day snapping happens.
            double period = GetTimelinePeriodDuration() / 60;
            double viewHours = ViewEndDate.Subtract(ViewStartDate).TotalHours;

            // The start is rounded to whole hours; for example, a click at 50 hours with a 20-hour
            // view gives a start of 40.
            double startHours = Math.Round(myHours - (viewHours / 2));

            // if timeline periods are longer than a day then we want to snap to zero for the start date of a day
            if (period >= 24)
            {
                // Snaps the start to a multiple of the period; with a 24-hour period, 40 hours
                // becomes round(1.67) * 24 = 48.
                startHours = Math.Round(startHours / period) * period;
            }

            DateTime newStart = startTime.AddHours(startHours);

            // The start is kept at or after CondensedStartDate; there is no matching clamp against
            // CondensedEndDate.
            if (newStart < CondensedStartDate)
                newStart = startTime;

            ViewStartDate = newStart;

            OnUserDateChanged();
        }

        #endregion

        #region ParentTimeline

        /// <summary>
        /// Returns the parent's period in minutes, or 1 when no parent timeline is set.
        /// </summary>
        private double GetTimelinePeriodDuration()
        {
            if (_ParentTimeline != null)
                return _ParentTimeline.PeriodDurationMinutes;

            return 1;
        }

        /// <summary>
        /// Gets or sets parent timeline view.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public TimelineCalendarView ParentTimeline
        {
            get { return _ParentTimeline; }
            set { _ParentTimeline = value; }
        }

        #endregion
        
        #region Internal/Private

        #region OnMouse*

        /// <summary>
        /// Called when a mouse button is pressed.
        /// </summary>
        /// <param name="e">Event arguments.</param>
        protected override void OnMouseLeftButtonDown(System.Windows.Input.MouseButtonEventArgs e)
        {
            Point currentMousePos = e.GetPosition(this);
            UpdateViewStartDate(currentMousePos);

            // Capturing the mouse lets dragging keep updating the view even when the pointer
            // leaves the control, until the button is released.
            CaptureMouse();

            base.OnMouseLeftButtonDown(e);
        }

        /// <summary>
        /// Called before the MouseMove event occurs.
        /// </summary>
        /// <param name="e">Event arguments.</param>
        protected override void OnMouseMove(System.Windows.Input.MouseEventArgs e)
        {
            if (e.LeftButton == System.Windows.Input.MouseButtonState.Pressed && IsMouseCaptured)
            {
                Point currentMousePos = e.GetPosition(this);

                // During a drag the x position is kept between 0 and 16 pixels short of the right
                // edge.
                if (currentMousePos.X < 0)
                    currentMousePos.X = 0;

                if (currentMousePos.X > RenderSize.Width - 16)
                    currentMousePos.X = RenderSize.Width - 16;

                UpdateViewStartDate(currentMousePos);

                e.Handled = true;
            }

            base.OnMouseMove(e);
        }

        /// <summary>
        /// Called when the left mouse button is released.
        /// </summary>
        /// <param name="e">Event arguments.</param>
        protected override void OnMouseLeftButtonUp(System.Windows.Input.MouseButtonEventArgs e)
        {
            if (IsMouseCaptured)
                ReleaseMouseCapture();

            base.OnMouseLeftButtonUp(e);
        }
        #endregion
        #endregion

        #endregion
    }
}
