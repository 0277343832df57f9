using System;
using System.Collections.Generic;

namespace Suitcase
{
    /// <summary>
    /// Receives every event of type T that an AutoBroadcaster sends. The bus holds listeners
    /// weakly: a listener lives as long as its owner holds it, so a view keeps its listeners in
    /// fields.
    /// </summary>
    public class AutoListener<T> where T : EventArgs
    {
        internal static readonly List<WeakReference<AutoListener<T>>> Listeners = new List<WeakReference<AutoListener<T>>>();

        private readonly EventHandler<T> handler;

        public AutoListener(EventHandler<T> handler)
        {
            this.handler = handler;
            lock (Listeners)
            {
                Listeners.Add(new WeakReference<AutoListener<T>>(this));
            }
        }

        internal void Invoke(object sender, T e)
        {
            handler(sender, e);
        }
    }
}
