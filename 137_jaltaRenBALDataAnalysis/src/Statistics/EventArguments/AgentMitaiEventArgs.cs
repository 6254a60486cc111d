/*
 * Pairs a voice agent with the call control event raised for it; private setters leave both
 * read-only to handlers.
 */
using System;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.CallControl.Events;

namespace jaltaRen.BAL.DataAnalysis.Statistics.EventArguments
{
    public class AgentMitaiEventArgs : EventArgs
    {
        public VoiceAgent VoiceAgent { get; private set; }

        public BaseCallControlEvent Event { get; private set; }

        public AgentMitaiEventArgs(VoiceAgent agent, BaseCallControlEvent evt)
        {
            VoiceAgent = agent;
            Event = evt;
        }
    }
}
