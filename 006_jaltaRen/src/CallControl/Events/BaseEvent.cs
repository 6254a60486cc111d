/*
 * Common base for call-control and MCC events. The event type, class, time and DN live in one
 * CallControlEventHeader and are exposed as properties, and GetCallIDs pulls call reference ids
 * out of specific event subtypes. The constructor creates the header before any derived
 * constructor body runs, and every header-backed property reads through m_eventHeader, so swapping
 * EventHeader changes all of them together. Server time, UTC offsets, raw data, node id and
 * sequence number are stored on the event object itself. GetCallIDs picks a branch from the
 * runtime class name, casts this to that class and collects the device ids in a fixed order for
 * each type.
 */
using System;
using System.Collections.Generic;

namespace jaltaRen.CallControl.Events
{
    /// <summary>
    /// <para>Base class for all events.</para>
    /// </summary>
    public abstract class BaseEvent
    {
        /// <summary>
        /// Every header-backed property here reads this field, and derived classes also read it
        /// directly. It is non-null after construction, but if it is later replaced with null
        /// through EventHeader, each of those properties throws NullReferenceException on access.
        /// </summary>
        protected CallControlEventHeader m_eventHeader;

        /// <summary>
        /// Header of the event
        /// </summary>
        internal CallControlEventHeader EventHeader
        {
            get {return m_eventHeader;}
            // Code in the same assembly can replace the header as a whole, which swaps EventType,
            // EventClass, EventTime and DN at once, since none of them is copied onto the event.
            set {m_eventHeader = value;}
        }

        public EventType EventType
        {
            // Read from and written to the header, so it follows whichever header object is
            // current.
            get { return m_eventHeader.EventType; }
            set { m_eventHeader.EventType = value; }
        }

        public EventClass EventClass
        {
            get {return m_eventHeader.EventClass;}
            // Only derived types set the class: CallEvent's constructor stores
            // EventClass.CallEvent and MCCEvent's stores EventClass.MCCEvent. This works because
            // the base constructor has already created the header.
            protected set {m_eventHeader.EventClass = value;}
        }

        /// <summary>
        /// Event timestamp.
        /// </summary>
        public DateTime EventTime
        {
            get { return m_eventHeader.EventTime; }
            set { m_eventHeader.EventTime = value; }
        }

        /// <summary>
        /// Unlike EventTime, the server time and the two UTC offset parts are fields of the event
        /// and not of the header, so replacing EventHeader leaves them untouched. Until they are
        /// set, the time is DateTime.MinValue and both offsets are 0.
        /// </summary>
        protected DateTime mServerTime;
        public DateTime ServerTime { get => mServerTime; set => mServerTime = value; }
        /// <summary>
        /// The hour and minute parts are stored separately as plain ints with no range check, and
        /// nothing in this class combines them with ServerTime.
        /// </summary>
        public int HourUtcOffSet { get; set; }
        public int MinuteUtcOffSet { get; set; }



        /// <summary>
        /// Raw event sent from the CCMO_Gateway thaht is published in JSON format
        /// </summary>
        protected string m_rawData;

        /// <summary>
        /// Raw event sent from the CCMO_Gateway thaht is published in JSON format
        /// </summary>
        public string RawData
        {
            get { return m_rawData; }
            set { m_rawData = value; }
        }

        /// <summary>
        /// DN is its own header field, kept apart from the LineDN and Monitor values that
        /// BaseCallControlEvent also stores in the header.
        /// </summary>
        public string DN
        {
            get{ return m_eventHeader.DN;}
            set{ m_eventHeader.DN = value;}
        }


        /// <summary>
        /// A public field rather than a property, unlike its neighbours; it and SequenceNumber are
        /// 0 until assigned.
        /// </summary>
        public int NodeID;

        public int SequenceNumber { get; set; }

        /// <summary>
        /// Gets all the associated Call IDs that need to be looked up to 
        /// get the MiTAIGLOBALID
        /// </summary>
        /// <returns></returns>
        public List<string> GetCallIDs()
        {
            // The list is always returned and is never null. It is empty when the runtime type
            // matches no case below or when none of that type's devices holds a usable id.
            // Duplicate ids are not removed.
            List<string> retVal = new List<string>();
            // Type.Name is the bare class name with no namespace, so matching is by exact
            // spelling. A class derived from one of the listed events has its own name and yields
            // an empty list, and several cases below name classes without an Event suffix, which
            // must match literally.
            string eventName = this.GetType().Name;

            // Each branch applies one rule to each device field it reads: the device and its
            // CallReferenceID must both be non-null, and the id must not equal the string "0". The
            // id string itself has Equals called on it, so a reference whose ID is null throws
            // instead of being skipped.
            switch (eventName)
            {
                case "CallConferencedEvent":
                    CallConferencedEvent CCE = (CallConferencedEvent)this;
                    if (CCE.ConferencingDevice != null && CCE.ConferencingDevice.CallReferenceID != null)
                    {
                        // String.Equals is an ordinal comparison, so only the exact one-character
                        // string "0" is skipped, while "00" or " 0" would be added. For example,
                        // an id of "0" leaves the list empty here, while "4711" gives ["4711"].
                        if (!CCE.ConferencingDevice.CallReferenceID.ID.Equals("0"))
                        {
                            retVal.Add(CCE.ConferencingDevice.CallReferenceID.ID);
                        }
                    }
                    break;
                // The called device is checked first, then the original destination. For example,
                // called id "100" and original destination id "100" give ["100", "100"], while
                // called id "0" and original "200" give ["200"].
                case "CallDeliveredEvent":
                    CallDeliveredEvent CDE = (CallDeliveredEvent)this;
                    if (CDE.CalledDevice != null && CDE.CalledDevice.CallReferenceID != null)
                    {
                        if (!CDE.CalledDevice.CallReferenceID.ID.Equals("0"))
                        {
                            retVal.Add(CDE.CalledDevice.CallReferenceID.ID);
                        }
                    }

                    if (CDE.OriginalDestinationDevice != null  && CDE.OriginalDestinationDevice.CallReferenceID!=null)
                    {
                        if (!CDE.OriginalDestinationDevice.CallReferenceID.ID.Equals("0"))
                        {
                            retVal.Add(CDE.OriginalDestinationDevice.CallReferenceID.ID);
                        }
                    }

                    break;
                case "CallDivertedEvent":
                    CallDivertedEvent CDE2 = (CallDivertedEvent)this;

                    if (CDE2.DestinationDevice != null && CDE2.DestinationDevice.CallReferenceID != null)
                    {
                        if (!CDE2.DestinationDevice.CallReferenceID.ID.Equals("0"))
                        {
                            retVal.Add(CDE2.DestinationDevice.CallReferenceID.ID);
                        }
                    }
                    break;
                // The connected device is checked before the controller device, and the order of
                // the returned list follows this order of checks.
                case "CallEstablishedEvent":
                    CallEstablishedEvent CESta = (CallEstablishedEvent)this;
                    if (CESta.ConnectedDevice != null && CESta.ConnectedDevice.CallReferenceID != null)
                    {
                        if (!CESta.ConnectedDevice.CallReferenceID.ID.Equals("0"))
                        {
                            retVal.Add(CESta.ConnectedDevice.CallReferenceID.ID);
                        }
                    }

                    if (CESta.ControllerDevice !=null && CESta.ControllerDevice.CallReferenceID!=null)
                    {
                        if (!CESta.ControllerDevice.CallReferenceID.ID.Equals("0"))
                        { 
                            retVal.Add(CESta.ControllerDevice.CallReferenceID.ID);
                        }
                    }
                    break;
                case "CallFailedEvent":
                    CallFailedEvent CFE = (CallFailedEvent)this;
                    if(CFE.CalledDevice != null && CFE.CalledDevice.CallReferenceID !=null)
                    {
                        if (!CFE.CalledDevice.CallReferenceID.ID.Equals("0"))
                        {
                            retVal.Add(CFE.CalledDevice.CallReferenceID.ID);
                        }
                    }

                    break;
                case "CallQueuedEvent":
                    CallQueuedEvent CQE = (CallQueuedEvent)this;
                    if (CQE.WaitingDevice != null && CQE.WaitingDevice.CallReferenceID != null)
                    {
                        if (!CQE.WaitingDevice.CallReferenceID.ID.Equals("0"))
                        {
                            retVal.Add(CQE.WaitingDevice.CallReferenceID.ID);
                        }
                    }
                    break;
                // Up to four ids are collected, in the order agent group, calling, group, original
                // destination. For example, ids "7", "0" and "9" on the first three, with a null
                // CallReferenceID on the last, give ["7", "9"].
                case "CallReceivedEvent":
                    CallReceivedEvent CRE = (CallReceivedEvent)this;

                    if (CRE.AcdAgentGroup != null && CRE.AcdAgentGroup.CallReferenceID != null)
                    {
                        if (!CRE.AcdAgentGroup.CallReferenceID.ID.Equals("0"))
                        {
                            retVal.Add(CRE.AcdAgentGroup.CallReferenceID.ID);
                        }
                    }

                    if (CRE.CallingDevice != null && CRE.CallingDevice.CallReferenceID != null)
                    {
                        if (!CRE.CallingDevice.CallReferenceID.ID.Equals("0"))
                        {
                            retVal.Add(CRE.CallingDevice.CallReferenceID.ID);
                        }
                    }

                    if (CRE.GroupDevice != null && CRE.GroupDevice.CallReferenceID != null)
                    { 
                        if (!CRE.GroupDevice.CallReferenceID.ID.Equals("0"))
                        {
                            retVal.Add(CRE.GroupDevice.CallReferenceID.ID);
                        }
                    }

                    if (CRE.OriginalDestinationDevice != null && CRE.OriginalDestinationDevice.CallReferenceID != null)
                    { 
                        if (!CRE.OriginalDestinationDevice.CallReferenceID.ID.Equals("0"))
                        {
                            retVal.Add(CRE.OriginalDestinationDevice.CallReferenceID.ID);
                        }
                    }
                    break;
                // The agent group device is checked before the connected device.
                case "CallRetrievedEvent":
                    CallRetrievedEvent CRete = (CallRetrievedEvent)this;
                    if (CRete.AcdAgentGroup != null && CRete.AcdAgentGroup.CallReferenceID != null)
                    {
                        if (!CRete.AcdAgentGroup.CallReferenceID.ID.Equals("0"))
                        {
                            retVal.Add(CRete.AcdAgentGroup.CallReferenceID.ID);
                        }
                    }

                    if (CRete.ConnectedDevice != null && CRete.ConnectedDevice.CallReferenceID != null)
                    { 
                        if (!CRete.ConnectedDevice.CallReferenceID.ID.Equals("0"))
                        {
                            retVal.Add(CRete.ConnectedDevice.CallReferenceID.ID);
                        }
                    }
                    break;
                case "ConferenceHeldEvent":
                    ConferenceHeldEvent CHE = (ConferenceHeldEvent)this;
                    if (CHE.HoldingDevice != null && CHE.HoldingDevice.CallReferenceID != null)
                    {
                        if (!CHE.HoldingDevice.CallReferenceID.ID.Equals("0"))
                        {
                            retVal.Add(CHE.HoldingDevice.CallReferenceID.ID);
                        }
                    }
                    break;
                case "DeviceDroppedEvent":
                    DeviceDroppedEvent DD = (DeviceDroppedEvent)this;
                    if (DD.DroppedDevice != null && DD.DroppedDevice.CallReferenceID != null)
                    {
                        if (!DD.DroppedDevice.CallReferenceID.ID.Equals("0"))
                        {
                            retVal.Add(DD.DroppedDevice.CallReferenceID.ID);
                        }
                    }
                    break;
                case "ExtensionInUseEvent":
                    ExtensionInUseEvent EIUE = (ExtensionInUseEvent)this;
                    if (EIUE.UsingDevice != null && EIUE.UsingDevice.CallReferenceID != null)
                    {
                        if (!EIUE.UsingDevice.CallReferenceID.ID.Equals("0"))
                        {
                            retVal.Add(EIUE.UsingDevice.CallReferenceID.ID);
                        }
                    }
                    break;
                case "RemotePartyUpdateEvent":
                    RemotePartyUpdateEvent RPUE = (RemotePartyUpdateEvent)this;
                    if (RPUE.ConnectedDevice != null && RPUE.ConnectedDevice.CallReferenceID != null)
                    {
                        if (!RPUE.ConnectedDevice.CallReferenceID.ID.Equals("0"))
                        {
                            retVal.Add(RPUE.ConnectedDevice.CallReferenceID.ID);
                        }
                    }
                    break;
                // The calling, routing and source-or-destination devices are checked in that
                // order, so at most three ids come back.
                case "RoutingDeviceEvent":
                    RoutingDeviceEvent RDE = (RoutingDeviceEvent)this;
                    if (RDE.CallingDevice != null && RDE.CallingDevice.CallReferenceID != null)
                    {
                        if (!RDE.CallingDevice.CallReferenceID.ID.Equals("0"))
                        {
                            retVal.Add(RDE.CallingDevice.CallReferenceID.ID);
                        }
                    }

                    if (RDE.RoutingDeviceDevice != null && RDE.RoutingDeviceDevice.CallReferenceID != null)
                    {
                        if (!RDE.RoutingDeviceDevice.CallReferenceID.ID.Equals("0"))
                        {
                            retVal.Add(RDE.RoutingDeviceDevice.CallReferenceID.ID);
                        }
                    }

                    if (RDE.SourceOrDestinationDevice != null && RDE.SourceOrDestinationDevice.CallReferenceID != null)
                    {
                        if (!RDE.SourceOrDestinationDevice.CallReferenceID.ID.Equals("0"))
                        {
                            retVal.Add(RDE.SourceOrDestinationDevice.CallReferenceID.ID);
                        }
                    }
                    break;
                // The caller, forwarding and email devices are checked; among the path request
                // cases, only this one reads the email device.
                case "PathRequestEvent":
                    PathRequestEvent PRE = (PathRequestEvent)this;
                    if (PRE.AcdCallerDevice != null && PRE.AcdCallerDevice.CallReferenceID != null)
                    {
                        if (!PRE.AcdCallerDevice.CallReferenceID.ID.Equals("0"))
                        {
                            retVal.Add(PRE.AcdCallerDevice.CallReferenceID.ID);
                        }
                    }

                    if (PRE.AcdForwardingDevice != null && PRE.AcdForwardingDevice.CallReferenceID != null)
                    {
                        if (!PRE.AcdForwardingDevice.CallReferenceID.ID.Equals("0"))
                        {
                            retVal.Add(PRE.AcdForwardingDevice.CallReferenceID.ID);
                        }
                    }

                    if (PRE.EmailDevice != null && PRE.EmailDevice.CallReferenceID != null)
                    {
                        if (!PRE.EmailDevice.CallReferenceID.ID.Equals("0"))
                        {
                            retVal.Add(PRE.EmailDevice.CallReferenceID.ID);
                        }
                    }
                    break;
                // Only the caller and forwarding devices are checked.
                case "PathRequestDisconnectedEvent":
                    PathRequestDisconnectedEvent PRDE = (PathRequestDisconnectedEvent)this;
                    if (PRDE.AcdCallerDevice != null && PRDE.AcdCallerDevice.CallReferenceID != null)
                    {
                        if (!PRDE.AcdCallerDevice.CallReferenceID.ID.Equals("0"))
                        {
                            retVal.Add(PRDE.AcdCallerDevice.CallReferenceID.ID);
                        }
                    }

                    if (PRDE.AcdForwardingDevice != null && PRDE.AcdForwardingDevice.CallReferenceID != null)
                    {
                        if (!PRDE.AcdForwardingDevice.CallReferenceID.ID.Equals("0"))
                        {
                            retVal.Add(PRDE.AcdForwardingDevice.CallReferenceID.ID);
                        }
                    }
                    break;
                // Adds the path exit device after the caller and forwarding devices.
                case "PathRequestReroutedEvent":
                    PathRequestReroutedEvent PRRE = (PathRequestReroutedEvent)this;
                    if (PRRE.AcdCallerDevice != null && PRRE.AcdCallerDevice.CallReferenceID != null)
                    {
                        if (!PRRE.AcdCallerDevice.CallReferenceID.ID.Equals("0"))
                        {
                            retVal.Add(PRRE.AcdCallerDevice.CallReferenceID.ID);
                        }
                    }

                    if (PRRE.AcdForwardingDevice != null && PRRE.AcdForwardingDevice.CallReferenceID != null)
                    {
                        if (!PRRE.AcdForwardingDevice.CallReferenceID.ID.Equals("0"))
                        {
                            retVal.Add(PRRE.AcdForwardingDevice.CallReferenceID.ID);
                        }
                    }

                    if (PRRE.AcdPathExitDevice != null && PRRE.AcdPathExitDevice.CallReferenceID != null)
                    {
                        if (!PRRE.AcdPathExitDevice.CallReferenceID.ID.Equals("0"))
                        {
                            retVal.Add(PRRE.AcdPathExitDevice.CallReferenceID.ID);
                        }
                    }
                    break;
                // The caller and agent caller devices are checked, in that order.
                case "PathRequeueRequestEvent":
                    PathRequeueRequestEvent PREE = (PathRequeueRequestEvent)this;
                    if (PREE.AcdCallerDevice != null && PREE.AcdCallerDevice.CallReferenceID != null)
                    {
                        if (!PREE.AcdCallerDevice.CallReferenceID.ID.Equals("0"))
                        {
                            retVal.Add(PREE.AcdCallerDevice.CallReferenceID.ID);
                        }
                    }

                    if (PREE.AcdAgentCallerDevice != null && PREE.AcdAgentCallerDevice.CallReferenceID != null)
                    {
                        if (!PREE.AcdAgentCallerDevice.CallReferenceID.ID.Equals("0"))
                        {
                            retVal.Add(PREE.AcdAgentCallerDevice.CallReferenceID.ID);
                        }
                    }
                    break;
                case "PathRequeueRequestDisconnectedEvent":
                    PathRequeueRequestDisconnectedEvent PRRDE = (PathRequeueRequestDisconnectedEvent)this;
                    if (PRRDE.AcdCallerDevice!=null && PRRDE.AcdCallerDevice.CallReferenceID != null)
                    {
                        if (!PRRDE.AcdCallerDevice.CallReferenceID.ID.Equals("0"))
                        {
                            retVal.Add(PRRDE.AcdCallerDevice.CallReferenceID.ID);
                        }
                    }
                    break;
                // Up to four ids are collected: caller, forwarding, path exit, then the
                // unavailable-answer-point device.
                case "PathRequeueRequestRerouted":
                    PathRequeueRequestRerouted PRRR = (PathRequeueRequestRerouted)this;
                    if (PRRR.AcdCallerDevice != null && PRRR.AcdCallerDevice.CallReferenceID != null)
                    {
                        if (!PRRR.AcdCallerDevice.CallReferenceID.ID.Equals("0"))
                        {
                            retVal.Add(PRRR.AcdCallerDevice.CallReferenceID.ID);
                        }
                    }

                    if (PRRR.AcdForwardingDevice != null && PRRR.AcdForwardingDevice.CallReferenceID != null)
                    {
                        if (!PRRR.AcdForwardingDevice.CallReferenceID.ID.Equals("0"))
                        {
                            retVal.Add(PRRR.AcdForwardingDevice.CallReferenceID.ID);
                        }
                    }

                    if (PRRR.AcdPathExitDevice != null && PRRR.AcdPathExitDevice.CallReferenceID != null)
                    {
                        if (!PRRR.AcdPathExitDevice.CallReferenceID.ID.Equals("0"))
                        {
                            retVal.Add(PRRR.AcdPathExitDevice.CallReferenceID.ID);
                        }
                    }

                    if (PRRR.PathUnavailableAnswerPointDevice != null && PRRR.PathUnavailableAnswerPointDevice.CallReferenceID != null)
                    {
                        if (!PRRR.PathUnavailableAnswerPointDevice.CallReferenceID.ID.Equals("0"))
                        {
                            retVal.Add(PRRR.PathUnavailableAnswerPointDevice.CallReferenceID.ID);
                        }
                    }

                    break;
                // The path exit device is checked before the interflow device.
                case "PathInterflowRerouted":
                    PathInterflowRerouted PIR = (PathInterflowRerouted)this;
                    if (PIR.AcdPathExitDevice != null && PIR.AcdPathExitDevice.CallReferenceID != null)
                    {
                        if (!PIR.AcdPathExitDevice.CallReferenceID.ID.Equals("0"))
                        {
                            retVal.Add(PIR.AcdPathExitDevice.CallReferenceID.ID);
                        }
                    }

                    if (PIR.InterflowDevice != null && PIR.InterflowDevice.CallReferenceID !=null)
                    {
                        if (!PIR.InterflowDevice.CallReferenceID.ID.Equals("0"))
                        {
                            retVal.Add(PIR.InterflowDevice.CallReferenceID.ID);
                        }
                    }
                    break;
                case "PathCallRedirected":
                    PathCallRedirected PCR = (PathCallRedirected)this;
                    if (PCR.AcdPathExitDevice != null && PCR.AcdPathExitDevice.CallReferenceID != null)
                    {
                        if (!PCR.AcdPathExitDevice.CallReferenceID.ID.Equals("0"))
                        {
                            retVal.Add(PCR.AcdPathExitDevice.CallReferenceID.ID);
                        }
                    }
                    break;
                // The three queued cases make the same single check on the agent group device.
                // They stay separate branches because each needs its own cast.
                case "PathCallQueued":
                    PathCallQueued PCQ = (PathCallQueued)this;
                    if (PCQ.AcdAgentGroupDevice != null && PCQ.AcdAgentGroupDevice.CallReferenceID != null)
                    {
                        if (!PCQ.AcdAgentGroupDevice.CallReferenceID.ID.Equals("0"))
                        {
                            retVal.Add(PCQ.AcdAgentGroupDevice.CallReferenceID.ID);
                        }
                    }
                    break;
                case "PathCallQueuedOverflowed":
                    PathCallQueuedOverflowed PCQO = (PathCallQueuedOverflowed)this;
                    if (PCQO.AcdAgentGroupDevice != null && PCQO.AcdAgentGroupDevice.CallReferenceID != null)
                    {
                        if (!PCQO.AcdAgentGroupDevice.CallReferenceID.ID.Equals("0"))
                        {
                            retVal.Add(PCQO.AcdAgentGroupDevice.CallReferenceID.ID);
                        }
                    }
                    break;
                case "PathCallQueuedFailed":
                    PathCallQueuedFailed PCQF = (PathCallQueuedFailed)this;
                    if (PCQF.AcdAgentGroupDevice != null && PCQF.AcdAgentGroupDevice.CallReferenceID != null)
                    {
                        if (!PCQF.AcdAgentGroupDevice.CallReferenceID.ID.Equals("0"))
                        {
                            retVal.Add(PCQF.AcdAgentGroupDevice.CallReferenceID.ID);
                        }
                    }
                    break;
                // The agent device is checked before the agent group device.
                case "PathCallDelivered":
                    PathCallDelivered PCD = (PathCallDelivered)this;
                    if (PCD.AcdAgentDevice != null && PCD.AcdAgentDevice.CallReferenceID != null)
                    {
                        if (!PCD.AcdAgentDevice.CallReferenceID.ID.Equals("0"))
                        {
                            retVal.Add(PCD.AcdAgentDevice.CallReferenceID.ID);
                        }
                    }

                    if (PCD.AcdAgentGroupDevice != null && PCD.AcdAgentGroupDevice.CallReferenceID != null)
                    {
                        if (!PCD.AcdAgentGroupDevice.CallReferenceID.ID.Equals("0"))
                        {
                            retVal.Add(PCD.AcdAgentGroupDevice.CallReferenceID.ID);
                        }
                    }
                    break;
                case "PathRADStarted":
                    PathRADStarted PRADS = (PathRADStarted)this;
                    if (PRADS.Acd2RadDevice != null && PRADS.Acd2RadDevice.CallReferenceID != null)
                    {
                        if (!PRADS.Acd2RadDevice.CallReferenceID.ID.Equals("0"))
                        {
                            retVal.Add(PRADS.Acd2RadDevice.CallReferenceID.ID);
                        }
                    }
                    break;
                // This case breaks the device pattern: it reads the event's CallID directly and
                // checks only that it and its ID are non-null, with no "0" filter. For example, a
                // CallID.ID of "0" gives ["0"], whereas the same id on any device above would be
                // skipped.
                case "PathCallAbandoned":
                    PathCallAbandoned PCA = (PathCallAbandoned)this;
                    if (PCA.CallID != null && PCA.CallID.ID != null)
                    {
                        retVal.Add(PCA.CallID.ID);
                    }
                    break;
            }

            return retVal;
        }

        /// <summary>
        /// The header is created here, before any derived constructor body runs. That lets derived
        /// constructors such as CallEvent's set EventClass, and gives BaseCallControlEvent's LineDN
        /// and Monitor a header to write into.
        /// </summary>
        public BaseEvent()
        {
            // base constructor
            m_eventHeader = new CallControlEventHeader();
        }
    }
}
