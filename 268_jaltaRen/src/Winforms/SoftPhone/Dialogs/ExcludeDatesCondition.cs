/*
 * A date rule that matches a call only when its receive date is not one of the chosen dates. It
 * reuses the date list, editor and cloning from the base class and supplies only its own text and
 * test.
 */
using System;
using System.Linq;
using jaltaRen.CallControl.Events;

namespace jaltaRen.WinForms.SoftPhone.Dialogs
{
    [Serializable()]
    public class ExcludeDatesCondition : SelectedDatesCondition
    {
        #region SelectedDatesConditionBase overrides

        public override string Description
        {
            get { return RulesResources.ExcludeDaysConditionDescription; }
        }

        public override string GetExpressionText(string referenceToken)
        {
            if (IsComplete)
                return string.Format(
                    RulesResources.ExculeDaysExpressionComplete,
                    referenceToken, getDatesList()
                    );
            return string.Format(RulesResources.ExcludeDaysExpressionIncomplete, referenceToken);
        }

        public override bool Evaluate(CallReceivedEvent call, DateTime receivedTime)
        {
            // receivedTime.Date drops the time of day, so a call at 14:35 on a chosen day equals
            // the stored date and gives false; an empty list excludes nothing.
            return !m_selectedDates.Contains(receivedTime.Date);
        }
        protected override SelectedDatesCondition CreateObject()
        {
            return new ExcludeDatesCondition();
        }
        #endregion
    }
}
