using System;
using System.Collections.Generic;

namespace jaltaRen.Framework.Telephony
{
    /// <summary>
    /// Telephony namespace contains all the logic used by the framework
    /// to implement a specific telephony solution. It includes controller
    /// implementations and dispatchers specific for applications.
    /// </summary>
    public static class TelephonyEnums
    {
        #region Command Constants

        /// <summary>
        /// The short codes sit next to the full controller names. Keep each pair in step when
        /// renaming either one.
        /// </summary>
        public const string LINE_CONTROLLER = "LineControl";
        public const string LINE_CONTROLLER_SHORT = "LNCTR";

        public const string DTMF_CONTROLLER = "DTMFControl";
        public const string DTMF_CONTROLLER_SHORT = "DTMFCTR";

        /// <summary>
        /// Unlike the other controller names, this value matches its constant name exactly.
        /// </summary>
        public const string ENUMERATION_CONTROLLER = "ENUMERATION_CONTROLLER";
        public const string ENUMERATION_CONTROLLER_SHORT = "ENUMCTR";

        public const string MEDIA_CONTROLLER = "MediaControl";
        public const string MEDIA_CONTROLLER_SHORT = "MEDICTR";

        /// <summary>
        /// TelephonyEventTimeout reports this value as its ControllerID.
        /// </summary>
        public const string UNDEFINED_CONTROLLER = "UndefControl";
        public const string UNDEFINED_CONTROLLER_SHORT = "UNDEFCTR";
        #endregion Command Constants

        #region Driver Constants

        public const string MIAUDIOMEDIA_DRIVER = "DRIVER_MIAUDIOMEDIA";

        public const string CALLFLOW_DRIVER = "CALLFLOW_DRIVER";

        public const string DATABASE_DRIVER = "DATABASE_DRIVER";

        #endregion Driver Constants

        #region Action Constants

        /// <summary>
        /// Action names are plain strings, so a changed value must also be changed wherever it is
        /// compared.
        /// </summary>
        public const string ACTION_ANSWER = "ACTION_ANSWER";

        public const string ACTION_HANGUP = "ACTION_HANGUP";

        public const string ACTION_MAKECALL = "ACTION_MAKECALL";

        public const string ACTION_PLAY = "ACTION_PLAY";

        public const string ACTION_TRANSFER = "ACTION_TRANSFER";

        public const string ACTION_TREE = "ACTION_TREE";

        public const string ACTION_DELAY = "ACTION_DELAY";

        public const string ACTION_DTMF = "ACTION_DTMF";

        public const string ACTION_PLAY_TONE = "ACTION_PLAY_TONE";

        public const string ACTION_RECORD = "ACTION_RECORD";
        public const string ACTION_STOPRECORD = "ACTION_STOPRECORD";

        public const string ACTION_QUERYODBC = "ACTION_QUERYODBC";

        #endregion Action Constants

        #region Device Constants

        public const string DEVICE_LINE = "DEVICE_LINE";
        #endregion Device Constants

        #region Callflow Constants

        /// <summary>
        /// Call flow kinds are told apart by these strings, so their values must stay distinct.
        /// </summary>
        public const string CALLFLOW_BASE = "BASE_CALLFLOW";
        public const string CALLFLOW_INCOMING = "INCOMING_CALLFLOW";
        public const string CALLFLOW_OUTGOING = "OUTGOING_CALLFLOW";

        #endregion Callflow Constants

        #region Static Methods

        /// <summary>
        /// Checks to see if the specified TAPI line state is considered to be in
        /// the RINGING state.
        /// </summary>
        /// <param name="lineState">Current line state</param>
        /// <returns>TRUE or FALSE</returns>
        public static bool IsRinging(eLineState lineState)
        {
            bool bRet = false;

            switch (lineState)
            {
                case eLineState.RINGING:
                    bRet = true;
                    break;
            }

            return bRet;
        }

        /// <summary>
        /// Checks to see if the specified TAPI line state is considered to be in
        /// the IDLE state.
        /// </summary>
        /// <param name="lineState">Current line state</param>
        /// <returns>TRUE or FALSE</returns>
        public static bool IsIdle(eLineState lineState)
        {
            bool bRet = false;

            switch (lineState)
            {
                case eLineState.IDLE:
                case eLineState.IDLE_DO_NOT_DISTURB:
                case eLineState.IDLE_CLEARED:
                case eLineState.IDLE_IN_SERVICE:
                    bRet = true;
                    break;
            }
            return bRet;
        }

        /// <summary>
        /// Checks to see if the specified TAPI line state is considered to be in
        /// the DIALING state.
        /// </summary>
        /// <param name="lineState">Current line state</param>
        /// <returns>TRUE or FALSE</returns>
        public static bool IsDialing(eLineState lineState)
        {
            bool bRet = false;

            switch (lineState)
            {
                case eLineState.DIALING:
                case eLineState.DIALING_TRANSFER:
                    bRet = true;
                    break;
            }

            return bRet;
        }

        /// <summary>
        /// Checks to see if the specified TAPI line state is considered to be in
        /// the TALKING state.
        /// </summary>
        /// <param name="lineState">Current line state</param>
        /// <returns>TRUE or FALSE</returns>
        public static bool IsTalking(eLineState lineState)
        {
            bool bRet = false;

            switch (lineState)
            {
                case eLineState.TALKING:
                case eLineState.TALKING_HELD:
                case eLineState.TALKING_HOLDING:
                case eLineState.TALKING_UPDATED_CALLER:
                case eLineState.TALKING_CONFERENCED:
                    bRet = true;
                    break;
            }

            return bRet;
        }

        /// <summary>
        /// Checks to see if the specified TAPI line state is considered to be in
        /// an error state.
        /// </summary>
        /// <remarks>
        /// Line states below -1 are treated as error codes as well.
        /// </remarks>
        /// <param name="lineState">Current line state</param>
        /// <returns>TRUE or FALSE</returns>
        public static bool IsError(eLineState lineState)
        {
            bool bRet = false;
            switch (lineState)
            {
                case eLineState.ERROR:
                case eLineState.ERR_INVALID_DESTINATION:
                case eLineState.ERR_BUSY_DESTINATION:
                case eLineState.ERR_PRIVILEGE:
                case eLineState.ERR_NETWORK:
                case eLineState.ERR_OUTOFORDER:
                    bRet = true;
                    break;
                default:
                    // The check applies only to values that match none of the cases above. -1
                    // itself is not treated as an error here.
                    if ((int)lineState < -1)
                    {
                        bRet = true;
                    }
                    break;
            }

            return bRet;
        }

        /// <summary>
        /// Converts a list of strings to a list of digits
        /// </summary>
        /// <param name="listDigits">Digits to be converted as a string</param>
        /// <returns>List of digits</returns>
        public static List<eDigit> GetDigits(List<string> listDigits)
        {
            List<eDigit> ltRet = new List<eDigit>();

            foreach (string item in listDigits)
            {
                eDigit digit = GetDigit(item);
                if (digit != eDigit.NOT_SET)
                {
                    ltRet.Add(digit);
                }
            }

            return ltRet;
        }

        /// <summary>
        /// Converts a list of string or int to a list of digits
        /// </summary>
        /// <param name="listDigits">Digits to be converted as a int</param>
        /// <returns>List of digits</returns>
        public static List<eDigit> GetDigits(List<int> listDigits)
        {
            List<eDigit> ltRet = new List<eDigit>();

            foreach (int item in listDigits)
            {
                eDigit digit = GetDigit(item);
                if (digit != eDigit.NOT_SET)
                {
                    ltRet.Add(digit);
                }
            }

            return ltRet;
        }

        /// <summary>
        /// Converts a string to its equivalent digit value from
        /// an eDigit enumerated type
        /// </summary>
        /// <param name="digit">Digit converted from a string type</param>
        /// <returns>eDigit</returns>
        public static eDigit GetDigit(string digit)
        {
            eDigit edRet = eDigit.NOT_SET;

            switch (digit.ToLower())
            {
                case "*":
                case "star":
                    edRet = eDigit.STAR;
                    break;

                // "#", "pound" and "hash" are all accepted as the same key.
                case "#":
                case "pound":
                case "hash":
                    edRet = eDigit.POUND;
                    break;

                case "one":
                case "1":
                    edRet = eDigit.ONE;
                    break;

                case "two":
                case "2":
                    edRet = eDigit.TWO;
                    break;

                case "three":
                case "3":
                    edRet = eDigit.THREE;
                    break;

                case "four":
                case "4":
                    edRet = eDigit.FOUR;
                    break;

                case "five":
                case "5":
                    edRet = eDigit.FIVE;
                    break;

                case "six":
                case "6":
                    edRet = eDigit.SIX;
                    break;

                case "seven":
                case "7":
                    edRet = eDigit.SEVEN;
                    break;

                case "eight":
                case "8":
                    edRet = eDigit.EIGHT;
                    break;

                case "nine":
                case "9":
                    edRet = eDigit.NINE;
                    break;

                case "zero":
                case "0":
                    edRet = eDigit.ZERO;
                    break;

                default:
                    edRet = eDigit.NOT_SET;
                    break;
            }

            return edRet;
        }

        /// <summary>
        /// Converts an int to its equivalent digit value from
        /// an eDigit enumerated type
        /// </summary>
        /// <param name="digit">Digit converted from an int</param>
        /// <returns>eDigit</returns>
        public static eDigit GetDigit(int digit)
        {
            eDigit edRet = eDigit.NOT_SET;

            try
            {
                if (Enum.IsDefined(typeof(eDigit), digit))
                {
                    edRet = (eDigit)digit;
                }
            }
            catch(Exception) { }

            return edRet;
        }

        #endregion Static Methods
    }
}
