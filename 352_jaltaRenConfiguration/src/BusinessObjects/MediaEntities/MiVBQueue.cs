/*
 * Defines a queue type that adds one validation rule to those of QueueBase: a name longer than 20
 * characters raises a warning-level broken rule on Name, carrying a localized description and the
 * error code "queue_name_over_20_chars".
 */
using System;
using jaltaRen.Configuration.BusinessObjects.Reusable;
using Csla;
using Csla.Validation;

namespace jaltaRen.Configuration.BusinessObjects.MediaEntities
{
    using jaltaRen.Configuration.Properties;
    [Serializable]
    public class MiVBQueue : QueueBase
    {
        const int maxQueueNameLengthForMCD = 20; 
        internal MiVBQueue(Guid aId)
            : base(aId)
        {
            
        }

        protected MiVBQueue()
        {
        }

        public MiVBQueue(IQueryResult aResult, bool aIsChild)
            : base(aResult, aIsChild)
        {
        }

        protected override void AddBusinessRules()
        {

            base.AddBusinessRules();

            //max 20 characters in the name
            ValidationRules.AddRule(CheckNameLenghValid,
                new RuleArgs(Properties.Name, RuleSeverity.Warning)
                {Description = Resources.LengthStringValidationQueueName, ErrorMessageCode = "queue_name_over_20_chars"},
                2);
        }

        private static bool CheckNameLenghValid(QueueBase target, RuleArgs e)
        {
            // The limit is inclusive: a 20-character name passes and a 21-character name fails.
            var isValid = target.Name.Length <= maxQueueNameLengthForMCD;
            if(!isValid)
                e.Description = Resources.LengthStringValidationQueueName;

            return isValid;
        }
    }
}
