/*
 * Keeps one account-code entry for an agent and queue: the code, when it was entered, when it was
 * closed, and the agent's state at entry reduced to a few broad groups. Constructors that take a
 * state call UpdateTimeAndState, which stores the entry time and clears the closure time.
 * FinishCode later sets the closure time, and Duration turns the two times into seconds.
 */
namespace jaltaRen.BAL.DataAnalysis.CallRecordLinking
{
    using global::jaltaRen.BAL.DataAnalysis.Devices;
    using System;

    public class AccCodeEntry
    {
        public Agent Agent { get; private set; }

        public global::jaltaRen.BAL.DataAnalysis.Devices.Queue Queue { get; private set; }

        public AccCode AccountCode { get; private set; }

        public AgentStates StateAtTimeOfEntry { get; private set; }

        public DateTime TimeOfEntry { get; private set; }

        public DateTime TimeOfClosure { get; private set; }

        /// <summary>
        /// Seconds between entry and closure, or 0.0 while the entry is still open (TimeOfClosure
        /// equal to DateTime.MinValue); e.g. entered at 10:00:00 and closed at 10:01:30 gives 90.0.
        /// </summary>
        public double Duration
        {
            get
            {
                var result = 0.0;
                if (this.TimeOfClosure != DateTime.MinValue)
                {
                    result = (this.TimeOfClosure - this.TimeOfEntry).TotalSeconds;
                }

                return result;
            }
        }
        
        /// <summary>
        /// Sets no time or state, so TimeOfEntry and TimeOfClosure keep default(DateTime), which
        /// equals DateTime.MinValue, and Duration reads 0.0 until FinishCode is called.
        /// </summary>
        public AccCodeEntry(AccCode code, Agent agent, global::jaltaRen.BAL.DataAnalysis.Devices.Queue queue)
        {
            this.AccountCode = code;
            this.Agent = agent;
            this.Queue = queue;
        }

        public AccCodeEntry(AccCode code, Agent agent, global::jaltaRen.BAL.DataAnalysis.Devices.Queue queue, AgentStates state, DateTime entryTime)
        {
            this.AccountCode = code;
            this.Agent = agent;
            this.Queue = queue;
            this.UpdateTimeAndState(state, entryTime);
        }

        /// <summary>
        /// Agent and Queue are left null with this overload.
        /// </summary>
        public AccCodeEntry(AccCode code, AgentStates state, DateTime entryTime)
        {
            this.AccountCode = code;
            this.UpdateTimeAndState(state, entryTime);
        }

        /// <summary>
        /// Groups detailed states: Break, NotReady and OtherWork become Break; Busy, Dialing and
        /// WrapUp become Busy; Disrupted and NotLoggedIn become Disrupted; OtherQueueNotification
        /// is kept; any other value becomes Unknown. A state set here is therefore one of those
        /// five values.
        /// </summary>
        private void UpdateTimeAndState(AgentStates state, DateTime entryTime)
        {
            this.TimeOfEntry = entryTime;
            // Marks the entry as open, so Duration reads 0.0 until FinishCode runs.
            this.TimeOfClosure = DateTime.MinValue;
            switch (state)
            {
                case AgentStates.Break:
                case AgentStates.NotReady:
                case AgentStates.OtherWork:
                    state = AgentStates.Break;
                    break;

                case AgentStates.Busy:
                case AgentStates.Dialing:
                case AgentStates.WrapUp:
                    state = AgentStates.Busy;
                    break;

                case AgentStates.Disrupted:
                case AgentStates.NotLoggedIn:
                    state = AgentStates.Disrupted;
                    break;

                case AgentStates.OtherQueueNotification:
                    state = AgentStates.OtherQueueNotification;
                    break;

                default:
                    state = AgentStates.Unknown;
                    break;
            }

            this.StateAtTimeOfEntry = state;
        }

        /// <summary>
        /// Overwrites any earlier closure time; passing DateTime.MinValue makes the entry open
        /// again as far as Duration is concerned.
        /// </summary>
        public void FinishCode(DateTime timeOfClosure)
        {
            this.TimeOfClosure = timeOfClosure;
        }
    }
}
