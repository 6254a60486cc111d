/*
 * Event data that reports a wave error code and a text description, both fixed once constructed.
 */
using System;

namespace jaltaRen.Common.WaveLib
{
    public class WaveErrorEventArgs : EventArgs
    {
        public enum WAVE_ERROR
        {
            /// <summary>
            /// Only UNKNOWN and NONE have set values; the members after them take 1, 2 and 3 in
            /// order.
            /// </summary>
            UNKNOWN = -1,
            NONE = 0,
            FAST_WOM_DONE,
            NO_WOM_DONE,
            CRITICAL_ERROR
        } // End WAVE_ERROR

        public readonly WAVE_ERROR WaveError;

        public readonly string Description;
        
        /// <summary>
        /// Supplies a placeholder description so Description is never null on this path.
        /// </summary>
        public WaveErrorEventArgs(WAVE_ERROR error):this(error, "No description")
		{
		}
		
		public WaveErrorEventArgs(WAVE_ERROR error, string description):base()
		{
			WaveError = error;
			Description = description;
		}
	} // End WaveErrorEventArgs
} // End namespace
