/*
 * Serves as the base of the message types. It holds an identifier (default "RTA"), a type, a
 * sequence number, a timestamp and a record count. It writes these as five pipe-separated fields
 * closed by a comma. Subclasses call base.Serialize and append their own fields; their Deserialize
 * calls this one first and then reads the fields after the first comma.
 */
using System;

namespace jaltaRen.WFM.Controller.TotalView.RealTime
{
	/// <summary>
	/// Summary description for MsgHeader.
	/// </summary>
	public class MsgHeader
	{
		#region private member variables
		private string m_MsgIdentifier;

		private MsgTypes m_MsgType;

		private int m_MsgNum;

		private DateTime m_TimeStamp;

		private int m_RecordCount;
		#endregion
		#region properties
		public string MsgIdentifier
		{
			get { return m_MsgIdentifier; }
			set { m_MsgIdentifier = value; }
		}

		public MsgTypes MsgType
		{
			get { return m_MsgType; }
			set { m_MsgType = value; }
		}

		public int MsgNum
		{
			get { return m_MsgNum; }
			set { m_MsgNum = value; }
		}

		public DateTime TimeStamp
		{
			get { return m_TimeStamp; }
			set { m_TimeStamp = value; }
		}

		public int RecordCount
		{
			get { return m_RecordCount; }
			set { m_RecordCount = value; }
		}
		#endregion

		#region constructors
		public MsgHeader()
		{
			this.MsgIdentifier = "RTA";
		}
		#endregion

		#region public methods
		public void SetSequenceNumber(int msgNum)
		{
			m_MsgNum = msgNum;
		}

		public virtual string Serialize()
		{
			// Stamps the current UTC time. The stored TimeStamp property is not used when writing.
			return this.Serialize(DateTime.Now.ToUniversalTime());
		}

		public virtual string Serialize(DateTime timeStamp)
		{
			string msg = string.Empty;

			switch (this.MsgType)
			{
				case MsgTypes.Login:
					break;
				case MsgTypes.Init:
					break;
				case MsgTypes.StatReq:
					break;
				case MsgTypes.AgtStats:
					break;
				case MsgTypes.StatAck:
					break;
				case MsgTypes.StatChg:
					break;
				case MsgTypes.BeatReq:
					break;
				case MsgTypes.HrtBeat:
					break;
				case MsgTypes.Term:
					break;
				case MsgTypes.Reject:
					break;
				case MsgTypes.EmpStats:
					break;
			}

			// A Login message with number 7 and one record gives "RTA|Login|7|MMddyyyyHHmmss|1,".
			return string.Format("{0}|{1}|{2}|{3}|{4},",
				this.MsgIdentifier, this.MsgType, MsgNum.ToString(),
				timeStamp.ToString("MMddyyyyHHmmss"), RecordCount);
		}

		public virtual bool Deserialize(string msg)
		{
			string[] fields = msg.Split(new char[]{','});

			if (fields.Length != 0)
			{
				string[] msgFields = fields[0].Split(new char[]{'|'});

				// Fewer than five header fields throws instead of returning false.
				if (msgFields.Length >= 5)
				{
					this.MsgIdentifier = msgFields[0];

					// Matching ignores case. An unknown name leaves MsgType at its previous value.
					switch (msgFields[1].ToUpper())
					{
						case "LOGIN":
							this.MsgType = MsgTypes.Login;
							break;
						case "INIT":
							this.MsgType = MsgTypes.Init;
							break;
						case "STATREQ":
							this.MsgType = MsgTypes.StatReq;
							break;
						case "AGTSTATS":
							this.MsgType = MsgTypes.AgtStats;
							break;
						case "EMPSTATS":
							this.MsgType = MsgTypes.EmpStats;
							break;
						case "STATACK":
							this.MsgType = MsgTypes.StatAck;
							break;
						case "STATCHG":
							this.MsgType = MsgTypes.StatChg;
							break;
						case "BEATREQ":
							this.MsgType = MsgTypes.BeatReq;
							break;
						case "HRTBEAT":
							this.MsgType = MsgTypes.HrtBeat;
							break;
						case "TERM":
							this.MsgType = MsgTypes.Term;
							break;
						case "REJECT":
							this.MsgType = MsgTypes.Reject;
							break;
					}

					// A sequence or record count that is not numeric makes int.Parse throw.
					this.MsgNum = int.Parse(msgFields[2]);

					// The layout matches Serialize: characters 0–1 are the month, 2–3 the day, 4–7
					// the year, 8–9 the hour, 10–11 the minute and 12–13 the second. A shorter
					// field leaves TimeStamp unchanged. Values out of range make the DateTime
					// constructor throw.
					if (msgFields[3].Length >= 14)
					{
						this.TimeStamp = new DateTime(int.Parse(msgFields[3].Substring(4, 4)), 
							int.Parse(msgFields[3].Substring(0, 2)),
							int.Parse(msgFields[3].Substring(2, 2)),
							int.Parse(msgFields[3].Substring(8, 2)),
							int.Parse(msgFields[3].Substring(10, 2)), 
							int.Parse(msgFields[3].Substring(12, 2)));
					}

					this.RecordCount = int.Parse(msgFields[4]);
				}
				else
					throw new Exception(string.Format("Invalid msg format: [{0}]", msg));
			}
			else
				throw new Exception(string.Format("Invalid msg format: [{0}]", msg));

			return true;
		}
		#endregion
	}
}
