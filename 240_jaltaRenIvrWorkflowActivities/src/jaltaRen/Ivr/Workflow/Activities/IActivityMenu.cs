using System.Collections.Generic;
using jaltaRen.Ivr.Common;
using jaltaRen.Ivr.Workflow.Activities.Telephony.Branch;

namespace jaltaRen.Ivr.Workflow.Activities
{
    /// <summary>
    /// A menu: the branch that the keyed-in digits choose, and the digits that play its
    /// instructions again.
    /// </summary>
    public interface IActivityMenu
    {
        ActivityBranchPatterns GetActivityMatchingBranchDigits(List<eDigit> digits);

        List<eDigit> GetRepeatInstructionDigits();
    }
}
