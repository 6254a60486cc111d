/*
 * A TelephonyResponse that reports one line state for a device under the LineControl controller
 * ID. Equality and hashing look only at the line state, so responses for different devices with
 * the same state compare equal and hash alike.
 */
using jaltaRen.IQInterfaces;

namespace jaltaRen.Ivr.Common
{
    internal class TelephonyResponseCallbackState : TelephonyResponse
    {
        public override string ControllerID
        {
            get
            {
                return "LineControl";
            }
        }

        public eLineState LineState { get { return m_lineState; } }
        /// <summary>
        /// Starts as UNKNOWN, and only the constructor sets it.
        /// </summary>
        eLineState m_lineState = eLineState.UNKNOWN;

        private const int hashValue = 97;
        public TelephonyResponseCallbackState( IDeviceID deviceID, eLineState lineState )
            : base( deviceID )
        {
            this.m_lineState = lineState;
        }


        public override int GetHashCode()
        {
            // Example: TALKING (48) gives 97 * 89 + 48 = 8681; equal objects share a state, so
            // they share a hash.
            return hashValue * 89 + (int)m_lineState;
        }

        public override bool Equals( object obj )
        {
            bool retVal = false;
            if( obj is TelephonyResponseCallbackState )
            {

                TelephonyResponseCallbackState objState = (TelephonyResponseCallbackState)obj;
                if( objState.LineState == this.LineState )
                {
                    retVal = true;
                }
            }

            return retVal;
        }

        public override string ToString()
        {
            return "TelCallbackState(" + LineState.ToString() + ")";
        }
    }
}
