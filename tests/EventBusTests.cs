/*
 * Checks that a broadcast reaches only AutoListeners still strongly held. One listener stays in a
 * local; another is made in a separate method and dropped, and a full collection runs before the
 * broadcast.
 */
using System;
using System.Runtime.CompilerServices;
using Xunit;

namespace Suitcase.Tests
{
    public class EventBusTests
    {
        private class TestEventArgs : EventArgs { }

        /// <summary>
        /// A field, since the dropped listener is created in another method.
        /// </summary>
        private int heardByDropped;

        [Fact]
        public void BroadcastReachesListenersThatAreHeldAndNoneThatWereLetGo()
        {
            int heardByHeld = 0;
            AutoListener<TestEventArgs> held = new AutoListener<TestEventArgs>((sender, e) => heardByHeld++);
            AddListenerAndLetItGo();
            GC.Collect();
            GC.WaitForPendingFinalizers();

            // A fresh broadcaster suffices because listeners are registered in AutoListener<T>'s
            // static list.
            new AutoBroadcaster<TestEventArgs>().OnEvent(this, new TestEventArgs());

            Assert.Equal(1, heardByHeld);
            Assert.Equal(0, heardByDropped);
            GC.KeepAlive(held);
        }

        /// <summary>
        /// Not inlined, so no slot in the test method's frame keeps the dropped listener alive
        /// through GC.Collect.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddListenerAndLetItGo()
        {
            new AutoListener<TestEventArgs>((sender, e) => heardByDropped++);
        }
    }
}
