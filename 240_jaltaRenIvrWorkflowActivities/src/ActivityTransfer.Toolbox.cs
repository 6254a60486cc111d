/*
 * Builds the components dropped onto the workflow designer for this toolbox item: one transfer
 * activity with resource-based name and description, a Timeout of 10000, and a single fault-branch
 * child. That branch's condition lists four transfer-call return codes, so the activity starts
 * with that branch already attached.
 */
using System;
using System.ComponentModel.Design;

using System.Drawing.Design;
using System.Workflow.ComponentModel;
using System.Workflow.ComponentModel.Design;
using System.Workflow.ComponentModel.Serialization;
using System.ComponentModel;
using jaltaRen.Framework.Common.EventBroker;

namespace jaltaRen.Ivr.Workflow.Activities
{
    [Serializable]
    public class ActivityTransferToolboxItem : ActivityToolboxItem
    {
        public ActivityTransferToolboxItem(Type type) : base(type) { }

        /// <summary>
        /// Deserialization constructor used with [Serializable]; it restores the item's state
        /// through Deserialize rather than the Type-based constructor.
        /// </summary>
        private ActivityTransferToolboxItem(System.Runtime.Serialization.SerializationInfo si, System.Runtime.Serialization.StreamingContext context)
        {
            Deserialize(si, context);
        }

        protected override System.ComponentModel.IComponent[] CreateComponentsCore(System.ComponentModel.Design.IDesignerHost designerHost)
        {

            #region branch
            // The four return codes below are the whole condition, so the branch carries exactly
            // these transfer outcomes and no others.
            ConditionActivityReturnCode conditionB =
                new ConditionActivityReturnCode();

            jaltaRen.Ivr.Workflow.Activities.Branch.ActivityBranchFaultBase branchB =
                new jaltaRen.Ivr.Workflow.Activities.Branch.ActivityBranchFaultBase();


            conditionB.AddReturnCode(jaltaRen.Ivr.Workflow.eActivityReturns.TransferCallDirectMasterFail);
            conditionB.AddReturnCode(jaltaRen.Ivr.Workflow.eActivityReturns.TransferCallBusySlave);
            conditionB.AddReturnCode(jaltaRen.Ivr.Workflow.eActivityReturns.TransferCallNoReply);
            conditionB.AddReturnCode(jaltaRen.Ivr.Workflow.eActivityReturns.TransferCallSlaveRedirect);

            branchB.Condition = conditionB;

            #endregion branch

            jaltaRen.Ivr.Workflow.Activities.ActivityTransfer activity =
                new jaltaRen.Ivr.Workflow.Activities.ActivityTransfer()
                {
                    FriendlyName = jaltaRen.Ivr.Workflow.Activities.Properties.Resource.nameTransfer,
                    Description = jaltaRen.Ivr.Workflow.Activities.Properties.Resource.TransferDescription,
                    Timeout = 10000
                };




            // The branch must be added before returning so the new activity arrives with its fault
            // branch in place.
            activity.Activities.Add(branchB);

            // Only the configured transfer activity is returned; the condition and branch go with
            // it as its child.
            return new System.ComponentModel.IComponent[] { activity };

        }
    }
}
