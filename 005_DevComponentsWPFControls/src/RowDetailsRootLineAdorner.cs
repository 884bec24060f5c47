namespace DevComponents.WPF.Controls
{
    using System;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Documents;
    using System.Windows.Media;
    using System.Windows.Threading;

    /// <summary>
    /// Draws the tree lines that show that the root item is expandable and is expanded.
    /// </summary>
    [DesignTimeVisible(false)]
    public class RowDetailsRootLineAdorner : Adorner, IRootLineAdorner
    {
        private readonly AdvGridRow _Row;
        private AdornerLayer _AdornerLayer;
        private FrameworkElement _RowDetailsExpander;

        /// <summary>
        /// Initializes a new instance of the <see cref="RowDetailsRootLineAdorner"/> class.
        /// </summary>
        /// <param name="adornedRow">The adorned row to draw root lines for.</param>
        public RowDetailsRootLineAdorner(AdvGridRow adornedRow)
            : base(adornedRow)
        {
            // Lines are decoration only and must not block clicks on the row beneath.
            IsHitTestVisible = false;

            _Row = adornedRow;
            // Deferred until the row is loaded and its adorner layer and cells exist; at
            // construction time GetAdornerLayer would usually return null.
            Dispatcher.BeginInvoke((Action) Attach, DispatcherPriority.Input);
        }

        /// <summary>
        /// Gets or sets the pen used to draw the parent root items.
        /// </summary>
        public Pen Pen { get; set; }

        /// <summary>
        /// Gets the row details expander element.
        /// </summary>
        /// <returns>The expander element to get the location of.</returns>
        protected virtual FrameworkElement GetDetailsExpander()
        {
            foreach (var cell in _Row.Cells)
            {
                // The expander cell is found by its column id; without that column nothing is
                // drawn.
                if (cell.CellDefinition.Id == "RowDetailsExpanderButtonColumn")
                {
                    return cell;
                }
            }

            return null;
        }

        /// <summary>
        /// Creates the pen.
        /// </summary>
        protected virtual void CreatePen()
        {
            Pen = _Row.TryFindResource(AdvGridRow.DetailsRootLinePenKey) as Pen;
            if (Pen == null)
            {
                Pen = new Pen(Brushes.Black, 1);
            }

            // Freezing lets the pen be shared and drawn without change tracking.
            if (Pen.CanFreeze)
            {
                Pen.Freeze();
            }
        }

        /// <summary>
        /// Attaches this adorner to the target <see cref="AdvGridRow"/>.
        /// </summary>
        public virtual void Attach()
        {
            // The guard stops the adorner being added twice to the layer and the scroll handler
            // being subscribed twice when Attach runs again.
            if (_AdornerLayer == null)
            {
                _AdornerLayer = AdornerLayer.GetAdornerLayer(_Row);
                if (_AdornerLayer != null)
                {
                    _AdornerLayer.Add(this);
                    _Row.ParentTable.ScrollViewer.ScrollChanged += HandleParentScrollViewerScrollChanged;
                }
            }

            // Force recreation of the pen so we catch adjustments to the pen set via the style.
            CreatePen();
            _RowDetailsExpander = GetDetailsExpander();

            InvalidateVisual();
        }

        /// <summary>
        /// Detaches this adorner from the target <see cref="AdvGridRow"/>.
        /// </summary>
        public virtual void Detatch()
        {
            if (_AdornerLayer != null)
            {
                _AdornerLayer.Remove(this);
                // Unsubscribes so the table's scroll viewer does not keep a detached adorner
                // alive.
                _Row.ParentTable.ScrollViewer.ScrollChanged -= HandleParentScrollViewerScrollChanged;
                _AdornerLayer = null;
            }
        }

        /// <summary>
        /// Forces a redraw of the adorner.
        /// </summary>
        public virtual void Refresh()
        {
            InvalidateVisual();
        }

        /// <summary>
        /// Handles drawing when layout updates.
        /// </summary>
        /// <param name="drawingContext">The context for drawing. This object provides
        /// methods to draw lines, shapes, text, and images.</param>
        protected override void OnRender(DrawingContext drawingContext)
        {
            if (!_Row.IsVisible || _RowDetailsExpander == null || _Row.DetailsPresenter == null) return;

            FrameworkElement firstElement = _Row.DetailsPresenter.GetFirstDescendent<FrameworkElement>();

            if (firstElement == null) return;

            // Vertical line from indicator to top element
            Point startPoint = _RowDetailsExpander.TranslatePoint(new Point(_RowDetailsExpander.ActualWidth / 2, _RowDetailsExpander.ActualHeight), _Row);
            Point endPointTop = firstElement.TranslatePoint(new Point(0, firstElement.ActualHeight / 2), _Row);

            // Skips drawing when the details area does not sit at least 3 units to the right of
            // the expander, since the elbow would have no horizontal run.
            if (endPointTop.X - startPoint.X < 3) return;

            Point intemediaryPoint = new Point(startPoint.X, endPointTop.Y);

            var guidelines = new GuidelineSet();
            // A guideline half a pen width off snaps the one-pixel line to whole device pixels, so
            // it does not blur.
            guidelines.GuidelinesX.Add(startPoint.X + Pen.Thickness / 2);

            // Vertical line from original point to bend
            drawingContext.PushGuidelineSet(guidelines);
            drawingContext.DrawLine(Pen, startPoint, intemediaryPoint);
            drawingContext.Pop();
            
            // The X guideline stays in the set, so the elbow corner is snapped on both axes.
            guidelines.GuidelinesY.Add(intemediaryPoint.Y + Pen.Thickness / 2);
            // Horizontal line from bend to top element
            drawingContext.PushGuidelineSet(guidelines);
            drawingContext.DrawLine(Pen, intemediaryPoint, endPointTop);
            drawingContext.Pop();
 
        }

        private void HandleParentScrollViewerScrollChanged(object sender, RoutedEventArgs e)
        {
            // Redraws after scrolling has moved things, once layout has settled, at render
            // priority.
            Dispatcher.BeginInvoke((Action) InvalidateVisual, DispatcherPriority.Render);
        }
    }
}
