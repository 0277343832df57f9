/*
 * Delivers an event of type T to every AutoListener of T still alive, using the shared
 * AutoListener<T>.Listeners list of weak references and dropping any whose listener has been
 * collected.
 */
using System;
using System.Collections.Generic;

namespace Suitcase
{
    /// <summary>
    /// Sends events of type T to every AutoListener of T that is still alive.
    /// </summary>
    public class AutoBroadcaster<T> where T : EventArgs
    {
        public void OnEvent(object sender, T e)
        {
            List<AutoListener<T>> alive = new List<AutoListener<T>>();
            lock (AutoListener<T>.Listeners)
            {
                // One pass prunes dead references and gathers strong references to live listeners,
                // so none is collected mid-broadcast; handlers run after the lock is released.
                AutoListener<T>.Listeners.RemoveAll(reference =>
                {
                    AutoListener<T> listener;
                    if (reference.TryGetTarget(out listener))
                    {
                        alive.Add(listener);
                        return false;
                    }
                    return true;
                });
            }

            foreach (AutoListener<T> listener in alive)
            {
                listener.Invoke(sender, e);
            }
        }
    }
}
