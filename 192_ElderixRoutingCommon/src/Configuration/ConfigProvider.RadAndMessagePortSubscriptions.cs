/*
 * Turns hunt group and hunt group member changes into port start and stop events for extensions.
 * Each subscription filters a collection or child-property observable down to one kind of change
 * and flattens the affected items. It then hands each item to a handler through
 * SubscribeToIvrEvent. Ports are started when a local real-time extension belongs to a hunt group
 * that has a callflow. They are stopped only when the extension has no callflow of its own and
 * GetAllHuntGroupLocalMembers does not list it. EntityCache supplies the lookups, and Logger
 * records each decision.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Reactive.Linq;
using System.Security.Cryptography;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;

namespace Elderix.Routing.Common.Configuration
{
    public partial class ConfigProvider : IConfigProvider
    {
        #region Subscription Methods

        /// <summary>
        /// Registers five handlers, each run once per added, removed or changed item, so one
        /// collection change holding several hunt groups runs the handler once per group.
        /// </summary>
        private void SubscribeToRadAndMessagePortEvents()
        {
            // Subscribe to HuntGroup add
            SubscribeToIvrEvent(HuntGroups.AsCollectionObservable()
                .Where(args => args.Action == NotifyCollectionChangedAction.Add).SelectMany(args => args.NewItems), hgrp =>
                {
                    // Member ids are resolved one by one below; ids that do not resolve to an
                    // Extension are not fatal.
                    var members = hgrp.MemberIds;

                    string empty = string.Empty;
                    // The suffix only changes the log line; an empty group still goes through the
                    // callflow check and simply loops over nothing.
                    if (members.Count == 0)
                    {
                        empty = " - HuntGroup is Empty, 0 members affected";
                    }

                    // The callflow is looked up only to put its name in the log; a null result
                    // logs an empty name rather than failing.
                    var workFlow = EntityCache.GetDevice<Callflow>(hgrp.CallflowRefId);
                    Logger.Log(this, Level.Info,
                                "{0} - [HuntGroup] Received NotifyCollectionChangedAction.Add on HuntGroup [{1}] - CallFlowName [{2}] - CallflowRefID [{3}] {4}",
                                this, hgrp.Reporting, workFlow == null ? string.Empty : workFlow.Name, hgrp.CallflowRefId,
                                empty);
                    // A hunt group added without a callflow starts no ports, and its members keep
                    // whatever port state they already had.
                    if (hgrp.CallflowRefId != Guid.Empty)
                    {
                        foreach (Guid extID in members)
                        {
                            var ext = EntityCache.GetDevice<Extension>(extID);
                            // Only local real-time extensions get a start event; other resolved
                            // extensions are skipped without a log, while an unresolved id is
                            // logged as a warning.
                            if (ext != null)
                            {
                                if (ext.IsLocal && ext.IsRealTime)
                                {
                                    RaiseStartPortEvent(ext);
                                }
                            }
                            else
                            {
                                Logger.Log(this, Level.Warning, "{0} Extension ID {1} is not marked as realtime", this,  extID);
                            }
                        }
                    }
                });

            // Subscribe to HuntGroup remove
            SubscribeToIvrEvent(HuntGroups.AsCollectionObservable()
                .Where(args => args.Action == NotifyCollectionChangedAction.Remove).SelectMany(args => args.OldItems), hgrp =>
                {
                    var oldMembers = hgrp.MemberIds;
                    string empty = string.Empty;

                    if (oldMembers.Count == 0)
                    {
                        empty = " - HuntGroup is Empty, 0 members affected";
                    }

                    Logger.Log(this, Level.Info,
                                "{0} - [HuntGroup] Received NotifyCollectionChangedAction.Remove on HuntGroup [{1}] {2}",
                                this, hgrp.Reporting, empty);

                    // With no old members there is nothing to stop, so the member snapshot is not
                    // built.
                    if (oldMembers.Any())
                    {
                        // The snapshot is taken once per removed hunt group and reused for every
                        // member check. It is copied to a List so that Exists can be used.
                        var allLocalHuntGroupMembers = GetAllHuntGroupLocalMembers().ToList();

                        foreach (Guid extID in oldMembers)
                        {
                            var ext = EntityCache.GetDevice<Extension>(extID);
                            if (ext != null)
                            {
                                // A port is stopped only if both tests pass. For example, an
                                // extension with its own CallflowRefId keeps its port. An
                                // extension with no callflow keeps its port if its ID still
                                // appears in the local member snapshot.
                                if (ext.CallflowRefId == Guid.Empty && !allLocalHuntGroupMembers.Exists(arg => arg.ID == extID))
                                {
                                    RaiseStopPortEvent(ext);
                                }
                                else if (ext.IsLocal && ext.IsRealTime)
                                {
                                    // The "not closing" warning is written only for local
                                    // real-time extensions; others that keep their port produce no
                                    // log.
                                    Logger.Log(this, Level.Warning, "{0} - Not Closing Port [{1}]. It has its own callFlow or is a member of another HuntGroup to which a callFlow is associated.", this, ext.Reporting);
                                }                                
                            }
                            else
                            {
                                Logger.Log(this, Level.Warning, "{0} Extension ID {1} is not marked as realtime", this, extID);
                            }
                        }
                    }
                });

            // Subscribe to HuntGroupMember add
            SubscribeToIvrEvent(HuntGroupMembers.AsCollectionObservable()
                .Where(args => args.Action == NotifyCollectionChangedAction.Add).SelectMany(args => args.NewItems), ext =>
                {
                    // The member is resolved to its Extension; a null result ends the handler with
                    // no log at all.
                    var extension = EntityCache.GetExtension(ext);
                    if (extension != null)
                    {
                        if (extension.IsLocal && extension.IsRealTime)
                        {
                            // An empty HuntGroupRefID means the extension has no group to inherit
                            // a callflow from, so it is only logged.
                            if (ext.HuntGroupRefID != Guid.Empty)
                            {
                                var hgrp = EntityCache.GetHuntGroup(ext);
                                var workFlow = EntityCache.GetWorkFlow(hgrp);
                                // The hunt group's callflow decides whether the new member needs a
                                // port; a group without one leaves the member untouched.
                                var hasHGCallFlow = hgrp.CallflowRefId != Guid.Empty;
                                Logger.Log(this, Level.Info,
                                            "{0} - [HuntGroupMember] Received NotifyCollectionChangedAction.Add - Ext [{1}] added to HuntGroup [{2}], HuntGroup has CallFlow [{3}] - CallFlow Name [{4}].",
                                            this, ext.Reporting, hgrp, hasHGCallFlow,
                                            workFlow == null ? string.Empty : workFlow.Name);

                                if (hasHGCallFlow)
                                {
                                    RaiseStartPortEvent(extension);
                                }                                
                            }
                            else
                            {
                                Logger.Log(this, Level.Warning, "{0} Extension {1}-{2} is NOT a hunt group member", this, ext.ID, ext.Name);
                            }
                        }
                        else
                        {
                            Logger.Log(this, Level.Warning, "{0} Extension {1}-{2} is NOT local and/or RealTime", this, ext.ID, ext.Name);
                        }
                    }
                });

            // Subscribe to HuntGroupMember remove
            SubscribeToIvrEvent(HuntGroupMembers.AsCollectionObservable()
                .Where(args => args.Action == NotifyCollectionChangedAction.Remove).SelectMany(args => args.OldItems), ext =>
                {
                    // The hunt group is fetched only for the log message below.
                    var hgrp = EntityCache.GetHuntGroup(ext);
                    var extension = EntityCache.GetExtension(ext);
                    // An unresolved extension is logged at Info and the handler returns, so no
                    // stop event can be raised for it.
                    if (extension == null)
                    {
                        Logger.Log(this, Level.Info,
                                "{0} - [HuntGroupMember] Received Extension {1} is not marked for real time",
                                this, ext.Name);
                        return;
                    }

                    var hasExtensionCallFlow = extension.CallflowRefId != Guid.Empty;

                    Logger.Log(this, Level.Info,
                                "{0} - [HuntGroupMember] Received NotifyCollectionChangedAction.Remove - Ext [{1}] removed from HuntGroup [{2}]",
                                this, ext.Reporting, hgrp);

                    // Same stop rule as whole-group removal: the extension must have no callflow
                    // and must be absent from the local member snapshot.
                    var allLocalHuntGroupMembers = GetAllHuntGroupLocalMembers().ToList();

                    if (!hasExtensionCallFlow && !allLocalHuntGroupMembers.Exists(arg => arg.ID == ext.ID))
                    {
                        RaiseStopPortEvent(extension);
                    }
                    else
                    {
                        // As in the group-removal handler, a kept port is reported only for local
                        // real-time extensions.
                        if (extension.IsLocal && extension.IsRealTime)
                        {
                            Logger.Log(this, Level.Warning, "{0} - Not Closing Port [{1}]. It has its own callFlow or is a member of another HuntGroup to which a callFlow is associated.", this, extension.Reporting);
                        }                        
                    }
                });

            // Subscribe to callflow assigned to huntgroup
            SubscribeToIvrEvent(HuntGroups.AsChildPropertyObservable()
                .Where(args => args.PropertyName == HuntGroup.Properties.CallflowRefId.Name)
                .Select(args => args.ChildElement), hgrp =>
                {
                    // This handler fires whenever a hunt group's CallflowRefId property changes,
                    // whether the callflow is set, replaced or cleared.
                    var members = hgrp.MemberIds;

                    string empty = string.Empty;
                    if (members.Count == 0)
                    {
                        empty = " - HuntGroup is Empty 0, members affected";
                    }

                    var workFlow = EntityCache.GetWorkFlow(hgrp);
                    Logger.Log(this, Level.Info,
                                "{0} - [HuntGroup] Received PropertyChanged [CallflowRefId] on HuntGroup [{1}] - CallFlowName [{2}] - CallflowRefID [{3}] {4}",
                                this, hgrp.Reporting, workFlow == null ? string.Empty : workFlow.Name, hgrp.CallflowRefId,
                                empty);

                    // An empty hunt group needs no port changes, whatever the new callflow value.
                    if (members.Any())
                    {
                        // A cleared callflow is handled like removing the group. Each member's
                        // port is stopped unless the member has its own callflow or still appears
                        // in the local member snapshot.
                        if (hgrp.CallflowRefId == Guid.Empty)
                        {
                            var allLocalHuntGroupMembers = GetAllHuntGroupLocalMembers().ToList();

                            foreach (Guid extID in members)
                            {
                                Extension ext = EntityCache.GetDevice<Extension>(extID);
                                // Unresolved member ids are skipped silently here, unlike the add
                                // and remove handlers, which log a warning.
                                if (ext == null)
                                {
                                    continue;
                                }

                                if (ext.CallflowRefId == Guid.Empty && !allLocalHuntGroupMembers.Exists(arg => arg.ID == extID))
                                {
                                    RaiseStopPortEvent(ext);
                                }
                                else
                                {
                                    if (ext.IsLocal && ext.IsRealTime)
                                    {
                                        Logger.Log(this, Level.Warning, "{0} - Not Closing Port [{1}]. It has its own callFlow or is a member of another HuntGroup to which a callFlow is associated.", this, ext.Reporting);
                                    }                                    
                                }
                            }
                        }
                        else
                        {
                            // A set or replaced callflow raises a start event for every resolvable
                            // local real-time member. Null, non-local and non-real-time members
                            // are filtered out by the query without any log.
                            foreach (Extension extension in from id in members let extension = EntityCache.GetDevice<Extension>(id) where extension != null && extension.IsLocal && extension.IsRealTime select extension)
                            {
                                RaiseStartPortEvent(extension);
                            }
                        }
                    }
                });
        }
        #endregion
    }
}
