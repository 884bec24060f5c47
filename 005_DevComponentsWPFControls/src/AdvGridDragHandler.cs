/*
 * Builds the drag payload for a drag that starts inside an AdvGrid row and removes that payload
 * from the row's table on request. Data is computed on first read from the AdvGridRow found above
 * OriginalDragSource and cached until the drag completes; that same read sets SourceRow, which
 * RemoveDataFromSource depends on.
 */
using System.Collections.Generic;
using System.Linq;

namespace DevComponents.WPF.Controls
{
    public class AdvGridDragHandler : DragHandler
    {
        /// <summary>
        /// Cache for Data; a null result from GetData is not cached, so it is recomputed on the
        /// next read.
        /// </summary>
        private object _Data;
        public override object Data
        {
            get
            {
                if (_Data == null)
                {
                    _Data = this.GetData();
                }
                return _Data;
            }
        }

        protected override void OnDragComplete()
        {
            // Clearing the cache makes the next drag compute its payload and SourceRow from its
            // own origin.
            this._Data = null;
            base.OnDragComplete();
        }


        /// <summary>
        /// Gets the AdvGridRow that initiated the drag.
        /// </summary>
        public AdvGridRow SourceRow { get; private set; }
        protected internal override void RemoveDataFromSource()
        {
            if (SourceRow == null)
                return;
            // A multi-row payload is enumerated item by item, so each selected item is removed
            // from the table separately.
            if (this.Data.GetType().IsEnumerable())
            {
                foreach (var item in (dynamic)this.Data)
                {
                    SourceRow.ParentTable.Remove(item);
                }
            }
            else
                SourceRow.ParentTable.Remove(this.Data);
        }


        private object GetData()
        {
            this.SourceRow = this.OriginalDragSource.GetVisualParent<AdvGridRow>();

            if (this.SourceRow != null)
            {
                // Example: with selection enabled and three rows selected, the payload is a list
                // of all three selected items; with one selected, or SelectionMode None, it is
                // only the dragged row's Item.
                if (this.SourceRow.ParentTable.SelectionMode != Input.SelectionMode.None && this.SourceRow.ParentTable.SelectedItems.Count > 1)
                    return this.SourceRow.ParentTable.SelectedItems.ToList();
                else
                    return this.SourceRow.Item;
            }

            return null;

        }
    }
}
