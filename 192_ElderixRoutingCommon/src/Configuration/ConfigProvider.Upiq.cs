/*
 * Turns configuration change notifications on workflows and voice queues into queue control
 * events: start, stop, or a notice that a workflow's continuous-execution setting changed. Each
 * subscription filters an observable of collection or child-property changes down to one kind of
 * change and passes the matching items to SubscribeToIvrEvent with a handler. For queue changes,
 * the handler acts on the changed queue itself. For workflow changes, it looks up the affected
 * queues through EntityCache.GetQueuesFor. Queue dialables are joined into a "(a)(b)" string that
 * is used only in the log line.
 */
using System;
using System.Collections.Specialized;
using System.Reactive.Linq;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;

namespace Elderix.Routing.Common.Configuration
{
    public partial class ConfigProvider : IConfigProvider
    {
        /// <summary>
        /// Registers the queue and workflow handlers; each Where filter keeps a single kind of
        /// change, so changes to other properties raise no events.
        /// </summary>
        private void SubscribeToUpiqEvents()
        {
            SubscribeToIvrEvent(Workflows.AsChildPropertyObservable()
                .Where(args => args.PropertyName == "ContinuouslyExecute"),
                args =>
                {
                    Callflow workflow = args.ChildElement;

                    string queueMsg = String.Empty;

                    // Every queue linked to the workflow is notified, whether or not it is
                    // real-time; with no linked queues nothing is raised and the log shows an
                    // empty list.
                    foreach (var queue in EntityCache.GetQueuesFor(workflow))
                    {
                        queueMsg += String.Format("({0})", queue.Dialable);

                        RaiseContinuouslyExecuteWorkflowEvent(queue, workflow);
                    }

                    Logger.Log(this, Level.Info, "{0} - [Callflow] Received PropertyChanged [ContinuouslyExecute = {1}] on Callflow [{2}] - Notifying Queues: [{3}]",
                      this, workflow.ContinuouslyExecute, workflow.Name, queueMsg);
                });

            // SelectMany flattens a batch add into single items, so each added queue is checked
            // and started on its own.
            SubscribeToIvrEvent(VoiceQueues.AsCollectionObservable()
                .Where(args => args.Action == NotifyCollectionChangedAction.Add)
                .SelectMany(args => args.NewItems),
                queue =>
                {
                    // if it's a voice queue, start it
                    if (queue is VoiceQueue)
                    {
                        Logger.Log(this, Level.Info, "{0} - [VoiceQueue] Received NotifyCollectionChangedAction.Add on Queue: [{1}-{2}] - IsRealTime: [{3}]",
                          this, queue.Name, queue.Dialable, queue.IsRealTime);

                        // A newly added queue that is not real-time is only logged, not started.
                        if (queue.IsRealTime)
                        {
                            RaiseStartQueueEvent(queue as VoiceQueue);
                        }
                    }
                });

            // Removed voice queues are stopped whatever their IsRealTime value.
            SubscribeToIvrEvent(VoiceQueues.AsCollectionObservable()
                .Where(args => args.Action == NotifyCollectionChangedAction.Remove)
                .SelectMany(args => args.OldItems),
                queue =>
                {
                    // if it's a voice queue, stop it
                    if (queue is VoiceQueue)
                    {
                        Logger.Log(this, Level.Info, "{0} - [VoiceQueue] Received NotifyCollectionChangedAction.Remove on Queue: [{1}-{2}].",
                          this, queue.Name, queue.Dialable);
                        RaiseStopQueueEvent(queue as VoiceQueue);
                    }
                });

            // A change to any of these three properties re-evaluates the queue from its current
            // IsRealTime value, not from which property changed. For example, IsRealTime turning
            // false raises a stop, while a new agent workflow key on a real-time queue raises a
            // start again.
            SubscribeToIvrEvent(VoiceQueues.AsChildPropertyObservable()
                .Where(args => args.PropertyName == VoiceQueue.Properties.IsRealTime.Name || args.PropertyName == VoiceQueue.Properties.FKInQueueRoutingWorkflow.Name || args.PropertyName == VoiceQueue.Properties.FKAgentWorkflow.Name),
                args =>
                {
                    VoiceQueue queue = (VoiceQueue)args.ChildElement;

                    Logger.Log(this, Level.Info, "{0} - [VoiceQueue] Received PropertyChanged [{1}] on Queue: [{2}-{3}] - IsRealTime: [{4}] - AgtWF: [{5}] - InqueueWF: [{6}]",
                      this, args.PropertyName, queue.Name, queue.Dialable, queue.IsRealTime, queue.FKAgentWorkflow, queue.FKInQueueRoutingWorkflow);

                    if (queue.IsRealTime)
                    {
                        RaiseStartQueueEvent(queue);
                    }
                    else
                    {
                        RaiseStopQueueEvent(queue);
                    }
                });

            SubscribeToIvrEvent(Workflows.AsChildPropertyObservable()
                .Where(args => args.PropertyName == Callflow.Properties.EnableValidationRule.Name),
                args =>
                {
                    Callflow workflow = args.ChildElement;

                    string queueMsg = String.Empty;

                    // Only voice queues are started here, and unlike the add handlers this does
                    // not check IsRealTime.
                    foreach (var queue in EntityCache.GetQueuesFor(workflow))
                    {
                        if (queue is VoiceQueue)
                        {
                            queueMsg += String.Format("({0})", queue.Dialable);

                            RaiseStartQueueEvent(queue as VoiceQueue);
                        }
                    }

                    Logger.Log(this, Level.Info, "{0} - [Callflow] Received PropertyChanged [EnableValidationRule = {1}] on Callflow [{2}] - Notifying Queues: [{3}]",
                      this, workflow.EnableValidationRule, workflow.Name, queueMsg);
                });
        }

        /// <summary>
        /// Handles workflows added to the collection; only those of type HPiQ lead to any event.
        /// </summary>
        private void SubscribeToAddHPiQWorkflowEvents()
        {
            SubscribeToIvrEvent<Callflow>(Workflows.AsCollectionObservable()
                .Where(args => args.Action == NotifyCollectionChangedAction.Add)
                .SelectMany(args => args.NewItems),
                workflow =>
                {
                    // Exceptions raised while handling an added workflow are logged here rather
                    // than leaving the handler.
                    try
                    {
                        if (workflow.Type == WorkflowType.HPiQ)
                        {
                            string queueMsg = String.Empty;

                            foreach (var queue in EntityCache.GetQueuesFor(workflow))
                            {
                                // Only real-time queues are started. If the cast below throws, the
                                // catch logs the exception, and the remaining queues and the info
                                // log line are skipped.
                                if (queue.IsRealTime)
                                {
                                    queueMsg += String.Format("({0})", queue.Dialable);
                                    RaiseStartQueueEvent((VoiceQueue)queue);
                                }
                            }

                            Logger.Log(this, Level.Info, "{0} - [Workflow] Received NotifyCollectionChangedAction.Add - HPiQWF [{1}] - Notifying Queue Members: [{2}]", this, workflow.Name, queueMsg);
                        }
                    }
                    catch (Exception e)
                    {
                        Logger.Log(e);
                    }
                });
        }
    }
}
