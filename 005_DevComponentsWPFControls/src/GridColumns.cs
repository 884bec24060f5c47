/*
 * Declares the delegate for handlers of column render-data invalidation events. It also declares
 * an enumeration whose values name each kind of column change that can call for the column layout
 * to be updated and rearranged.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Threading;
using System.Windows.Markup;
using System.Resources;
using System.Windows.Media.Animation;
using DevComponents.WPF.ControlsResources;

namespace DevComponents.WPF.Controls
{
    #region ColumnRenderDataInvidatedEventHandler
    public delegate void ColumnRenderDataInvidatedEventHandler(object sender, ColumnRenderDataInvidatedEventArgs e);
    #endregion

    #region ColumnRenderDataInvlidatedReason enumeration
    /// <summary>
    /// Defines the reason indicating that column layout should be updated and re-arraged.
    /// </summary>
    public enum ColumnRenderDataInvlidatedReason
    {
        /// <summary>
        /// None is the first member, so it is the zero value that any unset field of this type
        /// holds.
        /// </summary>
        None,

        CollectionChanged,

        ColumnPixelWidthChanged,

        ColumnPinChanged,

        ColumnVisibility,

        ColumnIsVirtualizedChanged,

        ColumnGroupByLevel,

        ColumnFilter,

        ColumnSort,

        ColumnSortPriorityLevel,

        ColumnIndex,
    }
    #endregion ColumnRenderDataInvlidatedReason
}
