/*
 * Turns a received pulse line into a readable message. Serialize writes nothing, returning an
 * empty string, and the class derives directly from EventArgs.
 */
using System;

namespace jaltaRen.Framework.Oranda.Communications.RealTime
{
    [Serializable]
    public class RTPulseEventArgs : EventArgs, IRealTimeEventArgs
    {
        public RTPulseEventArgs() { }

        public RTPulseEventArgs(string input)
        {
            Data = input;
        }
        public string Data { get; set; }

        public string Serialize()
        {
            return string.Empty;
        }

        public void Deserialize(string SerializedInput)
        {
            string[] SplitInput = SerializedInput.Split('|');

            // Reads the third element, so the line needs at least two '|' delimiters or
            // IndexOutOfRangeException is thrown.
            Data = string.Format("Pulse Received At: {0}", SplitInput[2].ToString());
        }
    }
}
