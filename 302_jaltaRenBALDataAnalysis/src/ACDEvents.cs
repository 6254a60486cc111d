/*
 * Turns agent and queue event requests into text records and injects them into a media server's
 * secondary stream. Each public event method pairs a fixed stream method name with its arguments
 * packed in an object array. The three-argument SendRecord then looks up the media by ID and
 * builds a simulation stream for it. It calls the named method on that stream by reflection to get
 * the record string, then passes the record to the string-based SendRecord. That overload pushes
 * the record into the media's ManualStream and the SimMediaMgr instance. The object linker manager
 * taken from the simulator is shared with the ACDMitaiEvents instance exposed through MiTAI.
 */
namespace jaltaRen.BAL.DataAnalysis
{
	using jaltaRen.BAL.DataAnalysis.Stream;
	using jaltaRen.BAL.DataAnalysis.ObjectLinker;
	using jaltaRen.BAL.DataAnalysis.Interfaces;

	using System;

	public class ACDEvents
	{
		#region Protected Members

		protected StreamSimulator  m_streamSimulator;
		/// <summary>
		/// Taken from the simulator at construction; every media lookup by server ID in this class
		/// goes through it.
		/// </summary>
		protected ObjectLinkerMgr m_ObjectLinker;
		/// <summary>
		/// Built over the same object linker manager, so both event sources see the same media.
		/// </summary>
		protected ACDMitaiEvents m_Mitai;

		#endregion


		/// <summary>
		/// The simulator must be non-null, because its ObjLinkerMgr is read here.
		/// </summary>
		public ACDEvents(StreamSimulator simulator)
		{
			m_streamSimulator = simulator;
			m_ObjectLinker = simulator.ObjLinkerMgr;
			m_Mitai = new ACDMitaiEvents(m_ObjectLinker);
		}

		public ACDMitaiEvents MiTAI
		{
			get{return m_Mitai;}
		}

		//Simulates agent login
		public bool Login(int mediaServer, DateTime time, string extn, string agentID, int line)
		{

			// The name must match a public method on the simulation stream, since it is resolved
			// with GetMethod. The array must match that method's parameters in order and type,
			// here time, extension, agent ID, line.
			string methodName = "CreateACDLogin";
			object[] parameters = new object[] { time, extn, agentID, line};
			return SendRecord(mediaServer, methodName, parameters);
		}

		//Simulates agent logout
		public bool Logout(int mediaServer, DateTime time, string extn, string agentID, int line)
		{

			string methodName = "CreateACDLogout";
			object[] parameters = new object[] { time, extn, agentID, line};
			return SendRecord(mediaServer, methodName, parameters);
		}

		/// <summary>
		/// Simulates Answer ACD event
		/// </summary>
        public bool AnswerACD(int mediaServer, DateTime time, string queueID, string agentID, int line)
		{

			string methodName = "CreateACDAnswerACD";
			// The queue ID takes the second slot, where most other events pass an extension.
			object[] parameters = new object[] { time, queueID, agentID, line};
			return SendRecord(mediaServer, methodName, parameters);
		}

		public bool AnswerNonACD(int mediaServer, DateTime time, string extn, string agentID, int line)
		{

			string methodName = "CreateACDAnswerNonACD";
			object[] parameters = new object[] { time, extn, agentID, line};
			return SendRecord(mediaServer, methodName, parameters);
		}

		public bool Hold(int mediaServer, DateTime time, string extn, string agentID, int line)
		{

			string methodName = "CreateACDHold";
			object[] parameters = new object[] { time, extn, agentID, line};
			return SendRecord(mediaServer, methodName, parameters);
		}

		public bool HoldAbandon(int mediaServer, DateTime time, string extn, string agentID, int line)
		{

			string methodName = "CreateACDHoldAbandon";
			object[] parameters = new object[] { time, extn, agentID, line};
			return SendRecord(mediaServer, methodName, parameters);
		}

        public bool Idle(int mediaServer, DateTime time, string extn, string agentID, int line, IdleAgentModifier idleModifier)
		{
			string methodName = "CreateACDIdle";
			// The idle modifier is a fifth argument, so the target stream method must take five
			// parameters.
			object[] parameters = new object[] { time, extn, agentID, line, idleModifier};
			return SendRecord(mediaServer, methodName, parameters);
		}

		public bool MakeOutbound(int mediaServer, DateTime time, string extn, string agentID, int line)
		{

			string methodName = "CreateACDMakeOutbound";
			object[] parameters = new object[] { time, extn, agentID, line};
			return SendRecord(mediaServer, methodName, parameters);
		}
	
		public bool RemoveDoNotDisturb(int mediaServer, DateTime time, string extn, string agentID, int line)
		{

			string methodName = "CreateACDRemoveDND";
			object[] parameters = new object[] { time, extn, agentID, line};
			return SendRecord(mediaServer, methodName, parameters);
		}

		public bool RemoveMakeBusy(int mediaServer, DateTime time, string extn, string agentID, int line)
		{

			string methodName = "CreateACDRemoveMKB";
			object[] parameters = new object[] { time, extn, agentID, line};
			return SendRecord(mediaServer, methodName, parameters);
		}

		public bool RemoveWorktimer(int mediaServer, DateTime time, string extn, string agentID, int line)
		{

			string methodName = "CreateACDRemoveWorktimer";
			object[] parameters = new object[] { time, extn, agentID, line};
			return SendRecord(mediaServer, methodName, parameters);
		}

		public bool RetrieveHold(int mediaServer, DateTime time, string extn, string agentID, int line)
		{

			string methodName = "CreateACDRetrieveHold";
			object[] parameters = new object[] { time, extn, agentID, line};
			return SendRecord(mediaServer, methodName, parameters);
		}

		public bool SetDoNotDisturb(int mediaServer, DateTime time, string extn, string agentID, int line)
		{

			string methodName = "CreateACDSetDND";
			object[] parameters = new object[] { time, extn, agentID, line};
			return SendRecord(mediaServer, methodName, parameters);
		}

		public bool SetMakeBusy(int mediaServer, DateTime time, string extn, string agentID, int code)
		{

			string methodName = "CreateACDSetMKB";
			// The code value fills the slot that the other agent events use for the line number.
			object[] parameters = new object[] { time, extn, agentID, code};
			return SendRecord(mediaServer, methodName, parameters);
		}

		public bool Worktimer(int mediaServer, DateTime time, string extn, string agentID, int line)
		{

			string methodName = "CreateACDWorktimer";
			object[] parameters = new object[] { time, extn, agentID, line};
			return SendRecord(mediaServer, methodName, parameters);
		}
		
		public bool QueueInfo(int mediaServer, DateTime time, string sPath, int iCW, int iAA, int iLW)
		{

			string methodName = "CreateQueueInfo";
			// Carries a queue path and three counts instead of agent details; the order of the
			// object array must match the stream method's signature.
			object[] parameters = new object[] { time, sPath, iCW, iAA, iLW};
			return SendRecord(mediaServer, methodName, parameters);
		}

		public bool RefreshRecord(int mediaServer, DateTime time)
		{
			string methodName = "CreateRefreshRecord";
			// Only the timestamp is passed, so the target stream method takes a single DateTime.
			object[] parameters = new object[] { time };
			return SendRecord(mediaServer, methodName, parameters);
		}

		public bool QueueInfoEx(int mediaServer, DateTime time, string sPath, int iCW, int iAA, int iLW)
		{
			string methodName = "CreateQueueInfoEx";
			object[] parameters = new object[] { time, sPath, iCW, iAA, iLW};
			return SendRecord(mediaServer, methodName, parameters);
		}

        public bool AnswerRemoteACD(int mediaServer, DateTime time, string queueID, string agentID, int line)
		{
            string methodName = "CreateACDAnswerRemoteACD";
			object[] parameters = new object[] { time, queueID, agentID, line };
			return SendRecord(mediaServer, methodName, parameters);
		}

        public bool Ringing(int mediaServer, DateTime time, string queueID, string agentID, int line)
		{
            string methodName = "CreateACDRinging";
			object[] parameters = new object[] { time, queueID, agentID, line };
			return SendRecord(mediaServer, methodName, parameters);
		}

        public bool StopRinging(int mediaServer, DateTime time, string queueID, string agentID, int line)	
		{
            string methodName = "CreateACDStopRinging";
			object[] parameters = new object[] { time, queueID, agentID, line };
			return SendRecord(mediaServer, methodName, parameters);
		}
		/// <summary>
		/// Takes a ready-made record string. It skips reflection and the media type check and goes
		/// straight to injection with analyze set to true.
		/// </summary>
		public bool CustomInjection(int mediaServer, string record)
		{
			return SendRecord(mediaServer, record, true);
		}

		private bool SendRecord(int mediaServer, string methodName, object[] parameters)
		{
			// Stays false when no media has this ID or no simulation stream could be built.
			bool sent = false;
			MediaObjectLinker media = m_ObjectLinker.GetMediaByID(mediaServer);
			if (media != null)
			{
				string record = string.Empty;
				// Only media accepting the SX2K stream go on; any other media type returns false
				// at once.
				if (MediaTypeHelper.IsMediaAcceptingSX2KStream(media.MediaType))
				{
					// A new stream object is built on each call. Nothing is cached between events.
					BaseACDSimulationStream stream = GetSimStream(mediaServer);
                    if (stream != null)
                    {
                        // The reflected call's result is cast to string. A null or empty record
                        // makes the next call return false without injecting anything.
                        record = (string)stream.GetType().GetMethod(methodName).Invoke(stream, parameters);
                        sent = SendRecord(mediaServer, record, true);
                    }
				}
				else
				{
					return false;
				}
			}
			return sent;
		}

		/// <summary>
		/// for the custom injections
		/// </summary>
		private bool SendRecord(int mediaServer, string record, bool analyze)
		{
			// The media is looked up again, so this overload also works when called directly from
			// CustomInjection.
			MediaObjectLinker mediaObject = m_ObjectLinker.GetMediaByID(mediaServer);
			bool success = false;

			// Requires the media, its secondary stream and a non-empty record; if any is missing,
			// nothing is injected and false is returned.
			if (mediaObject != null && mediaObject.SecondaryStream != null && record != null && record != string.Empty)
			{
				// When analyze is true, the record is first fed into the media's ManualStream with
				// -1 as the second argument, before the simulator injection.
				if (analyze)
				{
					(mediaObject.SecondaryStream as ManualStream).InjectRecord(record, -1);
				}
				// The result comes only from SimMediaMgr's InjectSecondary. The ManualStream
				// injection above does not affect the returned value.
				success = jaltaRen.BAL.DataAnalysis.Simulation.SimMediaMgr.GetIntance().InjectSecondary(mediaServer, record);
			}

			return success;
		}

		/// <summary>
		/// Builds a stream keyed by the server ID as a string, passing the media's secondary parser
		/// as IACDParser. The parser is null if it is not that type. SX200 is checked before SX2K,
		/// and null is returned when the media is missing or matches neither.
		/// </summary>
		private BaseACDSimulationStream GetSimStream(int mediaServer)
		{
			MediaObjectLinker media = m_ObjectLinker.GetMediaByID(mediaServer);
			BaseACDSimulationStream stream = null;
			if (media != null)
			{
				if (MediaTypeHelper.IsMediaAcceptingSX200Stream(media.MediaType))
				{
					stream = new SX200ACDSimulationStream(mediaServer.ToString(), media.SecondaryParser as IACDParser);
				}
				else if(MediaTypeHelper.IsMediaAcceptingSX2KStream(media.MediaType))
				{
					stream = new SX2KACDSimulationStream(mediaServer.ToString(), media.SecondaryParser as IACDParser);
				}
			}
			return stream;
		}
	}
}
