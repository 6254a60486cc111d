using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.Data;
using jaltaRen.Framework.Common.Logging;
using System.Reactive.Linq;
using jaltaRen.Framework.Common.Collections;
using Extension = jaltaRen.Configuration.BusinessObjects.Extension;

namespace Elderix.Routing.Common.Configuration
{
    public partial class ConfigProvider : IConfigProvider
    {
        /// <summary>
        /// Wires three subscriptions for extensions whose type is in extTypeFilter: additions start
        /// ports, removals stop ports, and changes to watched properties re-decide whether the port
        /// should run.
        /// </summary>
        private void SubscribeToExtensionEvents(List<ExtensionType> extTypeFilter)
        {
            // 'Observable' because 'WhenAddedClientSide' is NotifyCollectionChangedAction.Add on the
            // Client side, but when the Server fully loads the IVR (it is loaded as such, Eg: "0102470")
            // NotifyCollectionChangedAction is *Replace* and it does not fire any events, but it adds directly into
            // ActiveEntities collection.
            var extensions = Extensions.AsCollectionObservable().Where(args => args.Action == NotifyCollectionChangedAction.Add)
                        .SelectMany(args => args.NewItems)
                        .Where(args => extTypeFilter.Contains(args.ExtType));

            SubscribeToIvrEvent(extensions, (ext) =>
            {
                Logger.Log(this, Level.Info, "{0} - [Extension] Received NotifyCollectionChangedAction.Add on Ext [{1}] - ExtType: [{2}] - IsLocal: [{3}] - IsRealTime: [{4}] - CallflowRefId: [{5}]",
                       this, ext.Reporting, ext.ExtType.ToString(), ext.IsLocal, ext.IsRealTime, ext.CallflowRefId.ToString());
                // Additions of extensions that are not both local and real-time are dropped
                // without logging a decision; no stop event is raised for them.
                if (ext.IsLocal && ext.IsRealTime) // Live Entities
                {
                    // Only the below ExtTypes change between Incoming and Outgoing
                    // Always Start Port for extensions with inbound capability. A Port does not stop listening due to these properties
                    // Start Port only for extensions with outbound capability. A Port stops listening if these conditions are not met
                    if ((ext.ExtType == ExtensionType.MobilePhone || ext.ExtType == ExtensionType.SipIVR || ext.ExtType == ExtensionType.SpeechService) ||
                        (ext.ExtType == ExtensionType.OzTask && ext.CallflowRefId != Guid.Empty) ||
                        (ext.ExtType == ExtensionType.WebService && ext.CallflowRefId != Guid.Empty) ||
                        (ext.ExtType == ExtensionType.CollabspeakExtension && ext.CallflowRefId != Guid.Empty))
                    {
                        RaiseStartPortEvent(ext);
                    }
                }
            });

            // 'Observable' because 'WhenClearedClientSide' is NotifyCollectionChangedAction.Add on the
            // Client side, but when the Server fully loads the IVR (it is loaded as such, Eg: "0102470")
            // NotifyCollectionChangedAction is *Replace* and it does not fire any events, but it adds directly into
            // ActiveEntities collection.
            var extensionsToRemove = Extensions.AsCollectionObservable().Where(args => args.Action == NotifyCollectionChangedAction.Remove)
                        .SelectMany(args => args.OldItems)
                        .Where(args => extTypeFilter.Contains(args.ExtType));

            // Removal always raises a stop event for an extension in the filter, without checking
            // IsLocal or IsRealTime, because a removed extension cannot keep a port.
            SubscribeToIvrEvent(extensionsToRemove, (ext) =>
            {
                Logger.Log(this, Level.Info, "{0} - [Extension] Received NotifyCollectionChangedAction.Remove on Ext [{1}].",
                       this, ext.Reporting);
                RaiseStopPortEvent(ext);
            });

            // A change to any property not listed here produces no port decision at all.
            var extensionPropertyNamesOfInterest = new HashSet<string>() { 
                Extension.Properties.ExtType.Name, 
                Extension.Properties.IsRealTime.Name, 
                Extension.Properties.CallflowRefId.Name, 
                Extension.Properties.ComputerRefID.Name
            };

            SubscribeToIvrEvent(Extensions.AsChildPropertyObservable().Where(args => extensionPropertyNamesOfInterest.Contains(args.PropertyName)), 
                (args) =>
                {
                    Extension extension = args.ChildElement;

                    // Only extensions whose current type is in the filter are re-evaluated here;
                    // an extension whose type changed to one outside the filter falls through to
                    // the ExtType branch below.
                    if (extTypeFilter.Contains(extension.ExtType)) // Has an interesting property changed?
                    {
                        // Defaults to false, so any extension that is not local, not real-time or
                        // not a VWM type gets a stop event on every change to a watched property.
                        bool portShouldBeInService = false;
                        bool isPartOfHuntGrpWithWorkflow = false;

                        // Only the below ExtTypes change between Incoming and Outgoing
                        // Always Start Port for extensions with inbound capability. A Port does not stop listening due to these properties
                        // Start Port only for extensions with outbound capability. A Port stops listening if these conditions are not met
                        if (extension.IsLocal && extension.IsRealTime && extension.IsVWMExtensionType())
                        {
                            // A Port reads from a Local Ext with IsRealTime=1 and (ExtType=Voicemail or ExtType=Auto-Attendant) which has a CallflowId!=0,
                            // or if the Extension is a part of a HuntGrp with some IVR.
                            bool isPartOfCallflow = extension.CallflowRefId != Guid.Empty;

                            // The hunt-group scan runs only when the extension has no
                            // CallflowRefId of its own, since a set CallflowRefId already decides
                            // the outcome.
                            if (!isPartOfCallflow)
                            {
                                // Scans every hunt group that has a workflow and collects its
                                // local members, so an extension with no workflow of its own can
                                // still keep its port in service through its hunt group.
                                EntityCache.GetDevices<HuntGroup>(huntGrp => huntGrp.CallflowRefId != Guid.Empty).ToList()
                                            .SelectMany(huntGrp => GetLocalMembers(huntGrp)).ToList()
                                            .ForEach(ext =>
                                                     {   // Extensions can come from Other Cluster Nodes and be Duplicated across Cluser Nodes, so include only for our ClusterNode
                                                         // Matches on both Reporting and node ID, because the
                                                         // same Reporting value can show up for members held
                                                         // on other cluster nodes, and only this node's copy
                                                         // should count.
                                                         if (ext.Reporting == extension.Reporting && ext.GetDeviceID().NodeID == extension.GetDeviceID().NodeID)
                                                         {
                                                             isPartOfHuntGrpWithWorkflow = true;
                                                         }
                                                     });
                            }

                            // Mobile, SIP IVR and speech-service extensions stay in service
                            // regardless of workflow; the other types need a CallflowRefId or
                            // membership in a hunt group that has a workflow.
                            if (isPartOfCallflow || isPartOfHuntGrpWithWorkflow ||
                                (extension.ExtType == ExtensionType.MobilePhone) || (extension.ExtType == ExtensionType.SipIVR) || (extension.ExtType == ExtensionType.SpeechService))
                            {
                                portShouldBeInService = true;
                            }
                        }

                        LogExtensionEvent(args, portShouldBeInService);

                        // Every watched property change ends in exactly one start or stop event,
                        // even when the outcome matches the current state, so handlers may receive
                        // repeated starts or stops.
                        if (portShouldBeInService) { RaiseStartPortEvent(extension); }
                        else { RaiseStopPortEvent(extension); }
                    }
                    else if (args.PropertyName == Extension.Properties.ExtType.Name)
                    {
                        // Port does not listen on an Ext changing to an other type. There is no default case on CpmMsgPump.RouteMessage, so a Port cannot *come back* into service
                        // if its ExtType was changed back. It needs to be restarted.
                        Logger.Log(this, Level.Info, "{0} - [Extension] Received PropertyChanged [{1}] on Ext [{2}] - ExtType Changed To: [{3}]",
                            this, args.PropertyName, extension.Reporting, extension.ExtType);
                        // Only an ExtType change is acted on for an extension outside the filter;
                        // changes to IsRealTime, CallflowRefId or ComputerRefID on such an
                        // extension are ignored.
                        RaiseStopPortEvent(extension);
                    }
                });
        }

        private void LogExtensionEvent(ChildPropertyChangedEventArgs<Extension> args, bool portShouldBeInService)
        {
            Extension extension = args.ChildElement;

            Logger.Log(this, Level.Info,
                "{0} - [Extension] Received PropertyChanged [{1}] on Ext [{2}] - IsLocal [{3}] - IsRealTime [{4}] - IsVWMExtensionType [{5} - {6}] - portShouldBeInService [{7}]",
                this, args.PropertyName, extension.Reporting, extension.IsLocal, extension.IsRealTime,
                extension.IsVWMExtensionType(), extension.ExtType, portShouldBeInService);
        }

        /// <summary>
        /// When ContinuouslyExecute changes on a workflow, each extension tied to it is notified
        /// whatever its IsLocal or IsRealTime state, unlike the workflow-add path.
        /// </summary>
        private void SubscribeToOutboundPortEvents()
        {
            // The property name is matched as a literal string, so renaming the Callflow property
            // silently stops these notifications.
            SubscribeToIvrEvent(Workflows.AsChildPropertyObservable().Where(args => args.PropertyName == "ContinuouslyExecute"),
                (args) =>
                {
                    Callflow callflow = args.ChildElement;

                    // Builds a log line such as "(2001)(2002)"; it stays empty when the workflow
                    // has no extensions, and the log entry is still written.
                    string noOfPortMembers = String.Empty;
                    foreach (Extension extension in EntityCache.GetExtensionsFor(callflow))
                    {
                        noOfPortMembers += String.Format("({0})", extension.Reporting);
                        RaiseContinuouslyExecuteWorkflowEvent(extension, callflow);
                    }

                    Logger.Log(this, Level.Info, "{0} - [Callflow] Received PropertyChanged [ContinuouslyExecute = {1}] on Callflow [{2}]" +
                        " - Notifying Port Members: [{3}]", this, callflow.ContinuouslyExecute, callflow.Name, noOfPortMembers);
                });
        }

        private void RaiseContinuouslyExecuteWorkflowEvent(Extension extension, Callflow workflow)
        {
            RaiseContinuouslyExecuteWorkflowEvent(new ContinuouslyExecuteWorkflowEventArg(extension, workflow));
        }

        private void RaiseContinuouslyExecuteWorkflowEvent(QueueBase queue, Callflow workflow)
        {
            RaiseContinuouslyExecuteWorkflowEvent(new ContinuouslyExecuteWorkflowEventArg(queue, workflow));
        }

        /// <summary>
        /// Copying the delegate into a local would avoid a race if a handler unsubscribes between
        /// the null check and the call.
        /// </summary>
        private void RaiseContinuouslyExecuteWorkflowEvent(ContinuouslyExecuteWorkflowEventArg args)
        {
            if (ContinuouslyExecuteWorkflowEvent != null)
            {
                ContinuouslyExecuteWorkflowEvent(this, args);
            }
        }

        private void SubscribeToAddOutboundWorkflowEvents()
        {
            // 'Observable' because 'WhenAddedClientSide' is NotifyCollectionChangedAction.Add on the
            // Client side, but when the Server fully loads the IVR (it is loaded as such, Eg: "0102470")
            // NotifyCollectionChangedAction is *Replace* and it does not fire any events, but it adds directly into
            // ActiveEntities collection.
            var workflows = Workflows.AsCollectionObservable()
                .Where(args => args.Action == NotifyCollectionChangedAction.Add)
                .SelectMany(args => args.NewItems);

            // This handler and the in-queue handler each subscribe to the same Add stream, and
            // each ignores workflow types other than its own.
            SubscribeToIvrEvent(workflows, (workflow) =>
            {
                // Exceptions are logged and swallowed so that one faulty workflow does not end the
                // subscription for later additions.
                try
                {
                    if (workflow.Type == WorkflowType.Outbound)
                    {
                        string noOfPortMembers = String.Empty;
                        foreach (Extension extension in EntityCache.GetExtensionsFor(workflow))
                        {
                            // Only local, real-time extensions get a start event; others tied to
                            // the new outbound workflow are skipped and do not appear in the log.
                            if (extension.IsLocal && extension.IsRealTime)
                            {
                                noOfPortMembers += String.Format("({0})", extension.Reporting);
                                RaiseStartPortEvent(extension);
                            }
                        }

                        Logger.Log(this, Level.Info, "{0} - [Workflow] Received NotifyCollectionChangedAction.Add - OutboundWf [{1}] - Notifying Port Members: [{2}]",
                            this, workflow.Name, noOfPortMembers);
                    }
                }
                catch (Exception ex)
                {
                    // Start events already raised before a failure are not undone, and the summary
                    // log line is skipped.
                    Logger.Log(ex);
                }
            });
        }

        private void SubscribeToAddInQueueWorkflowEvents()
        {
            // 'Observable' because 'WhenAddedClientSide' is NotifyCollectionChangedAction.Add on the
            // Client side, but when the Server fully loads the IVR (it is loaded as such, Eg: "0102470")
            // NotifyCollectionChangedAction is *Replace* and it does not fire any events, but it adds directly into
            // ActiveEntities collection.
            var workflows = Workflows.AsCollectionObservable()
                .Where(args => args.Action == NotifyCollectionChangedAction.Add)
                .SelectMany(args => args.NewItems);

            SubscribeToIvrEvent(workflows, (workflow) =>
            {
                try
                {
                    if (workflow.Type == WorkflowType.Inqueue)
                    {
                        string noOfQueueMembers = String.Empty;
                        foreach (QueueBase queue in EntityCacheExtensions.GetQueuesFor(EntityCache, workflow))
                        {
                            // Queues that are not real-time are skipped and do not appear in the
                            // log.
                            if (queue.IsRealTime)
                            {
                                noOfQueueMembers += String.Format("({0})", queue.Dialable);
                                // The cast assumes every real-time queue returned for an in-queue
                                // workflow is a VoiceQueue; any other queue type throws and is
                                // caught below, which stops the remaining queues in this batch
                                // from being started.
                                RaiseStartQueueEvent((VoiceQueue)queue);
                            }
                        }

                        Logger.Log(this, Level.Info, "{0} - [Workflow] Received NotifyCollectionChangedAction.Add - InQueueWf [{1}] - Notifying Queue Members: [{2}]",
                            this, workflow.Name, noOfQueueMembers);
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log(ex);
                }
            });
        }
    }
}
