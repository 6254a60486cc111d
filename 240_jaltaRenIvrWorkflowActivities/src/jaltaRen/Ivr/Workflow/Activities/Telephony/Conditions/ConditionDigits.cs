using System.Linq;
using jaltaRen.Framework.Common;
using jaltaRen.Ivr.Common;
using jaltaRen.Ivr.Workflow.Activities.Conditions;

namespace jaltaRen.Ivr.Workflow.Activities.Telephony.Conditions
{
    /// <summary>
    /// A menu branch's condition on single digits: holds when the digits keyed into the menu are
    /// one of Digits, each matched as the one-digit pattern of its key (eDigit's StringValue).
    /// </summary>
    public class ConditionDigits : ConditionDigitPattern
    {
        private eDigit[] m_digits = new eDigit[0];

        public eDigit[] Digits
        {
            get { return m_digits; }
            set
            {
                m_digits = value ?? new eDigit[0];
                Patterns = m_digits.Where(digit => digit != eDigit.NOT_SET).Select(digit => digit.GetStringValue()).ToArray();
            }
        }
    }
}
