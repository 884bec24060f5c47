/*
 * Declares three contracts: an items provider that supports cancellation and raises
 * property-change notifications, an internal row shape with a height and nested child rows, and an
 * internal key that wraps an item.
 */
using DevComponents.WPF.Controls.Data;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using Point = System.Windows.Point;
using Cursors = System.Windows.Input.Cursors;
using System.Collections;

namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// Defines interface for items providers that support cancelation.
    /// </summary>
    public interface ICancelableItemsProvider : IItemsProvider, System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// The bool result lets callers see whether the cancel request took effect.
        /// </summary>
        bool Cancel();
    }  // ICancelableItemsProvider

    internal interface ITableRow
    {
        bool HasCells { get; }
        double StackingHeight { get; }
        bool IsExpanded { get; }
        IEnumerable<ITableRow> Children { get; }
    }

    /// <summary>
    /// Inheriting IEquatable of its own type lets two keys be compared directly, for example as
    /// dictionary or set keys.
    /// </summary>
    internal interface IWeakKey<T> : IEquatable<IWeakKey<T>>
    {
        T Item { get; }
        bool IsAlive { get; }
        bool IsNull { get; }
    }
}
