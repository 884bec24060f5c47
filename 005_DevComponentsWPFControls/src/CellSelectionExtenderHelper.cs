/*
 * Adapts the drag-selection helper to cells: the table is reached through the pivot cell's row,
 * and any selectable cell not in edit mode qualifies, whatever the pointer position.
 */
using System.Windows;

namespace DevComponents.WPF.Controls
{
    internal class CellSelectionExtenderHelper : SelectionExtenderHelper<AdvCellControl>
    {
        protected override AdvTabularControl ParentTable
        {
            get { return PivotElement.ParentRow.ParentTable; }
        }

        protected override bool CanExtentTo(AdvCellControl cell, Point position)
        {
            return cell.IsSelectableInternal && !cell.IsEditing;
        }

        protected override void ExtendTo(AdvCellControl cell)
        {
            ParentTable.ExtendSelection(cell);
        }
    }
}
