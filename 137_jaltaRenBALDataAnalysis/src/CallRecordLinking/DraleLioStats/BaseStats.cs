/*
 * Keeps the facts for one call in dictionaries keyed by DN and then by call ID, and writes them
 * out through a StatisticWriterStream. Derived classes fill these containers from raw events and
 * use the protected lookup helpers to find an existing fact by DN, call ID or queue interaction
 * key. MergeAndFlushFacts then turns the device dictionary into a flat list and writes each fact
 * category in a fixed order: interaction, customer, queue, device, classification and raw events.
 * For every record the stream's IsBulk flag picks a bulk or a single insert. Errors are logged and
 * not rethrown, so callers get no failure signal.
 */
using System;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.Framework.Common.Logging;
using System.Collections.Generic;
using System.Linq;
using Elderix.DraleLio.Reporting;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.Interfaces;

namespace jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats
{
    /// <summary>
    /// Holds every fact collected for one call; a derived class feeds raw events in through
    /// ProcessDraleLioEvent and then writes the facts out with MergeAndFlushFacts.
    /// </summary>
    public abstract class BaseStats:IStats
    {
        /// <summary>
        /// Each derived class decides how one raw event updates the fact containers below.
        /// </summary>
        public abstract void ProcessDraleLioEvent(DralelioRawReportingEvent callEvent);
        /// <summary>
        /// The constructor does not set this, so it stays null until a derived class assigns it.
        /// FlushInteractionFacts writes it, and FlushRawEvents reads its InteractionID for every
        /// raw event.
        /// </summary>
        public InteractionFacts InteractionFacts { get; protected set; }
        public CustomerFacts CustomerFacts { get; protected set; }
        //  ring groups will  have a  single  entry in the  dictionary
        public Dictionary<string, Dictionary<string, QueueFacts>> QueueFacts { get; protected set; }
        //  Call Pickup groups will have multiple  entries in list if the call was picked up by a member in the ring group.
        public Dictionary<string, Dictionary<string, List<QueueFacts>>> MTQueueFacts { get; protected set; }
        /// <summary>
        /// The outer key is the DN and the inner key is the call ID, so one call seen on two DNs
        /// gives two entries.
        /// </summary>
        public Dictionary<string, Dictionary<string, DeviceFacts>> DeviceFacts { get; protected set; }
        /// <summary>
        /// The constructor does not create this list; while it is null, FlushClassificationFacts
        /// writes nothing.
        /// </summary>
        public List<ClassificationFacts> ClassificationFacts { get; protected set; }
        public DeviceMgr DeviceMgr { get; protected set; }

        /// <summary>
        /// Each MergeAndFlushFacts call rebuilds this list from DeviceFacts.
        /// </summary>
        public List<DeviceFacts> MergedDeviceFacts { get; protected set; }
        /// <summary>
        /// Only the ring-group overload of MergeAndFlushFacts assigns this. Otherwise it stays
        /// null.
        /// </summary>
        public Dictionary<string, QueueFacts> MergedQueueFacts { get; protected set; }
        /// <summary>
        /// When this is null, MergeAndFlushFacts still merges the device facts but writes nothing.
        /// </summary>
        public StatisticWriterStream DralelioStatsStream { get; set; }
        /// <summary>
        /// FlushRawEvents writes each event in this list tagged with the interaction ID.
        /// </summary>
        public List<DralelioRawReportingEvent> DralelioRawEvents { get; protected set; }
        #region  Constructor and Intialization

        /// <summary>
        /// Creates empty containers only. InteractionFacts, CustomerFacts, ClassificationFacts and
        /// MergedQueueFacts are left null for the derived class to set.
        /// </summary>
        public BaseStats(DeviceMgr deviceMgr)
        {
            DeviceMgr = deviceMgr;
            QueueFacts = new Dictionary<string, Dictionary<string, QueueFacts>>();
            DeviceFacts = new Dictionary<string, Dictionary<string, DeviceFacts>>();
            MTQueueFacts = new Dictionary<string, Dictionary<string, List<QueueFacts>>>();
            MergedDeviceFacts = new List<DeviceFacts>();
            DralelioRawEvents = new List<DralelioRawReportingEvent>();
        }
        #endregion
        #region Find and Return Helper methods
        /// <summary>
        /// Scans the DNs in the dictionary's enumeration order and returns the facts of the first
        /// DN that holds callid, optionally skipping excludeDN. For example, with DNs "100" and
        /// "200" both holding "c1" and excludeDN "100", it returns the facts from "200". It returns
        /// null when no DN matches.
        /// </summary>
        protected DeviceFacts GetDeviceFirstFactsByCallID(string callid, string excludeDN = "")
        {
            DeviceFacts mDeviceFacts = null;
            try
            {
                KeyValuePair<string, Dictionary<string, DeviceFacts>> keyvaluePair;
                if (string.IsNullOrEmpty(excludeDN))
                {
                    keyvaluePair = DeviceFacts.FirstOrDefault(device => device.Value.ContainsKey(callid));
                }
                else
                {
                    keyvaluePair = DeviceFacts.FirstOrDefault(device => device.Value.ContainsKey(callid) && device.Key != excludeDN);
                }
                // FirstOrDefault on key/value pairs yields a default pair whose Value is null when
                // nothing matches, so this check tells "not found" apart from a real entry.
                if (keyvaluePair.Value != null)
                { 
                    // Takes the value for the searched call ID from the DN's inner dictionary.
                    mDeviceFacts = keyvaluePair.Value[callid];
                }
            }
            catch (Exception exception)
            {
                ElderixCreditingHelper.LogMessage(Level.Error, string.Format("BaseStats.GetDeviceFactsByCallID {0}", exception.ToString()));
            }
            return mDeviceFacts;
        }
        /// <summary>
        /// Collects one DeviceFacts per DN that saw the call. The list is empty when none did. A
        /// null callid makes ContainsKey throw; the exception is logged and the empty list is
        /// returned.
        /// </summary>
        protected List<DeviceFacts> GetAllDeviceFactsByCallID(string callid)
        {
            List<DeviceFacts> allDeviceFacts = new List<DeviceFacts>();
            try
            {
                foreach (var deviceFact in DeviceFacts)
                {
                    var deviceFact2 = deviceFact.Value;
                    if (deviceFact2.ContainsKey(callid))
                    {
                        allDeviceFacts.Add(deviceFact2[callid]);
                    }
                }
            }
            catch (Exception exception)
            {
                ElderixCreditingHelper.LogMessage(Level.Error, string.Format("BaseStats.GetDeviceFactsByCallID {0}", exception.ToString()));
            }
            return allDeviceFacts;
        }
       
        /// <summary>
        /// Exact two-level lookup. It returns null for an empty dn or callId, or when either key is
        /// absent.
        /// </summary>
        protected DeviceFacts GetDeviceFacts(string dn, string callId)
        {
            try
            {
                if (!string.IsNullOrEmpty(dn) && DeviceFacts.ContainsKey(dn))
                {
                    if (!string.IsNullOrEmpty(callId))
                    {
                        var devfacts = DeviceFacts[dn];
                        if (devfacts.ContainsKey(callId))
                        {
                            return devfacts[callId];
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                ElderixCreditingHelper.LogMessage(Level.Error, string.Format("BaseStats.GetDevice dn= {0} callid = {1} exception {2}", dn, callId, exception.ToString()));
            }
            return null;
        }
        /// <summary>
        /// The same exact lookup as GetDeviceFacts, but on the queue dictionary.
        /// </summary>
        protected QueueFacts GetQueueFacts(string dn, string callId)
        {
            try
            {
                if (!string.IsNullOrEmpty(dn) && QueueFacts.ContainsKey(dn))
                {
                    if (!string.IsNullOrEmpty(callId))
                    {
                        var qFacts = QueueFacts[dn];
                        if (qFacts.ContainsKey(callId))
                        {
                            return qFacts[callId];
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                ElderixCreditingHelper.LogMessage(Level.Error, string.Format("BaseStats.GetQueueFacts dn = {0} callid = {1} Exception {2}", dn, callId, exception.ToString()));
            }
            return null;
        }
        /// <summary>
        /// Searches only the given DN's queue facts for a matching QueueInteractionKey. Guid.Empty
        /// is treated as "no key" and returns null without a search.
        /// </summary>
        protected QueueFacts GetQueueFacts(string dn, Guid qInteractionID)
        {
            try
            {
                if (qInteractionID != Guid.Empty && QueueFacts.ContainsKey(dn))
                {
                    var fact = QueueFacts[dn].Values.FirstOrDefault(item => item.QueueInteractionKey == qInteractionID);
                    return fact != null ? (QueueFacts)fact : null;
                }
            }
            catch (Exception exception)
            {
                ElderixCreditingHelper.LogMessage(Level.Error, string.Format("BaseStats.GetQueueFacts dn = {0} InteractionID = {1} Exception {2}", dn, qInteractionID, exception.ToString()));
            }
            return null;
        }
        /// <summary>
        /// Searches every DN's queue facts and returns the first one whose QueueInteractionKey
        /// matches, or null.
        /// </summary>
        protected QueueFacts GetQueueFacts(Guid qInteractionID)
        {
            try
            {
                if (qInteractionID != Guid.Empty)
                {
                    foreach (var queueFact in QueueFacts)
                    {
                        var fact = queueFact.Value.Values.FirstOrDefault(item => item.QueueInteractionKey == qInteractionID);
                        if (fact != null)
                        {
                            return (QueueFacts)fact;
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                ElderixCreditingHelper.LogMessage(Level.Error, string.Format("BaseStats.GetQueueFacts interactionID = {0} Exception {1}", qInteractionID, exception));
            }
            return null;
        }
        /// <summary>
        /// Returns the queue fact of the first DN, in enumeration order, that holds callId.
        /// </summary>
        protected QueueFacts GetQueueFactByID(string callId)
        {
            try
            {
                if (QueueFacts.Count > 0 && !string.IsNullOrEmpty(callId))
                {
                    foreach (var queueFact in QueueFacts)
                    {
                        if (queueFact.Value.ContainsKey(callId))
                        {
                            return queueFact.Value[callId];
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                ElderixCreditingHelper.LogMessage(Level.Error, string.Format("BaseStats.GetQueueFactsByID callId = {0} Exception {1}", callId, exception.ToString()));
            }
            return null;
        }
        #endregion
        #region Write Facts to databse
        /// <summary>
        /// Ring-group path. It writes the supplied merged queue dictionary instead of QueueFacts
        /// and MTQueueFacts, and keeps that dictionary in MergedQueueFacts.
        /// </summary>
        protected void MergeAndFlushFacts(Dictionary<string, QueueFacts> mergedRingGroupFacts)
        {
            try
            {
                MergedQueueFacts = mergedRingGroupFacts;
                // The merged list replaces the previous one, so calling this twice writes the
                // current device facts again.
                MergedDeviceFacts = DraleLioStats.DeviceFacts.MergeDeviceFacts(DeviceFacts);
                if (DralelioStatsStream != null)
                {
                    // Each Flush method catches its own exceptions, so a failure in one category
                    // is logged and the later categories are still written.
                    FlushInteractionFacts();
                    FlushCustomerFacts();
                    FlushQueueFacts(mergedRingGroupFacts);
                    FlushDeviceFacts(MergedDeviceFacts);
                    FlushClassificationFacts();
                    FlushRawEvents();
                }
            }
            catch (Exception ex)
            {
                ElderixCreditingHelper.LogMessage(Level.Error, string.Format("BaseStats.MergeAndFlushFacts  (RingGroups) {0}", ex.ToString()));
            }
        }

        /// <summary>
        /// Plain path. It writes both QueueFacts and MTQueueFacts through the no-argument
        /// FlushQueueFacts, and leaves MergedQueueFacts untouched.
        /// </summary>
        protected void MergeAndFlushFacts()
        {
            try
            {
                MergedDeviceFacts = DraleLioStats.DeviceFacts.MergeDeviceFacts(DeviceFacts);
                if (DralelioStatsStream != null)
                {
                    FlushInteractionFacts();
                    FlushCustomerFacts();
                    FlushQueueFacts();
                    FlushDeviceFacts(MergedDeviceFacts);
                    FlushClassificationFacts();
                    FlushRawEvents();
                }
            }
            catch (Exception ex)
            {
                ElderixCreditingHelper.LogMessage(Level.Error, string.Format("BaseStats.MergeAndFlushFacts {0}", ex.ToString()));
            }
        }
        /// <summary>
        /// IsBulk decides between bulk and single-row insert. An exception is logged with the
        /// IsBulk value it ran under.
        /// </summary>
        protected void FlushInteractionFacts()
        {
            try
            {
                bool isBulk = DralelioStatsStream.IsBulk;
                if (isBulk)
                {
                    DralelioStatsStream.BulkInsertInteractionFactStats(InteractionFacts);
                }
                else
                {
                    DralelioStatsStream.InsertInteractionFactStats(InteractionFacts);
                }
            }
            catch (Exception ex)
            {
                ElderixCreditingHelper.LogMessage(Level.Error, string.Format("BaseStats.FlushInteractionFacts isBulk {0} {1}", DralelioStatsStream.IsBulk, ex.ToString()));
            }
        }
        /// <summary>
        /// Links every raw event to the call through InteractionFacts.InteractionID. An exception
        /// stops the loop, so later events in the list are not written.
        /// </summary>
        protected void FlushRawEvents()
        {
            try
            {
                foreach (var dralelioRawEvent in this.DralelioRawEvents)
                {
                    // IsBulk is read again for each event, so it applies to each event as it is
                    // written.
                    var isBulk = DralelioStatsStream.IsBulk;
                    if (isBulk)
                    {
                        DralelioStatsStream.BulkInsertDralelioRawReportingEventStats(dralelioRawEvent, InteractionFacts.InteractionID);
                    }
                    else
                    {
                        DralelioStatsStream.InsertDralelioRawReportingEvent(dralelioRawEvent, InteractionFacts.InteractionID);
                    }
                }
            }
            catch (Exception ex)
            {
                ElderixCreditingHelper.LogMessage(Level.Error, string.Format("BaseStats.FlushRawEvents isBulk {0} {1}", DralelioStatsStream.IsBulk, ex.ToString()));
            }
        }
        /// <summary>
        /// Writes nothing when no customer facts were built for the call.
        /// </summary>
        protected void FlushCustomerFacts()
        {
            try
            {
                if (CustomerFacts != null)
                {
                    bool isBulk = DralelioStatsStream.IsBulk;
                    if (isBulk)
                    {
                        DralelioStatsStream.BulkInsertCustomerFactStats(CustomerFacts);
                    }
                    else
                    {
                        DralelioStatsStream.InsertCustomerFactStats(CustomerFacts);
                    }
                }
            }
            catch (Exception ex)
            {
                ElderixCreditingHelper.LogMessage(Level.Error, string.Format("BaseStats.FlushCustomerFacts isBulk {0} {1}", DralelioStatsStream.IsBulk, ex.ToString()));
            }
        }
        /// <summary>
        /// Writes every QueueFacts entry, then every entry in every MTQueueFacts list. Both loops
        /// share one try block, so an exception skips all records after it, including the whole MT
        /// part.
        /// </summary>
        protected void FlushQueueFacts()
        {
            try
            {
                //  Write out the queuefacts.  Dictionary is dn --> callid --> queuefacts
                if (QueueFacts != null)
                {
                    foreach (var queue in QueueFacts)
                    {
                        var qFacts = queue.Value;
                        foreach (var qFact in qFacts)
                        {
                            if (DralelioStatsStream.IsBulk)
                            {
                                DralelioStatsStream.BulkInsertQueueFactStats(qFact.Value);
                            }
                            else
                            {
                                DralelioStatsStream.InsertQueueFactStats(qFact.Value);
                            }
                        }
                    }
                }
                //  Write Out the MTQueuefacts
                if (MTQueueFacts != null)
                {
                    foreach (var queue in MTQueueFacts)
                    {
                        var qFacts = queue.Value;
                        foreach (var qFact in qFacts)
                        {
                            foreach (var factslist in qFact.Value)
                            {
                                if (DralelioStatsStream.IsBulk)
                                {
                                    DralelioStatsStream.BulkInsertQueueFactStats(factslist);
                                }
                                else
                                {
                                    DralelioStatsStream.InsertQueueFactStats(factslist);
                                }

                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ElderixCreditingHelper.LogMessage(Level.Error, string.Format("BaseStats.FlushQueueFacts isBulk {0} {1}", DralelioStatsStream.IsBulk, ex.ToString()));
            }
        }
        /// <summary>
        /// Writes only the values of the given dictionary; its keys are ignored. A null dictionary
        /// writes nothing.
        /// </summary>
        protected void FlushQueueFacts(Dictionary<string, QueueFacts> queueFacts)
        {
            try
            {
                if (queueFacts != null)
                {
                    foreach (var qFact in queueFacts)
                    {
                        if (DralelioStatsStream.IsBulk)
                        {
                            DralelioStatsStream.BulkInsertQueueFactStats(qFact.Value);
                        }
                        else
                        {
                            DralelioStatsStream.InsertQueueFactStats(qFact.Value);
                        }
                    }
                }
                
            }
            catch (Exception ex)
            {
                ElderixCreditingHelper.LogMessage(Level.Error, string.Format("BaseStats.FlushQueueFacts isBulk {0} {1}", DralelioStatsStream.IsBulk, ex.ToString()));
            }
        }
        /// <summary>
        /// Writes each merged device fact in list order. An exception ends the loop for the
        /// remaining facts.
        /// </summary>
        protected void FlushDeviceFacts(List<DeviceFacts> mergedFacts)
        {
            try
            {
                if (mergedFacts != null)
                {
                    foreach (var fact in mergedFacts)
                    {
                        if (DralelioStatsStream.IsBulk)
                        {
                            DralelioStatsStream.BulkInsertDeviceFactStats(fact);
                        }
                        else
                        {
                            DralelioStatsStream.InsertDeviceFactStats(fact);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ElderixCreditingHelper.LogMessage(Level.Error, string.Format("BaseStats.FlushDeviceFacts isBulk {0} {1}", DralelioStatsStream.IsBulk, ex.ToString()));
            }
        }
        /// <summary>
        /// Writes each classification fact in list order, with the same bulk or single choice per
        /// record.
        /// </summary>
        protected void FlushClassificationFacts()
        {
            try
            {
                if (ClassificationFacts != null)
                {
                    foreach (var fact in ClassificationFacts)
                    {
                        if (DralelioStatsStream.IsBulk)
                        {
                            DralelioStatsStream.BulkInsertClassificationFactStats(fact);
                        }
                        else
                        {
                            DralelioStatsStream.InsertClassificationFactStats(fact);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ElderixCreditingHelper.LogMessage(Level.Error, string.Format("BaseStats.FlushClassificationFacts isBulk {0} {1}", DralelioStatsStream.IsBulk, ex.ToString()));
            }

        }
        /// <summary>
        /// Creates the inner dictionary and list on first use, then appends. Nothing checks for
        /// duplicates, so repeated adds pile up. For example, adding a and then b for DN "300" and
        /// call "g1" gives MTQueueFacts["300"]["g1"] = [a, b], and FlushQueueFacts writes both.
        /// Unlike the lookups, this method catches no exceptions.
        /// </summary>
        protected void AddMTQueueFacts(string dn, string globalCallId, QueueFacts qFact)
        {
            if (!MTQueueFacts.ContainsKey(dn))
            {
                MTQueueFacts[dn] = new Dictionary<string, List<QueueFacts>>();
            }
            if (!MTQueueFacts[dn].ContainsKey(globalCallId))
            {
                MTQueueFacts[dn][globalCallId] = new List<QueueFacts>();
            }
            MTQueueFacts[dn][globalCallId].Add(qFact);
        }
        #endregion
    }
}
