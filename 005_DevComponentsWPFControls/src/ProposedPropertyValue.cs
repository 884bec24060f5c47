namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// Represents a proposed value for a property path
    /// <para>Pass as part of a Path System.Collections.Generic.List to the AdvTabularControl.TryCommitSourceValues method to ensure
    /// that tabular data sources with intermediate validation commit their data, taking these proposed values into consideration.
    /// This is used with rules, error messages, and coercions.</para>
    /// </summary> 
    public class ProposedPropertyValue
    {
        /// <summary>
        /// Creates a ProposedPropertyValue instance
        /// </summary>
        public ProposedPropertyValue(object proposedValue, string propertyPath)
        {
            // Both values are fixed at construction; the private setters keep the object unchanged
            // afterwards.
            ProposedValue = proposedValue;
            PropertyPath = propertyPath;
        }

        /// <summary>
        /// Gets or sets the proposed value
        /// </summary>
        public object ProposedValue { get; private set; }

        /// <summary>
        /// Gets the path of the property for which the value is to be proposed.
        /// </summary>
        public string PropertyPath { get; private set; }
    }
}
