/*
 * Draws a selection outline and small resize handles over an appointment view, and turns mouse
 * input on it into moves, resizes and owner changes of the underlying appointment. OnRender draws
 * the handles and records their hot zones. While no drag is under way, OnMouseMove hit-tests the
 * pointer against those zones to pick a resize edge and cursor. A left press in
 * HandleMouseLeftButtonDown snapshots the original start, end and owner, captures the mouse, and
 * enters move mode when no edge was picked; each later drag move computes one step for the current
 * calendar layout and applies it unless listeners of AppointmentChanging object. Losing capture
 * ends the operation and raises AppointmentChanged, rolling back to the snapshot if that is
 * cancelled, while StopAction and Escape abort early.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using DevComponents.WpfSchedule.Model;
using DateTimeHelper=DevComponents.WpfSchedule.Model.DateTimeHelper;


namespace DevComponents.WpfSchedule
{
    /// <summary>
    /// Adorner layered over a single AppointmentView. All drag state below belongs to that one
    /// view, and the kind of parent calendar view is fixed when the adorner is constructed.
    /// </summary>
    [DesignTimeVisible(false)]
    public class AppointmentSelectionAdorner : Adorner
    {
        #region Static Dependency Properties and Events

        /// <summary>
        /// AffectsRender on this and the next two properties makes any change re-run OnRender.
        /// Restyled pens and brushes therefore show at once, and the resize hot zones are rebuilt
        /// at the same time.
        /// </summary>
        public static readonly DependencyProperty SelectionPenProperty = DependencyProperty.Register("SelectionPen",
            typeof (Pen), typeof (AppointmentSelectionAdorner),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));
        public static readonly DependencyProperty SelectionBoxBackgroundProperty = 
            DependencyProperty.Register("SelectionBoxBackground", typeof (Brush), typeof (AppointmentSelectionAdorner),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));
        public static readonly DependencyProperty SelectionBoxPenProperty = DependencyProperty.Register("SelectionBoxPen",
            typeof (Pen), typeof (AppointmentSelectionAdorner),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));
        /// <summary>
        /// HandleDoubleClick re-raises double clicks under these identities: the bubbling event
        /// after a non-preview button press, and the tunnelling event after a preview press.
        /// </summary>
        public static readonly RoutedEvent MouseDoubleClickEvent = EventManager.RegisterRoutedEvent("MouseDoubleClick",
            RoutingStrategy.Bubble, typeof (MouseButtonEventHandler), typeof (AppointmentSelectionAdorner));
        public static readonly RoutedEvent PreviewMouseDoubleClickEvent = EventManager.RegisterRoutedEvent("PreviewMouseDoubleClick",
            RoutingStrategy.Tunnel, typeof (MouseButtonEventHandler), typeof (AppointmentSelectionAdorner));

        

        #endregion

        #region Events

        /// <summary>
        /// Occurs when user double-clicks the appointment selection adorner. 
        /// </summary>
        public event MouseButtonEventHandler MouseDoubleClick
        {
            add { AddHandler(MouseDoubleClickEvent, value); }
            remove { RemoveHandler(MouseDoubleClickEvent, value); }
        }

        public event MouseButtonEventHandler PreviewMouseDoubleClick
        {
            add { AddHandler(PreviewMouseDoubleClickEvent, value); }
            remove { RemoveHandler(PreviewMouseDoubleClickEvent, value); }
        }

        /// <summary>
        /// Raises the MouseDoubleClick event.
        /// </summary>
        /// <param name="e">Provides event arguments.</param>
        protected virtual void OnMouseDoubleClick(MouseButtonEventArgs e)
        {
            // RaiseEvent routes e by its RoutedEvent. HandleDoubleClick sets that field and Source
            // before calling, so this method expects arguments prepared that way.
            RaiseEvent(e);
        }

        /// <summary>
        /// Raises the PreviewMouseDoubleClick event.
        /// </summary>
        /// <param name="e">Provides event arguments.</param>
        protected virtual void OnPreviewMouseDoubleClick(MouseButtonEventArgs e)
        {
            RaiseEvent(e);
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Class handlers for left and right presses, preview and bubbling, are registered with
        /// handledEventsToo set to true. Double clicks are therefore still detected when the press
        /// was already marked handled, as OnMouseLeftButtonDown always does.
        /// </summary>
        static AppointmentSelectionAdorner()
        {
            EventManager.RegisterClassHandler(typeof(AppointmentSelectionAdorner), PreviewMouseLeftButtonDownEvent,
                new MouseButtonEventHandler(HandleDoubleClick), true);
            EventManager.RegisterClassHandler(typeof(AppointmentSelectionAdorner), MouseLeftButtonDownEvent, 
                new MouseButtonEventHandler(HandleDoubleClick), true);
            EventManager.RegisterClassHandler(typeof(AppointmentSelectionAdorner), PreviewMouseRightButtonDownEvent,
                new MouseButtonEventHandler(HandleDoubleClick), true);
            EventManager.RegisterClassHandler(typeof(AppointmentSelectionAdorner), MouseRightButtonDownEvent,
                new MouseButtonEventHandler(HandleDoubleClick), true);
        }

        /// <summary>
        /// Initializes a new instance of the AppointmentSelectionAdorner class.
        /// </summary>
        /// <param name="adornedElement">Appointment view that is adorned.</param>
        public AppointmentSelectionAdorner(AppointmentView adornedElement) : base(adornedElement)
        {
            SnapsToDevicePixels = true;
            // AppointmentView reads AdornedElement, which the base constructor has already set, so
            // the parent view kind can be resolved here. This field is never re-read anywhere in
            // the class, and every view-specific branch below depends on it.
            _ParentView = CalendarView.GetParentView(AppointmentView);
        }

        /// <summary>
        /// Acts only on the second click of a sequence (ClickCount 2); clicks with higher counts do
        /// nothing. A fresh MouseButtonEventArgs is built so the original press keeps its own route
        /// and state. Its Source is set to the element that was actually clicked.
        /// </summary>
        private static void HandleDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (e.ClickCount == 2)
            {
                // The cast holds because the class handlers are registered only for this type.
                AppointmentSelectionAdorner adorner = (AppointmentSelectionAdorner)sender;
                MouseButtonEventArgs newEventArgs = new MouseButtonEventArgs(e.MouseDevice, e.Timestamp, e.ChangedButton, e.StylusDevice);
                // Preview presses map to the tunnelling double-click event and bubbling presses to
                // the bubbling one. One physical double click therefore raises both, in the usual
                // preview-then-bubble order.
                if (e.RoutedEvent == PreviewMouseLeftButtonDownEvent || e.RoutedEvent==PreviewMouseRightButtonDownEvent)
                {
                    newEventArgs.RoutedEvent = PreviewMouseDoubleClickEvent;
                    newEventArgs.Source = e.OriginalSource;
                    adorner.OnPreviewMouseDoubleClick(newEventArgs);
                }
                else
                {
                    newEventArgs.RoutedEvent = MouseDoubleClickEvent;
                    newEventArgs.Source = e.OriginalSource;
                    adorner.OnMouseDoubleClick(newEventArgs);
                }
                // A handled double click also marks the underlying press handled, which stops that
                // press from reaching ordinary handlers further along its route.
                if (newEventArgs.Handled)
                    e.Handled = true;
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the pen used to draw the selection border.
        /// </summary>
        public Pen SelectionPen
        {
            get { return (Pen)this.GetValue(SelectionPenProperty); }
            set { this.SetValue(SelectionPenProperty, value); }
        }

        /// <summary>
        /// Gets or sets the background brush of the selection box used to change time of appointment.
        /// </summary>
        public Brush SelectionBoxBackground
        {
            get { return (Brush)this.GetValue(SelectionBoxBackgroundProperty); }
            set { this.SetValue(SelectionBoxBackgroundProperty, value); }
        }

        /// <summary>
        /// Gets or sets the selection box pen used to change time of appointment.
        /// </summary>
        public Pen SelectionBoxPen
        {
            get { return (Pen)this.GetValue(SelectionBoxPenProperty); }
            set { this.SetValue(SelectionBoxPenProperty, value); }
        }

        /// <summary>
        /// Null when the adorned element is not an AppointmentView; the handlers test for this
        /// before use.
        /// </summary>
        public AppointmentView AppointmentView
        {
            get { return AdornedElement as AppointmentView; }
        }
        #endregion

        /// <summary>
        /// Raises the <see cref="E:Initialized"/> event. This method is invoked whenever <see cref="P:System.Windows.FrameworkElement.IsInitialized"/> is set to true internally.
        /// </summary>
        /// <param name="e">The <see cref="T:System.Windows.RoutedEventArgs"/> that contains the event data.</param>
        protected override void OnInitialized(EventArgs e)
        {
            // Dynamic resource references let the theme supply the pens and the brush under
            // ScheduleColors keys and follow later resource changes. If a key resolves to nothing,
            // OnRender falls back to black pens and a white brush.
            SetResourceReference(SelectionPenProperty, new ComponentResourceKey(typeof(ScheduleColors), ScheduleColors.SelectionPen));
            SetResourceReference(SelectionBoxBackgroundProperty, new ComponentResourceKey(typeof(ScheduleColors), ScheduleColors.SelectionBoxBackground));
            SetResourceReference(SelectionBoxPenProperty, new ComponentResourceKey(typeof(ScheduleColors), ScheduleColors.SelectionBoxPen));
            base.OnInitialized(e);
        }

        /// <summary>
        /// Hot zones of the four resize handles, in adorner coordinates. OnRender rebuilds them and
        /// OnMouseMove hit-tests against them while no drag is running. Rect.Empty means that
        /// handle is not offered.
        /// </summary>
        private Rect _BottomResizeBounds = Rect.Empty;
        private Rect _TopResizeBounds = Rect.Empty;
        private Rect _LeftResizeBounds = Rect.Empty;
        private Rect _RightResizeBounds = Rect.Empty;
        /// <summary>
        /// Editing requires an unlocked view, an attached appointment, and an appointment that is
        /// not a recurring instance. Rendering of handles, presses and mouse moves all check this
        /// first.
        /// </summary>
        private bool IsEditable(AppointmentView app)
        {
            return !app.Locked && app.Appointment != null && !app.Appointment.IsRecurringInstance;
        }
        /// <summary>
        /// When overridden in a derived class, participates in rendering operations that are directed by the layout system. The rendering
        /// instructions for this element are not used directly when this method is invoked, and are instead preserved for later asynchronous use by layout and drawing.
        /// </summary>
        /// <param name="dc">The drawing context to draw. </param>
        protected override void OnRender(DrawingContext dc)
        {
            // Elements narrower or shorter than 2 units get no outline. They also keep their
            // previous hot zones, because the reset further down is skipped.
            Rect renderBounds = new Rect(RenderSize);
            if (renderBounds.Width < 2 || renderBounds.Height < 2)
                return;
            AppointmentView av = AdornedElement as AppointmentView;
            // Fallback outline pen when the theme supplies none: black, 2 units thick.
            Pen p = SelectionPen;
            if (p == null)
                p = new Pen(Brushes.Black, 2);
            if (av != null)
            {
                // A plain rounded rectangle is used only when both ends are in view and all
                // corners share one radius; TopLeft then stands for every corner. Otherwise a
                // geometry is built from the view's per-corner radii and border thickness.
                if (av.StartTimeInView && av.EndTimeInView && DrawingHelpers.IsUniform(av.CornerRadius))
                {
                    dc.DrawRoundedRectangle(null, p, renderBounds, av.CornerRadius.TopLeft, av.CornerRadius.TopLeft);
                }
                else
                {
                    StreamGeometry geometry = new StreamGeometry();
                    using (StreamGeometryContext sgc = geometry.Open())
                    {
                        DrawingHelpers.CreateCornerRadiusGeometry(sgc, renderBounds,
                            new CornerRadiusDescriptor(av.CornerRadius, av.BorderThickness, true));
                    }
                    dc.DrawGeometry(null, p, geometry);
                }

                // Zones are cleared on every render, so a handle that is not drawn this time
                // cannot be grabbed. For example, after the appointment becomes locked, its old
                // handles stop responding.
                _TopResizeBounds = Rect.Empty;
                _BottomResizeBounds = Rect.Empty;
                _LeftResizeBounds = Rect.Empty;
                _RightResizeBounds = Rect.Empty;
                // Top and bottom handles are drawn only for timed appointments in the day/week
                // layout (parent view None or Week). Month and Timeline views get the left and
                // right handles further down, and all-day events never get vertical handles.
                if (IsEditable(av) && (!av.IsAllDayEvent && (_ParentView == eCalendarView.None || _ParentView == eCalendarView.Week)))
                {
                    // Handles are 5×5 squares. For a 100×40 element, the bottom handle gets X =
                    // Round(47.5) + .5 = 48.5 (Math.Round rounds halves to even) and Y = Round(36)
                    // + .5 = 36.5, so it straddles the bottom edge. The half unit keeps 1-unit pen
                    // lines on pixel centres.
                    Size offsetSize = new Size(5, 5);
                    Rect offsetBounds = new Rect(offsetSize);
                    offsetBounds.X = Math.Round(renderBounds.X + ((renderBounds.Width - offsetBounds.Width) / 2)) + .5;
                    offsetBounds.Y = Math.Round(renderBounds.Bottom - (offsetBounds.Height - 1)) + .5;
                    p = SelectionBoxPen;
                    if (p == null)
                        p = new Pen(Brushes.Black, 1);
                    Brush b = SelectionBoxBackground;
                    if (b == null)
                        b = Brushes.White;
                    dc.DrawRectangle(b, p, offsetBounds);
                    // The hot zone is the drawn box grown by 2 units up and down. In the example
                    // it runs from Y 34.5 to 43.5; only this Y range is used when hit-testing.
                    _BottomResizeBounds = offsetBounds;
                    _BottomResizeBounds.Inflate(0, 2);

                    // The top handle reuses the same X and sits at Y = -1.5, straddling the top
                    // edge; its zone spans Y -3.5 to 5.5.
                    offsetBounds.Y = renderBounds.Y - 1 - .5;
                    dc.DrawRectangle(b, p, offsetBounds);
                    _TopResizeBounds = offsetBounds;
                    _TopResizeBounds.Inflate(0, 2);
                }

                if (IsEditable(av))
                {
                    // In month views the handles sit on the vertical centre of the left and right
                    // edges. For a 100×40 element: Y = Round(17.5) + .5 = 18.5, right X =
                    // Round(97) + .5 = 97.5, left X = -2.5. Each zone is widened by 2 units on
                    // both sides and is tested on X only.
                    if (_ParentView == eCalendarView.Month)
                    {
                        Size offsetSize = new Size(5, 5);
                        Rect offsetBounds = new Rect(offsetSize);
                        offsetBounds.Y = Math.Round(renderBounds.Y + ((renderBounds.Height - offsetBounds.Height) / 2)) + .5;
                        offsetBounds.X = Math.Round(renderBounds.Right - (offsetBounds.Width - 2)) + .5;
                        p = SelectionBoxPen;
                        if (p == null)
                            p = new Pen(Brushes.Black, 1);
                        Brush b = SelectionBoxBackground;
                        if (b == null)
                            b = Brushes.White;
                        // A handle and its zone exist only for an end that lies inside the view,
                        // so an end cut off by the view boundary offers nothing to grab.
                        if (av.EndTimeInView)
                        {
                            dc.DrawRectangle(b, p, offsetBounds);
                            _RightResizeBounds = offsetBounds;
                            _RightResizeBounds.Inflate(2, 0);
                        }
                        else
                            _RightResizeBounds = Rect.Empty;

                        offsetBounds.X = renderBounds.X - 2 - .5;
                        if (av.StartTimeInView)
                        {
                            dc.DrawRectangle(b, p, offsetBounds);
                            _LeftResizeBounds = offsetBounds;
                            _LeftResizeBounds.Inflate(2, 0);
                        }
                        else
                            _LeftResizeBounds = Rect.Empty;
                    }
                    else if (_ParentView == eCalendarView.Timeline)
                    {
                        // Timeline views place their handles exactly as the month branch above
                        // does.
                        Size offsetSize = new Size(5, 5);
                        Rect offsetBounds = new Rect(offsetSize);
                        offsetBounds.Y = Math.Round(renderBounds.Y + ((renderBounds.Height - offsetBounds.Height)/2))+.5;
                        offsetBounds.X = Math.Round(renderBounds.Right - (offsetBounds.Width - 2))+.5;
                        p = SelectionBoxPen;
                        if (p == null)
                            p = new Pen(Brushes.Black, 1);
                        Brush b = SelectionBoxBackground;
                        if (b == null)
                            b = Brushes.White;
                        if (av.EndTimeInView)
                        {
                            dc.DrawRectangle(b, p, offsetBounds);
                            _RightResizeBounds = offsetBounds;
                            _RightResizeBounds.Inflate(2, 0);
                        }
                        else
                            _RightResizeBounds = Rect.Empty;

                        offsetBounds.X = renderBounds.X - 2 - .5;
                        if (av.StartTimeInView)
                        {
                            dc.DrawRectangle(b, p, offsetBounds);
                            _LeftResizeBounds = offsetBounds;
                            _LeftResizeBounds.Inflate(2, 0);
                        }
                        else
                            _LeftResizeBounds = Rect.Empty;
                    }
                }
            }
            else
            {
                // With no AppointmentView adorned, a rounded outline of radius 6 is drawn. The
                // Transparent fill, unlike a null brush, makes the whole area hit-testable.
                dc.DrawRoundedRectangle(Brushes.Transparent, p, renderBounds, 6, 6);
            }
            
            base.OnRender(dc);
        }

        /// <summary>
        /// While the left button is held, the resize or move cursor stays after the pointer leaves,
        /// since a captured drag continues outside the element. Otherwise the cursor and the hover
        /// edge are reset.
        /// </summary>
        protected override void OnMouseLeave(MouseEventArgs e)
        {
            if (e.LeftButton!=MouseButtonState.Pressed)
                RestoreCursor();
            base.OnMouseLeave(e);
        }

        /// <summary>
        /// Puts back the cursor saved by the first SetCursor call. Because it also resets
        /// _MouseOverResize to None, the edge chosen on hover is forgotten until OnMouseMove picks
        /// it again.
        /// </summary>
        private void RestoreCursor()
        {
            if (_CursorSet)
                Cursor = _OldCursor;
            _OldCursor = null;
            _CursorSet = false;
            _MouseOverResize = eMouseOverResize.None;
        }

        private void UpdateReminders(DateTime oldStartTime)
        {
            
        }

        /// <summary>
        /// Aborts the current drag. _AppointmentChanged is cleared first, so that when
        /// ReleaseMouseCapture triggers OnLostMouseCapture, no AppointmentChanged is raised for
        /// values that were just rolled back.
        /// </summary>
        internal void StopDragDropOperation()
        {
            _AppointmentChanged = false;
            RestoreOriginalAppointmentValues();
            ReleaseMouseCapture();
        }
        /// <summary>
        /// Rolls start, end and owner back to the snapshot taken in HandleMouseLeftButtonDown. It
        /// writes only the values that differ, so unchanged properties receive no assignment.
        /// </summary>
        private void RestoreOriginalAppointmentValues()
        {
            AppointmentView av = AdornedElement as AppointmentView;
            if (av != null)
            {
                Model.Appointment appointment = av.Appointment;
                if (appointment.StartTime != _OriginalAppointmentStartTime)
                    appointment.StartTime = _OriginalAppointmentStartTime;
                if (appointment.EndTime != _OriginalAppointmentEndTime)
                    appointment.EndTime = _OriginalAppointmentEndTime;
                if (appointment.OwnerKey != _OriginalOwner)
                    appointment.OwnerKey = _OriginalOwner;
            }
        }

        /// <summary>
        /// _FirstMouseMove makes the first move after a press only record the grab point. _IsMoving
        /// marks a move of the whole appointment, as opposed to an edge resize.
        /// </summary>
        private bool _FirstMouseMove;
        private bool _IsMoving;
        /// <summary>
        /// Grab offset inside the appointment: set from the press, then replaced on the first move.
        /// Move logic subtracts it so that dates come from the appointment's leading edge rather
        /// than from the pointer.
        /// </summary>
        private Point _MouseDownPoint;
        private eMouseOverResize _MouseOverResize = eMouseOverResize.None;
        /// <summary>
        /// True from the press until the timeline move leaves its 2-unit dead zone, so small
        /// jitters right after a click do not move the appointment.
        /// </summary>
        private bool _MouseChangeOperationStart;

        /// <summary>
        /// Start time at the moment move mode began, restored by Escape; MinValue means none was
        /// recorded.
        /// </summary>
        private DateTime _InitialMoveStartTime = DateTime.MinValue;
        /// <summary>
        /// _IsDragging is true while this adorner holds capture for an operation.
        /// _AppointmentChanged records that at least one step was applied, so OnLostMouseCapture
        /// knows whether to raise AppointmentChanged.
        /// </summary>
        private bool _IsDragging = false;
        private bool _AppointmentChanged = false;
        private eCalendarView _ParentView = eCalendarView.None;
        /// <summary>
        /// Snapshot of start, end and owner taken at the press. It is used to roll back on
        /// StopAction or on a cancelled AppointmentChanged; OriginalOwner exposes the owner part.
        /// </summary>
        private DateTime _OriginalAppointmentStartTime=DateTime.MinValue;
        private DateTime _OriginalAppointmentEndTime = DateTime.MinValue;
        private string _OriginalOwner = "";
        /// <summary>
        /// Set when a move steps the appointment to another day. If capture is then lost while the
        /// left button is still down, OnLostMouseCapture restarts the drag instead of ending it.
        /// </summary>
        private bool _RestartAppointmentDrag = false;

        /// <summary>
        /// Does one of two jobs. With the left button down and a drag active, it computes one step
        /// of the chosen resize or move and applies it through the AppointmentChanging protocol.
        /// Otherwise it hit-tests the pointer against the handle zones to choose the resize edge
        /// and cursor. Non-editable appointments are ignored.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            AppointmentView av = AdornedElement as AppointmentView;
            bool exittest = false;
            if (av != null && IsEditable(av))
            {
                Point point = e.GetPosition(this);
                // The first move after a press only re-bases the grab point in adorner coordinates
                // and returns, so nothing changes before the pointer has actually travelled.
                if (_FirstMouseMove)
                {
                    _FirstMouseMove = false;
                    _MouseDownPoint = point;
                    base.OnMouseMove(e);
                    return;
                }

                // Detect resize
                // Note: we need if/else on Dragging / Resize for left/right group for multiple users days view
                // since that view can have both left and right buttons enabled.
                if (e.LeftButton == MouseButtonState.Pressed && _IsDragging)
                {
                    // Both times must be set; an appointment with a missing start or end is
                    // neither resized nor moved.
                    if (av.StartTime != null && av.EndTime != null)
                    {
                        // lineHeight is half of ScheduleSettings.TimeSlotSliceHeight and acts as
                        // hysteresis: the pointer must go that far past a threshold before a step
                        // is taken. For a slice height of 20 it is 10 units.
                        double lineHeight = GetHalfHourHeight() / 2;
                        // Top edge: a pointer lineHeight or more above the top steps the start by
                        // one TimeSlotDuration period with the direction flag false. A pointer
                        // more than lineHeight down inside the element steps it with the flag
                        // true. Each mouse move applies at most one step.
                        if (_MouseOverResize == eMouseOverResize.Top)
                        {
                            if (point.Y <= (-lineHeight))
                            {
                                DateTime newStart = DateHelper.GetNextPeriod(av.StartTime.Value, av.TimeSlotDuration, false);
                                // The new start must stay on the end's day and before the end, so
                                // a resize neither crosses a day boundary nor leaves a zero or
                                // negative length.
                                if (DateTimeHelper.IsSameDay(newStart, av.EndTime.Value) && newStart < av.EndTime.Value)
                                {
                                    // Every change in this method follows one protocol. Listeners
                                    // receive AppointmentChanging with the proposed start and end.
                                    // StopAction aborts the whole drag and rolls back, while
                                    // Cancel skips only this step. Otherwise the change is applied
                                    // and _AppointmentChanged is set, so AppointmentChanged fires
                                    // when capture ends.
                                    AppointmentChangingRoutedEventArgs args = new AppointmentChangingRoutedEventArgs(AppointmentView.AppointmentChangingEvent, eAppointmentChangeType.AppointmentResized, newStart, av.EndTime.Value);
                                    av.InvokeAppointmentChanging(args);
                                    if (args.StopAction)
                                    {
                                        StopDragDropOperation();
                                        return;
                                    }
                                    if (!args.Cancel)
                                    {
                                        DateTime oldStartTime = av.StartTime.Value;
                                        av.StartTime = newStart;
                                        UpdateReminders(oldStartTime);
                                        _AppointmentChanged = true;
                                    }
                                }
                            }
                            else if (point.Y > lineHeight)
                            {
                                DateTime newStart = DateHelper.GetNextPeriod(av.StartTime.Value, av.TimeSlotDuration, true);
                                if (DateTimeHelper.IsSameDay(newStart, av.EndTime.Value) && newStart < av.EndTime.Value)
                                {
                                    AppointmentChangingRoutedEventArgs args = new AppointmentChangingRoutedEventArgs(AppointmentView.AppointmentChangingEvent, eAppointmentChangeType.AppointmentResized, newStart, av.EndTime.Value);
                                    av.InvokeAppointmentChanging(args);
                                    if (args.StopAction)
                                    {
                                        StopDragDropOperation();
                                        return;
                                    }
                                    if (!args.Cancel)
                                    {
                                        DateTime oldStartTime = av.StartTime.Value;
                                        av.StartTime = newStart;
                                        UpdateReminders(oldStartTime);
                                        _AppointmentChanged = true;
                                    }
                                }
                            }
                        }
                        else if (_MouseOverResize == eMouseOverResize.Bottom)
                        {
                            // Bottom edge: thresholds are measured from the element height. A
                            // pointer at or above Height minus lineHeight steps the end with flag
                            // false; one more than lineHeight below the bottom steps it with flag
                            // true. For a height of 40 and lineHeight 10, Y ≤ 30 or Y > 50
                            // triggers a step, and anything in between changes nothing.
                            if (point.Y <= RenderSize.Height - lineHeight)
                            {
                                DateTime newEnd = DateHelper.GetNextPeriod(av.EndTime.Value, av.TimeSlotDuration, false);
                                // The new end must fall on the start's day and after the start.
                                if (DateTimeHelper.IsSameDay(newEnd, av.StartTime.Value) && newEnd > av.StartTime.Value)
                                {
                                    AppointmentChangingRoutedEventArgs args = new AppointmentChangingRoutedEventArgs(AppointmentView.AppointmentChangingEvent, eAppointmentChangeType.AppointmentResized, av.StartTime.Value, newEnd);
                                    av.InvokeAppointmentChanging(args);
                                    if (args.StopAction)
                                    {
                                        StopDragDropOperation();
                                        return;
                                    }
                                    if (!args.Cancel)
                                    {
                                        av.EndTime = newEnd;
                                        _AppointmentChanged = true;
                                    }
                                }
                            }
                            else if (point.Y > RenderSize.Height + lineHeight)
                            {
                                DateTime newEnd = DateHelper.GetNextPeriod(av.EndTime.Value, av.TimeSlotDuration, true);
                                if (DateTimeHelper.IsSameDay(newEnd, av.StartTime.Value) && newEnd > av.StartTime.Value)
                                {
                                    AppointmentChangingRoutedEventArgs args = new AppointmentChangingRoutedEventArgs(AppointmentView.AppointmentChangingEvent, eAppointmentChangeType.AppointmentResized, av.StartTime.Value, newEnd);
                                    av.InvokeAppointmentChanging(args);
                                    if (args.StopAction)
                                    {
                                        StopDragDropOperation();
                                        return;
                                    }
                                    if (!args.Cancel)
                                    {
                                        av.EndTime = newEnd;
                                        _AppointmentChanged = true;
                                    }
                                }
                            }
                        }
                        else if (_MouseOverResize == eMouseOverResize.Left)
                        {
                            // In a timeline, the new start is the time that
                            // TimelinePanel.GetTimeAt reports under the pointer. One
                            // PeriodDurationMinutes is added when Alt is not held.
                            if (_ParentView == eCalendarView.Timeline)
                            {
                                TimelinePanel t = GetTimelinePanel();
                                if (t != null)
                                {
                                    Point margin = e.GetPosition(t);
                                    DateTime? resizeTime = t.GetTimeAt(margin);
                                    if(resizeTime!=null)
                                    {
                                        // Holding Alt maps the pointer's X linearly onto the
                                        // visible range instead: minutes = Round(X / ActualWidth ×
                                        // span in minutes). With X 150, width 600 and a
                                        // 1440-minute span, the result is ViewStartDate plus 360
                                        // minutes.
                                        if (Keyboard.IsKeyDown(Key.LeftAlt) || Keyboard.IsKeyDown(Key.RightAlt))
                                            resizeTime = t.ViewStartDate.AddMinutes(Math.Round(margin.X/t.ActualWidth*t.ActualViewEndDate.Subtract(t.ViewStartDate).TotalMinutes));
                                        else
                                            resizeTime = resizeTime.Value.AddMinutes(t.PeriodDurationMinutes);
                                        // The new start must stay before the end.
                                        if(resizeTime.Value < av.EndTime)
                                        {
                                            AppointmentChangingRoutedEventArgs args = new AppointmentChangingRoutedEventArgs(AppointmentView.AppointmentChangingEvent, eAppointmentChangeType.AppointmentResized, resizeTime.Value, av.EndTime.Value);
                                            av.InvokeAppointmentChanging(args);
                                            if (args.StopAction)
                                            {
                                                StopDragDropOperation();
                                                return;
                                            }
                                            if (!args.Cancel)
                                            {
                                                DateTime oldStartTime = av.StartTime.Value;
                                                av.StartTime = resizeTime.Value;
                                                UpdateReminders(oldStartTime);
                                                _AppointmentChanged = true;
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Month views resize by whole days. The date under the pointer is
                                // read from the week row that directly hosts the appointment view,
                                // and the start keeps its time of day.
                                MonthWeekPart w = GetMonthWeekPart();
                                if (w != null)
                                {
                                    DateTime? resizeTime = w.GetDateAt(e.GetPosition(w));
                                    if (resizeTime != null)
                                    {
                                        DateTime appEndTime = av.EndTime.Value;
                                        // An end exactly at the beginning of a day belongs to the
                                        // previous day, so one second is taken off before days are
                                        // compared. For example, an end of Tue 00:00 is treated as
                                        // Mon 23:59:59.
                                        if(DateTimeHelper.IsBeginningOfDay(appEndTime))
                                            appEndTime = appEndTime.AddSeconds(-1);
                                        // We can only do this when there is at least a day duration
                                        bool hasDayDuration = !((DateTimeHelper.IsSameDay(resizeTime.Value, av.StartTime.Value) || DateTimeHelper.IsSameDay(resizeTime.Value, appEndTime)) &&
                                                                appEndTime.TimeOfDay <= av.StartTime.Value.TimeOfDay);
                                        // A step is refused when the target date is the start's or
                                        // the end's day and the end's time of day is not after the
                                        // start's. Example: start Mon 10:00 and end Tue 09:00;
                                        // hovering over Mon or Tue gives 09:00 ≤ 10:00, so nothing
                                        // changes.
                                        if (hasDayDuration)
                                        {
                                            // The offset is the number of whole days between the
                                            // start's date and the target, rounded up and signed
                                            // by direction. Start Mon 10:00 with target Wed 00:00
                                            // gives |Mon − Wed| = 2; the start is earlier, so the
                                            // offset is +2 and the new start is Wed 10:00. A
                                            // target on the Saturday before gives −2.
                                            int newDay = (int) Math.Ceiling(Math.Abs(av.StartTime.Value.Date.Subtract(resizeTime.Value).TotalDays));
                                            if (av.StartTime.Value > resizeTime)
                                                newDay*=-1;
                                            DateTime newStart = av.StartTime.Value.AddDays(newDay);
                                            // The shifted start must remain before the end.
                                            if (newStart < av.EndTime.Value)
                                            {
                                                AppointmentChangingRoutedEventArgs args = new AppointmentChangingRoutedEventArgs(AppointmentView.AppointmentChangingEvent, eAppointmentChangeType.AppointmentResized, newStart, av.EndTime.Value);
                                                av.InvokeAppointmentChanging(args);
                                                if (args.StopAction)
                                                {
                                                    StopDragDropOperation();
                                                    return;
                                                }
                                                if (!args.Cancel)
                                                {
                                                    DateTime oldStartTime = av.StartTime.Value;
                                                    av.StartTime = newStart;
                                                    UpdateReminders(oldStartTime);
                                                    _AppointmentChanged = true;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else if (_MouseOverResize == eMouseOverResize.Right)
                        {
                            // In a timeline, the new end is the time under the pointer as
                            // returned, with no period added, or the Alt-based linear time. It
                            // must be after the start.
                            if (_ParentView == eCalendarView.Timeline)
                            {
                                TimelinePanel t = GetTimelinePanel();
                                if (t != null)
                                {
                                    Point margin = e.GetPosition(t);
                                    DateTime? resizeTime = t.GetTimeAt(margin);
                                    if (resizeTime != null)
                                    {
                                        if (Keyboard.IsKeyDown(Key.LeftAlt) || Keyboard.IsKeyDown(Key.RightAlt))
                                            resizeTime = t.ViewStartDate.AddMinutes(Math.Round(margin.X/t.ActualWidth*t.ActualViewEndDate.Subtract(t.ViewStartDate).TotalMinutes));
                                        if (resizeTime.Value > av.StartTime)
                                        {
                                            AppointmentChangingRoutedEventArgs args = new AppointmentChangingRoutedEventArgs(AppointmentView.AppointmentChangingEvent, eAppointmentChangeType.AppointmentResized, av.StartTime.Value, resizeTime.Value);
                                            av.InvokeAppointmentChanging(args);
                                            if (args.StopAction)
                                            {
                                                StopDragDropOperation();
                                                return;
                                            }
                                            if (!args.Cancel)
                                            {
                                                av.EndTime = resizeTime.Value;
                                                _AppointmentChanged = true;
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                MonthWeekPart w = GetMonthWeekPart();
                                if (w != null)
                                {
                                    DateTime? resizeTime = w.GetDateAt(e.GetPosition(w));
                                    if (resizeTime != null)
                                    {
                                        DateTime appEndTime = av.EndTime.Value;
                                        if (DateTimeHelper.IsBeginningOfDay(appEndTime))
                                            appEndTime = appEndTime.AddSeconds(-1);
                                        // We can only do this when there is at least a day duration
                                        bool hasDayDuration = !((DateTimeHelper.IsSameDay(resizeTime.Value, av.StartTime.Value) || DateTimeHelper.IsSameDay(resizeTime.Value, appEndTime)) &&
                                                                appEndTime.TimeOfDay <= av.StartTime.Value.TimeOfDay);
                                        if (hasDayDuration)
                                        {
                                            // Here the offset is counted from the adjusted end
                                            // date. With end Tue 00:00 (treated as Mon 23:59:59)
                                            // and target Thu 00:00, |Mon − Thu| = 3 and the sign
                                            // is positive. The real end becomes Fri 00:00, so the
                                            // appointment covers through Thursday.
                                            int newDay = (int)Math.Ceiling(Math.Abs(appEndTime.Date.Subtract(resizeTime.Value).TotalDays));
                                            if (appEndTime > resizeTime)
                                                newDay *= -1;
                                            DateTime newEnd = av.EndTime.Value.AddDays(newDay);
                                            // The shifted end must remain after the start.
                                            if (newEnd > av.StartTime.Value)
                                            {
                                                AppointmentChangingRoutedEventArgs args = new AppointmentChangingRoutedEventArgs(AppointmentView.AppointmentChangingEvent, eAppointmentChangeType.AppointmentResized, av.StartTime.Value, newEnd);
                                                av.InvokeAppointmentChanging(args);
                                                if (args.StopAction)
                                                {
                                                    StopDragDropOperation();
                                                    return;
                                                }
                                                if (!args.Cancel)
                                                {
                                                    av.EndTime = newEnd;
                                                    _AppointmentChanged = true;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else if (_IsMoving)
                        {
                            // Moves work differently per layout. Month views step by date across
                            // week rows, and timeline views follow the time under the pointer.
                            // Day/week views step by whole days horizontally and by time slots
                            // vertically. Leaving the view's bounds instead tries an owner change
                            // in a multi-user layout.
                            if (_ParentView == eCalendarView.Month)
                            {
                                MonthCalendarView mView = GetMonthCalendarView();
                                if (mView != null)
                                {
                                    // Check if we are still within the view bounds
                                    bool insideView = new Rect(mView.RenderSize).Contains(e.GetPosition(mView));

                                    // Inside means anywhere within the month view's own render
                                    // size, measured in that view's coordinates.
                                    if (insideView)
                                    {
                                        // Each week row is asked for the date under the pointer.
                                        // The first row whose date differs from the appointment's
                                        // day applies the move, and the loop stops there.
                                        foreach (MonthWeekPart w in mView.WeekParts)
                                        {
                                            Point margin = e.GetPosition(w);
                                            // All-day and multi-day events shift the probe left by
                                            // the grab offset. The date then comes from where the
                                            // appointment's left edge would land, not from the
                                            // pointer.
                                            if (av.IsAllDayOrMultiDayEvent)
                                                margin.Offset(-_MouseDownPoint.X, 0);
                                            DateTime? resizeTime = w.GetDateAt(margin);
                                            if (resizeTime != null)
                                            {
                                                DateTime apptDay = av.StartTime.Value.Date;
                                                // If the appointment began before this week row but
                                                // is shown in it, its day is taken as the row's
                                                // first day, so a continuation segment is not
                                                // mistaken for an already moved appointment.
                                                if (apptDay < w.FirstDayOfWeek && w.Children.Contains(av))
                                                    apptDay = w.FirstDayOfWeek;
                                                if (!DateTimeHelper.IsExactSameDay(resizeTime.Value, apptDay))
                                                {
                                                    // Only the date changes: the new start keeps the old
                                                    // hour and minute with seconds dropped, and the end
                                                    // keeps the original duration.
                                                    DateTime newResizeTime = new DateTime(resizeTime.Value.Year, resizeTime.Value.Month, resizeTime.Value.Day, av.StartTime.Value.Hour, av.StartTime.Value.Minute, 0);
                                                    AppointmentChangingRoutedEventArgs args = new AppointmentChangingRoutedEventArgs(AppointmentView.AppointmentChangingEvent, eAppointmentChangeType.AppointmentMoved, newResizeTime, newResizeTime.Add(av.EndTime.Value.Subtract(av.StartTime.Value)));
                                                    av.InvokeAppointmentChanging(args);
                                                    if (args.StopAction)
                                                    {
                                                        StopDragDropOperation();
                                                        return;
                                                    }
                                                    if (!args.Cancel)
                                                    {
                                                        // Set before MoveTo, so a capture loss that happens
                                                        // while the button is still down restarts the drag
                                                        // rather than finishing it.
                                                        _RestartAppointmentDrag = true;
                                                        av.Appointment.MoveTo(newResizeTime);
                                                        _AppointmentChanged = true;
                                                    }
                                                    // Only one week row may act per mouse move.
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                    else if (!string.IsNullOrEmpty(mView.DisplayedOwnerKey))
                                    {
                                        // We have a multi-user based month view
                                        CalendarView calendarView = GetCalendarView();
                                        // Outside the view, a month view that shows one owner lets
                                        // the appointment be dropped onto another owner's
                                        // appointments panel when EnableMultiUserDragDrop is on.
                                        // The dates stay the same and only OwnerKey changes.
                                        if (calendarView != null && calendarView.EnableMultiUserDragDrop)
                                        {
                                            Point margin = e.GetPosition(calendarView);
                                            CalendarHitTestResult result = calendarView.HitTest(margin);
                                            if (result.Part == eCalendarPart.AppointmentsPanel && result.OwnerKey != mView.DisplayedOwnerKey)
                                            {
                                                AppointmentChangingRoutedEventArgs args = new AppointmentChangingRoutedEventArgs(AppointmentView.AppointmentChangingEvent, eAppointmentChangeType.OwnerChanging, av.StartTime.Value, av.EndTime.Value);
                                                av.InvokeAppointmentChanging(args);
                                                if (args.StopAction)
                                                {
                                                    StopDragDropOperation();
                                                    return;
                                                }
                                                if (!args.Cancel)
                                                {
                                                    // OwnerChanged is raised immediately rather than at
                                                    // capture loss, and the view's adorner is refreshed.
                                                    // exittest then marks that no further move handling
                                                    // should follow.
                                                    av.Appointment.OwnerKey = result.OwnerKey;
                                                    av.RefreshSelectionAdorner();
                                                    _AppointmentChanged = true;
                                                    av.InvokeAppointmentChanged(eAppointmentChangeType.OwnerChanged);
                                                }
                                                exittest = true; // we need to exit all behavior to ovoid moving inside the new view
                                            }
                                        }
                                    }
                                }
                            }
                            else if (_ParentView == eCalendarView.Timeline)
                            {
                                TimelinePanel tl = GetTimelinePanel();
                                if (tl != null)
                                {
                                    // Check if we are still within the view bounds
                                    TimelineCalendarView calendarView = GetTimelineCalendarView();
                                    if (calendarView != null)
                                    {
                                        bool insideView = new Rect(calendarView.RenderSize).Contains(e.GetPosition(calendarView));

                                        if (insideView)
                                        {
                                            Point elementPoint = e.GetPosition(AdornedElement);
                                            // Dead zone: while the pointer stays within 2 units of
                                            // the grab point on both axes, the move returns early.
                                            // Once the pointer leaves it, the flag is cleared and
                                            // every later move counts.
                                            if (_MouseChangeOperationStart && Math.Abs(elementPoint.X - _MouseDownPoint.X) < 2 && Math.Abs(elementPoint.Y - _MouseDownPoint.Y) < 2)
                                                return;
                                            _MouseChangeOperationStart = false;
                                            Point margin = e.GetPosition(tl);
                                            // The probe is shifted left by the grab offset, less
                                            // one unit, so the time is read under the
                                            // appointment's leading edge. Seconds are dropped from
                                            // the result below.
                                            margin.Offset(-_MouseDownPoint.X + 1, 0);
                                            DateTime? resizeTime = tl.GetTimeAt(margin);
                                            if (resizeTime != null)
                                            {
                                                // Alt again maps X linearly across the visible
                                                // range, bypassing the time that GetTimeAt returns.
                                                if (Keyboard.IsKeyDown(Key.LeftAlt) || Keyboard.IsKeyDown(Key.RightAlt))
                                                    resizeTime = tl.ViewStartDate.AddMinutes(Math.Round(margin.X / tl.ActualWidth * tl.ActualViewEndDate.Subtract(tl.ViewStartDate).TotalMinutes));
                                                DateTime newResizeTime = new DateTime(resizeTime.Value.Year, resizeTime.Value.Month, resizeTime.Value.Day, resizeTime.Value.Hour, resizeTime.Value.Minute, 0);

                                                AppointmentChangingRoutedEventArgs args = new AppointmentChangingRoutedEventArgs(AppointmentView.AppointmentChangingEvent, eAppointmentChangeType.AppointmentMoved, newResizeTime, newResizeTime.Add(av.EndTime.Value.Subtract(av.StartTime.Value)));
                                                av.InvokeAppointmentChanging(args);
                                                if (args.StopAction)
                                                {
                                                    StopDragDropOperation();
                                                    return;
                                                }
                                                if (!args.Cancel)
                                                {
                                                    av.Appointment.MoveTo(newResizeTime);
                                                    _AppointmentChanged = true;
                                                }
                                            }
                                        }
                                        else if (!string.IsNullOrEmpty(calendarView.DisplayedOwnerKey))
                                        {
                                            // We have a multi-user based timeline view
                                            CalendarView view = GetCalendarView();
                                            // Same owner-change rule as in the month view,
                                            // compared against the timeline view's
                                            // DisplayedOwnerKey.
                                            if (view != null && view.EnableMultiUserDragDrop)
                                            {
                                                Point margin = e.GetPosition(view);
                                                CalendarHitTestResult result = view.HitTest(margin);
                                                if (result.Part == eCalendarPart.AppointmentsPanel && result.OwnerKey != calendarView.DisplayedOwnerKey)
                                                {
                                                    AppointmentChangingRoutedEventArgs args = new AppointmentChangingRoutedEventArgs(AppointmentView.AppointmentChangingEvent, eAppointmentChangeType.OwnerChanging, av.StartTime.Value, av.EndTime.Value);
                                                    av.InvokeAppointmentChanging(args);
                                                    if (args.StopAction)
                                                    {
                                                        StopDragDropOperation();
                                                        return;
                                                    }
                                                    if (!args.Cancel)
                                                    {
                                                        av.Appointment.OwnerKey = result.OwnerKey;
                                                        av.RefreshSelectionAdorner();
                                                        _AppointmentChanged = true;
                                                        av.InvokeAppointmentChanged(eAppointmentChangeType.OwnerChanged);
                                                    }
                                                    exittest = true; // we need to exit all behavior to ovoid moving inside the new view
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                WeekCalendarView calendarView = GetWeekCalendarView();
                                // insideView is false when no WeekCalendarView ancestor exists. In
                                // that case the owner-change branch is skipped as well, because it
                                // requires the view.
                                bool insideView = calendarView != null && new Rect(calendarView.RenderSize).Contains(e.GetPosition(calendarView));
                                if (insideView)
                                {
                                    if (_ParentView == eCalendarView.Week)
                                    {
                                        // Let's check if we have reached end or beginning of day
                                        HourViewPanel hvp = av.Parent as HourViewPanel;
                                        if (hvp != null)
                                        {
                                            // The adorner point is converted through screen
                                            // coordinates into the HourViewPanel's space. X below
                                            // 0 or above ActualWidth means the pointer has left
                                            // the panel that holds the appointment.
                                            Point screenPoint = hvp.PointFromScreen(PointToScreen(point));
                                            // Moving left shifts the appointment one day earlier,
                                            // but only while its date is after the view's
                                            // StartDate. Moving right shifts it one day later,
                                            // only while its end date is before EndDate. Either
                                            // way the duration is kept and the method returns,
                                            // skipping the vertical step.
                                            if (screenPoint.X < 0 && av.StartTime.Value.Date > calendarView.StartDate)
                                            {
                                                DateTime newAppStartTime = av.StartTime.Value.AddDays(-1);
                                                AppointmentChangingRoutedEventArgs args = new AppointmentChangingRoutedEventArgs(AppointmentView.AppointmentChangingEvent, eAppointmentChangeType.AppointmentMoved,
                                                                                    newAppStartTime, newAppStartTime.Add(av.EndTime.Value.Subtract(av.StartTime.Value)));
                                                av.InvokeAppointmentChanging(args);
                                                if (args.StopAction)
                                                {
                                                    StopDragDropOperation();
                                                    return;
                                                }
                                                if (!args.Cancel)
                                                {
                                                    _RestartAppointmentDrag = true;
                                                    av.Appointment.MoveTo(newAppStartTime);
                                                    _AppointmentChanged = true;
                                                }
                                                return;
                                            }
                                            else if (screenPoint.X > hvp.ActualWidth && av.EndTime.Value.Date < calendarView.EndDate)
                                            {
                                                DateTime newAppStartTime = av.StartTime.Value.AddDays(1);
                                                AppointmentChangingRoutedEventArgs args = new AppointmentChangingRoutedEventArgs(AppointmentView.AppointmentChangingEvent, eAppointmentChangeType.AppointmentMoved,
                                                                                    newAppStartTime, newAppStartTime.Add(av.EndTime.Value.Subtract(av.StartTime.Value)));
                                                av.InvokeAppointmentChanging(args);
                                                if (args.StopAction)
                                                {
                                                    StopDragDropOperation();
                                                    return;
                                                }
                                                if (!args.Cancel)
                                                {
                                                    _RestartAppointmentDrag = true;
                                                    av.Appointment.MoveTo(newAppStartTime);
                                                    _AppointmentChanged = true;
                                                }
                                                return;
                                            }
                                        }
                                    }
                                }
                                else if (calendarView != null && !string.IsNullOrEmpty(calendarView.DisplayedOwnerKey))
                                {
                                    // We have a multi-user based week view
                                    CalendarView view = GetCalendarView();
                                    if (view != null && view.EnableMultiUserDragDrop)
                                    {
                                        Point margin = e.GetPosition(view);
                                        CalendarHitTestResult result = view.HitTest(margin);
                                        // Same owner-change rule, compared against the week view's
                                        // DisplayedOwnerKey.
                                        if (result.Part == eCalendarPart.AppointmentsPanel && result.OwnerKey != calendarView.DisplayedOwnerKey)
                                        {
                                            AppointmentChangingRoutedEventArgs args = new AppointmentChangingRoutedEventArgs(AppointmentView.AppointmentChangingEvent, eAppointmentChangeType.OwnerChanging, av.StartTime.Value, av.EndTime.Value);
                                            av.InvokeAppointmentChanging(args);
                                            if (args.StopAction)
                                            {
                                                StopDragDropOperation();
                                                return;
                                            }
                                            if (!args.Cancel)
                                            {
                                                av.Appointment.OwnerKey = result.OwnerKey;
                                                av.RefreshSelectionAdorner();
                                                _AppointmentChanged = true;
                                                av.InvokeAppointmentChanged(eAppointmentChangeType.OwnerChanged);
                                            }
                                            exittest = true; // we need to exit all behavior to ovoid moving inside the new view
                                        }
                                    }
                                }
                                
                                // exittest is set only by an owner change in this branch.
                                // Otherwise the vertical move runs, and it does so even when the
                                // pointer is outside the view.
                                if (!exittest)
                                {
                                    // An earlier step happens when the pointer is lineHeight or
                                    // more above the top, or has risen lineHeight or more above
                                    // the grab point; a later step mirrors this downward. The
                                    // start moves one period, the duration is kept, and both ends
                                    // must stay on one day. With lineHeight 10 and a grab at Y 15,
                                    // Y ≤ 5 steps earlier and Y ≥ 25 steps later.
                                    if (point.Y <= -lineHeight || (point.Y < _MouseDownPoint.Y && _MouseDownPoint.Y-point.Y >= lineHeight))
                                    {
                                        TimeSpan duration = av.EndTime.Value.Subtract(av.StartTime.Value);
                                        DateTime start = DateHelper.GetNextPeriod(av.StartTime.Value, av.TimeSlotDuration, false);
                                        DateTime end = start.Add(duration);
                                        if (DateTimeHelper.IsSameDay(start, end) && start < end)
                                        {
                                            AppointmentChangingRoutedEventArgs args = new AppointmentChangingRoutedEventArgs(AppointmentView.AppointmentChangingEvent, eAppointmentChangeType.AppointmentMoved, start, end);
                                            av.InvokeAppointmentChanging(args);
                                            if (args.StopAction)
                                            {
                                                StopDragDropOperation();
                                                return;
                                            }
                                            if (!args.Cancel)
                                            {
                                                av.Appointment.MoveTo(start);
                                                _AppointmentChanged = true;
                                            }
                                        }
                                    }
                                    else if ((point.Y - lineHeight >= RenderSize.Height || point.Y > _MouseDownPoint.Y && point.Y-_MouseDownPoint.Y >= lineHeight) )
                                    {
                                        TimeSpan duration = av.EndTime.Value.Subtract(av.StartTime.Value);
                                        DateTime start = DateHelper.GetNextPeriod(av.StartTime.Value, av.TimeSlotDuration, true);
                                        DateTime end = start.Add(duration);
                                        if (DateTimeHelper.IsSameDay(start, end) && start < end)
                                        {
                                            AppointmentChangingRoutedEventArgs args = new AppointmentChangingRoutedEventArgs(AppointmentView.AppointmentChangingEvent, eAppointmentChangeType.AppointmentMoved, start, end);
                                            av.InvokeAppointmentChanging(args);
                                            if (args.StopAction)
                                            {
                                                StopDragDropOperation();
                                                return;
                                            }
                                            if (!args.Cancel)
                                            {
                                                av.Appointment.MoveTo(start);
                                                _AppointmentChanged = true;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Hover: zones are tested in the order top, bottom, left, right, and the first
                    // match wins. Top and bottom zones are tested on Y only and left and right on
                    // X only, so each acts as a band across the whole adorner. Once a cursor is
                    // set, the edge is not re-chosen until RestoreCursor clears _CursorSet.
                    if (!_TopResizeBounds.IsEmpty && (point.Y >= _TopResizeBounds.Y && point.Y <= _TopResizeBounds.Bottom))
                    {
                        if (!_CursorSet)
                        {
                            SetCursor(Cursors.SizeNS);
                            _MouseOverResize = eMouseOverResize.Top;
                        }
                    }
                    else if (!_BottomResizeBounds.IsEmpty && point.Y >= _BottomResizeBounds.Y && point.Y <= _BottomResizeBounds.Bottom)
                    {
                        if (!_CursorSet)
                        {
                            SetCursor(Cursors.SizeNS);
                            _MouseOverResize = eMouseOverResize.Bottom;
                        }
                    }
                    else if (!_LeftResizeBounds.IsEmpty && point.X >= _LeftResizeBounds.X && point.X <= _LeftResizeBounds.Right)
                    {
                        if (!_CursorSet)
                        {
                            SetCursor(Cursors.SizeWE);
                            _MouseOverResize = eMouseOverResize.Left;
                        }
                    }
                    else if (!_RightResizeBounds.IsEmpty && point.X >= _RightResizeBounds.X && point.X <= _RightResizeBounds.Right)
                    {
                        if (!_CursorSet)
                        {
                            SetCursor(Cursors.SizeWE);
                            _MouseOverResize = eMouseOverResize.Right;
                        }
                    }
                    else
                        RestoreCursor();
                }
            }
            // Paths that return early, on StopAction, a week day change or the timeline dead zone,
            // skip this base call.
            base.OnMouseMove(e);
        }

        /// <summary>
        /// Finds the top-level CalendarView through the ParentView of the view kind this adorner
        /// belongs to; None is treated like Week. Returns null when the expected ancestor is
        /// missing.
        /// </summary>
        private CalendarView GetCalendarView()
        {
            if (_ParentView == eCalendarView.Week || _ParentView == eCalendarView.None)
            {
                WeekCalendarView v = GetWeekCalendarView();
                if (v != null)
                    return v.ParentView;
            }
            else if (_ParentView == eCalendarView.Month)
            {
                MonthCalendarView v = GetMonthCalendarView();
                if (v != null)
                    return v.ParentView;
            }
            else if (_ParentView == eCalendarView.Timeline)
            {
                TimelineCalendarView v = GetTimelineCalendarView();
                if (v != null)
                    return v.ParentView;
            }

            return null;
        }

        /// <summary>
        /// Walks up the visual ancestors, starting from the parent of the timeline panel's logical
        /// parent, until a TimelineCalendarView is found; returns null at the root.
        /// </summary>
        private TimelineCalendarView GetTimelineCalendarView()
        {
            TimelinePanel panel = GetTimelinePanel();
            if (panel != null)
            {
                DependencyObject parent = VisualTreeHelper.GetParent(panel.Parent);
                while (parent != null)
                {
                    if (parent is TimelineCalendarView)
                        return parent as TimelineCalendarView;
                    parent = VisualTreeHelper.GetParent(parent);
                }
            }
            return null;
        }
        /// <summary>
        /// Same walk for the day/week layout, starting from the parent of the appointment view's
        /// logical parent.
        /// </summary>
        private WeekCalendarView GetWeekCalendarView()
        {
            AppointmentView av = AdornedElement as AppointmentView;
            if (av == null)
                return null;
            DependencyObject parent = VisualTreeHelper.GetParent(av.Parent);
            while (parent != null)
            {
                if (parent is WeekCalendarView)
                    return parent as WeekCalendarView;
                parent = VisualTreeHelper.GetParent(parent);
            }
            return null;
        }

        /// <summary>
        /// Timeline operations need the appointment view to sit directly in a TimelinePanel.
        /// Otherwise this returns null and timeline moves and resizes do nothing.
        /// </summary>
        private TimelinePanel GetTimelinePanel()
        {
            AppointmentView av = AdornedElement as AppointmentView;
            if (av == null)
                return null;
            return av.Parent as TimelinePanel;
        }
        
        /// <summary>
        /// Month resizes need the appointment view to sit directly in a MonthWeekPart; otherwise
        /// null.
        /// </summary>
        private MonthWeekPart GetMonthWeekPart()
        {
            AppointmentView av = AdornedElement as AppointmentView;
            if (av == null)
                return null;
            return av.Parent as MonthWeekPart;
        }
        /// <summary>
        /// The month view is reached through the hosting week row, so this is null whenever
        /// GetMonthWeekPart would be.
        /// </summary>
        private MonthCalendarView GetMonthCalendarView()
        {
            AppointmentView av = AdornedElement as AppointmentView;
            if (av == null)
                return null;
            MonthWeekPart w = av.Parent as MonthWeekPart;
            if (w == null)
                return null;
            return w.MonthCalendarView;
        }

        /// <summary>
        /// _CursorSet records that _OldCursor holds the cursor to restore. Only the first SetCursor
        /// call in a sequence saves it.
        /// </summary>
        private bool _CursorSet;
        private Cursor _OldCursor;

        /// <summary>
        /// Entering move mode records the start time for Escape, flags the view as moving and shows
        /// the move cursor. Leaving clears the flag, restores the cursor and forgets the saved
        /// start.
        /// </summary>
        private void SetIsMoving(bool moving)
        {
            if (moving)
            {
                AppointmentView av = AdornedElement as AppointmentView;
                _IsMoving = true;
                if(av!=null)
                {
                    if(av.StartTime!=null)
                        _InitialMoveStartTime = av.StartTime.Value;
                    av.IsMoving = true;
                }
                SetCursor(Cursors.SizeAll);
            }
            else
            {
                AppointmentView av = AdornedElement as AppointmentView;
                if(av!=null)
                    av.IsMoving = false;
                RestoreCursor();
                _IsMoving = false;
                _InitialMoveStartTime = DateTime.MinValue;
            }
        }
        /// <summary>
        /// OnMouseMove halves this value to get its step thresholds.
        /// </summary>
        private double GetHalfHourHeight()
        {
            return ScheduleSettings.TimeSlotSliceHeight;
        }

        /// <summary>
        /// Which handle was chosen. It is set on hover, read by drag moves and by
        /// OnLostMouseCapture to tell a resize from a move, and reset on capture loss and in
        /// RestoreCursor.
        /// </summary>
        enum eMouseOverResize
        {
            None,
            Top,
            Bottom,
            Left,
            Right
        }
        /// <summary>
        /// Saving only while _CursorSet is false means that a chain such as SizeNS followed by
        /// SizeAll still restores the cursor that was shown before both.
        /// </summary>
        private void SetCursor(Cursor cursor)
        {
            if (!_CursorSet)
            {
                _CursorSet = true;
                _OldCursor = Cursor;
            }
            Cursor = cursor;
        }
        /// <summary>
        /// The press is marked handled so ancestors do not react to it too. Double-click detection
        /// still sees it, because those class handlers accept handled events.
        /// </summary>
        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            HandleMouseLeftButtonDown();
            e.Handled = true;
            base.OnMouseLeftButtonDown(e);
        }

        public string OriginalOwner
        {
            get { return _OriginalOwner; }
            set { _OriginalOwner = value; }
        }

        internal void HandleMouseLeftButtonDown()
        {
            HandleMouseLeftButtonDown(false);
        }
        /// <summary>
        /// Starts a move or resize. It does nothing for non-editable views, for all-day events
        /// outside Month and Timeline views, and, unless ignoreMousePositionCheck is set, when the
        /// pointer is outside the element grown by 2 units per side. For a 100×40 element that area
        /// is -2 to 102 by -2 to 42, which covers handle parts drawn just past the edges.
        /// </summary>
        internal void HandleMouseLeftButtonDown(bool ignoreMousePositionCheck)
        {
            AppointmentView av = AdornedElement as AppointmentView;
            if (av == null || !IsEditable(av) || (av.IsAllDayEvent && _ParentView != eCalendarView.Month && _ParentView != eCalendarView.Timeline) || av.Locked)
                return;

            Rect renderBounds = new Rect(AdornedElement.RenderSize);
            renderBounds.Inflate(2, 2);
            Point point = Mouse.GetPosition(AdornedElement);
            if (!ignoreMousePositionCheck && !renderBounds.Contains(point))
                return;
            // Listeners may veto the whole drag through BeforeAppointmentDrag before any state is
            // touched.
            CancelableRoutedEventArgs args = new CancelableRoutedEventArgs(AppointmentView.BeforeAppointmentDragEvent);
            av.InvokeBeforeAppointmentDrag(args);
            if (args.Cancel)
                return;
            // The snapshot is taken before capture, so StopDragDropOperation and a cancelled
            // AppointmentChanged can roll back. StartTime and EndTime are read with .Value and
            // must be set at this point.
            _OriginalAppointmentStartTime = av.StartTime.Value;
            _OriginalAppointmentEndTime = av.EndTime.Value;
            _OriginalOwner = av.Appointment.OwnerKey;
            _MouseChangeOperationStart = true;
            bool captured = CaptureMouse();
            // Move mode starts only when hover did not choose a resize edge. If an edge is chosen,
            // _MouseOverResize already selects the resize, and no focus or grab point is taken.
            if (captured && _MouseOverResize == eMouseOverResize.None)
            {
                Focus();
                _MouseDownPoint = Mouse.GetPosition(AdornedElement);
                _FirstMouseMove = true;
                SetIsMoving(true);
            }
            // Without capture no operation starts. With capture, _IsDragging enables the drag
            // branch of OnMouseMove for either a move or a resize.
            if (!captured)
            {
                _MouseChangeOperationStart = false;
                return;
            }
            else
                _IsDragging = true;
        }

        /// <summary>
        /// Ends the operation whenever capture goes away, whether through button release,
        /// StopDragDropOperation or the system.
        /// </summary>
        protected override void OnLostMouseCapture(MouseEventArgs e)
        {
            _IsDragging = false;

            if (_IsMoving)
            {
                // If a day change during a move asked for a restart and the button is still down,
                // the drag is restarted on the dispatcher after this handler returns. The early
                // return leaves _IsMoving, _AppointmentChanged and the chosen edge as they are.
                if (e.LeftButton == MouseButtonState.Pressed && _RestartAppointmentDrag)
                {
                    _RestartAppointmentDrag = false;
                    Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new System.Windows.Threading.DispatcherOperationCallback(param =>
                                                                 {
                                                                     AppointmentView.Focus();
                                                                     AppointmentView.IsSelected = true;
                                                                     AppointmentView.StartAppointmentDrag();
                                                                     return null;
                                                                 }), null);
                    return;
                }
                _RestartAppointmentDrag = false;
                // A move that applied at least one step raises AppointmentChanged as
                // AppointmentMoved. If a listener cancels it, start, end and owner return to the
                // snapshot.
                if (_AppointmentChanged)
                {
                    AppointmentView av = AdornedElement as AppointmentView;
                    AppointmentChangedRoutedEventArgs args = new AppointmentChangedRoutedEventArgs(AppointmentView.AppointmentChangedEvent, eAppointmentChangeType.AppointmentMoved);
                    av.InvokeAppointmentChanged(args);
                    if (args.Cancel)
                    {
                        RestoreOriginalAppointmentValues();
                    }
                }
            }
            else if (_MouseOverResize != eMouseOverResize.None)
            {
                // A resize that applied at least one step is reported the same way, as
                // AppointmentResized.
                if (_AppointmentChanged)
                {
                    AppointmentView av = AdornedElement as AppointmentView;
                    AppointmentChangedRoutedEventArgs args = new AppointmentChangedRoutedEventArgs(AppointmentView.AppointmentChangedEvent, eAppointmentChangeType.AppointmentResized);
                    av.InvokeAppointmentChanged(args);
                    if (args.Cancel)
                    {
                        RestoreOriginalAppointmentValues();
                    }
                }
            }
            // Reset so the next press starts clean. Move mode is left last, which also restores
            // the cursor.
            _MouseOverResize = eMouseOverResize.None;
            _AppointmentChanged = false;
            if(_IsMoving)
                SetIsMoving(false);
            base.OnLostMouseCapture(e);
        }

        /// <summary>
        /// True from a successful capture in HandleMouseLeftButtonDown until capture is lost.
        /// </summary>
        public bool IsDragInProgress
        {
            get { return _IsDragging; }
        }
        /// <summary>
        /// Releasing capture triggers OnLostMouseCapture, which commits or rolls back the
        /// operation. Focus that the adorner took for move mode is handed back to the appointment
        /// view.
        /// </summary>
        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            if (IsMouseCaptured)
            {
                ReleaseMouseCapture();
            }
            if (IsFocused)
                AppointmentView.Focus();
            
            base.OnMouseLeftButtonUp(e);
        }

        /// <summary>
        /// Escape during a move assigns StartTime back to the value saved when move mode began,
        /// then leaves move mode. Capture is not released here, and only StartTime is assigned by
        /// this handler.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (_IsMoving)
            {
                if (e.Key == Key.Escape)
                {
                    AppointmentView av = AdornedElement as AppointmentView;
                    if (av != null && _InitialMoveStartTime != DateTime.MinValue)
                    {
                        av.StartTime = _InitialMoveStartTime;
                    }
                    SetIsMoving(false);
                    e.Handled = true;
                }
            }
            base.OnKeyDown(e);
        }
    }
}
