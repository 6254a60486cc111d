/*
 * Synchronous request for the line controller to press the dial button with a number that is fixed
 * at construction.
 */
using System;
using jaltaRen.IQInterfaces;
namespace jaltaRen.Ivr.Common.Messages
{
    [Serializable]
    public class TelephonyRequestPressDialButton : TelephonyRequestSync
    {
        /// <summary>
        /// The constructor always overwrites this empty default, so passing null leaves it null.
        /// </summary>
        private string mNumTodial = string.Empty;

        public override string ControllerID
        {
            get { return "LineControl"; }
        }

        public string NumberToDial
        {
            get { return mNumTodial; }
        }

        public TelephonyRequestPressDialButton(IDeviceID deviceID, string numTodial)
            : base(deviceID)
        {
            mNumTodial = numTodial;
        }

        public override string ToString()
        {
            return string.Format("Pressing Dial button ({0})", mNumTodial);
        }
    }
}
