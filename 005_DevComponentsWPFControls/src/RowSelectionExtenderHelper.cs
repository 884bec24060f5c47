/*
 * Adapts the drag-selection helper to rows: a row qualifies only when selectable, unpinned, not
 * editing and with no cell editing within, and when HitTestRow accepts the pointer position in the
 * row's own coordinates.
 */
using System.Windows;

namespace DevComponents.WPF.Controls
{
    internal class RowSelectionExtenderHelper : SelectionExtenderHelper<AdvRowControl>
    {
        protected override AdvTabularControl ParentTable
        {
            get { return PivotElement.ParentTable; }
        }

        protected override bool CanExtentTo(AdvRowControl row, Point position)
        {
            return row.IsSelectableInternal && !row.IsEditing && !row.IsCellEditingWithin &&
                   row.Pin == PinOption.None && row.HitTestRow(position);
        }

        protected override void ExtendTo(AdvRowControl row)
        {
            PivotElement.ParentTable.ExtendSelection(row);
        }
    }
}
