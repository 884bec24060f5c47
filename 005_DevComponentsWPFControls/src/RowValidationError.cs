using System;
using System.Windows.Controls;

namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// Encapsulates an error associated with a row
    /// </summary>
    public class RowValidationError : IEquatable<RowValidationError>
    {
        /// <summary>
        /// Creates a new instance of a validation error
        /// </summary>
        /// <param name="errorContent">Error content associated with the validatioin rule</param>
        /// <param name="rule">Validation rule that caused the error</param>
        public RowValidationError(object errorContent, ValidationRule rule)
        {
            // The error content is kept for display only and does not take part in equality.
            ErrorContent = errorContent;
            ValidationRule = rule;
        }

        /// <summary>
        /// Gets the user-specified error content from the source
        /// </summary>
        public object ErrorContent { get; private set; }

        /// <summary>
        /// Gets the validation rule which produced the error
        /// </summary>
        public ValidationRule ValidationRule { get; private set; }

        /// <summary>
        /// Determines whether this RowValidationError is equal to the specified validation error
        /// </summary>
        public bool Equals(RowValidationError other)
        {
            // Two errors are equal when they come from the same rule instance, whatever their
            // content; GetHashCode is not overridden, so hashed collections do not use this
            // equality.
            return other != null && other.ValidationRule == ValidationRule;
        }
    }
}
