/*
 * Declares two enumerations, one for edit-ending outcomes and one listing three kinds of
 * collection editor.
 */
using System.Windows.Controls;
using System.Windows;

namespace DevComponents.WPF.Controls
{
    #region Enumerations
    public enum EditEndingAction { Commit, Cancel };
    public enum CollectionEditorType
    {
        PropertyGrid,
        DataForm,
        InPlaceSingleValue
    }
    #endregion
}
