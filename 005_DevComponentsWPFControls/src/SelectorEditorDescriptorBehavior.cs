/*
 * Provides an attached-property behavior that lets a PropertyGridEditor take its selector's
 * possible values from a binding. Setting PossibleValuesBinding applies that binding to a private
 * attached property and subscribes to keyboard-focus changes, and setting it to null removes both.
 * Each time focus moves into the editor, the handler copies the bound value into the editor's
 * SelectorEditorDescriptor, so the list is read again every time the editor is entered.
 */
using System.Collections;
using System.Windows;
using System.Windows.Data;

namespace DevComponents.WPF.Controls
{
    public static class SelectorEditorDescriptorBehavior
    {
        public static Binding GetPossibleValuesBinding(PropertyGridEditor obj)
        {
            return (Binding)obj.GetValue(PossibleValuesBindingProperty);
        }

        public static void SetPossibleValuesBinding(PropertyGridEditor obj, Binding value)
        {
            obj.SetValue(PossibleValuesBindingProperty, value);
        }

        /// <summary>
        /// Gives the user's binding a target to evaluate against, so its current result can be read
        /// back at focus time.
        /// </summary>
        private static readonly DependencyProperty _PossibleValuesInternalProperty =
            DependencyProperty.RegisterAttached("_PossibleValuesInternal", typeof(IEnumerable),
                typeof(SelectorEditorDescriptorBehavior));

        public static readonly DependencyProperty PossibleValuesBindingProperty =
            DependencyProperty.RegisterAttached("PossibleValuesBinding", typeof(Binding),
                typeof(SelectorEditorDescriptorBehavior), new UIPropertyMetadata(null,
                    (s, e) =>
                    {
                        var editControl = (PropertyGridEditor)s;
                        if (e.NewValue != null)
                        {
                            editControl.SetBinding(_PossibleValuesInternalProperty, (Binding)e.NewValue);
                            editControl.IsKeyboardFocusWithinChanged += HandleEditingControlIsKeyboardFocusWithinChange;
                        }
                        else
                        {
                            editControl.ClearValue(_PossibleValuesInternalProperty);
                            editControl.IsKeyboardFocusWithinChanged -= HandleEditingControlIsKeyboardFocusWithinChange;
                        }
                    }));

        /// <summary>
        /// The editor's property must use a SelectorEditorDescriptor, because any other descriptor
        /// type makes the cast below throw InvalidCastException.
        /// </summary>
        private static void HandleEditingControlIsKeyboardFocusWithinChange(object sender,
            DependencyPropertyChangedEventArgs e)
        {
            // Only gaining focus matters; when focus is lost the descriptor keeps its current
            // list.
            if (!((bool)e.NewValue)) return;
            var editControl = (PropertyGridEditor)sender;
            // A bound value that is not an IList becomes null here, and that null is still written
            // to PossibleValues.
            var possibleValues =
                editControl.GetValue(_PossibleValuesInternalProperty) as IList;
            ((SelectorEditorDescriptor)editControl.Property.EditorDescriptor).PossibleValues =
                possibleValues;
        }    // HandleEditingControlIsKeyboardFocusWithinChange
    }
}
