using System;

using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Stream;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.ContactCenterManagement.Interfaces;

namespace jaltaRen.BAL.DataAnalysis.Engine
{
	/// <summary>
	/// Sends stream records for one media server to SMDR or ACD record processing.
	/// </summary>
	public class SX200StateMachine : IMediaStateMachine
	{
		/// <summary>
		/// Holds the mecanism to lookup devices of the Contact Center
		/// </summary>
		protected Statistics.StatisticMgr m_DeviceMgr;

		protected string m_MediaServer;

		protected ICallSequencer m_callSequencer;

		/// <summary>
		/// This ACD time is carried through each ACD record and read back after sequencing, so
		/// every record starts from the last one's time.
		/// </summary>
		protected DateTime m_ACDTime;

		protected DateTime m_SMDRTime;

		/// <summary>
		/// Holds the ACD Time of the new stuff.
		/// </summary>
		public DateTime ACDTime
		{
			get { return m_ACDTime; }
		}
		/// <summary>
		/// Holds the Id of the Media Server
		/// </summary>
		public string MediaServerID
		{
			get { return m_MediaServer; }
			set { m_MediaServer = value; }
		}

		/// <summary>
		/// Creates an instance of the <see cref="SX200StateMachine"/>
		/// </summary>
		/// <param name="mediaServer">The Id of the Media Server</param>
		/// <param name="deviceMgr"></param>
		/// <param name="callSeq">The call sequencer that receives the new records.</param>
		public SX200StateMachine(string mediaServer, Statistics.StatisticMgr deviceMgr, ICallSequencer callSeq)
		{
			m_MediaServer = mediaServer;
			m_DeviceMgr = deviceMgr;
			m_callSequencer = callSeq;
		}

		#region IMediaStateMachine Members

		/// <summary>
		/// Register's this StateMachines call back for a new incoming record.
		/// </summary>
		/// <param name="dataStream">The IStream used to retrieve data from.</param>
		public void SetStream(IStream dataStream)
		{
			// Subscribes only. Calling this twice on the same stream processes each record twice.
			dataStream.OnRecordReceived += new RecordReceived(this.OnRecordReceive);
		}



		public void SetDeviceMgr(Statistics.StatisticMgr deviceMgr)
		{
			m_DeviceMgr = deviceMgr;
		}

		/// <summary>
		/// Process a new ACD Record
		/// </summary>
		/// <param name="parser">Record to process.</param>
		/// <returns>true/false.</returns>
		public bool ProcessACDRecord(IACDParser parser)
		{
			if (parser == null)
			{
				return false;
			}

			// A new ACD record is built for each parse. The media is looked up by ID on each call,
			// so a replaced device manager takes effect on the next record.
			var sx2KRecord = new SX2KACDRecord(m_DeviceMgr.GetMedia(m_MediaServer), m_DeviceMgr, m_callSequencer, parser);

			if (sx2KRecord != null)
			{
				// The time is copied in before sequencing and read back after, so whatever the
				// sequencer advances is kept.
				sx2KRecord.ACDTime = m_ACDTime;
				m_callSequencer.ProcessNewRecord(sx2KRecord);
				m_ACDTime = sx2KRecord.ACDTime;
			}


			return true;
		}

		/// <summary>
		/// Process a new SMDR record.
		/// </summary>
		/// <param name="parser">Record to process.</param>
		/// <returns>true/false.</returns>
		public bool ProcessSMDRRecord(ISMDRParser parser)
		{
			if (parser == null)
			{
				return false;
			}

			var record = new Engine.SX200SMDRRecord(m_DeviceMgr.GetMedia(m_MediaServer), m_DeviceMgr, m_callSequencer, parser);
			if (record != null)
			{
				// This time is stored before sequencing, but nothing shown here reads it.
				m_SMDRTime = parser.RecordGenerated;
				m_callSequencer.ProcessNewRecord(record);
			}

			return true;
		}

		/// <summary>
		/// Action performed when a new record has been received from the stream.
		/// </summary>
		/// <param name="sender">The object which sent this event.</param>
		/// <param name="e">The parser event args.</param>
		protected void OnRecordReceive(object sender, ParserEventArgs e)
		{
			if (e == null)
			{
				return; //can't dereference with arg1 (could be null).
			}

			// Records from other media servers are dropped, so one stream can feed several state
			// machines.
			if (e.MediaServer != MediaServerID)
			{
				return; //ignore this record
			}

			switch (e.Parser.ParserType)
			{
				case ParserTypes.SX200_SMDR:
					// If the cast fails, the parser becomes null and the Process method returns
					// false without doing anything.
					var smdrRecord = e.Parser as ISMDRParser;
					ProcessSMDRRecord(smdrRecord);
					break;
				case ParserTypes.SX200_ACD:
					var acdRecord = e.Parser as IACDParser;
					ProcessACDRecord(acdRecord);
					break;
				default:
					Logger.Log(Level.Warning, "Unknown Parser Type: " + e.Parser.ParserType.ToString());
					break;
			}
		}

		/// <summary>
		/// Method used by the SMDR RE EngineMgr to set the ACD and SMDR Time. We need
		/// to pass  time from the time service.
		/// </summary>
		/// <param name="time"></param>
		public void SetTime(DateTime time)
		{
			m_ACDTime = time;
			m_SMDRTime = time;
		}
		#endregion
	}
}
