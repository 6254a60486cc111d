/*
 * Carries a media server identifier and the record it produced to handlers of a state machine
 * event. Both values are set once in the constructor and exposed read-only.
 */
using System;

namespace jaltaRen.BAL.DataAnalysis.Interfaces
{
	/// <summary>
	/// Args for SMDR Statemachine event
	/// </summary>
	public class StateMachineEventArgs : EventArgs
	{
		protected string m_MediaServer;
        protected IRecord m_Record;

        public StateMachineEventArgs(string mediaID, IRecord record)
        {
            m_MediaServer = mediaID;
            m_Record = record;
        }

        public string MediaServer
        {
            get { return m_MediaServer; }
        }

        public IRecord Record
        {
            get { return m_Record; }
        }
	}
}
