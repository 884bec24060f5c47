/*
 * Lets handlers subscribe to an event without being kept alive by it: each handler is stored as
 * its method plus a weak reference to its target. Raise is a TDelegate built once per closed
 * generic type from IL emitted in the static constructor and bound to the instance. Calling Raise
 * snapshots the live handlers under the lock, dropping collected ones, then invokes them outside
 * the lock in subscription order; for a non-void delegate it returns the last handler's result, or
 * the default value when there are none.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Reflection.Emit;

namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// Represents the combination of a <see cref="WeakReference"/> object
    /// and its associated <see cref="MethodInfo"/>.
    /// </summary>
    /// <typeparam name="TDelegate">
    /// A delegate type used to point to a method that will handle the event.
    /// </typeparam>
    internal struct WeakDelegate<TDelegate> : IEquatable<WeakDelegate<TDelegate>> where TDelegate : class
    {
        /// <summary>
        /// Null for static methods; otherwise weak so the subscriber can still be collected.
        /// </summary>
        private readonly WeakReference _TargetRef;
        private readonly MethodInfo _Method;

        public WeakDelegate(TDelegate @delegate)
        {
            object target = ((Delegate)(object)@delegate).Target;
            _TargetRef = target == null ? null : new WeakReference(target);

            _Method = ((Delegate)(object)@delegate).Method;
        }

        /// <summary>
        /// Returns null only when the target was collected; static methods get a delegate with a
        /// null target, and each call builds a new delegate.
        /// </summary>
        public TDelegate GetIfAlive()
        {
            object target = null;
            if (_TargetRef != null)
            {
                target = _TargetRef.Target;
                if (target == null)
                    return null;
            }

            return (Delegate.CreateDelegate(typeof(TDelegate), target, _Method) as TDelegate);
        }

        public override bool Equals(object obj)
        {
            return obj is WeakDelegate<TDelegate> && Equals((WeakDelegate<TDelegate>)obj);
        }

        public override int GetHashCode()
        {
            return ((_TargetRef != null ? _TargetRef.GetHashCode() : 0) * 397) ^
                    (_Method != null ? _Method.GetHashCode() : 0);
        }
        /// <summary>
        /// Equal when the methods match and either both are static or both references currently
        /// point to the same object.
        /// </summary>
        public bool Equals(WeakDelegate<TDelegate> other)
        {
            if (this._Method != other._Method)
                return false;
            else if (this._TargetRef == null)
                return other._TargetRef == null;
            else if (other._TargetRef == null)
                return false;
            else
                return this._TargetRef.Target == other._TargetRef.Target;
        }
    }

    /// <summary>
    /// Provides a mechanism for invoking a set of event handlers
    /// without holding any strong references to the handlers.
    /// </summary>
    /// <typeparam name="TDelegate">
    /// A delegate type used to point to methods that will handle the event.
    /// </typeparam>
    public sealed class WeakEventSource<TDelegate> where TDelegate : class
    {
        /// <summary>
        /// Shared by all instances of one closed type; each instance binds it to itself as the
        /// first argument.
        /// </summary>
        private static readonly DynamicMethod _RaiseMethod;

        private readonly List<WeakDelegate<TDelegate>> _Handlers = new List<WeakDelegate<TDelegate>>();

        /// <summary>
        /// Constructs an instance of this class.
        /// </summary>
        public WeakEventSource()
        {
            this.Raise = (TDelegate)(object)_RaiseMethod.CreateDelegate(typeof(TDelegate), this);
        }

        static WeakEventSource()
        {
            // The generic constraint only requires a class, so non-delegate types are rejected
            // here on first use of the type, surfacing as a TypeInitializationException.
            if (!typeof(TDelegate).IsSubclassOf(typeof(Delegate)))
                throw new InvalidOperationException("TDelegate must derive from System.Delegate.");

            MethodInfo delegateSignature = typeof(TDelegate).GetMethod("Invoke");
            ParameterInfo[] parameters = delegateSignature.GetParameters();

            // The dynamic method will be an instance method of the extended
            // version of this type and the return type of the event delegate.
            Type[] paramTypes = new Type[parameters.Length + 1];
            // Example: for EventHandler the emitted parameters are (WeakEventSource, object,
            // EventArgs).
            paramTypes[0] = typeof(WeakEventSource<TDelegate>);
            for (int i = 0; i < parameters.Length; i++)
                paramTypes[i + 1] = parameters[i].ParameterType;

            // Owning the method by this type lets the IL call the private
            // GetLiveHandlersReverseOrder.
            _RaiseMethod =
                new DynamicMethod("Raise", delegateSignature.ReturnType, paramTypes, typeof(WeakEventSource<TDelegate>));

            ILGenerator il = _RaiseMethod.GetILGenerator();

            // Declare locals.
            il.DeclareLocal(typeof(List<TDelegate>));
            // Local 0 is the handler snapshot, 1 the loop index, 2 the result for non-void
            // delegates.
            il.DeclareLocal(typeof(int));
            if (delegateSignature.ReturnType != typeof(void))
            {
                il.DeclareLocal(delegateSignature.ReturnType);
                // The result is set to null or a default struct first, so Raise with no live
                // handlers returns that value.
                if (delegateSignature.ReturnType.IsClass)
                {
                    il.Emit(OpCodes.Ldnull);
                    il.Emit(OpCodes.Stloc_2);
                }
                else
                {
                    il.Emit(OpCodes.Ldloca_S, 2);
                    il.Emit(OpCodes.Initobj, delegateSignature.ReturnType);
                }
            }

            // Retrieve a list of the "live" handlers.
            il.Emit(OpCodes.Ldarg_0);
            il.Emit(
                OpCodes.Call, typeof(WeakEventSource<TDelegate>).GetMethod(
                    "GetLiveHandlersReverseOrder", BindingFlags.Instance | BindingFlags.NonPublic));
            il.Emit(OpCodes.Stloc_0);

            // Loop over the handlers executing the delegates in reverse order.
            il.Emit(OpCodes.Ldloc_0);
            il.Emit(OpCodes.Callvirt, typeof(List<TDelegate>).GetMethod("get_Count"));
            il.Emit(OpCodes.Ldc_I4_1);
            il.Emit(OpCodes.Sub);
            // The index starts at Count - 1; with no handlers it is -1 and the body never runs.
            il.Emit(OpCodes.Stloc_1);

            Label condition = il.DefineLabel();
            Label body = il.DefineLabel();
            // Jumping to the condition first makes the loop test before running the body.
            il.Emit(OpCodes.Br_S, condition);

            il.MarkLabel(body);

            il.Emit(OpCodes.Ldloc_0);
            il.Emit(OpCodes.Ldloc_1);
            il.Emit(OpCodes.Callvirt, typeof(List<TDelegate>).GetMethod("get_Item"));

            // Raise's own arguments, skipping the instance argument, are passed to each handler
            // unchanged.
            for (int i = 1; i < paramTypes.Length; i++)
                il.Emit(OpCodes.Ldarg_S, (byte)i);

            il.Emit(OpCodes.Callvirt, typeof(TDelegate).GetMethod("Invoke"));
            // Each handler's return overwrites the previous one, so only the last survives.
            if (delegateSignature.ReturnType != typeof(void))
                il.Emit(OpCodes.Stloc_2);

            il.Emit(OpCodes.Ldloc_1);
            il.Emit(OpCodes.Ldc_I4_1);
            il.Emit(OpCodes.Sub);
            il.Emit(OpCodes.Stloc_1);

            il.MarkLabel(condition);
            il.Emit(OpCodes.Ldloc_1);
            il.Emit(OpCodes.Ldc_I4_0);
            il.Emit(OpCodes.Bge_S, body);

            if (delegateSignature.ReturnType != typeof(void))
                il.Emit(OpCodes.Ldloc_2);

            il.Emit(OpCodes.Ret);
        }

        public TDelegate Raise { get; private set; }

        /// <summary>
        /// Null is ignored; the same handler may be added twice and is then invoked twice.
        /// </summary>
        public void Subscribe(TDelegate addend)
        {
            if (addend == null)
                return;

            lock (_Handlers)
            {
                _Handlers.Add(new WeakDelegate<TDelegate>(addend));
            }
        }

        public void Unsubscribe(TDelegate subtrahend)
        {
            if (subtrahend == null)
                return;

            lock (_Handlers)
            {
                for (int i = _Handlers.Count - 1; i >= 0; i--) //Iterate in reverse order, so that we can safely remove the added item
                {
                    // Dead entries met on the way are pruned; only the most recently added match
                    // is removed.
                    TDelegate handler = _Handlers[i].GetIfAlive();
                    if (handler == null)
                        _Handlers.RemoveAt(i);
                    else if (handler.Equals(subtrahend))
                    {
                        _Handlers.RemoveAt(i);
                        break;
                    }
                }
            }
        }

        private List<TDelegate> GetLiveHandlersReverseOrder()
        {
            var result = new List<TDelegate>(_Handlers.Count);

            lock (_Handlers)
            {
                //Iterate the list in reverse order
                for (int i = _Handlers.Count - 1; i >= 0; i--)
                {
                    // Collected entries are removed here. The list comes out reversed and the
                    // emitted loop walks it backward, so subscribing A then B yields [B, A] and
                    // invokes A then B.
                    TDelegate handler = _Handlers[i].GetIfAlive();
                    if (handler != null)
                        result.Add(handler);
                    else
                        _Handlers.RemoveAt(i);
                }
            }

            return result;
        }
    }
}
