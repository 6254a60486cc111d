/*
 * Adds checks to base validation for a rules-based decision activity, but only once the activity
 * has a Parent. It reports an error when no rule IDs are configured. When the telephony service
 * type is Avaya, it also reports an error if any configured ID has no entry in the rules lookup
 * list.
 */
using System.Linq;
using System.Workflow.ComponentModel.Compiler;
using AppLogging = jaltaRen.Framework.Common.Logging;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Ivr.Workflow.Activities.Properties;

namespace jaltaRen.Ivr.Workflow.Activities
{
    public class ActivityDecisionRulesValidator : ActivityValidator
    {

        public override ValidationErrorCollection Validate(ValidationManager manager, object obj)
        {
            ValidationErrorCollection errors = base.Validate(manager, obj);

            var configRule = obj as ActivityDecisionRules;
            if (configRule != null)
            {
                if(configRule.Parent != null)
                {
                    if (configRule.RuleIds.Length == 0)
                    {
                        var error = new ValidationError(Resource.ErrorNoRulesConfigured, 100, false,
                                                        "RulesID");
                        errors.Add(error);
                    }
                    if (Ivr.Workflow.WorkflowHelper.GetServiceType() == Common.TelephonyServiceType.Avaya)
                    {
                        // Any stops at the first missing ID, so one error is added however many
                        // are missing. With an empty RuleIds this adds nothing, leaving only the
                        // no-rules error.
                        if(configRule.RuleIds.Any(id => 
                            jaltaRen.Configuration.BusinessObjects.LookupManagerEx.GetLookupValueList<RulesCollection>().FindByID(id) == null))
                        {
                            var error = new ValidationError(Resource.ErrorNULLRuleReferences, 100, false,
                                                            "RulesID");
                            errors.Add(error);
                        }
                    }
                }
            }
            return errors;
        }
    }
}
