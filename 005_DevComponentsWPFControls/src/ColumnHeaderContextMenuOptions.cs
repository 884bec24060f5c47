using System;
using System.Windows;
using System.Windows.Markup;

namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// Defines the column header context menu options. These options are available only when
    /// column is not being grouped.
    /// </summary>
    [Flags]
    public enum ColumnHeaderContextMenuOptions
    {
        /// <summary>
        /// Specifies that there are no special options. Default value.
        /// </summary>
        None = 0,
        /// <summary>
        /// Specifies that option to Pin or Un-Pin column allowing user to decide to right pin them is available.
        /// </summary>
        Pin = 0x00000001,
        /// <summary>
        /// Specifies that option to group all rows by column is available.
        /// </summary>
        Group = 0x00000002,
        /// <summary>
        /// Specifies that customized ascending and descending sort options are available.
        /// </summary>
        Sort = 0x00000004,
        /// <summary>
        /// Specifies that option to hide or show columns is available.
        /// </summary>
        Hide = 0x00000008
    }
}
