/*
 * Branch condition that decides whether a collect-digits activity counts its input as collected.
 * Evaluate walks the parent ActivityCollectDigits' collection settings and fails fast when a
 * configured variable's data is shorter than its minimum length. If no configured variable
 * resolves, it checks the system <<LastCollectedDigits>> variable. Otherwise it checks each
 * configured variable, requiring all or any of them to hold data according to
 * AllVariablesCollected. Errors are logged, and the result reached so far is returned.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Workflow.ComponentModel;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.IQInterfaces;
using jaltaRen.Ivr.Common;
using jaltaRen.Ivr.Workflow.Activities.Branch;
using jaltaRen.Ivr.Workflow.Activities.Conditions;
using jaltaRen.Workflow.Telephony;
using eOperator = jaltaRen.Common.eOperator;
namespace jaltaRen.Ivr.Workflow.Activities
{
    /// <summary>
    /// Branch Condition class that evaluates whether all variables in the ActivityCollectDigits parent's
    /// variable collection has been collected or not.
    /// </summary>
    public class ConditionCollectDigits : ConditionBase
    {

        private const String cLogEvaluatSystemVariable = "{0} - Evaluated System Variable. Successfully Collected Digits: {1}";
        private const String cLogEvaluatCustomVariables = "{0} - Evaluated {1} Custom Variable(s). Successfully Collected Digits: {2}";
        private const String cLogEvaluateCustomVariable = "{0} - Evaluating {1}. Data: {2}";

        public ConditionCollectDigits()
        {
            // Defaults to requiring every configured variable, matching the DefaultValue attribute
            // on the property.
            this.AllVariablesCollected = true;
        }

        /// <summary>
        /// Evaluates whether all variables in the variable collection have been collected.
        /// </summary>
        /// <param name="activity"></param>
        /// <param name="provider"></param>
        /// <returns></returns>
        public override bool Evaluate(Activity activity, IServiceProvider provider)
        {
            ActivityExecutionContext context = null;
            // The base result is what gets returned if an exception occurs before either branch
            // below assigns result.
            Boolean result = base.Evaluate(activity, provider);
            try
            {
                context = provider as ActivityExecutionContext;

                ActivityCollectDigits parent = ActivityHelper.GetParent<ActivityCollectDigits>(activity);
                CallRecord call = TelephonyActivityHelper.GetCallRecord(context);
                Token token = ActivityHelper.GetLoggingToken(context);
                // evaluate any custom variables.
                List<Guid> ids = new List<Guid>();

                foreach (VariableCollectionSetting setting in parent.CollectionSettings)
                {
                    // Settings whose variable cannot be resolved are ignored entirely, both for
                    // the length check and for the later data check.
                    ICallVariable configVariable = setting.GetVariable();
                    if (configVariable != null)
                    {
                        ids.Add(setting.VariableRefID);
                        ICallVariable variable = call.GetVariable(setting.VariableRefID);
                        if (variable != null && variable.Data != null)
                        {
                            // Length is taken from the data's string form. For example, data 12
                            // against a MinDigitCollect of 4 returns false at once, before any
                            // later setting is looked at. Variables with no data pass this check.
                            Int32 userInputLength = variable.Data.ToString().Length;
                            if (userInputLength < setting.MinDigitCollect)
                            {
                                Logger.Log(Level.Debug, token, "Evaluating Digits collected length [{0}] which is less that Min required: [{1}]", userInputLength, setting.MinDigitCollect);
                                return false;
                            }
                        }
                    }

                }

                // With no usable configured variable, success means only that the system
                // last-collected-digits variable holds data.
                if (ids.Count == 0)
                {
                    ICallVariable variable = call.GetVariable("<<LastCollectedDigits>>");
                    result = (variable != null && variable.Data != null);
                    Logger.Log(Level.Debug, token, cLogEvaluatSystemVariable, parent, result);
                }
                else
                {
                    result = true;
                    foreach (Guid id in ids)
                    {
                        ICallVariable variable = call.GetVariable(id);
                        Boolean evaluation = (variable != null && variable.Data != null);
                        // Branches with MaskBranchResult set log ReportingProvider's mask
                        // characters instead of the caller's digits.
                        Object data = (activity is ActivityBranchSuccessReportableBase && (activity as ActivityBranchSuccessReportableBase).MaskBranchResult) ? global::Elderix.Routing.Common.Reporting.ReportingProvider.MaskCharacters : (variable != null ? variable.Data : null);
                        Logger.Log(Level.Debug, token, cLogEvaluateCustomVariable, parent, variable != null ? variable.Name : "null", variable != null && data != null ? data.ToString() : "null");

                        // When any one variable suffices, result becomes this variable's
                        // evaluation and the loop stops at the first variable with data. The
                        // following &= then leaves result unchanged. For example, with data on
                        // [no, yes] this gives false, then true and a break; in all-required mode
                        // [yes, no] gives true, then false.
                        if (!this.AllVariablesCollected)
                        {
                            result = evaluation;
                            if (result)
                                break;
                        }

                        result &= evaluation;

                    }

                    Logger.Log(Level.Debug, token, cLogEvaluatCustomVariables, parent, ids.Count, result);
                }
            }
            catch (Exception ex)
            {
                // Logged against the call record and swallowed, so the condition falls back to the
                // last value of result.
                VwmLogWrapper.Log(ex, TelephonyActivityHelper.GetCallRecord(context));
            }
            return result;
        }


        /// <summary>
        /// Helper methods for evaluating collect digits conditions.
        /// </summary>
        /// <param name="valOperator"></param>
        /// <param name="valThreshold"></param>
        /// <param name="valCurrent"></param>
        /// <returns></returns>
        protected static Boolean EvaluateCollectDigitsConditions(eOperator valOperator, Int32 valThreshold, Int32 valCurrent)
        {
            Boolean result = false;

            switch (valOperator)
            {
                case eOperator.Equal:
                    result = (valCurrent < valThreshold);
                    break;
                case eOperator.GreaterThan:
                    result = (valCurrent <= valThreshold);
                    break;
                case eOperator.GreaterThanOrEqual:
                    result = (valCurrent == valThreshold);
                    break;
                case eOperator.LessThan:
                    result = (valCurrent >= valThreshold);
                    break;
                case eOperator.LessThanOrEqual:
                    result = (valCurrent > valThreshold);
                    break;
                default:
                    result = false;
                    break;
            }

            return result;
        }

        /// <summary>
        /// True requires every configured variable to hold data; false accepts the first one that
        /// does.
        /// </summary>
        [DefaultValue(true)]
        public Boolean AllVariablesCollected
        {
            get;
            set;
        }
    }
}
