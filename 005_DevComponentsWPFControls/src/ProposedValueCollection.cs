using System.Collections.Generic;
using System.Linq;

namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// Represents a System.Collections.Generic.List of proposed property values for a specific row item
    /// </summary>
    public class ProposedValueCollection : List<ProposedPropertyValue>
    {
        /// <summary>
        /// Creates a ProposedValueCollection instance
        /// </summary>
        public ProposedValueCollection(object dataItem)
        {
            DataItem = dataItem;
        }

        /// <summary>
        /// Gets the data item associated with this proposed value collection.
        /// </summary>
        public object DataItem { get; private set; }

        /// <summary>
        /// Returns the proposed value at the given path if present, otherwise the
        /// actual current value from the object is returned.
        /// </summary>
        public T GetEffectiveValue<T>(string path)
        {
            // A proposed value takes precedence over the item's current value; either one is cast
            // to T, so a type mismatch throws InvalidCastException.
            return HasProposedValue(path)
                ? (T)GetProposedValue(path)
                : (T)DataItem.GetPropertyValue(path);
        }

        /// <summary>
        /// Determines whether a value has been proposed for the given property path
        /// </summary>
        public bool HasProposedValue(string propertyPath)
        {
            // Paths are compared by ordinal string equality, so the same property written with a
            // different path string does not match.
            return this.Where(p => p.PropertyPath == propertyPath).HasItems();
        }

        /// <summary>
        /// Gets a proposed value for the given property path
        /// </summary>
        public object GetProposedValue(string propertyPath)
        {
            // Single throws when the path is missing or has been proposed more than once, so each
            // path should be added only once.
            return this.Single(p => p.PropertyPath == propertyPath).ProposedValue;
        }
    }
}
