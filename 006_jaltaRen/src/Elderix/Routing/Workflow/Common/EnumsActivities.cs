/*
 * Converts between DTMF digit enums and activity return codes by casting through their shared
 * integer values, and classifies return codes below -1 as errors. The list overloads call the
 * single-value overloads and drop results equal to the unset marker of the target enum.
 */
using System;
using System.Collections.Generic;
using Elderix.Routing.Workflow.Common.Telephony;

namespace Elderix.Routing.Workflow.Common
{
    public class EnumsActivities
    {

        public const string cActivityMessageQueueName = "Activity Message Queue";

        #region DIGIT and return code Conversion

        /// <summary>
        /// Only values strictly below -1 count as errors, so -1, 0 and every positive code are not.
        /// </summary>
        public static bool IsReturnCodeError(eActivityReturns retCode)
        {
            return ((int)retCode < -1); 
        }

        /// <summary>
        /// An input digit that converts to Not_Set is left out, so the result can be shorter than
        /// the input; an empty list gives an empty list.
        /// </summary>
        public static List<eActivityReturns> ConvertDigitToReturnCode(List<eDigit> listDigit)
        {
            List<eActivityReturns> listRetCode = new List<eActivityReturns>();

            foreach (eDigit digit in listDigit)
            {
                eActivityReturns retCode = ConvertDigitToReturnCode(digit);

                if (retCode != eActivityReturns.Not_Set)
                    listRetCode.Add(retCode);
            }

            return listRetCode;
        }

        /// <summary>
        /// The cast keeps the numeric value: a digit with underlying value 5 becomes the return
        /// code with value 5.
        /// </summary>
        public static eActivityReturns ConvertDigitToReturnCode(eDigit digit)
        {
            eActivityReturns retCode = eActivityReturns.Not_Set;

            try
            {
                retCode = (eActivityReturns)digit;
            }
            catch (Exception){}
            return retCode;
        }


        public static eActivityReturns ConvertDigitToReturnCode(eDigitNoDefault digit)
        {
            var retCode = eActivityReturns.DTMF_0;
            try
            {
                retCode = (eActivityReturns)digit;
            }
            catch (Exception) { }
            return retCode;
        }


        public static List<eDigit> ConvertReturnCodeToDigit(List<eActivityReturns> listRetCode)
        {
            List<eDigit> listDigit = new List<eDigit>();

            foreach (eActivityReturns retCode in listRetCode)
            {
                eDigit digit = ConvertReturnCodeToDigit(retCode);

                if (digit != eDigit.NOT_SET)
                    listDigit.Add(digit);
            }

            return listDigit;
        }

        public static eDigit ConvertReturnCodeToDigit(eActivityReturns retCode)
        {
            eDigit digit = eDigit.NOT_SET;

            try
            {
                digit = (eDigit)retCode;
            }
            catch (Exception) { }
            return digit;
        }

        #endregion
    }
}
