using System.Linq;

namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// Represents a System.Collections.Generic.List of proposed values for a specific row
    /// </summary>
    public class ProposedCellValueCollection : ProposedValueCollection
    {
        /// <summary>
        /// Creates a new ProposedCellValueCollection instance
        /// </summary>
        public ProposedCellValueCollection(object rowItem)
            : base(rowItem)
        {
        }

        /// <summary>
        /// Gets the data item associated with this proposed value collection.
        /// </summary>
        public object RowItem { get { return DataItem; } }

        /// <summary>
        /// Determines whether a value has been proposed for the given column
        /// </summary>
        public bool HasProposedValue(ColumnDefinition column)
        {
            // Cast throws if the list holds a ProposedPropertyValue that is not a
            // ProposedCellValue.
            return this.Cast<ProposedCellValue>().Where(p => p.Column == column).HasItems();
        }

        /// <summary>
        /// Gets a proposed value for the given column
        /// </summary>
        public object GetProposedValue(ColumnDefinition column)
        {
            // Throws when the column has no proposed value or has more than one.
            return this.Cast<ProposedCellValue>().Where(p => p.Column == column).Single().ProposedValue;
        }
    }
}
