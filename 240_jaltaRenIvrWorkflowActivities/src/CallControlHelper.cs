/*
 * Turns a configured transfer target into the digit string to dial. When DestinationRefId is set,
 * GetDestinationRuntime picks a lookup by DestinationType, using the private helpers for call
 * variables, queues, virtual queue groups and extensions. Where these helpers find a queue or
 * extension on another clustered media server, they prefix cluster digits from GetArsDigit. For
 * external calls the number is then rebuilt as a fully qualified number behind the port media
 * server's outbound prefix. When every step yields nothing, the enterprise default destination is
 * used, and the lookup helpers raise a missing-device alarm that reports whether they found a
 * number.
 */
#define TRACE
#define DEBUG
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using jaltaRen.Ivr.Common;
using jaltaRen.Workflow;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.ExtensionMethods;

namespace jaltaRen.Ivr.Workflow.Activities
{
    using Configuration = jaltaRen.Configuration;
    using DataType = global::Elderix.Routing.Workflow.Common.Variable.DataType;
    using VariableType = global::Elderix.Routing.Workflow.Common.Variable.VariableType;

    /// <summary>
    /// Marked serializable, so a runtime serializer also needs the object behind Port to be
    /// serializable.
    /// </summary>
    [Serializable]
    public class CallControlHelper
    {
        /// <summary>
        /// Holds the configured destination text until GetDestinationRuntime overwrites it with the
        /// type-specific result whenever DestinationRefId is set; the external qualification then
        /// reads that overwritten value.
        /// </summary>
        public string Destination
        {
            get;
            set;
        }

        /// <summary>
        /// Key of the configured call variable, queue, queue group or extension; Guid.Empty skips
        /// all type-specific lookups, so Destination is used as typed.
        /// </summary>
        public Guid DestinationRefId 
        {
            get;
            set;
        }

        /// <summary>
        /// GetDestinationRuntime and GetArsDigit cast this to WFPortBase to read its media server
        /// reference, so it must be that type; its logging token, device DN and call record are
        /// also read.
        /// </summary>
        public IPort Port { get; set; }

        /// <summary>
        /// When true, GetDestinationRuntime rebuilds the number as fully qualified with an outbound
        /// prefix and passes the result through RemoveNonPhoneNumberDigits.
        /// </summary>
        public bool IsExternal { get; set; }

        public eTransferDestinationType DestinationType 
        {
            get;
            set;
        }

        /// <summary>
        /// Read only when raising the missing-device alarms in the lookup helpers.
        /// </summary>
        public string CallflowName { get; set; }

        /// <summary>
        /// Leaves Port null, so Port has to be assigned a WFPortBase before GetDestinationRuntime
        /// is called.
        /// </summary>
        public CallControlHelper() : this(string.Empty, Guid.Empty, null,eTransferDestinationType.String) { }

        public CallControlHelper(string destination, Guid destRefId, IPort port, eTransferDestinationType destinationType)
            : this(destination, destRefId, port, destinationType, false)
        {

        }

        /// <summary>
        /// The only constructor that takes the external flag; the other overloads pass false.
        /// </summary>
        public CallControlHelper(string destination, Guid destRefId, IPort port, eTransferDestinationType destinationType, bool isExternalDestination)
        {
            this.Destination = destination;
            this.DestinationRefId = destRefId;
            this.Port = port;
            this.IsExternal = isExternalDestination;
            this.DestinationType = destinationType;
        }

        /// <summary>
        /// Resolve the Destinaton by following the destination type
        /// </summary>
        /// <returns>string</returns>
        public string GetDestinationRuntime()
        {

            // Set only by the external branch and stays empty if the area and country lookup
            // throws.
            String fqDestinationNumber = String.Empty;
            StringBuilder destinationIDBuilder = new StringBuilder();
            // Media server of the port carrying the call, matched on the port's MediaServerRefId.
            // If nothing matches, an external call logs an error and keeps the unqualified switch
            // result, or falls to the default destination when that result is empty.
            Configuration.BusinessObjects.ICP3300MediaServerLookupValue portMediaServer =
                Configuration.BusinessObjects.LookupManagerEx.GetICP3300MediaServerLookupList().FirstOrDefault(c => c.ID == (this.Port as Ivr.Workflow.Telephony.WFPortBase).BusinessObject.MediaServerRefId);

            if (DestinationRefId != Guid.Empty)
            {
                Guid id = DestinationRefId;

                if (id != Guid.Empty)
                {
                    // String appends Destination as is; Variable and Extension append whatever
                    // their helper returns, even nothing; Queue and VirtualQueue return an empty
                    // result at once when nothing is found, skipping the external and default
                    // steps; any other type leaves the builder empty.
                    switch (this.DestinationType)
                    {
                        case eTransferDestinationType.String:
                            destinationIDBuilder.Append(this.Destination);

                            break;

                        case eTransferDestinationType.Variable:
                            String destinationByVariable = this.GetDestinationByVariable(id);

                            destinationIDBuilder.Append(destinationByVariable);

                            break;

                        case eTransferDestinationType.Queue:
                            string destinationByQueue = this.GetDestinationByQueue(id);

                            if (string.IsNullOrEmpty(destinationByQueue))
                            {
                                return string.Empty;
                            }

                            destinationIDBuilder.Append(destinationByQueue);

                            break;

                        case eTransferDestinationType.VirtualQueue:
                            string destinationByVirtualQueue = this.GetDestinationByVirtualQueue(id);

                            if (string.IsNullOrEmpty(destinationByVirtualQueue))
                            {
                                return string.Empty;
                            }

                            destinationIDBuilder.Append(destinationByVirtualQueue);

                            break;

                        case eTransferDestinationType.Extension:
                            String destinationByExtension = this.GetDestinationByExtension(id);

                            destinationIDBuilder.Append(destinationByExtension);

                            break;


                        default:
                            break;
                    }

                    // After this, Destination equals the lookup result, which is why the external
                    // request below sends the resolved number rather than the configured text.
                    Destination = destinationIDBuilder.ToString();
                }
                else
                {
                    return string.Empty;
                }
            }

            // Example: with outbound prefix 9 and a qualified number 123456, the builder ends as
            // 9123456 before digit filtering.
            if (this.IsExternal)
            {
                if (portMediaServer != null)
                {
                    Logger.Log(Level.Trace, this.Port.LoggingToken, "{0} - Outbound Dialing Prefix digits is [{1}].", this, portMediaServer.OutboundDialingPrefix);
                    // If the country and area lookup fails, fqDestinationNumber stays empty and
                    // the builder is left empty, so the blank check below applies the default
                    // destination.
                    try
                    {

                        jaltaRen.Ivr.Common.DataContracts.DestInfoRequest request = new jaltaRen.Ivr.Common.DataContracts.DestInfoRequest();
                        request.destinationNumber = this.Destination;
                        request.Port = this.Port.DeviceID.DN;

                        // ADD CQ 56152 : Calling off the NW server to provide the AreaCodeId and CountryID
                        Ivr.Common.DataContracts.DestInfoResponse responseDestinationId = Common.Client.IvrDataServerProxyFactory.Instance.CreateOutboundIvrClientIfNeeded().FindAreadAndCountryCodeOfDestination(request);
                        Guid countryId = responseDestinationId.DestinationCountryId;
                        Guid areaCodeId = responseDestinationId.destinationAreadCodeId;

                        Logger.Log(Level.Trace, this.Port.LoggingToken, "{0} DestinationNumber - Country ID: {1} and Area ID: {2}.", this, countryId, areaCodeId);

                        fqDestinationNumber = Configuration.BusinessObjects.CallAccounting.PhoneNumber.GetFullyQualifiedPhoneNumber(portMediaServer, this.Destination, countryId, areaCodeId);
                    }
                    catch (Exception exEvent)
                    {
                        Logger.Log(Level.Error, this.Port.LoggingToken, "{0} - Falied trying to get the fully qualified phone number: Reason[{1}]", this, exEvent.ToString());
                    }
                    // The builder is cleared even when qualification failed, so an external call
                    // with no qualified number falls to the default destination instead of
                    // dialling the unqualified one.
                    destinationIDBuilder.Clear();
                    if (!string.IsNullOrEmpty(fqDestinationNumber))
                    {
                        // The builder is empty after Clear, so inserting the prefix at 0 and then
                        // appending places the prefix ahead of the qualified number.
                        destinationIDBuilder.Insert(0, portMediaServer.OutboundDialingPrefix);
                        destinationIDBuilder.Append(fqDestinationNumber);
                    }
                }
                else
                {
                    Logger.Log(Level.Error, this.Port.LoggingToken, "{0} - portMediaServer is NULL", this);
                }
            }
            else
            {
                // Reached only for internal calls. The builder is empty here when DestinationRefId
                // was Guid.Empty, in which case this copies the typed Destination, or when a
                // Variable or Extension lookup found nothing, in which case Destination was just
                // set to the same empty value.
                if (string.IsNullOrEmpty(destinationIDBuilder.ToString()))
                {
                    destinationIDBuilder.Append(this.Destination);
                }

                Logger.Log(Level.Trace, this.Port.LoggingToken, "{0} - Call is not external or destinationid is a guid.", this);
            }

            Logger.Log(Level.Verbose, "[{0}] - Attempting to retrieve queue information Destination Type: [{1}] Destination: [{2}] Destination ID: [{3}]", this, this.DestinationType, this.Destination, this.DestinationRefId);

            // Last resort for both internal and external calls: the first non-null
            // VWMDefaultDestination in the enterprise config table. If there is none,
            // FirstOrDefault yields null, Append adds nothing, and an empty string is returned.
            if (string.IsNullOrEmpty(destinationIDBuilder.ToString()))
            {
                IEnumerable<string> listItems = jaltaRen.Ivr.Workflow.Configuration.ConfigProviderSingleton.Instance.GetVWMData().tblEnterpriseConfig_Enterprise.Cast<jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblEnterpriseConfig_EnterpriseRow>().AsEnumerable().Where(c => c.VWMDefaultDestination != null).Select(c => c.VWMDefaultDestination);

                if (listItems != null)
                {
                    try
                    {
                        destinationIDBuilder.Append(listItems.FirstOrDefault());
                        Logger.Log(Level.Error, this.Port.LoggingToken, "[{0}] - destination is blank using failure destination {1}", this, destinationIDBuilder.ToString());

                    }
                    catch
                    {
                        Logger.Log(Level.Error, this.Port.LoggingToken, "[{0}] - Error retrieving default failure destination, might not be configured in YSE", this);

                    }
                }
            }

            // External results, including a default destination, are filtered by
            // RemoveNonPhoneNumberDigits; internal results are returned exactly as built, ARS
            // digits included.
            if (this.IsExternal)
            {
                return destinationIDBuilder.ToString().RemoveNonPhoneNumberDigits();
            }

            return destinationIDBuilder.ToString();
        }

        /// <summary>
        /// Resolves a queue group to its least busy member queue's DN with cluster digits in front.
        /// The alarm is skipped when the group exists but is not virtual or has no least busy
        /// queue. A missing group, or one with an empty ID, raises it with the empty flag set. On
        /// success the flag is false unless the built string is empty.
        /// </summary>
        private string GetDestinationByVirtualQueue(Guid pKey)
        {
            string dialable = string.Empty;
            Configuration.BusinessObjects.MediaEntities.QueueGroup queueGroup = Configuration.BusinessObjects.MediaEntities.QueueGroup.GetByID(pKey);

            bool bSendAlarm = true;

            if (queueGroup != null && queueGroup.ID != Guid.Empty)
            {
                if (queueGroup.IsVirtual)
                {
                    Configuration.BusinessObjects.MediaEntities.VoiceQueue leastBusyQ = jaltaRen.Workflow.ZENVAFEN.Realtime.QueueStatsProviderSingleton.Instance.GetLeastBusiestQueue(queueGroup);
                    if (leastBusyQ != null)
                    {
                        dialable = this.GetArsDigit(leastBusyQ.GetMediaServer()) + leastBusyQ.DN;
                    }
                    else
                    {
                        Logger.Log(Level.Warning, this.Port.LoggingToken, string.Format("{0} - Queue Group {1} had no least busiest queue.", this, queueGroup.ID));
                        bSendAlarm = false;
                    }
                }
                else
                {
                    Logger.Log(Level.Warning, this.Port.LoggingToken, string.Format("{0} - Queue Group is no longer a Virtual Queue.", this));
                    bSendAlarm = false;
                }
            }

            if (bSendAlarm)
            {
                ActivityHelper.SendVwmMissingCallflowDeviceAlarm(this.Destination, this.CallflowName, string.IsNullOrEmpty(dialable));
            }

            return dialable;
        }

        /// <summary>
        /// Tries the queue lookup list first, then the tblConfig_Queue row with the same key when
        /// no dialable number was found. Cluster digits are added only when the lookup entry
        /// exists, so a queue known only to the config table returns its raw dialable. A queue
        /// found nowhere returns null, which GetDestinationRuntime turns into an empty result.
        /// </summary>
        private string GetDestinationByQueue(Guid pKey)
        {
            Configuration.BusinessObjects.QueueBaseLookupValue queue = Configuration.BusinessObjects.LookupManagerEx.GetQueueBaseLookupList().FirstOrDefault(q => q.ID == pKey);

            string dialable = null;

            if (queue != null && queue.ID != Guid.Empty)
            {
                dialable = queue.Dialable;
            }

            if (string.IsNullOrEmpty(dialable))
            {
                IEnumerable<string> listItemQueue =
                    jaltaRen.Ivr.Workflow.Configuration.ConfigProviderSingleton.Instance.GetVWMData().tblConfig_Queue.Cast<jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_QueueRow>().AsEnumerable().Where(c => c.Pkey == pKey).Select(c => c.Dialable);

                // attempts to look up queue information in DSYourSite if not found in lookups
                if (listItemQueue != null)
                {
                    Logger.Log(Level.Error, this.Port.LoggingToken, "[{0}] - Error retrieving queue dialable number.  Using DS Yoursite", this);
                    dialable = listItemQueue.FirstOrDefault();
                }
            }

            // Sent on every call to this helper, with a flag that is true when no dialable number
            // was found.
            ActivityHelper.SendVwmMissingCallflowDeviceAlarm(this.Destination, this.CallflowName, string.IsNullOrEmpty(dialable));

            if (queue != null)
            {
                return GetArsDigit(queue.GetMediaServer()) + dialable;
            }

            return dialable;
        }

        /// <summary>
        /// Follows the same order as GetDestinationByQueue but uses the extension business object,
        /// and its config-table fallback takes the matching row's Reporting column. When the
        /// extension object exists, cluster digits are prepended even to a null dialable, so an
        /// extension on the port's own server with no number anywhere yields an empty string.
        /// </summary>
        private string GetDestinationByExtension(Guid pKey)
        {
            Configuration.BusinessObjects.Extension extension = Configuration.BusinessObjects.Extension.GetByID(pKey);

            string dialable = null;

            if (extension != null && extension.ID != Guid.Empty)
            {
                dialable = extension.Dialable;
            }


            if (string.IsNullOrEmpty(dialable))
            {
                IEnumerable<string> listItemExtension = jaltaRen.Ivr.Workflow.Configuration.ConfigProviderSingleton.Instance.GetVWMData().tblConfig_Extension.Cast<jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_ExtensionRow>().AsEnumerable().Where(c => c.Pkey == pKey).Select(c => c.Reporting);

                // attempts to look up extension information in DSYourSite if not found in lookups
                if (listItemExtension != null)
                {
                    Logger.Log(Level.Error, this.Port.LoggingToken, "[{0}] - Error retrieving queue dialable number.  Using DS Yoursite", this);
                    dialable = listItemExtension.FirstOrDefault();
                }
            }

            ActivityHelper.SendVwmMissingCallflowDeviceAlarm(this.Destination, this.CallflowName, string.IsNullOrEmpty(dialable));

            if (extension != null)
            {
                return GetArsDigit(extension.GetMediaServer()) + dialable;
            }

            return dialable;
        }

        /// <summary>
        /// If two media servers are clustered, but a transfer is going across the cluster, 
        /// the TDM needs to dial the ARS prefix first to tell the phone its going to another device on the cluster.
        /// This gets appended to the Destination as a destinationRefId
        /// 
        /// E.g. (NY-PBX1 is on a cluster with DE-PBX1) 
        /// -If a call has been answered on NY-PBX1 and is transferred to a queue that lives on DE-PBX1, we have to append the destination with the ArsDigit %900% in this case.
        /// </summary>
        private string GetArsDigit(Configuration.BusinessObjects.MediaServers.IMediaServer destinationMediaServer)
        {
            // Cluster digits come back only when the target server differs from the port's server,
            // is an ICP3300 server, is clustered and has non-empty ClusterIdDigits. In every other
            // case the prefix is empty. Example: port on server A and a queue with dialable 4100
            // on clustered server B with digits 77 gives 774100, while the same queue on A gives
            // 4100.
            Guid portMediaServerRefId = (this.Port as Ivr.Workflow.Telephony.WFPortBase).BusinessObject.MediaServerRefId;
            Configuration.BusinessObjects.ICP3300MediaServer cpMediaServer = destinationMediaServer as Configuration.BusinessObjects.ICP3300MediaServer;

            if (portMediaServerRefId != destinationMediaServer.ID)
            {
                if (cpMediaServer != null && cpMediaServer.IsClustered)
                {
                    string arssDigits = cpMediaServer.ClusterIdDigits;

                    if (!string.IsNullOrEmpty(arssDigits))
                    {
                        Logger.Log(Level.Trace, this.Port.LoggingToken, string.Format("{0} - Appending Ars Digit {1}.", this, arssDigits));
                        return arssDigits;
                    }
                }
            }

            return string.Empty;
        }


        /// <summary>
        /// Reads the call variable for pKey from the port's call record. A null value gives an
        /// empty result. A destination hash holding a Guid becomes that extension's dialable behind
        /// cluster digits, and any other destination hash is used as text. A queue hash is resolved
        /// through the queue lookup list behind cluster digits, and every other variable yields its
        /// value as text. An exception inside the try is logged and leaves the result empty, and
        /// the alarm is sent afterwards.
        /// </summary>
        private string GetDestinationByVariable(Guid pKey)
        {
            string returnValue = string.Empty;

            try
            {      

                //if we have a port and its callrecord then grab the destination, else log an error
                if (this.Port != null && this.Port.CallRecord != null)
                {
                    Configuration.BusinessObjects.IntelligentQueue.CallVariable
                        callVariable = this.Port.CallRecord.GetVariable(pKey) as Configuration.BusinessObjects.IntelligentQueue.CallVariable;

                    if (callVariable.Data == null)
                    {
                        Logger.Log(Level.Trace, this.Port.LoggingToken, "[{0}] - Can not find value for variable {1}", this, callVariable.Name);
                    }
                    else if (callVariable.VariableType == VariableType.Destination && callVariable.DataType == DataType.Hash)
                    {
                        if (jaltaRen.Framework.Common.Utils.Helper.IsGuid(callVariable.Data.ToString()))
                        {
                            Configuration.BusinessObjects.Extension extensionVariable =
                                Configuration.BusinessObjects.Extension.GetByID((Guid)callVariable.Data);

                            if (extensionVariable != null)
                            {
                                // This branch takes the extension's media server from
                                // GetMediaServerLookupValue, while GetDestinationByExtension
                                // passes GetMediaServer.
                                returnValue = this.GetArsDigit(extensionVariable.GetMediaServerLookupValue()) + extensionVariable.Dialable;
                            }
                            else
                            {
                                Logger.Log(Level.Error, this.Port.LoggingToken, "[{0}] - Could not find extension for ID {1}", this, (Guid)callVariable.Data);
                            }
                        }
                        else
                        {
                            returnValue = (callVariable.Data).ToString();
                        }
                    }
                    else if (callVariable.VariableType == VariableType.Queue && callVariable.DataType == DataType.Hash)
                    {

                        Configuration.BusinessObjects.QueueBaseLookupValue queueVariable;

                        queueVariable = Configuration.BusinessObjects.LookupManagerEx.GetQueueBaseLookupList().FirstOrDefault(q => 
                            q.ID == (Guid)callVariable.Data);

                        if (queueVariable != null)
                        {
                            // The Guid held in the variable must match a queue lookup entry; when
                            // none matches, the error is logged and the result stays empty.
                            returnValue = GetArsDigit(queueVariable.GetMediaServer()) + queueVariable.Dialable;
                        }
                        else
                        {
                            Logger.Log(Level.Error, this.Port.LoggingToken, "[{0}] - Could not find queue for ID {1}", this, (Guid)callVariable.Data);
                        }
                    }
                    else
                    {
                        returnValue = callVariable.Data.ToString();
                    }
                }
                else
                {
                    Logger.Log(Level.Warning, this.Port.LoggingToken, string.Format("{0} - Failure, cannot find port or its callrecord.", this));
                }
            }
            catch (Exception exError)
            {
                Logger.Log(Level.Error, this.Port.LoggingToken, "[{0}] - An error occurred while retrieving destination from variable: {1}", this, exError.ToString());
            }

            ActivityHelper.SendVwmMissingCallflowDeviceAlarm(this.Destination, this.CallflowName, string.IsNullOrEmpty(returnValue));

            return returnValue;
        }

    }
}
