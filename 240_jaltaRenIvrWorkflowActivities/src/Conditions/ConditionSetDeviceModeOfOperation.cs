/*
 * Checks, after a set-device-mode activity has run, that each hunt group and extension in its
 * device list reports the port state that activity requested. Evaluate starts from the base
 * condition's result and finds the enclosing ActivitySetDeviceModeOfOperation. It then combines in
 * one all-devices check per device type, and any exception forces false.
 */
#region Imports
using System;
using System.Linq;
using System.Workflow.ComponentModel;
using System.Workflow.ComponentModel.Compiler;
using System.Workflow.ComponentModel.Serialization;
using System.Workflow.Runtime;
using System.Workflow.Activities;
using System.Workflow.Activities.Rules;

using jaltaRen.Ivr.Common;
using jaltaRen.Ivr.Workflow;

using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;

using jaltaRen.Framework.Common.Logging;
#endregion

using PortState = Elderix.Routing.Workflow.Common.Telephony.PortState;
namespace jaltaRen.Ivr.Workflow.Activities.Conditions
{
    public class ConditionSetDeviceModeOfOperation : ConditionBase
    {

        public override bool Evaluate(Activity activity, IServiceProvider provider)
        {
            ActivityExecutionContext lExecutionContext = null;

            // The base result is kept and ANDed below, so a false here stays false whatever the
            // devices report.
            Boolean lResult = base.Evaluate(activity, provider);

            try
            {
                lExecutionContext = provider as ActivityExecutionContext;

                // If no parent of this type encloses the activity, the device checks are skipped
                // and the base result is returned unchanged.
                ActivitySetDeviceModeOfOperation lActivitySetDeviceModeOfOperation = ActivityHelper.GetParent<ActivitySetDeviceModeOfOperation>(activity);

                Token token = ActivityHelper.GetLoggingToken(lExecutionContext);

                if (lActivitySetDeviceModeOfOperation != null)
                {
                    // The non-short-circuit & still runs the extension check after a failed
                    // hunt-group check. TrueForAll returns true for an empty list, so a list with
                    // no hunt groups does not fail the condition. TrueForAll also stops at the
                    // first mismatch. For example, with two hunt groups expected in Emergency and
                    // the first still Normal, the result is false and only the first is logged.
                    lResult = lResult & lActivitySetDeviceModeOfOperation.Devices.OfType<HuntGroup>().ToList().TrueForAll(delegate(HuntGroup lHuntGroup)
                    {
                        Boolean lValid = lHuntGroup != null && lHuntGroup.PortState == lActivitySetDeviceModeOfOperation.ModeOfOperation;

                        Logger.Log(Level.Debug,
                            token,
                            "{0} - Hunt group name: {1} reporting: {2} current portstate: {3} expected portstate: {4}",
                            this, lHuntGroup.Name, lHuntGroup.Reporting, lHuntGroup.PortState, lActivitySetDeviceModeOfOperation.ModeOfOperation);

                        return lValid;
                    });

                    // Extensions follow the same rule, and both device types must match the
                    // requested mode for the result to stay true.
                    lResult = lResult & lActivitySetDeviceModeOfOperation.Devices.OfType<Extension>().ToList().TrueForAll(delegate(Extension lExtension)
                    {
                        Boolean lValid = lExtension != null && lExtension.PortState == lActivitySetDeviceModeOfOperation.ModeOfOperation;

                        Logger.Log(Level.Debug,
                            token,
                            "{0} - Extension name: {1} reporting: {2} current portstate: {3} expected portstate: {4}",
                            this, lExtension.Name, lExtension.Reporting, lExtension.PortState, lActivitySetDeviceModeOfOperation.ModeOfOperation);

                        return lValid;
                    });
                }
                else
                {
                    Logger.Log(Level.Info,
                            token,
                            String.Format("{0} - Unable to evaluate portstate of devices because parent activity is null.",
                            activity));
                }
            }
            catch (Exception ex)
            {
                // An exception during the checks makes the condition false rather than keeping the
                // base result.
                lResult = false;

                Ivr.Common.VwmLogWrapper.Log(ex, jaltaRen.Workflow.Telephony.TelephonyActivityHelper.GetCallRecord(lExecutionContext));
            }

            return lResult;
        }

    }
}
