/*
 * Extends a selection by dragging from a pivot element, with the subclass deciding which elements
 * qualify and how the extension is applied. A move onto another qualifying element captures the
 * mouse on the pivot and passes that element to ExtendTo. While capture lasts, each move hit-tests
 * the element under the pointer, and near a viewport edge a dispatcher timer scrolls the table and
 * re-extends after each tick. The drag ends when neither button is held, on a mouse up on the
 * pivot, or when a new pivot replaces a captured one.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

namespace DevComponents.WPF.Controls
{
    internal abstract class SelectionExtenderHelper<T> where T : FrameworkElement
    {
        #region Properties

        /// <summary>
        /// Last pointer position relative to the scroll viewer, or to the table when there is none;
        /// timer ticks and StopAutoScroll reuse it because they have no mouse event of their own.
        /// </summary>
        private Point _EffectiveMousePosition;

        protected abstract AdvTabularControl ParentTable { get; }

        protected T PivotElement { get; private set; }

        protected T ExtendToElement { get; private set; }

        #region AutoScrollTimer

        private DispatcherTimer _AutoScrollTimer;

        /// <summary>
        /// Created on first use with Background priority and a 40 ms interval; IsAutoScrolling
        /// reads the field directly, so checking never creates a timer.
        /// </summary>
        private DispatcherTimer AutoScrollTimer
        {
            get
            {
                if (_AutoScrollTimer != null)
                    return _AutoScrollTimer;

                _AutoScrollTimer = new DispatcherTimer(DispatcherPriority.Background);
                _AutoScrollTimer.Tick += _AutoScrollTimer_Tick;
                _AutoScrollTimer.Interval = TimeSpan.FromMilliseconds(40);
                return _AutoScrollTimer;
            }
        }

        private bool IsAutoScrolling
        {
            get { return _AutoScrollTimer != null && _AutoScrollTimer.IsEnabled; }
        }

        #endregion

        #endregion

        #region Methods

        /// <summary>
        /// A pivot that still holds capture is cleared first, so capture and the MouseUp handler
        /// are not left on the old element.
        /// </summary>
        public void SetPivotElement(T pivotElement)
        {
            if (PivotElement != null && PivotElement.IsMouseCaptured)
                ClearPivotElement();

            PivotElement = pivotElement;
        }

        public void OnMouseMove(T element, MouseEventArgs args)
        {
            if (PivotElement == null)
                return;

            if (args.LeftButton != MouseButtonState.Pressed && args.RightButton != MouseButtonState.Pressed)
            {
                ClearPivotElement();
                return;
            }

            if (PivotElement.IsMouseCaptured)
            {
                ProcessCapturedMouseMove(args);
                return;
            }

            // Before capture, moving onto a different element that the subclass accepts starts the
            // extension; if capture fails, a later move simply tries again.
            if (element != PivotElement && CanExtentTo(element, args.GetPosition(element)))
                BeginSelectionExtension(element);
        }

        private void ClearPivotElement()
        {
            if (PivotElement == null)
                return;

            PivotElement.MouseUp -= PivotElementMouseUp;
            PivotElement.ReleaseMouseCapture();
            PivotElement = null;
            ExtendToElement = null;

            StopAutoScroll();
        }

        private void BeginSelectionExtension(T extendTo)
        {
            if (!PivotElement.CaptureMouse())
                return;

            ExtendToElement = extendTo;
            PivotElement.MouseUp += PivotElementMouseUp;

            ExtendTo(ExtendToElement);
        }

        private void PivotElementMouseUp(object sender, MouseEventArgs e)
        {
            ClearPivotElement();
        }

        private void ProcessCapturedMouseMove(MouseEventArgs args)
        {
            var scrollViewer = ParentTable.ScrollViewer;

            // update the mouse position
            _EffectiveMousePosition = args.GetPosition(scrollViewer ?? (IInputElement)ParentTable);

            // Without auto-scroll the selection follows the pointer directly; during auto-scroll
            // the timer ticks re-extend instead.
            if (!IsAutoScrolling)
            {
                if (_EffectiveMousePosition.Y > 0 || _EffectiveMousePosition.Y < ParentTable.ViewportHeightPixels)
                    ExtendSelection(_EffectiveMousePosition);
            }

            // we're using a scroll viewer - do autoscrolling
            if (scrollViewer == null)
                return;

            // compute the distance in pixels mouse pointer is away from viewing area.
            var scrollByPixels = false;
            // The edge zone is 7 pixels wide and applies only where the view can still scroll that
            // way; the overhang is the signed distance past the zone, e.g. Y = 2 gives -5, and
            // with a 300 pixel viewport Y = 310 gives 17.
            var mouseOverhang = new Point();
            if (scrollViewer.VerticalOffset > 0 && _EffectiveMousePosition.Y < 7.0)
            {
                mouseOverhang.Y = _EffectiveMousePosition.Y - 7.0;
                scrollByPixels = true;
            }
            else if (scrollViewer.VerticalOffset + scrollViewer.ViewportHeight < scrollViewer.ExtentHeight &&
                     _EffectiveMousePosition.Y > ParentTable.ViewportHeightPixels - 7.0)
            {
                mouseOverhang.Y = _EffectiveMousePosition.Y - (ParentTable.ViewportHeightPixels - 7.0);
                scrollByPixels = true;
            }

            if (scrollViewer.HorizontalOffset > 0 && _EffectiveMousePosition.X < 7.0)
            {
                mouseOverhang.X = _EffectiveMousePosition.X - 7.0;
                scrollByPixels = true;
            }
            else if (scrollViewer.HorizontalOffset + scrollViewer.ViewportWidth < scrollViewer.ExtentWidth &&
                     _EffectiveMousePosition.X > ParentTable.ViewportWidthPixels - 7.0)
            {
                mouseOverhang.X = _EffectiveMousePosition.X - (ParentTable.ViewportWidthPixels - 7.0);
                scrollByPixels = true;
            }

            EnsureAutoScroll(scrollByPixels, mouseOverhang);
        }

        private void ExtendSelection(Point pos)
        {
            FrameworkElement scrollViewer = ParentTable.ScrollViewer ?? (FrameworkElement)ParentTable;

            // The point is clamped 4 pixels inside the viewport so the hit test still finds an
            // edge element when the pointer is outside, e.g. Y = -30 becomes 4; the stored
            // position is unaffected.
            if (pos.Y < 4)
                pos.Y = 4;
            else if (pos.Y > ParentTable.ViewportHeightPixels - 4)
                pos.Y = ParentTable.ViewportHeightPixels - 4;

            if (pos.X < 4)
                pos.X = 4;
            else if (pos.X > ParentTable.ViewportWidthPixels - 4)
                pos.X = ParentTable.ViewportWidthPixels - 4;

            var element = new HitTestHelper<T>().FindOne(scrollViewer, pos, null);
            // Moves that stay within the current extend-to element do not call ExtendTo again.
            if (element == null || element == ExtendToElement || !CanExtentTo(element, scrollViewer.TranslatePoint(pos, element)))
                return;

            ExtendToElement = element;
            ExtendTo(ExtendToElement);
        }

        protected abstract bool CanExtentTo(T cell, Point position);

        protected abstract void ExtendTo(T element);

        #region Autoscroll handling

        private void StopAutoScroll()
        {
            // Only a running timer is stopped, and the selection is then extended once more to the
            // last pointer position so it catches up with the final scroll.
            if (_AutoScrollTimer != null && _AutoScrollTimer.IsEnabled)
            {
                _AutoScrollTimer.Stop();
                if (PivotElement != null)
                    ExtendSelection(_EffectiveMousePosition);
            }
        }

        private void EnsureAutoScroll(bool shouldAutoScroll, Point mouseOverhang)
        {
            if (shouldAutoScroll && ParentTable.ScrollViewer != null)
            {
                AutoScrollTimer.Tag = mouseOverhang; // tag holds the mouse overhang

                if (!AutoScrollTimer.IsEnabled)
                {
                    // The interval is chosen only when the timer starts; in item mode with a
                    // vertical overhang, each tick recomputes it.
                    AutoScrollTimer.Interval = (ParentTable.ScrollMode != ScrollMode.Pixel) && (mouseOverhang.Y != 0.0)
                                                   ? GetScrollByItemTimerInterval(mouseOverhang)
                                                   : TimeSpan.FromMilliseconds(40);

                    AutoScrollTimer.Start();
                }
            }
            else
            {
                StopAutoScroll();
            }
        }

        private void _AutoScrollTimer_Tick(object sender, EventArgs e)
        {
            if (PivotElement == null)
            {
                StopAutoScroll();
                return;
            }

            var scrollViewer = ParentTable.ScrollViewer;
            var mouseOverhang = (Point)AutoScrollTimer.Tag;

            // Vertical scrolling takes priority, so when both overhangs are set only the vertical
            // one scrolls.
            if (mouseOverhang.Y != 0.0)
            {
                double toScroll;

                // vertical scroll requested
                if (ParentTable.ScrollMode == ScrollMode.Pixel)
                {
                    // In pixel mode the offset moves by the overhang, scaled into logical units
                    // when needed, e.g. 10 units over 300 pixels turns -5 into about -0.17.
                    toScroll = mouseOverhang.Y;

                    // convert scroll from logical to viewport coordinates
                    if (ParentTable.VerticalScrollUnitsAreLogical)
                        toScroll *= scrollViewer.ViewportHeight / ParentTable.ViewportHeightPixels;
                }
                else
                {
                    // In item mode each tick moves one unit, and the speed comes from the
                    // interval.
                    AutoScrollTimer.Interval = GetScrollByItemTimerInterval(mouseOverhang);
                    toScroll = Math.Sign(mouseOverhang.Y);
                }
                scrollViewer.ScrollToVerticalOffset(scrollViewer.VerticalOffset + toScroll);
            }
            else if (mouseOverhang.X != 0.0)
            {
                // horizontal scroll requested
                scrollViewer.ScrollToHorizontalOffset(scrollViewer.HorizontalOffset + mouseOverhang.X);
            }
            else
            {
                StopAutoScroll();
            }

            // Queued at Input priority, below layout and render work, so the hit test sees the
            // content after this scroll.
            AutoScrollTimer.Dispatcher.BeginInvoke(DispatcherPriority.Input, (Action)(() =>
            {
                if (PivotElement != null)
                {
                    ExtendSelection(_EffectiveMousePosition);
                }
            }));
        }

        private static TimeSpan GetScrollByItemTimerInterval(Point mouseOverhang)
        {
            // more overhang --> smaller interval (faster scrolling)
            var overhang = Math.Max(Math.Abs(mouseOverhang.Y), Math.Abs(mouseOverhang.X));
            // Each pixel of overhang cuts 9 ms from 200 ms, with a floor of 1 ms: 5 gives 155 ms,
            // 20 gives 20 ms, and 23 gives 1 ms.
            var pixels = Math.Max(1, 200 - overhang * 9);
            return TimeSpan.FromMilliseconds(pixels);
        }

        #endregion

        #endregion
    }
}
