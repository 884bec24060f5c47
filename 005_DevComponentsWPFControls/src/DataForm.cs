using System;
using System.Windows;
using System.Windows.Controls;

namespace DevComponents.WPF.Controls
{
    #region Enumerations

    /// <summary>
    /// What pressing Enter does in a data form field. CommitAndMoveNext also moves focus to the
    /// next field.
    /// </summary>
    public enum DataFormFieldEnterKeyAction
    {
        None,
        CommitEdit,
        CommitAndEndEdit,
        CommitAndMoveNext
    }
    /// <summary>
    /// Triggers that cause a <see cref="DataFormField"/> to transition into edit mode.
    /// </summary>
    [Flags]
    public enum DataFormFieldBeginEditTrigger
    {
        /// <summary>
        /// Default value. Field will switch to edit mode when it the DataField control 
        /// element receives focus via keyboard or presentation source activation.  
        /// </summary>
        GotFocus = 0x00000000,
        /// <summary>
        /// The field will enter edit mode when the mouse is clicked inside the field's
        /// <see cref="DataField"/> control while the DataField control is already focused.
        /// </summary>
        MouseDownFocused = 0x00000001,
        /// <summary>
        /// The field will enter edit mode when text input events are received.
        /// </summary>
        TextInput = 0x00000002,
        /// <summary>
        /// The field will enter edit mode when the Enter key is pressed.
        /// </summary>
        EnterKeyDown = 0x00000004
    }
    #endregion EditingTrigger

    #region Events

    public delegate void InitializingNewItemEventHandler(object sender, InitializingNewItemEventArgs e);
    #endregion Events
}
