using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Workflow.ComponentModel;
using jaltaRen.Ivr.Workflow.Activities.Conditions;

namespace jaltaRen.Ivr.Workflow.Activities
{
    /// <summary>
    /// A branch condition that holds when the return code of the activity that owns the branch
    /// (the nearest parent with a ReturnCode) is one of its codes.
    /// </summary>
    public class ConditionActivityReturnCode : ConditionBase
    {
        private readonly List<eActivityReturns> m_returnCodes = new List<eActivityReturns>();

        public ConditionActivityReturnCode()
        {
        }

        public ConditionActivityReturnCode(List<eActivityReturns> returnCodes)
        {
            m_returnCodes.AddRange(returnCodes);
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public List<eActivityReturns> ReturnCodes
        {
            get { return m_returnCodes; }
        }

        public void AddReturnCode(eActivityReturns returnCode)
        {
            m_returnCodes.Add(returnCode);
        }

        public override bool Evaluate(Activity activity, IServiceProvider provider)
        {
            IActivityReturnCode owner = ActivityHelper.GetParent<IActivityReturnCode>(activity);
            return owner != null && m_returnCodes.Contains(owner.ReturnCode);
        }
    }
}
