/*
 * Internal contract that pairs a deferral method returning an IDisposable with a method that takes
 * collection-change arguments.
 */
using System.Collections.Specialized;
using System;

namespace DevComponents.WPF.Controls
{
    #region IDeferCollectionChanged Interface
    internal interface IDeferCollectionChanged
    {
        IDisposable DeferCollectionChanged();
        void OnCollectionChanged(NotifyCollectionChangedEventArgs args);
    } 
    #endregion
}
