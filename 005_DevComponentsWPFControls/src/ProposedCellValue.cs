using System.Windows.Data;

namespace DevComponents.WPF.Controls
{

    /// <summary>
    /// Represents a proposed value for a cell
    /// <para>Pass as part of a Path System.Collections.Generic.List to the AdvTabularControl.TryCommitSourceValues method.</para>
    /// </summary> 
    public class ProposedCellValue : ProposedPropertyValue
    {
        /// <summary>
        /// Creates a ProposedCellValue instance
        /// </summary>
        public ProposedCellValue(object proposedValue, ColumnDefinition column)
            : base(proposedValue, column.Binding.Path.Path)
        {
            // The property path comes from the column's binding, so a column without a binding
            // path throws here.
            Column = column;
        }

        /// <summary>
        /// Gets the column definition the proposed value is intended for.
        /// </summary>
        public ColumnDefinition Column { get; private set; }
    }
}
