using System;
using System.Collections.Generic;
using System.Reflection;

namespace DevComponents.WpfSchedule
{
    /// <summary>
    /// Simple implementation of the Weak Event Pattern. It maintains list of event handlers to the weak references so when object that hosts the event goes out
    /// it can be properly garbage collected.
    /// </summary>
    /// <typeparam name="TEventArgs">Specifies the type of arguments passed with the event.</typeparam>
    public class WeakEvent<TEventArgs>
    {
        /// <summary>
        /// Only the handler's target is held weakly, so subscribing never keeps the subscriber
        /// alive; the method is kept as a MethodInfo. WeakReference keys compare by instance, so
        /// every added handler gets its own entry.
        /// </summary>
        private readonly Dictionary<WeakReference, MethodInfo> _Handlers = new Dictionary<WeakReference, MethodInfo>();

        /// <summary>
        /// Fires the event to all of the registered handlers.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="args">Event arguments.</param>
        public void FireEvent(object sender, TEventArgs args)
        {
            // Dead references are collected here and removed after the loop, because removing from
            // the dictionary while enumerating its Keys throws InvalidOperationException. The list
            // is only created once a dead reference is found.
            List<WeakReference> removeReferenceList = null;
            foreach (WeakReference reference in new List<WeakReference>(_Handlers.Keys))
            {
                MethodInfo method;
                if (!_Handlers.TryGetValue(reference, out method))
                    continue;
                if (reference.IsAlive || method.IsStatic)
                    method.Invoke(reference.Target, new object[] { sender, args });
                else
                {
                    if (removeReferenceList == null)
                        removeReferenceList = new List<WeakReference>();
                    removeReferenceList.Add(reference);
                }
            }

            if (removeReferenceList != null)
            {
                foreach (WeakReference reference in removeReferenceList)
                {
                    _Handlers.Remove(reference);
                }
            }
        }

        /// <summary>
        /// Adds handler to the list of event handlers.
        /// </summary>
        /// <param name="handler">Event handler.</param>
        public void AddHandler(WeakEventHandler<TEventArgs> handler)
        {
            // This flag becomes true when the same target and method are already registered. Then
            // no entry is added, so a handler runs once per FireEvent however often it is added.
            bool add = false;
            List<WeakReference> removeReferenceList = null;
            foreach (WeakReference reference in _Handlers.Keys)
            {
                if (reference.IsAlive || _Handlers[reference].IsStatic)
                {
                    // Targets are compared by reference identity, and methods by MethodInfo
                    // equality.
                    if (reference.Target == handler.Target && _Handlers[reference].Equals(handler.Method))
                        add = true;
                }
                else
                {
                    if (removeReferenceList == null)
                        removeReferenceList = new List<WeakReference>();
                    removeReferenceList.Add(reference);
                }
            }

            if (!add)
            {
                _Handlers.Add(new WeakReference(handler.Target), handler.Method);
            }

            // Removal runs after the add, so pruning dead entries never touches the new key.
            if (removeReferenceList != null)
            {
                foreach (WeakReference reference in removeReferenceList)
                {
                    _Handlers.Remove(reference);
                }
            }
        }

        /// <summary>
        /// Removes handler of the event. Dead references found in the list are removed as well.
        /// </summary>
        /// <param name="handler">Handler to remove.</param>
        public void RemoveHandler(WeakEventHandler<TEventArgs> handler)
        {
            List<WeakReference> removeList = new List<WeakReference>();
            foreach (WeakReference reference in _Handlers.Keys)
            {
                if (reference.IsAlive || _Handlers[reference].IsStatic)
                {
                    MethodInfo method = _Handlers[reference];
                    // Every live entry with this exact target and method is removed, along with
                    // all dead entries.
                    if (reference.Target == handler.Target && method == handler.Method)
                    {
                        removeList.Add(reference);
                    }
                }
                else
                {
                    removeList.Add(reference);
                }
            }

            foreach (WeakReference reference in removeList)
                _Handlers.Remove(reference);
        }
    }
}
