/*
 * Tests WeakEventSource: raising calls subscribers in order and returns the last result,
 * unsubscribing drops only the latest matching entry, ref arguments reach the caller, and a
 * non-delegate type argument fails in static initialization.
 */
using System;
using System.Collections.Generic;
using DevComponents.WPF.Controls;
using Xunit;

namespace Tests.Controls
{
    public class WeakEventSourceTests
    {
        public delegate void RefHandler(ref int value);

        private class Doubler
        {
            public void Handle(ref int value)
            {
                value *= 2;
            }
        }

        private class Handler
        {
            private readonly List<string> _Calls;
            private readonly string _Name;

            public Handler(List<string> calls, string name)
            {
                _Calls = calls;
                _Name = name;
            }

            public int Handle(int value)
            {
                _Calls.Add(_Name);
                // The result depends on the handler's name, so the returned value shows which
                // handler ran last.
                return value + _Name.Length;
            }
        }

        [Fact]
        public void RaiseCallsHandlersInSubscriptionOrderAndReturnsTheLastResult()
        {
            var calls = new List<string>();
            var first = new Handler(calls, "a");
            var second = new Handler(calls, "bbb");
            var source = new WeakEventSource<Func<int, int>>();
            source.Subscribe(first.Handle);
            source.Subscribe(second.Handle);

            // 10 plus "bbb".Length gives 13; the first handler's 11 is not returned.
            Assert.Equal(13, source.Raise(10));
            Assert.Equal(new[] { "a", "bbb" }, calls);
        }

        [Fact]
        public void UnsubscribeRemovesOnlyTheLatestMatchingSubscription()
        {
            var calls = new List<string>();
            var a = new Handler(calls, "a");
            var b = new Handler(calls, "b");
            var source = new WeakEventSource<Func<int, int>>();
            source.Subscribe(a.Handle);
            source.Subscribe(b.Handle);
            source.Subscribe(a.Handle);

            // Removing the later a leaves a then b, so the calls are "a", "b"; removing the
            // earlier one would give "b", "a".
            source.Unsubscribe(a.Handle);
            source.Raise(0);

            Assert.Equal(new[] { "a", "b" }, calls);
        }

        [Fact]
        public void RaisePassesRefArgumentsThrough()
        {
            var doubler = new Doubler();
            var source = new WeakEventSource<RefHandler>();
            source.Subscribe(doubler.Handle);

            int value = 5;
            // Doubler turns 5 into 10 through the ref parameter, and the caller's variable sees
            // the change.
            source.Raise(ref value);

            Assert.Equal(10, value);
        }

        [Fact]
        public void TypeArgumentThatIsNoDelegateIsRefused()
        {
            // The check runs when the closed type is initialized, so the InvalidOperationException
            // arrives wrapped in a TypeInitializationException.
            var e = Assert.Throws<TypeInitializationException>(() => new WeakEventSource<string>());
            Assert.IsType<InvalidOperationException>(e.InnerException);
        }
    }
}
