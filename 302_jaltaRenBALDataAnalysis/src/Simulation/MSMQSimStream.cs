/*
 * Simulates a media stream by wrapping each injected record in a pipe-delimited message body and
 * sending it to the proxy cache queue. Load must run first to create the queue wrapper; until then
 * both inject methods return false, and UnLoad expects that Load has already created it.
 * InjectPrimary tags the body with stream type 2 and InjectSecondary with 1. That tag, together
 * with the node type given to the constructor, selects the parser type written next to it.
 */
using System;
using jaltaRen.Messaging;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;

namespace jaltaRen.BAL.DataAnalysis.Simulation
{
    #region MSMQ
    public class MSMQSimStream : ISimStream
    {
		private SimStreamType m_Type;
		private int m_Media;
        private NodeTypes m_NodeType;

		private PFMessaging m_MSMQ;
		/// <summary>
		/// Used as the message timestamp. The span is now minus 1970, so TotalSeconds counts seconds since 1970.
		/// </summary>
		private readonly DateTime JAN_1970 = new DateTime(1970, 1, 1);

		public MSMQSimStream(int mediaID, NodeTypes type)
		{
			m_Type = SimStreamType.MSMQ;
			m_Media = mediaID;
			m_NodeType = type;
		}

		public SimStreamType Type
		{
			get{return m_Type;}
		}

		public bool Load()
		{
			bool bResult = false;
			try
			{
				m_MSMQ = new PFMessaging();
                // The queue type is first constructed and then selected as the send target; if
                // either call throws, Load returns false.
                m_MSMQ.ConstructClass(PFMessaging.PFQueueTypes.ProxyCache);
                m_MSMQ.SetQueue(PFMessaging.PFQueueTypes.ProxyCache);
				bResult = true;
			}
			catch(Exception)
			{
				//intentional empty catch
			}
			return bResult;
		}

		public bool UnLoad()
		{
			m_MSMQ.Dispose();
			return true;
		}

		public bool InjectPrimary(string record)
		{
			try
			{
				if(null != this.m_MSMQ)
				{
					string s = CreateRecord(record, 2);
					return this.m_MSMQ.SendMessage(ref s);
				}
				return false;
			}
			catch(Exception)
			{
				return false;
			}
		}

		public bool InjectSecondary(string record)
		{
			try
			{
				if(null != this.m_MSMQ)
				{
					string s = CreateRecord(record, 1);
					return this.m_MSMQ.SendMessage(ref s);
				}
				return false;
			}
			catch(Exception)
			{
				return false;
			}
		}

		#region private methods

		private string CreateRecord(string record, int streamType)
		{
			// Local time is used, and the fractional TotalSeconds of this span fills two fields of
			// the body.
			TimeSpan span = (DateTime.Now - JAN_1970);
			// Records for voice media get a CRLF appended inside the body.
			if (MediaTypeHelper.IsVoiceMedia(m_NodeType))
				record += "\r\n";

            // Create body of MSMQ message...
			return string.Format("1|1|10|{0}|{1}|{2}|{3}|1|1|{4}|{5}|1|1",
				m_Media, record, streamType, GetParserType(streamType), span.TotalSeconds, span.TotalSeconds);
        }

		/// <summary>
		/// For media accepting either the SX2K or the SX200 stream, stream type 1 gives 5 and any
		/// other value gives 4. The three node types in the switch map to fixed values, and every
		/// other case returns -1.
		/// </summary>
		private int GetParserType(int streamType)
		{
			int parserType = -1;

			if (MediaTypeHelper.IsMediaAcceptingSX2KStream(m_NodeType))
			{
				if(streamType == 1)
					parserType = 5;
				else
					parserType = 4;
			}
			else if (MediaTypeHelper.IsMediaAcceptingSX200Stream(m_NodeType))
			{
				if(streamType == 1)
					parserType = 5;
				else
					parserType = 4;
			}
			else if(MediaTypeHelper.IsExchangeMedia(m_NodeType))
			{
				switch(m_NodeType )
				{
					case NodeTypes.Exchange:
						parserType = 9;
						break;
					case NodeTypes.LotusNotes:
						parserType = 15;
						break;
					case NodeTypes.BlackBerry:
						parserType = 14;
						break;
				}
			}
			return parserType;
		}

		#endregion
    }
    #endregion
}
