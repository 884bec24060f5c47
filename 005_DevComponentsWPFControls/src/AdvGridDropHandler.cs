/*
 * Handles drops onto an AdvGrid: CanDrop rejects points outside the items panel vertically and any
 * payload item the grid's source list cannot hold, and DoDrop either reorders items when the drag
 * source is this grid or inserts copies otherwise. UpdateAdorner draws an insertion line and
 * DoScroll auto-scrolls while dragging. All three share CalculateDropData, which finds the row
 * under the pointer, chooses before or after by which half of that row the pointer is in, and
 * caches the result per mouse position and scroll offset.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace DevComponents.WPF.Controls
{
    public class AdvGridDropHandler : DropHandler
    {
        /// <summary>
        /// Snapshot of drop geometry for one pointer position; AdornerPosition is in grid
        /// coordinates and VerticalOffset lets the cache notice scrolling under a still pointer.
        /// </summary>
        protected class DropData
        {
            public Point MousePosition;
            public Point AdornerPosition;
            public InsertionAdornerMode InsertMode;
            public AdvGridRow ReferenceRow;
            public bool IsPastLastRow;
            public double VerticalOffset;
        }

        /// <summary>
        /// Reused by CalculateDropData while the mouse position and scroll offset are unchanged.
        /// </summary>
        private DropData _CurrentDropData;
        private AutoScrollHelper _AutoScrollHelper;
        private bool _IsScrolling;

        /// <summary>
        /// Returns the AdvGrid that is the drop target.
        /// </summary>
        protected AdvGrid Grid
        {
            get { return (AdvGrid)this.DropTarget; }
        }

        protected override void OnDragComplete()
        {
            if (this._AutoScrollHelper != null && this._AutoScrollHelper.IsScrolling)
                this._AutoScrollHelper.Stop();

            base.OnDragComplete();
        }

        protected internal override bool CanDrop(Point mousePosition)
        {
            //if we are below the grid, the cursor and adorner are hidden
            var panel = this.Grid.ItemsHost;

            if (panel != null)
            {
                // Translating into panel coordinates makes 0 to ActualHeight the valid vertical
                // range.
                Point gridPosition = this.Grid.TranslatePoint(mousePosition, panel);
                if (gridPosition.Y < 0 || gridPosition.Y > panel.ActualHeight)
                {
                    return false;
                }
            }

            var destinationCollection = this.Grid.Items;

            // Every non-null item in a multi-item payload must be accepted; one rejection fails
            // the whole drop.
            if (this.Data.GetType().IsEnumerable())
            {
                foreach (var item in (dynamic)this.Data)
                {
                    if (item != null && !CanDestinationAcceptData(destinationCollection, item))
                        return false;
                }
            }
            else
            {
                if (!CanDestinationAcceptData(destinationCollection, this.Data))
                    return false;
            }


            return true;
        }

        protected override void DoDrop(Point mousePosition)
        {
            // Dropping on the grid the drag came from reorders its items; any other source gets
            // its items inserted as copies.
            bool isMove = this.DropTarget == this.ActiveDragHandler.DragSource; //Are we moving? or copying?

            IList<object> data;
            if (this.Data.GetType().IsEnumerable())
            {
                data = (IList<object>)this.Data;

                // An empty multi-item payload drops nothing.
                if (data.Count == 0)
                    return;
            }
            else
            {
                data = new List<object>();
                data.Add(this.Data);
            }

            DropData dropData = this.GetDropData(mousePosition);
            var destinationCollection = this.Grid.Items;

            int dropIndex = 0;

            if (dropData.ReferenceRow != null)
            {
                // With no reference row (an empty grid) the index stays 0.
                dropIndex = destinationCollection.IndexOf(dropData.ReferenceRow.Item);

                //Adjust index based on whether the row is before or after the mouse pointer, and whether we are moving the row or copying it
                if (isMove)
                {
                    // Example: moving the item at index 0 before the row at index 2 gives
                    // dropIndex 1, one less because the moved item sits above the target; moving
                    // from index 4 to after the row at index 2 gives 3.
                    int sourceIndex = destinationCollection.IndexOf(data[0]);

                    if (sourceIndex < dropIndex)
                    {
                        if (dropData.InsertMode == InsertionAdornerMode.InsertBefore)
                            dropIndex--;
                    }
                    else if (sourceIndex > dropIndex)
                    {
                        if (dropData.InsertMode == InsertionAdornerMode.InsertAfter)
                            dropIndex++;
                    }
                }
                else if (dropData.InsertMode == InsertionAdornerMode.InsertAfter)
                    dropIndex++;
            }

            if (isMove)
            {
                // Computed once from the first item; when it is true, dropIndex advances after
                // each Move so the moved items keep their payload order.
                bool isMovingLater = destinationCollection.IndexOf(data[0]) > dropIndex;
                foreach (var item in data) //list of drop data
                {
                    destinationCollection.Move(item, dropIndex);

                    if (isMovingLater)
                        dropIndex++;
                }
            }
            else
            {
                foreach (var i in data)
                {
                    // Post-increment places each copied item right after the previous one, keeping
                    // payload order.
                    destinationCollection.Insert(dropIndex++, i);
                }
            }



        }

        protected override bool DoScroll(Point mousePosition)
        {
            if (this.Grid.ScrollViewer == null)
                return false;

            // Created on first use and reused for later scrolls.
            if (this._AutoScrollHelper == null)
                this._AutoScrollHelper = new AutoScrollHelper(this.Grid.ScrollViewer, Orientation.Vertical);


            DropData dropData = this.GetDropData(mousePosition);
            // The reference row's height is the buffer handed to the helper; 0 when there is no
            // row.
            double buffer = dropData.ReferenceRow != null ? dropData.ReferenceRow.StackingHeight : 0;


            // The helper works in ScrollViewer coordinates.
            Point gridPoint = this.Grid.TranslatePoint(mousePosition, this.Grid.ScrollViewer);
            this._IsScrolling = this._AutoScrollHelper.DoScroll(gridPoint, buffer);
            return this._IsScrolling;
        }

        protected override IDragDropAdorner CreateAdorner()
        {
            IDragDropAdorner adorner = base.CreateAdorner();
            // An adorner from the base class takes priority; a vertical InsertionAdorner is only
            // the fallback.
            if (adorner == null)
            {
                adorner = new InsertionAdorner(this.DropTarget, Orientation.Vertical);
            }
            return adorner;
        }

        protected override void UpdateAdorner(Point mousePosition)
        {
            DropData dropData = this.GetDropData(mousePosition);

            // No reference row happens only on an empty grid, so no insertion line is shown.
            if (dropData.ReferenceRow == null)
            {
                this.RemoveAdorner();
                return;
            }

            //Do not show the adorner if we are past the last row
            Point point = this.Grid.TranslatePoint(dropData.AdornerPosition, this.Grid.ItemsHost);
            // Hides the line when its position falls below the panel, such as past the last row,
            // or above it after scrolling.
            if (point.Y > this.Grid.ItemsHost.ActualHeight)
            {
                this.RemoveAdorner();
                return;
            }

            if (point.Y < 0)
            {
                this.RemoveAdorner();
                return;
            }

            this.SetAdornerDimensions(dropData);
        }

        protected DropData GetDropData(Point mousePosition)
        {
            return this.CalculateDropData(mousePosition);
        }

        #region Private Methods

        private static bool CanDestinationAcceptData(ItemsCollection destinationCollection, object data)
        {
            // Example: when the source collection is a list of Customer, a string payload is
            // rejected; a source that is not a list accepts nothing.
            Type collectionType = destinationCollection.SourceCollection.GetType();
            if (!collectionType.IsList())
            {
                return false;
            }

            Type collectionMemberType = collectionType.GetCollectionMemberType();
            return collectionMemberType.IsInstanceOfType(data);
        }

        private DropData CalculateDropData(Point mousePosition)
        {
            var grid = this.Grid;
            double vOffset = this.Grid.ScrollViewer != null ? this.Grid.ScrollViewer.VerticalOffset : 0;
            // Same position and same scroll offset mean the previous result is still valid.
            if (this._CurrentDropData != null && this._CurrentDropData.MousePosition == mousePosition && _CurrentDropData.VerticalOffset == vOffset)
                return this._CurrentDropData;

            this._CurrentDropData = new DropData
            {
                MousePosition = mousePosition,
                ReferenceRow = grid.HitTestForOne<AdvGridRow>(mousePosition, null),
                VerticalOffset = vOffset
            };

            // A pointer over no row while items exist falls back to the last item's container,
            // flagged as past the last row.
            if (this._CurrentDropData.ReferenceRow == null && grid.Items.Count > 0)
            {
                this._CurrentDropData.IsPastLastRow = true;
                this._CurrentDropData.ReferenceRow = (AdvGridRow)grid.ContainerFromIndex(grid.Items.Count - 1, false);
            }

            // Stays at (0,0) when there is no reference row.
            Point adornerPosition = new Point();
            if (this._CurrentDropData.ReferenceRow != null)
            {
                adornerPosition = this._CurrentDropData.ReferenceRow.TranslatePoint(new Point(), grid);
                // Example: row top at Y 100 and StackingHeight 20; pointer Y 109 gives
                // InsertBefore with the line at 100, pointer Y 110 gives InsertAfter with the line
                // at 120.
                if (mousePosition.Y < adornerPosition.Y + (this._CurrentDropData.ReferenceRow.StackingHeight / 2))
                {
                    this._CurrentDropData.InsertMode = InsertionAdornerMode.InsertBefore;
                }
                else
                {
                    this._CurrentDropData.InsertMode = InsertionAdornerMode.InsertAfter;
                    adornerPosition.Y += this._CurrentDropData.ReferenceRow.StackingHeight;
                }
            }

            this._CurrentDropData.AdornerPosition = adornerPosition;

            return this._CurrentDropData;
        }

        private void SetAdornerDimensions(DropData dropData)
        {
            // Adorners other than InsertionAdorner are only repositioned; mode and width apply to
            // InsertionAdorner alone.
            var adorner = this.DropAdorner as InsertionAdorner;
            if (adorner == null)
            {
                if (this.DropAdorner != null)
                    this.DropAdorner.SetPosition(dropData.AdornerPosition);

                return;
            }

            adorner.Mode = dropData.InsertMode;
            adorner.LineCapPosition = InsertionAdornerLineCapPosition.Both;

            double adornerWidth = dropData.ReferenceRow.ParentGrid.ScrollViewer != null ? dropData.ReferenceRow.ParentGrid.ScrollViewer.ViewportWidth : dropData.ReferenceRow.Width;
            if (dropData.ReferenceRow.ParentGrid.ShowRowHeaders)
                adornerWidth += dropData.ReferenceRow.ParentGrid.RowHeaderWidth;


            adorner.Width = adornerWidth;
            adorner.SetPosition(dropData.AdornerPosition);
        }

        #endregion
    }
}
