/*
 * Raises property-change notifications on a fixed period for registered observers. A
 * System.Threading.Timer fires every interval milliseconds on a thread-pool thread; each tick
 * copies the registry under its lock and then calls OnPropertyChanged once per stored name,
 * outside that lock. Observers are held through WeakReference entries, so registering does not
 * keep them alive, and entries whose targets were collected are dropped on the next tick. Names
 * come either from an explicit list or from the observer's properties marked with
 * AutoObservingPropertyAttribute, and Dispose stops the timer.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Ignite.Extensibility.Attributes;
using Ignite.Extensibility.UI;

namespace Ignite.Extensibility.Services
{
    public class PropertyTimerService : IDisposable
    {
        /// <summary>
        /// One entry per observer, pairing its weak reference with the property names to raise for
        /// it. Names are appended without a duplicate check, so a name added twice is raised twice
        /// per tick.
        /// </summary>
        private readonly List<KeyValuePair<WeakReference, List<string>>> mNotifyProperties =
            new List<KeyValuePair<WeakReference, List<string>>>();

        private System.Threading.Timer mServiceTimer = null;

        public PropertyTimerService(TimeSpan interval)
            : this((int)interval.TotalMilliseconds)
        {
        }

        public PropertyTimerService(int interval)
        {
            // The first tick comes one interval after construction, then one per interval.
            mServiceTimer = new System.Threading.Timer((state) =>
            {
                // make a copy of the list before we check it
                List<KeyValuePair<WeakReference, List<string>>> list;

                // make a copy of the list
                lock (mNotifyProperties)
                {
                    mNotifyProperties.RemoveAll(pair => !pair.Key.IsAlive);
                    // Each name list is copied as well, so Add or Remove calls made while
                    // notifications run never change a list that is being enumerated here.
                    list = mNotifyProperties.Select(pair => new KeyValuePair<WeakReference, List<string>>(pair.Key, new List<string>(pair.Value))).ToList();
                }

                // the property list
                foreach (KeyValuePair<WeakReference, List<string>> item in list)
                {
                    // Checked again because the target can be collected after the copy was taken.
                    if (item.Key.IsAlive)
                    {
                        if (!(item.Key.Target is IObservingPropertyTimerService wo))
                            return;

                        foreach (string propertyName in item.Value)
                            wo.OnPropertyChanged(propertyName);
                    }
                }
            }, null, interval, interval);
        }

        public void Dispose()
        {
            // Stops further ticks; a callback already running can still finish.
            mServiceTimer?.Dispose();
        }

        public void AddObservingProperties(IObservingPropertyTimerService observer)
        {
            if (observer != null)
            {
                // Takes the public properties that carry AutoObservingPropertyAttribute; an
                // observer with none still gets an entry with an empty name list.
                AddObservingProperties(observer, observer.GetType().GetProperties()
                    .Where(p => p.GetCustomAttributes(typeof(AutoObservingPropertyAttribute), false).Any())
                    .Select(p => p.Name).ToArray());
            }
        }

        public void AddObservingProperty(IObservingPropertyTimerService observer, string propertyName)
        {
            if (observer != null)
            {
                AddObservingProperties(observer, new string[] { propertyName });
            }
        }

        public void AddObservingProperties(IObservingPropertyTimerService observer, params string[] names)
        {
            if (observer != null)
            {
                lock (mNotifyProperties)
                {
                    // The lookup compares the live target by reference; when no entry matches, the
                    // default pair is returned, whose Key is null.
                    KeyValuePair<WeakReference, List<string>> item =
                        mNotifyProperties.FirstOrDefault(pair => pair.Key.Target == observer);

                    if (item.Key == null)
                        mNotifyProperties.Add(new KeyValuePair<WeakReference, List<string>>(new WeakReference(observer), new List<string>(names)));
                    else
                        item.Value.AddRange(names);    
                }
            }
        }

        public void RemoveObservingProperties(IObservingPropertyTimerService observer, string property)
        {
            if (observer != null)
            {
                RemoveObservingProperties(observer, new string[] { property });
            }
        }

        public void RemoveObservingProperties(IObservingPropertyTimerService observer, params string[] names)
        {
            if (observer != null)
            {
                lock (mNotifyProperties)
                {
                    KeyValuePair<WeakReference, List<string>> item =
                        mNotifyProperties.FirstOrDefault(pair => pair.Key.Target == observer);

                    if (item.Key == null)
                        return;

                    // List.Remove drops only the first match of each name, so a name added twice
                    // needs two removals; names that are not present are ignored.
                    List<string> propertiesToRemove = names.ToList();
                    while (propertiesToRemove.Any())
                    {
                        if (item.Value != null)
                            item.Value.Remove(propertiesToRemove[0]);

                        propertiesToRemove.RemoveAt(0);
                    }
                }
            }
        }
    }
}
