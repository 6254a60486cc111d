using jaltaRen.Ivr.Common;

namespace jaltaRen.Ivr.Workflow
{
    /// <summary>
    /// The return code under which a state keeps its child for a keyed digit (DTMF_0 to
    /// DTMF_POUND, as 006's Elderix codes are laid out).
    /// </summary>
    public static class EnumsActivities
    {
        private static readonly eActivityReturns[] s_digitReturnCodes =
        {
            eActivityReturns.DTMF_0, eActivityReturns.DTMF_1, eActivityReturns.DTMF_2, eActivityReturns.DTMF_3,
            eActivityReturns.DTMF_4, eActivityReturns.DTMF_5, eActivityReturns.DTMF_6, eActivityReturns.DTMF_7,
            eActivityReturns.DTMF_8, eActivityReturns.DTMF_9, eActivityReturns.DTMF_STAR, eActivityReturns.DTMF_POUND
        };

        /// <summary>
        /// Every digit's return code, ZERO to POUND.
        /// </summary>
        public static eActivityReturns[] DigitReturnCodes
        {
            get { return (eActivityReturns[])s_digitReturnCodes.Clone(); }
        }

        public static eActivityReturns ConvertDigitToReturnCode(eDigit digit)
        {
            return ConvertDigitToReturnCode((int)digit);
        }

        /// <summary>
        /// NotSet for DigitNo (no digit chosen).
        /// </summary>
        public static eActivityReturns ConvertDigitToReturnCode(eDigitNoDefault digit)
        {
            return ConvertDigitToReturnCode((int)digit);
        }

        private static eActivityReturns ConvertDigitToReturnCode(int digit)
        {
            return digit >= 0 && digit < s_digitReturnCodes.Length ? s_digitReturnCodes[digit] : eActivityReturns.NotSet;
        }
    }
}
