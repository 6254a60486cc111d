using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

using Ignite.Extensibility;
using Ignite.Extensibility.Utilities;

namespace Ignite.Extensibility.Services
{
    /// <summary>
    /// Passes messages to subscribers held only by weak references, so subscribing never keeps an
    /// object alive; each handler call runs on a thread-pool thread.
    /// </summary>
    public class EventAggregator : IEventAggregator
    {
        private readonly List<WeakReference> subscribers = new List<WeakReference>();
        public void Subscribe(object instance)
        {
            lock (subscribers)
            {
                // Matching is by reference identity, so subscribing the same instance twice adds
                // only one entry.
                if (subscribers.Any(reference => (reference.Target == instance)))
                {
                    return;
                }

                subscribers.Add(new WeakReference(instance));
            }
        }

        /// <summary>
        ///     Unsubscribes the specified instance.
        /// </summary>
        /// <param name = "instance">The instance to unsubscribe.</param>
        public void Unsubscribe(object instance)
        {
            lock (subscribers)
            {
                // If the instance was never subscribed, or has already been collected, nothing is
                // removed.
                var item = subscribers.FirstOrDefault(reference => (reference.Target == instance));

                if (item != null)
                {
                    subscribers.Remove(item);
                }
            }
        }

        /// <summary>
        ///     Publishes the specified message.
        /// </summary>
        /// <typeparam name = "TMessage">The type of the message.</typeparam>
        /// <param name = "message">The message.</param>
        public void Publish<TMessage>(TMessage message)
        {
            WeakReference[] references;
            // The snapshot is taken under the lock and handlers run outside it, so a handler may
            // subscribe or unsubscribe without deadlocking or changing the loop's array.
            lock (subscribers)
            {
                // Get references which implement the appropriate handler, plus dead ones so they can be pruned.
                references = subscribers.Where(s => !s.IsAlive || s.Target as IHandle<TMessage> != null).ToArray();
            }

            // Create a list for dead references.
            List<WeakReference> dead = new List<WeakReference>();

            // Loop through each reference, remembering dead ones.
            references.Apply(reference =>
            {
                // Target is read once into a local, because the object can be collected between
                // the filter above and this line.
                var target = reference.Target as IHandle<TMessage>;
                if (target != null)
                {
                    // Each handler is queued separately, so delivery order across subscribers is
                    // not kept and Publish returns before any handler has run.
                    ThreadPool.QueueUserWorkItem(state => MessageExecutor((KeyValuePair<IHandle<TMessage>, TMessage>)state), new KeyValuePair<IHandle<TMessage>, TMessage>(target, message));
                }
                else if (!reference.IsAlive)
                {
                    dead.Add(reference);
                }
            });

            // Collected entries are pruned here, under a second lock, rather than inside the loop.
            if (dead.Count > 0)
            {
                lock (subscribers)
                {
                    // If there are dead references, remove them.
                    dead.Apply(x => subscribers.Remove(x));
                }
            }
        }

        /// <summary>
        ///     Executes the message.
        /// </summary>
        /// <typeparam name = "T">The type of the message.</typeparam>
        /// <param name = "state">The state.</param>
        private void MessageExecutor<T>(KeyValuePair<IHandle<T>, T> state)
        {
            state.Key.Handle(state.Value);
        }
    }
}
