/*
 * Event data carrying three simulator device delay values; their units are not set here.
 */
using System;

namespace jaltaRen.Ivr.Common.Simulator
{
    [Serializable]
    public class DeviceDelayChangesArgs : EventArgs
    {
        public int PromptDelay { get; set; }
        public int AnswerDelay { get; set; }
        public int HangupDelay { get; set; }
    }
}
