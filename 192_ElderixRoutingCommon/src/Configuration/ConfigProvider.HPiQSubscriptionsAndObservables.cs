/*
 * Turns changes to workflows and voice queues into queue start, stop and continuous-execute
 * notifications, and lazily builds cached, filtered observable collections of media servers and
 * queues. SubscribeToHPiQEvents attaches five handlers through SubscribeToIvrEvent. Workflow
 * property changes fan out to the queues that EntityCache links to the workflow. Voice queue
 * additions, removals and IsRealTime or FKHPiQWorkflow changes map onto RaiseStartQueueEvent or
 * RaiseStopQueueEvent. The GetCreate helpers share mLock and write the built collection into the
 * caller's field, so each field is created once and then reused.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Reactive.Linq;

using Csla;

using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;


using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;

using jaltaRen.Lookup;

namespace Elderix.Routing.Common.Configuration
{
    public partial class ConfigProvider : IConfigProvider
    {
        /// <summary>
        /// Sets up the handlers but raises nothing itself; every notification comes later from the
        /// subscribed change streams.
        /// </summary>
        private void SubscribeToHPiQEvents()
        {
            // This handler notifies every queue that GetQueuesFor returns, whatever its type or
            // real-time state, and it matches the property by a literal name rather than a
            // Properties descriptor.
            SubscribeToIvrEvent(Workflows.AsChildPropertyObservable().Where(args => args.PropertyName == "ContinuouslyExecute"), (args) =>
            {
                Callflow workflow = args.ChildElement;

                String notifiedQueues = String.Empty;

                foreach (QueueBase queue in EntityCache.GetQueuesFor(workflow))
                {
                    // Collects dialables only for the log, so queues with dialables 100 and 200
                    // log as "(100)(200)", and a workflow with no queues logs an empty list.
                    notifiedQueues += String.Format("({0})", queue.Dialable);

                    RaiseContinuouslyExecuteWorkflowEvent(queue, workflow);
                }

                Logger.Log(this, Level.Debug, "{0} - [Callflow] Received PropertyChanged [ContinuouslyExecute = {1}] on Callflow [{2}] - Notifying Queues: [{3}]", new Object[] { this, workflow.ContinuouslyExecute, workflow.Name, notifiedQueues });
            });

            // SelectMany flattens NewItems, so a batch add of three items runs the handler three
            // times. Items that are not VoiceQueue are ignored, and a queue added while not
            // real-time gets no start until its IsRealTime changes.
            SubscribeToIvrEvent(VoiceQueues.AsCollectionObservable().Where(args => args.Action == NotifyCollectionChangedAction.Add).SelectMany(args => args.NewItems), (QueueBase queue) => 
            {
                if (queue is VoiceQueue)
                {
                    Logger.Log(this, Level.Debug, "{0} - [VoiceQueue] Received NotifyCollectionChangedAction.Add on Queue: [{1}-{2}] - IsRealTime: [{3}]", new Object[] { this, queue.Name, queue.Dialable, queue.IsRealTime });

                    if (queue.IsRealTime)
                    {
                        RaiseStartQueueEvent((VoiceQueue)queue);
                    }
                }
            });

            // On removal, stop is raised for any voice queue, whether it was real-time or not.
            SubscribeToIvrEvent(VoiceQueues.AsCollectionObservable().Where(args => args.Action == NotifyCollectionChangedAction.Remove).SelectMany(args => args.OldItems), (QueueBase queue) =>
            {
                if (queue is VoiceQueue)
                {
                    Logger.Log(this, Level.Debug, "{0} - [VoiceQueue] Received NotifyCollectionChangedAction.Remove on Queue: [{1}-{2}].", new Object[] { this, queue.Name, queue.Dialable });

                    RaiseStopQueueEvent((VoiceQueue)queue);
                }
            });

            // Either property re-evaluates the queue. When it is real-time a start is raised again
            // even if it was already started, so a workflow-key change on a running queue yields a
            // fresh start. When it is not real-time a stop is raised.
            SubscribeToIvrEvent(VoiceQueues.AsChildPropertyObservable().Where(args => args.PropertyName == VoiceQueue.Properties.IsRealTime.Name || args.PropertyName == VoiceQueue.Properties.FKHPiQWorkflow.Name), (args) =>
            {
                VoiceQueue queue = (VoiceQueue)args.ChildElement;

                Logger.Log(this, Level.Debug, "{0} - [VoiceQueue] Received PropertyChanged [{1}] on Queue: [{2}-{3}] - IsRealTime: [{4}] - HPiQWF: [{5}]", new Object[] { this, args.PropertyName, queue.Name, queue.Dialable, queue.IsRealTime, queue.FKHPiQWorkflow });

                if (queue.IsRealTime)
                {
                    RaiseStartQueueEvent(queue);
                }
                else
                {
                    RaiseStopQueueEvent(queue);
                }
            });

            // A validation rule change is handled by raising a start on every real-time voice queue
            // that uses the flow.
            SubscribeToIvrEvent(Workflows.AsChildPropertyObservable().Where(args => args.PropertyName == Callflow.Properties.EnableValidationRule.Name), (args) =>
            {
                Callflow workflow = args.ChildElement;

                String notifiedQueues = String.Empty;

                // Unlike the ContinuouslyExecute handler, only real-time voice queues are notified
                // here.
                foreach (QueueBase queue in EntityCache.GetQueuesFor(workflow))
                {
                    if (queue is VoiceQueue && queue.IsRealTime)
                    {
                        notifiedQueues += String.Format("({0})", queue.Dialable);

                        RaiseStartQueueEvent((VoiceQueue)queue);
                    }
                }

                Logger.Log(this, Level.Debug, "{0} - [Callflow] Received PropertyChanged [EnableValidationRule = {1}] on Callflow [{2}] - Notifying Queues: [{3}]", new Object[] { this, workflow.EnableValidationRule, workflow.Name, notifiedQueues });
            });
        }

        private void RaiseStopQueueEvent(VoiceQueue queue)
        {
            // The null check means raising with no subscribers is a no-op instead of throwing
            // NullReferenceException.
            if (StopQueueEvent != null)
            {
                // Raise
                StopQueueEvent(this, new VoiceQueueEventArg(queue));
            }
        }

        private void RaiseStartQueueEvent(VoiceQueue queue)
        {
            if (StartQueueEvent != null)
            {
                // Raise
                StartQueueEvent(this, new VoiceQueueEventArg(queue));
            }
        }

        /// <summary>
        /// Double-checked creation. The outer check skips the lock once the field is set, and the
        /// inner check stops a second thread that waited on mLock from running the factory again.
        /// The field is passed by ref so the result lands in the caller's field.
        /// </summary>
        private IObservableCollection<T> GetCreateObservable<T>(ref IObservableCollection<T> observable, Func<IObservableCollection<T>> createObservableFunc) where T : IEntity
        {
            if (observable == null)
            {
                lock (mLock)
                {
                    if (observable == null)
                    {
                        observable = createObservableFunc();
                    }
                }
            }

            return observable;
        }

        private IObservableCollection<T> GetCreateFilteredObservable<T>(ref IObservableCollection<T> observable, Func<IObservableCollection<T>, IObservableCollection<T>> createFilteredObservableFunc) where T : IEntity
        {
            // EntityCache.GetObservable is called only from inside the factory, so it is reached
            // only while the field is still null.
            return GetCreateObservable(ref observable, () => (createFilteredObservableFunc(EntityCache.GetObservable<T>())));
        }

        private static Tuple<IList<String>, Predicate<TEntity>> CreateTypeFilter<TEntity, TValue>(PropertyInfo<TValue> property, Func<TEntity, TValue> typeExtractor, IEnumerable<TValue> targetTypes) where TEntity : IEntity
        {
            // Pairs a one-element list holding the property's name with a predicate. An entity
            // passes when its extracted value is in targetTypes: with targets {A, B}, an entity of
            // type B passes and one of type C does not. targetTypes is captured and enumerated on
            // each test, not copied.
            return Tuple.Create<IList<String>, Predicate<TEntity>>(new List<String>() { property.Name }, (TEntity entity) => (targetTypes.Contains(typeExtractor(entity))));
        }

        private static Tuple<IList<String>, Predicate<MediaServerBase>> CreateMediaServerTypeFilter(IEnumerable<NodeTypes> mediaServerTypes)
        {
            return CreateTypeFilter(MediaServerBase.Properties.MediaServerType, (MediaServerBase mediaServer) => (mediaServer.MediaServerType), mediaServerTypes);
        }

        private IObservableCollection<MediaServerBase> GetCreateMediaServerFilteredObservable(ref IObservableCollection<MediaServerBase> field, IEnumerable<NodeTypes> mediaServerTypes)
        {
            // The filter keeps media servers whose MediaServerType is among mediaServerTypes and
            // sits over the shared base collection from EntityCache.
            return GetCreateFilteredObservable(ref field, (IObservableCollection<MediaServerBase> baseCollection) => new FilteredObservableCollection<MediaServerBase>(baseCollection) { FilterProperties = CreateMediaServerTypeFilter(mediaServerTypes) });
        }

        private static Tuple<IList<String>, Predicate<QueueBase>> CreateNodeTypesFilter(IEnumerable<NodeTypes> mediaServerTypes)
        {
            // Queues are filtered on their own MediaServerType property through the same helper as
            // media servers.
            return CreateTypeFilter(QueueBase.Properties.MediaServerType, (QueueBase queue) => (queue.MediaServerType), mediaServerTypes);
        }

        private IObservableCollection<QueueBase> GetCreateQueueFilteredObservable(ref IObservableCollection<QueueBase> field, IEnumerable<NodeTypes> mediaServerTypes)
        {
            // Same pattern as for media servers: each distinct field gets its own filtered view,
            // built once.
            return GetCreateFilteredObservable(ref field, (IObservableCollection<QueueBase> baseCollection) => new FilteredObservableCollection<QueueBase>(baseCollection) { FilterProperties = CreateNodeTypesFilter(mediaServerTypes) });
        }
    }
}
