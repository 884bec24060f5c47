/*
 * Declares contracts for controls that host item containers. IItemsHost covers generating
 * containers (the own-container test, creation, preparation and clearing), the panel that hosts
 * them, the item collection, loaded state and virtualization. IGroupHost adds the wrapped
 * collection group. ITreedItemsControl adds column definitions and a hierarchy level.
 */
using System.Runtime;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Threading;
using System.Windows.Media.Animation;

namespace DevComponents.WPF.Controls
{
    #region ItemsHost Interfaces
    public interface IItemsHost
    {
        bool IsItemItsOwnContainer(object item);
        FrameworkElement GetContainerForItem(object item);
        void PrepareContainer(FrameworkElement container, object item);
        void ClearContainer(FrameworkElement container);
        ItemContainerManager ItemContainerManager { get; }
        Panel ItemsHost { get; }
        ItemsCollection Items { get; }
        bool HasItems { get; }
        bool IsVirtualizing { get; }
        bool IsLoaded { get; }

    }  // IItemsHost

    internal interface IGroupHost : IItemsHost
    {
        CollectionViewGroupWrapper Group { get; }
    }  // IGroupHost

    /// <summary>
    /// Combines IItemsControl with IItemsHost, so one object fills both roles.
    /// </summary>
    internal interface ITreedItemsControl : IItemsControl, IItemsHost
    {
        ColumnDefinitionCollection ColumnDefinitions { get; }
        ColumnDefinitionCollection EffectiveColumnDefinitions { get; }
        /// <summary>
        /// Takes a column collection and reports success as a bool, separately from the two
        /// column-definition getters.
        /// </summary>
        bool EnsureEffectiveColumnDefinitions(ColumnDefinitionCollection columns);
        int HierarchyLevel { get; }
    }  // ITreedItemsControl 
    #endregion ItemsHost Interfaces
}
