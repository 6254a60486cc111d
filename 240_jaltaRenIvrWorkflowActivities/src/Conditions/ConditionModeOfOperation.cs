/*
 * Decides whether the current call should take the normal path by checking the port state of the
 * call's hunt group, or of the port the call is on when no hunt group applies. Evaluate reads the
 * call info from the execution context and uses the hunt-group check when a hunt group dialable is
 * present. The hunt-group check falls back to the extension check when no loaded hunt group
 * matches that dialable. Any exception along the way is logged against the call record and makes
 * the condition yield false.
 */
#region imports

using System;
using System.Workflow.ComponentModel;
using System.Workflow.ComponentModel.Compiler;
using System.Workflow.ComponentModel.Serialization;
using System.Workflow.Runtime;
using System.Workflow.Activities;
using System.Workflow.Activities.Rules;
using Csla.Rules.CommonRules;

using jaltaRen.Ivr.Common;

using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;

using jaltaRen.Framework.Common.Logging;
using PortState = Elderix.Routing.Workflow.Common.Telephony.PortState;
#endregion


namespace jaltaRen.Ivr.Workflow.Activities.Conditions
{
    public class ConditionModeOfOperation : ConditionBase
    {
        /// <summary>
        /// The provider is cast with "as", so a provider that is not an ActivityExecutionContext
        /// leaves lExecutionContext null. The helper methods then throw ArgumentNullException,
        /// which ends up in the catch below.
        /// </summary>
        public override bool Evaluate(Activity activity, IServiceProvider provider)
        {
            // Starts as false so that every failure path returns false.
            Boolean lResult = false;
            ActivityExecutionContext lExecutionContext = null;

            try
            {
                lExecutionContext = provider as ActivityExecutionContext;
                ICallInfo lCallInfo = jaltaRen.Workflow.Telephony.TelephonyActivityHelper.GetCallInfo(lExecutionContext);

                if (lCallInfo != null && !String.IsNullOrEmpty(lCallInfo.HuntGroup))
                {
                    lResult = EvaluateStateByHuntGroup(lExecutionContext, lCallInfo.HuntGroup);
                }
                else
                {
                    lResult = EvaluateStateByExtension(lExecutionContext);
                }
            }
            catch (Exception ex)
            {

                Ivr.Common.VwmLogWrapper.Log(ex, jaltaRen.Workflow.Telephony.TelephonyActivityHelper.GetCallRecord(lExecutionContext));
            }

            return lResult;
        }

        /// <summary>
        /// Hunt groups are matched on an exact Dialable. The result is true only when the matched
        /// group's PortState is Normal, so any other state counts as not normal.
        /// </summary>
        private Boolean EvaluateStateByHuntGroup(ActivityExecutionContext executionContext, String huntGroupDialable)
        {
            if (executionContext == null)
            {
                throw new ArgumentNullException("executionContext");
            }

            Boolean lResult = false;

            Activity lActivity = executionContext.Activity;

            // All hunt groups are loaded on every evaluation and then searched in memory for one
            // with this dialable.
            HuntGroup lHuntGroup = new HuntGroupCollection().Load().Find(p => p.Dialable == huntGroupDialable);

            if (lHuntGroup != null)
            {
                if (lHuntGroup.PortState == PortState.Normal)
                {
                    Logger.Log(Level.Debug, jaltaRen.Workflow.Telephony.TelephonyActivityHelper.GetLoggingToken(executionContext), String.Format("{0} - Hunt Group [{1} ({2})] is in Normal State.", lActivity, lHuntGroup.Name, lHuntGroup.Dialable));
                }
                else
                {
                    Logger.Log(Level.Debug, jaltaRen.Workflow.Telephony.TelephonyActivityHelper.GetLoggingToken(executionContext), String.Format("{0} - Hunt Group [{1} ({2})] is in Emergency State.", lActivity, lHuntGroup.Name, lHuntGroup.Dialable));
                }

                lResult = lHuntGroup.PortState == PortState.Normal;
            }
            else
            {
                // An unknown dialable is not treated as a failure; the decision passes to the port
                // the call is on.
                lResult = EvaluateStateByExtension(executionContext);
            }

            return lResult;
        }

        /// <summary>
        /// Unlike the hunt-group check, only Emergency gives false here, and every other port state
        /// returns true.
        /// </summary>
        private Boolean EvaluateStateByExtension(ActivityExecutionContext executionContext)
        {
            if (executionContext == null)
            {
                throw new ArgumentNullException("executionContext");
            }

            Boolean lResult = false;

            Activity lActivity = executionContext.Activity;

            IPort lPort = jaltaRen.Workflow.Telephony.TelephonyActivityHelper.GetPort<IPort>(executionContext);

            // The extension is looked up by the port's ID, so this relies on the port and its
            // extension sharing that ID.
            Extension lExtension = Extension.GetByID(lPort.ID);

            if (lExtension.PortState == PortState.Emergency)
            {
                Logger.Log(Level.Info, jaltaRen.Workflow.Telephony.TelephonyActivityHelper.GetLoggingToken(executionContext), String.Format("{0} - Port is in Emergency State.", lActivity));
                lResult = false;
            }
            else
            {
                Logger.Log(Level.Info, jaltaRen.Workflow.Telephony.TelephonyActivityHelper.GetLoggingToken(executionContext), String.Format("{0} - Port is in Normal State.", lActivity));
                lResult = true;
            }

            return lResult;
        }
    }
}
