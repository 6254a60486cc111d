/*
 * Turns ACD agent, path, queue and sync events into simulated MiTAI text records and pushes them
 * into a media server's secondary stream. Each public event method follows the same path. It looks
 * up the media server by number through the shared ObjectLinker manager. When that server's media
 * type accepts an SX2K stream, it builds a new SX2K ACD simulation stream, asks it to format one
 * record, and hands any non-empty record to SendRecord. SendRecord looks the media up again,
 * injects the record into the manual secondary stream and into the simulation media manager, and
 * reports success only from the manager. No state is kept between calls apart from the linker
 * handle, so this class imposes no call order.
 */
namespace jaltaRen.BAL.DataAnalysis
{
    /// <summary>  Class to hold all the MiTAI records
    /// </summary>
    /// <param name="mediaServer">mediaServer id</param>
    /// <param name="time">time</param>
    /// <param name="isDayMode">Day Mode</param>
    /// <param name="extn">agent extension</param>
    /// <param name="agentID">agent id</param>
    /// <param name="line">line</param>
    /// <param name="causedByIP">ip address of the client that changed the do not disturb flag for the path</param>
    /// <param name="causedByName">name of the client that changed the do not disturb flag for the path</param>
    /// <param name="queueID">queue id</param>
    /// <param name="dialable">dialable</param>
    /// <param name="causedBy">caused by</param>
    /// <param name="reporting">reporting</param>
    /// <param name="name">name</param>
    /// <param name="agentGroupDialable">agent group dialable</param>
    /// <param name="answerBy">answer by</param>
    /// <param name="agentCount">agent count</param>
    /// <param name="queueDialable">queue dialable</param>
    /// <param name="agentGroups">agent group count</param>
    /// <param name="code">reason code</param>
    /// <param name="parser">parser name</param>
    /// <param name="sPath"></param>
    /// <param name="iCW">Calls Waiting</param>
    /// <param name="iAA">oldest call waiting</param>
    /// <param name="iLW">Staffed Agents</param>
    public class ACDMitaiEvents
    {
        /// <summary>
        /// Shared lookup from media server number to its MediaObjectLinker. Every event method and
        /// SendRecord read media through it, so the constructor must set it before any call; a null
        /// handle makes every lookup throw.
        /// </summary>
        protected jaltaRen.BAL.DataAnalysis.ObjectLinker.ObjectLinkerMgr m_ObjectLinker = null;

        /// <summary>
        /// Constructor, Get a Handle to ObjectLinker
        /// </summary>
        /// <param name="objectLinker"></param>
        public ACDMitaiEvents(jaltaRen.BAL.DataAnalysis.ObjectLinker.ObjectLinkerMgr objectLinker)
        {
            // The reference is stored as given, with no check. Later lookups see whatever media
            // the manager holds at the time of each call.
            m_ObjectLinker = objectLinker;
        }
    
    //Login

    /// <summary>  
    /// Agent login
    /// </summary>
    public bool Login(int mediaServer, System.DateTime time, string extn, string agentID, int line)
    {
        // Stays false unless SendRecord reports the record went out. An unknown server, a media
        // type without SX2K support or an empty record therefore all return false.
        bool isSent = false;
        // The media server number is the key into the linker. A number with no media gives null,
        // and the method returns false without building anything.
        jaltaRen.BAL.DataAnalysis.ObjectLinker.MediaObjectLinker media = m_ObjectLinker.GetMediaByID(mediaServer);
        if (media != null)
        {
            string rec = string.Empty;
            // Only media types that accept an SX2K stream get a record. For any other type rec
            // stays empty and nothing is sent.
            if (jaltaRen.BAL.MediaTypeHelper.IsMediaAcceptingSX2KStream(media.MediaType))
            {
                // A new simulation stream is built on every call, named by the server number as
                // text, so server 4 gives "4". It is handed the media's secondary parser cast to
                // IACDParser, which becomes null when the parser is of another type.
                jaltaRen.BAL.DataAnalysis.Stream.SX2KACDSimulationStream simStream = new jaltaRen.BAL.DataAnalysis.Stream.SX2KACDSimulationStream
                    (mediaServer.ToString(), media.SecondaryParser as jaltaRen.BAL.DataAnalysis.Interfaces.IACDParser);
                // The stream formats the login from time, extension, agent id and line into a
                // single record string.
                rec = simStream.CreateMiTAIAgentLogin(time, extn, agentID, line);
            }
               
            // The test compares only against string.Empty. A null record passes it, but SendRecord
            // then rejects the null and returns false.
            if (rec != string.Empty)
            {
                jaltaRen.BAL.DataAnalysis.Stream.ManualStream manSecStrm = media.SecondaryStream as jaltaRen.BAL.DataAnalysis.Stream.ManualStream;
                // SendRecord looks the media up a second time by the same number and injects the
                // record; its result becomes this method's result.
                isSent = SendRecord(mediaServer, rec);
            }
        }
        return isSent;
    }
    
    //Login request
    /// <summary>  
    /// Agent login
    /// </summary>
    public bool LoginRequest(int mediaServer, System.DateTime time, string extn, string agentID, int line, string causedByIP, string causedByName)
    {
        bool isSent = false;
        jaltaRen.BAL.DataAnalysis.ObjectLinker.MediaObjectLinker media = m_ObjectLinker.GetMediaByID(mediaServer);
        // Same guard as Login: a server number the linker does not know returns false at once.
        if (media != null)
        {
            string rec = string.Empty;
            if (jaltaRen.BAL.MediaTypeHelper.IsMediaAcceptingSX2KStream(media.MediaType))
            {
                jaltaRen.BAL.DataAnalysis.Stream.SX2KACDSimulationStream simStream = new jaltaRen.BAL.DataAnalysis.Stream.SX2KACDSimulationStream
                    (mediaServer.ToString(), media.SecondaryParser as jaltaRen.BAL.DataAnalysis.Interfaces.IACDParser);
                // Beyond Login's inputs, the request record also carries the IP address and name
                // of the client that caused it, passed to the stream unchanged.
                rec = simStream.CreateMiTAIAgentLoginRequest(time, extn, agentID, line, causedByIP, causedByName);
            }

            if (rec != string.Empty)
            {
                jaltaRen.BAL.DataAnalysis.Stream.ManualStream manSecStrm = media.SecondaryStream as jaltaRen.BAL.DataAnalysis.Stream.ManualStream;
                // True here means the simulation media manager accepted the record for this
                // server, not only that it was formatted.
                isSent = SendRecord(mediaServer, rec);
            }
        }
        return isSent;
    }

    //Logout
    /// <summary>  
    /// Agent logout
    /// </summary>
    public bool Logout(int mediaServer, System.DateTime time, string extn, string agentID, int line)
    {
        bool isSent = false;
        jaltaRen.BAL.DataAnalysis.ObjectLinker.MediaObjectLinker media = m_ObjectLinker.GetMediaByID(mediaServer);
        // An unknown media server ends the call with false before any stream is created.
        if (media != null)
        {
            string rec = string.Empty;
            if (jaltaRen.BAL.MediaTypeHelper.IsMediaAcceptingSX2KStream(media.MediaType))
            {
                jaltaRen.BAL.DataAnalysis.Stream.SX2KACDSimulationStream simStream = new jaltaRen.BAL.DataAnalysis.Stream.SX2KACDSimulationStream
                    (mediaServer.ToString(), media.SecondaryParser as jaltaRen.BAL.DataAnalysis.Interfaces.IACDParser);
                // Takes the same inputs as Login; the stream formats them as an agent logout
                // record.
                rec = simStream.CreateMiTAIAgentLogout(time, extn, agentID, line);
            }
               
            if (rec != string.Empty)
            {
                jaltaRen.BAL.DataAnalysis.Stream.ManualStream manSecStrm = media.SecondaryStream as jaltaRen.BAL.DataAnalysis.Stream.ManualStream;
                // The record goes through SendRecord, so it reaches both the manual secondary
                // stream and the simulation media manager.
                isSent = SendRecord(mediaServer, rec);
            }
        }
        return isSent;
    }
    
    //Logout request
    /// <summary>  
    /// Agent logout
    /// </summary>
    public bool LogoutRequest(int mediaServer, System.DateTime time, string extn, string agentID, int line, string causedByIP, string causedByName)
    {
        bool isSent = false;
        jaltaRen.BAL.DataAnalysis.ObjectLinker.MediaObjectLinker media = m_ObjectLinker.GetMediaByID(mediaServer);
        // No media for this number means no record and a false result.
        if (media != null)
        {
            string rec = string.Empty;
            if (jaltaRen.BAL.MediaTypeHelper.IsMediaAcceptingSX2KStream(media.MediaType))
            {
                jaltaRen.BAL.DataAnalysis.Stream.SX2KACDSimulationStream simStream = new jaltaRen.BAL.DataAnalysis.Stream.SX2KACDSimulationStream
                    (mediaServer.ToString(), media.SecondaryParser as jaltaRen.BAL.DataAnalysis.Interfaces.IACDParser);
                // Like LoginRequest, this carries the causing client's IP and name alongside
                // extension, agent id and line.
                rec = simStream.CreateMiTAIAgentLogoutRequest(time, extn, agentID, line, causedByIP, causedByName);
            }

            if (rec != string.Empty)
            {
                jaltaRen.BAL.DataAnalysis.Stream.ManualStream manSecStrm = media.SecondaryStream as jaltaRen.BAL.DataAnalysis.Stream.ManualStream;
                // The returned flag reflects only the injection result from SendRecord.
                isSent = SendRecord(mediaServer, rec);
            }
        }
        return isSent;
    }
    
    //RemoveDoNotDisturb
    /// <summary>  
		/// Agent remove DND
		/// </summary>
		public bool RemoveDoNotDisturb(int mediaServer, System.DateTime time, string extn, string agentID, int line)
		{
            bool isSent = false;
            jaltaRen.BAL.DataAnalysis.ObjectLinker.MediaObjectLinker media = m_ObjectLinker.GetMediaByID(mediaServer);
            // Lookup failure returns false; no stream is built for a missing server.
            if (media != null)
            {
                string rec = string.Empty;
                if (jaltaRen.BAL.MediaTypeHelper.IsMediaAcceptingSX2KStream(media.MediaType))
                {
                    jaltaRen.BAL.DataAnalysis.Stream.SX2KACDSimulationStream simStream = new jaltaRen.BAL.DataAnalysis.Stream.SX2KACDSimulationStream
                        (mediaServer.ToString(), media.SecondaryParser as jaltaRen.BAL.DataAnalysis.Interfaces.IACDParser);
                    // Built from time, extension, agent id and line only. Unlike the login and
                    // logout requests, no client IP or name is passed.
                    rec = simStream.CreateMiTAIAgentRemoveDND(time, extn, agentID, line);
                }
               
                if (rec != string.Empty)
                {
                    jaltaRen.BAL.DataAnalysis.Stream.ManualStream manSecStrm = media.SecondaryStream as jaltaRen.BAL.DataAnalysis.Stream.ManualStream;
                    // The record goes out through SendRecord like every other event, and its
                    // result is returned.
                    isSent = SendRecord(mediaServer, rec);
                }
            }
            return isSent;
		}

	//RemoveDoNotDisturb Request
		/// <summary>  
		/// Agent remove DND request
		/// </summary>
		public bool RemoveDoNotDisturbRequest(int mediaServer, System.DateTime time, string extn, string agentID, int line)
		{
		    bool isSent = false;
            jaltaRen.BAL.DataAnalysis.ObjectLinker.MediaObjectLinker media = m_ObjectLinker.GetMediaByID(mediaServer);
            // Same media lookup and null guard as the other agent events.
            if (media != null)
            {
                string rec = string.Empty;
                if (jaltaRen.BAL.MediaTypeHelper.IsMediaAcceptingSX2KStream(media.MediaType))
                {
                    jaltaRen.BAL.DataAnalysis.Stream.SX2KACDSimulationStream simStream = new jaltaRen.BAL.DataAnalysis.Stream.SX2KACDSimulationStream
                        (mediaServer.ToString(), media.SecondaryParser as jaltaRen.BAL.DataAnalysis.Interfaces.IACDParser);
                    // The request variant takes the same five inputs as RemoveDoNotDisturb; only
                    // the stream's factory method differs.
                    rec = simStream.CreateMiTAIAgentRemoveDNDRequest(time, extn, agentID, line);
                }
                
                if (rec != string.Empty)
                {
                    jaltaRen.BAL.DataAnalysis.Stream.ManualStream manSecStrm = media.SecondaryStream as jaltaRen.BAL.DataAnalysis.Stream.ManualStream;
                    // False comes back if the media, its secondary stream or the manager injection
                    // is missing or fails.
                    isSent = SendRecord(mediaServer, rec);
                }
            }
            return isSent;
		}

    //RemoveMakeBusy
    /// <summary>  
		/// Agent remove MKB
		/// </summary>
		public bool RemoveMakeBusy(int mediaServer, System.DateTime time, string extn, string agentID, int line)
		{
		    bool isSent = false;
            jaltaRen.BAL.DataAnalysis.ObjectLinker.MediaObjectLinker media = m_ObjectLinker.GetMediaByID(mediaServer);
            // A server number without media returns false without formatting a record.
            if (media != null)
            {
                string rec = string.Empty;
                if (jaltaRen.BAL.MediaTypeHelper.IsMediaAcceptingSX2KStream(media.MediaType))
                {
                    jaltaRen.BAL.DataAnalysis.Stream.SX2KACDSimulationStream simStream = new jaltaRen.BAL.DataAnalysis.Stream.SX2KACDSimulationStream
                        (mediaServer.ToString(), media.SecondaryParser as jaltaRen.BAL.DataAnalysis.Interfaces.IACDParser);
                    // Formats an agent remove-make-busy record from the same extension, agent id
                    // and line inputs used by the DND events.
                    rec = simStream.CreateMiTAIAgentRemoveMKB(time, extn, agentID, line);
                }
               
                if (rec != string.Empty)
                {
                    jaltaRen.BAL.DataAnalysis.Stream.ManualStream manSecStrm = media.SecondaryStream as jaltaRen.BAL.DataAnalysis.Stream.ManualStream;
                    // Sent through the shared SendRecord path; no other side effect happens here.
                    isSent = SendRecord(mediaServer, rec);
                }
            }
            return isSent;
		}

	//RemoveMakeBusy Request
		/// <summary>  
		/// Agent remove MKB request
		/// </summary>
		public bool RemoveMakeBusyRequest(int mediaServer, System.DateTime time, string extn, string agentID, int line)
		{
		    bool isSent = false;
            jaltaRen.BAL.DataAnalysis.ObjectLinker.MediaObjectLinker media = m_ObjectLinker.GetMediaByID(mediaServer);
            // Same lookup guard: an unknown server number gives false.
            if (media != null)
            {
                string rec = string.Empty;
                if (jaltaRen.BAL.MediaTypeHelper.IsMediaAcceptingSX2KStream(media.MediaType))
                {
                    jaltaRen.BAL.DataAnalysis.Stream.SX2KACDSimulationStream simStream = new jaltaRen.BAL.DataAnalysis.Stream.SX2KACDSimulationStream
                        (mediaServer.ToString(), media.SecondaryParser as jaltaRen.BAL.DataAnalysis.Interfaces.IACDParser);
                    // Request form of RemoveMakeBusy with identical inputs; only the factory
                    // method differs.
                    rec = simStream.CreateMiTAIAgentRemoveMKBRequest(time, extn, agentID, line);
                }

                if (rec != string.Empty)
                {
                    jaltaRen.BAL.DataAnalysis.Stream.ManualStream manSecStrm = media.SecondaryStream as jaltaRen.BAL.DataAnalysis.Stream.ManualStream;
                    isSent = SendRecord(mediaServer, rec);
                }
            }
            return isSent;
		}

    //Ringing
		/// <summary>  
		/// Agent ring
		/// </summary>
		public bool Ringing(int mediaServer, System.DateTime time, string extn, string agentID, int line)
		{
		    bool isSent = false;
            jaltaRen.BAL.DataAnalysis.ObjectLinker.MediaObjectLinker media = m_ObjectLinker.GetMediaByID(mediaServer);
            // No media for this number means nothing is built and false is returned.
            if (media != null)
            {
                string rec = string.Empty;
                if (jaltaRen.BAL.MediaTypeHelper.IsMediaAcceptingSX2KStream(media.MediaType))
                {
                    jaltaRen.BAL.DataAnalysis.Stream.SX2KACDSimulationStream simStream = new jaltaRen.BAL.DataAnalysis.Stream.SX2KACDSimulationStream
                        (mediaServer.ToString(), media.SecondaryParser as jaltaRen.BAL.DataAnalysis.Interfaces.IACDParser);
                    // Formats a ringing record for the agent at the given extension and line.
                    rec = simStream.CreateMiTAIAgentRinging(time, extn, agentID, line);
                }

                if (rec != string.Empty)
                {
                    jaltaRen.BAL.DataAnalysis.Stream.ManualStream manSecStrm = media.SecondaryStream as jaltaRen.BAL.DataAnalysis.Stream.ManualStream;
                    // The record is injected through SendRecord; its result is returned unchanged.
                    isSent = SendRecord(mediaServer, rec);
                }
            }
            return isSent;
		}

    //SetDoNotDisturb
    /// <summary>  
		/// Agent set DND
		/// </summary>
		public bool SetDoNotDisturb(int mediaServer, System.DateTime time, string extn, string agentID, int line)
		{
		    bool isSent = false;
            jaltaRen.BAL.DataAnalysis.ObjectLinker.MediaObjectLinker media = m_ObjectLinker.GetMediaByID(mediaServer);
            // An unknown server yields false before the media type is checked.
            if (media != null)
            {
                string rec = string.Empty;
                if (jaltaRen.BAL.MediaTypeHelper.IsMediaAcceptingSX2KStream(media.MediaType))
                {
                    jaltaRen.BAL.DataAnalysis.Stream.SX2KACDSimulationStream simStream = new jaltaRen.BAL.DataAnalysis.Stream.SX2KACDSimulationStream
                        (mediaServer.ToString(), media.SecondaryParser as jaltaRen.BAL.DataAnalysis.Interfaces.IACDParser);
                    // Formats an agent set-DND record from time, extension, agent id and line.
                    rec = simStream.CreateMiTAIAgentSetDND(time, extn, agentID, line);
                }

                if (rec != string.Empty)
                {
                    jaltaRen.BAL.DataAnalysis.Stream.ManualStream manSecStrm = media.SecondaryStream as jaltaRen.BAL.DataAnalysis.Stream.ManualStream;
                    isSent = SendRecord(mediaServer, rec);
                }
            }
            return isSent;
		}

	//SetDoNotDisturb Request
		/// <summary>  
		/// Agent set DND request
		/// </summary>
		public bool SetDoNotDisturbRequest(int mediaServer, System.DateTime time, string extn, string agentID, int line)
		{
		    bool isSent = false;
            jaltaRen.BAL.DataAnalysis.ObjectLinker.MediaObjectLinker media = m_ObjectLinker.GetMediaByID(mediaServer);
            // Same media lookup and null guard as SetDoNotDisturb.
            if (media != null)
            {
                string rec = string.Empty;
                if (jaltaRen.BAL.MediaTypeHelper.IsMediaAcceptingSX2KStream(media.MediaType))
                {
                    jaltaRen.BAL.DataAnalysis.Stream.SX2KACDSimulationStream simStream = new jaltaRen.BAL.DataAnalysis.Stream.SX2KACDSimulationStream
                        (mediaServer.ToString(), media.SecondaryParser as jaltaRen.BAL.DataAnalysis.Interfaces.IACDParser);
                    // Request variant with the same inputs as SetDoNotDisturb, built by its own
                    // factory method.
                    rec = simStream.CreateMiTAIAgentSetDNDRequest(time, extn, agentID, line);
                }

                if (rec != string.Empty)
                {
                    jaltaRen.BAL.DataAnalysis.Stream.ManualStream manSecStrm = media.SecondaryStream as jaltaRen.BAL.DataAnalysis.Stream.ManualStream;
                    isSent = SendRecord(mediaServer, rec);
                }
            }
            return isSent;
		}

    //SetMakeBusyWithReasonRequest
    /// <summary>  
		/// Agent set MKB with reason request
		/// </summary>
		public bool SetMakeBusyWithReasonRequest(int mediaServer, System.DateTime time, string extn, string agentID, int code)
		{
		    bool isSent = false;
            jaltaRen.BAL.DataAnalysis.ObjectLinker.MediaObjectLinker media = m_ObjectLinker.GetMediaByID(mediaServer);
            // A missing media server short-circuits to false.
            if (media != null)
            {
                string rec = string.Empty;
                if (jaltaRen.BAL.MediaTypeHelper.IsMediaAcceptingSX2KStream(media.MediaType))
                {
                    jaltaRen.BAL.DataAnalysis.Stream.SX2KACDSimulationStream simStream = new jaltaRen.BAL.DataAnalysis.Stream.SX2KACDSimulationStream
                        (mediaServer.ToString(), media.SecondaryParser as jaltaRen.BAL.DataAnalysis.Interfaces.IACDParser);
                    // A numeric reason code takes the place of the line number that the other
                    // agent events pass. It goes to the stream unchanged, with no range check in
                    // this class.
                    rec = simStream.CreateMiTAIAgentSetMKBWithReasonRequest(time, extn, agentID, code);
                }

                if (rec != string.Empty)
                {
                    jaltaRen.BAL.DataAnalysis.Stream.ManualStream manSecStrm = media.SecondaryStream as jaltaRen.BAL.DataAnalysis.Stream.ManualStream;
                    isSent = SendRecord(mediaServer, rec);
                }
            }
            return isSent;
		}

	//SetMakeBusyWithReason
		/// <summary>  
		/// Agent set MKB with reason
		/// </summary>
		public bool SetMakeBusyWithReason(int mediaServer, System.DateTime time, string extn, string agentID, int code)
		{
		    bool isSent = false;
            jaltaRen.BAL.DataAnalysis.ObjectLinker.MediaObjectLinker media = m_ObjectLinker.GetMediaByID(mediaServer);
            // An unknown server returns false without formatting.
            if (media != null)
            {
                string rec = string.Empty;
                if (jaltaRen.BAL.MediaTypeHelper.IsMediaAcceptingSX2KStream(media.MediaType))
                {
                    jaltaRen.BAL.DataAnalysis.Stream.SX2KACDSimulationStream simStream = new jaltaRen.BAL.DataAnalysis.Stream.SX2KACDSimulationStream
                        (mediaServer.ToString(), media.SecondaryParser as jaltaRen.BAL.DataAnalysis.Interfaces.IACDParser);
                    // Same reason-code input as the request form; only the factory method differs.
                    rec = simStream.CreateMiTAIAgentSetMKBWithReason(time, extn, agentID, code);
                }
                
                if (rec != string.Empty)
                {
                    jaltaRen.BAL.DataAnalysis.Stream.ManualStream manSecStrm = media.SecondaryStream as jaltaRen.BAL.DataAnalysis.Stream.ManualStream;
                    isSent = SendRecord(mediaServer, rec);
                }
            }
            return isSent;
		}

    //PathRemoveDoNotDisturb
    /// <summary>  
		/// remove path DND
		/// </summary>
		public bool PathRemoveDoNotDisturb(int mediaServer, System.DateTime time, string queueID, string dialable, string causedByIP, string causedByName)
		{
            bool isSent = false;
            jaltaRen.BAL.DataAnalysis.ObjectLinker.MediaObjectLinker media = m_ObjectLinker.GetMediaByID(mediaServer);
            // Path events use the same media lookup; no media gives false.
            if (media != null)
            {
                string rec = string.Empty;
                if (jaltaRen.BAL.MediaTypeHelper.IsMediaAcceptingSX2KStream(media.MediaType))
                {
                    jaltaRen.BAL.DataAnalysis.Stream.SX2KACDSimulationStream simStream = new jaltaRen.BAL.DataAnalysis.Stream.SX2KACDSimulationStream
                        (mediaServer.ToString(), media.SecondaryParser as jaltaRen.BAL.DataAnalysis.Interfaces.IACDParser);
                    // Path records are keyed by queue id and dialable instead of agent extension,
                    // and they include the changing client's IP and name.
                    rec = simStream.CreateMiTAIPathRemoveDND(time, queueID, dialable, causedByIP, causedByName);
                }

                if (rec != string.Empty)
                {
                    jaltaRen.BAL.DataAnalysis.Stream.ManualStream manSecStrm = media.SecondaryStream as jaltaRen.BAL.DataAnalysis.Stream.ManualStream;
                    isSent = SendRecord(mediaServer, rec);
                }
            }
            return isSent;
		}

    //PathRemoveDoNotDisturb request
		/// <summary>  
		/// remove path DND request
		/// </summary>
		public bool PathRemoveDoNotDisturbRequest(int mediaServer, System.DateTime time, string queueID, string dialable, string causedByIP, string causedByName)
		{
		    bool isSent = false;
            jaltaRen.BAL.DataAnalysis.ObjectLinker.MediaObjectLinker media = m_ObjectLinker.GetMediaByID(mediaServer);
            // An unknown server returns false before any stream is built.
            if (media != null)
            {
                string rec = string.Empty;
                if (jaltaRen.BAL.MediaTypeHelper.IsMediaAcceptingSX2KStream(media.MediaType))
                {
                    jaltaRen.BAL.DataAnalysis.Stream.SX2KACDSimulationStream simStream = new jaltaRen.BAL.DataAnalysis.Stream.SX2KACDSimulationStream
                        (mediaServer.ToString(), media.SecondaryParser as jaltaRen.BAL.DataAnalysis.Interfaces.IACDParser);
                    // Request form of PathRemoveDoNotDisturb with the same queue, dialable and
                    // client inputs.
                    rec = simStream.CreateMiTAIPathRemoveDNDRequest(time, queueID, dialable, causedByIP, causedByName);
                }
                
                if (rec != string.Empty)
                {
                    jaltaRen.BAL.DataAnalysis.Stream.ManualStream manSecStrm = media.SecondaryStream as jaltaRen.BAL.DataAnalysis.Stream.ManualStream;
                    isSent = SendRecord(mediaServer, rec);
                }
            }
            return isSent;
		}

	//PathSetDoNotDisturb
    /// <summary>  
		/// set path DND
		/// </summary>
		public bool PathSetDoNotDisturb(int mediaServer, System.DateTime time, string queueID, string dialable, string causedByIP, string causedByName)
		{
		    bool isSent = false;
            jaltaRen.BAL.DataAnalysis.ObjectLinker.MediaObjectLinker media = m_ObjectLinker.GetMediaByID(mediaServer);
            // Same media lookup and null guard as the other path events.
            if (media != null)
            {
                string rec = string.Empty;
                if (jaltaRen.BAL.MediaTypeHelper.IsMediaAcceptingSX2KStream(media.MediaType))
                {
                    jaltaRen.BAL.DataAnalysis.Stream.SX2KACDSimulationStream simStream = new jaltaRen.BAL.DataAnalysis.Stream.SX2KACDSimulationStream
                        (mediaServer.ToString(), media.SecondaryParser as jaltaRen.BAL.DataAnalysis.Interfaces.IACDParser);
                    // Formats a path set-DND record from queue id, dialable and the changing
                    // client's IP and name.
                    rec = simStream.CreateMiTAIPathSetDND(time, queueID, dialable, causedByIP, causedByName);
                }

                if (rec != string.Empty)
                {
                    jaltaRen.BAL.DataAnalysis.Stream.ManualStream manSecStrm = media.SecondaryStream as jaltaRen.BAL.DataAnalysis.Stream.ManualStream;
                    isSent = SendRecord(mediaServer, rec);
                }
            }
            return isSent;
		}

    //PathSetDoNotDisturb request
		/// <summary>  
		/// set path DND request
		/// </summary>
		public bool PathSetDoNotDisturbRequest(int mediaServer, System.DateTime time, string queueID, string dialable, string causedByIP, string causedByName)
		{
		    bool isSent = false;
            jaltaRen.BAL.DataAnalysis.ObjectLinker.MediaObjectLinker media = m_ObjectLinker.GetMediaByID(mediaServer);
            // A missing media server gives false at once.
            if (media != null)
            {
                string rec = string.Empty;
                if (jaltaRen.BAL.MediaTypeHelper.IsMediaAcceptingSX2KStream(media.MediaType))
                {
                    jaltaRen.BAL.DataAnalysis.Stream.SX2KACDSimulationStream simStream = new jaltaRen.BAL.DataAnalysis.Stream.SX2KACDSimulationStream
                        (mediaServer.ToString(), media.SecondaryParser as jaltaRen.BAL.DataAnalysis.Interfaces.IACDParser);
                    // Request form of PathSetDoNotDisturb; inputs are identical and only the
                    // factory method differs.
                    rec = simStream.CreateMiTAIPathSetDNDRequest(time, queueID, dialable, causedByIP, causedByName);
                }
                
                if (rec != string.Empty)
                {
                    jaltaRen.BAL.DataAnalysis.Stream.ManualStream manSecStrm = media.SecondaryStream as jaltaRen.BAL.DataAnalysis.Stream.ManualStream;
                    isSent = SendRecord(mediaServer, rec);
                }
            }
            return isSent;
		}

    //SyncAgent
    /// <summary>  
		/// agent sync
		/// </summary>
		public bool SyncAgent(int mediaServer, System.DateTime time, string reporting, string name, string agentGroupDialable)
		{
		    bool isSent = false;
            jaltaRen.BAL.DataAnalysis.ObjectLinker.MediaObjectLinker media = m_ObjectLinker.GetMediaByID(mediaServer);
            // Sync events use the same lookup; a server number without media returns false.
            if (media != null)
            {
                string rec = string.Empty;
                if (jaltaRen.BAL.MediaTypeHelper.IsMediaAcceptingSX2KStream(media.MediaType))
                {
                    jaltaRen.BAL.DataAnalysis.Stream.SX2KACDSimulationStream simStream = new jaltaRen.BAL.DataAnalysis.Stream.SX2KACDSimulationStream
                        (mediaServer.ToString(), media.SecondaryParser as jaltaRen.BAL.DataAnalysis.Interfaces.IACDParser);
                    // Sync factories also receive the numeric server id, beside the text form
                    // already given to the stream's constructor. With server 4, the stream is
                    // named "4" and the record gets the integer 4.
                    rec = simStream.CreateMiTAISyncAgent(time, mediaServer, reporting, name, agentGroupDialable);
                }
               
                if (rec != string.Empty)
                {
                    jaltaRen.BAL.DataAnalysis.Stream.ManualStream manSecStrm = media.SecondaryStream as jaltaRen.BAL.DataAnalysis.Stream.ManualStream;
                    isSent = SendRecord(mediaServer, rec);
                }
            }
            return isSent;
		}

    //SyncAgentGroup
    /// <summary>  
		/// agent group sync
		/// </summary>
		public bool SyncAgentGroup(int mediaServer, System.DateTime time, string dialable, string reporting, string name, string queueDialable, int answerBy, int agentCount)
		{
		    bool isSent = false;
            jaltaRen.BAL.DataAnalysis.ObjectLinker.MediaObjectLinker media = m_ObjectLinker.GetMediaByID(mediaServer);
            // An unknown server gives false without formatting a sync record.
            if (media != null)
            {
                string rec = string.Empty;
                if (jaltaRen.BAL.MediaTypeHelper.IsMediaAcceptingSX2KStream(media.MediaType))
                {
                    jaltaRen.BAL.DataAnalysis.Stream.SX2KACDSimulationStream simStream = new jaltaRen.BAL.DataAnalysis.Stream.SX2KACDSimulationStream
                        (mediaServer.ToString(), media.SecondaryParser as jaltaRen.BAL.DataAnalysis.Interfaces.IACDParser);
                    // answerBy and agentCount are passed through as plain integers; this class
                    // applies no range or consistency checks to them.
                    rec = simStream.CreateMiTAISyncAgentGroup(time, mediaServer, dialable, reporting, name, queueDialable, answerBy, agentCount);
                }
                
                if (rec != string.Empty)
                {
                    jaltaRen.BAL.DataAnalysis.Stream.ManualStream manSecStrm = media.SecondaryStream as jaltaRen.BAL.DataAnalysis.Stream.ManualStream;
                    isSent = SendRecord(mediaServer, rec);
                }
            }
            return isSent;
		}

    //SyncFinished
    /// <summary>  
		/// Sync Finished
		/// </summary>
		public bool SyncFinished(int mediaServer, System.DateTime time)
		{
		    bool isSent = false;
            jaltaRen.BAL.DataAnalysis.ObjectLinker.MediaObjectLinker media = m_ObjectLinker.GetMediaByID(mediaServer);
            // Same lookup guard; nothing is formatted for a missing server.
            if (media != null)
            {
                string rec = string.Empty;
                if (jaltaRen.BAL.MediaTypeHelper.IsMediaAcceptingSX2KStream(media.MediaType))
                {
                    jaltaRen.BAL.DataAnalysis.Stream.SX2KACDSimulationStream simStream = new jaltaRen.BAL.DataAnalysis.Stream.SX2KACDSimulationStream
                        (mediaServer.ToString(), media.SecondaryParser as jaltaRen.BAL.DataAnalysis.Interfaces.IACDParser);
                    // The record is built from the time alone, with no server id passed to the
                    // factory.
                    rec = simStream.CreateMiTAISyncFinished(time);
                }

                if (rec != string.Empty)
                {
                    jaltaRen.BAL.DataAnalysis.Stream.ManualStream manSecStrm = media.SecondaryStream as jaltaRen.BAL.DataAnalysis.Stream.ManualStream;
                    isSent = SendRecord(mediaServer, rec);
                }
            }
            return isSent;
		}

    //SyncQueue
    /// <summary>  
		/// Sync queue
		/// </summary>
		public bool SyncQueue(int mediaServer, System.DateTime time, string dialable, string reporting, string name, int agentGroups)
		{
		    bool isSent = false;
            jaltaRen.BAL.DataAnalysis.ObjectLinker.MediaObjectLinker media = m_ObjectLinker.GetMediaByID(mediaServer);
            // A missing media server returns false before the type check.
            if (media != null)
            {
                string rec = string.Empty;
                if (jaltaRen.BAL.MediaTypeHelper.IsMediaAcceptingSX2KStream(media.MediaType))
                {
                    jaltaRen.BAL.DataAnalysis.Stream.SX2KACDSimulationStream simStream = new jaltaRen.BAL.DataAnalysis.Stream.SX2KACDSimulationStream
                        (mediaServer.ToString(), media.SecondaryParser as jaltaRen.BAL.DataAnalysis.Interfaces.IACDParser);
                    // The agentGroups count goes to the stream as given, together with the numeric
                    // server id.
                    rec = simStream.CreateMiTAISyncQueue(time, mediaServer, dialable, reporting, name, agentGroups);
                }
                if (rec != string.Empty)
                {
                    jaltaRen.BAL.DataAnalysis.Stream.ManualStream manSecStrm = media.SecondaryStream as jaltaRen.BAL.DataAnalysis.Stream.ManualStream;
                    isSent = SendRecord(mediaServer, rec);
                }
            }
            return isSent;
		}

	//SyncStarted
    /// <summary>  
		/// sync started
		/// </summary>
		public bool SyncStarted(int mediaServer, System.DateTime time)
		{
		    bool isSent = false;
            jaltaRen.BAL.DataAnalysis.ObjectLinker.MediaObjectLinker media = m_ObjectLinker.GetMediaByID(mediaServer);
            // An unknown server returns false without formatting.
            if (media != null)
            {
                string rec = string.Empty;
                if (jaltaRen.BAL.MediaTypeHelper.IsMediaAcceptingSX2KStream(media.MediaType))
                {
                    jaltaRen.BAL.DataAnalysis.Stream.SX2KACDSimulationStream simStream = new jaltaRen.BAL.DataAnalysis.Stream.SX2KACDSimulationStream
                        (mediaServer.ToString(), media.SecondaryParser as jaltaRen.BAL.DataAnalysis.Interfaces.IACDParser);
                    // Like SyncFinished, only the time is passed to the factory.
                    rec = simStream.CreateMiTAISyncStarted(time);
                }
               
                if (rec != string.Empty)
                {
                    jaltaRen.BAL.DataAnalysis.Stream.ManualStream manSecStrm = media.SecondaryStream as jaltaRen.BAL.DataAnalysis.Stream.ManualStream;
                    isSent = SendRecord(mediaServer, rec);
                }
            }
            return isSent;
		}

        //QueueInfo
        /// <summary>  
        /// Queue Info
        /// </summary>
        public bool QueueInfo(int mediaServer, System.DateTime time, string sPath, int iCW, int iAA, int iLW)
        {
            bool isSent = false;
            jaltaRen.BAL.DataAnalysis.ObjectLinker.MediaObjectLinker media = m_ObjectLinker.GetMediaByID(mediaServer);
            // Queue info events use the same media lookup and null guard.
            if (media != null)
            {
                string rec = string.Empty;
                if (jaltaRen.BAL.MediaTypeHelper.IsMediaAcceptingSX2KStream(media.MediaType))
                {
                    // The stream is declared as BaseACDSimulationStream here, so CreateQueueInfo
                    // must be available on that base type. The object built is still an
                    // SX2KACDSimulationStream.
                    jaltaRen.BAL.DataAnalysis.Stream.BaseACDSimulationStream simStream = new jaltaRen.BAL.DataAnalysis.Stream.SX2KACDSimulationStream
                        (mediaServer.ToString(), media.SecondaryParser as jaltaRen.BAL.DataAnalysis.Interfaces.IACDParser);
                    // The path and the three counts go in unchanged; for example, path "P1" with
                    // 3, 45 and 2 is formatted as given, with no validation in this class.
                    rec = simStream.CreateQueueInfo(time, sPath, iCW, iAA, iLW);
                }

                if (rec != string.Empty)
                {
                    jaltaRen.BAL.DataAnalysis.Stream.ManualStream manSecStrm = media.SecondaryStream as jaltaRen.BAL.DataAnalysis.Stream.ManualStream;
                    isSent = SendRecord(mediaServer, rec);
                }
            }
            return isSent;
        }

        //QueueInfoEx
        /// <summary>  
        /// Queue Info Ex
        /// </summary>
        public bool QueueInfoEx(int mediaServer, System.DateTime time, string sPath, int iCW, int iAA, int iLW)
        {
            bool isSent = false;
            jaltaRen.BAL.DataAnalysis.ObjectLinker.MediaObjectLinker media = m_ObjectLinker.GetMediaByID(mediaServer);
            // An unknown server returns false before any queue record is built.
            if (media != null)
            {
                string rec = string.Empty;
                if (jaltaRen.BAL.MediaTypeHelper.IsMediaAcceptingSX2KStream(media.MediaType))
                {
                    jaltaRen.BAL.DataAnalysis.Stream.SX2KACDSimulationStream simStream = new jaltaRen.BAL.DataAnalysis.Stream.SX2KACDSimulationStream
                        (mediaServer.ToString(), media.SecondaryParser as jaltaRen.BAL.DataAnalysis.Interfaces.IACDParser);
                    // Same inputs as QueueInfo, but built by CreateQueueInfoEx on the SX2K-typed
                    // stream variable.
                    rec = simStream.CreateQueueInfoEx(time, sPath, iCW, iAA, iLW);
                }

                if (rec != string.Empty)
                {
                    jaltaRen.BAL.DataAnalysis.Stream.ManualStream manSecStrm = media.SecondaryStream as jaltaRen.BAL.DataAnalysis.Stream.ManualStream;
                    isSent = SendRecord(mediaServer, rec);
                }
            }
            return isSent;
        }

        //RefreshRecord
        /// <summary>  
        /// Inject Refresh Record
        /// </summary>
        public bool RefreshRecord(int mediaServer, System.DateTime time)
        {
            bool isSent = false;
            jaltaRen.BAL.DataAnalysis.ObjectLinker.MediaObjectLinker media = m_ObjectLinker.GetMediaByID(mediaServer);
            // A missing media server gives false.
            if (media != null)
            {
                string rec = string.Empty;
                if (jaltaRen.BAL.MediaTypeHelper.IsMediaAcceptingSX2KStream(media.MediaType))
                {
                    jaltaRen.BAL.DataAnalysis.Stream.SX2KACDSimulationStream simStream = new jaltaRen.BAL.DataAnalysis.Stream.SX2KACDSimulationStream
                        (mediaServer.ToString(), media.SecondaryParser as jaltaRen.BAL.DataAnalysis.Interfaces.IACDParser);
                    // The refresh record is built from the time alone.
                    rec = simStream.CreateRefreshRecord(time);
                }

                if (rec != string.Empty)
                {
                    jaltaRen.BAL.DataAnalysis.Stream.ManualStream manSecStrm = media.SecondaryStream as jaltaRen.BAL.DataAnalysis.Stream.ManualStream;
                    // Injected through SendRecord like every other event record.
                    isSent = SendRecord(mediaServer, rec);
                }
            }
            return isSent;
        }

	    //send live record
        /// <summary>  
        /// Sends out the Live record
        /// </summary>
        public bool SendRecord(int mediaServer, string record)
        {
            // Being public, this also accepts records built elsewhere. It looks the media up by
            // number itself rather than taking it from the caller.
            jaltaRen.BAL.DataAnalysis.ObjectLinker.MediaObjectLinker media = m_ObjectLinker.GetMediaByID(mediaServer);
            bool isSent = false;
            // Both the media and its secondary stream must exist; otherwise nothing is injected
            // and false is returned.
            if (media != null && media.SecondaryStream != null)
            {
                // Null and empty records stop here with false. This check is what turns a null
                // record from an event method into a false result.
                if (record != null && record != string.Empty)
                {
                    jaltaRen.BAL.DataAnalysis.Stream.ManualStream manSecStrm = media.SecondaryStream as jaltaRen.BAL.DataAnalysis.Stream.ManualStream;
                    // The record is injected into the manual secondary stream with -1 as the
                    // second argument. This happens before the manager call, whatever that call
                    // returns.
                    manSecStrm.InjectRecord(record, -1);

					// Success depends only on the simulation media manager's InjectSecondary for
					// this server. The earlier manual-stream injection is not rolled back when
					// this returns false.
					if (jaltaRen.BAL.DataAnalysis.Simulation.SimMediaMgr.GetIntance().InjectSecondary(mediaServer, record))                        
                        isSent = true;
                }
            }

            return isSent;
        }
    }
}
