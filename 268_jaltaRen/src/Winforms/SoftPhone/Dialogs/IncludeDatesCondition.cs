/*
 * A date rule that matches a call only when it arrives on one of the chosen dates, with list,
 * editor and cloning inherited from the base class.
 */
using System;
using System.Linq;
using jaltaRen.CallControl.Events;

namespace jaltaRen.WinForms.SoftPhone.Dialogs
{
    [Serializable()]
    public class IncludeDatesCondition : SelectedDatesCondition
    {
        #region SelectedDatesConditionBase overrides

        public override string Description
        {
            get { return RulesResources.IncludeDaysConditionDescription; }
        }

        public override string GetExpressionText(string referenceToken)
        {
            // Without dates the condition is incomplete and the text only names the reference
            // token.
            if (IsComplete)
            {
                return string.Format(
                    RulesResources.IncludeDaysExpressionComplete,
                    referenceToken, getDatesList()
                    );
            }
            else
            {
                return string.Format(RulesResources.IncludeDaysExpressionIncomplete, referenceToken);
            }
        }

        public override bool Evaluate(CallReceivedEvent call, DateTime receivedTime)
        {
            // The time of day is dropped before the lookup, so any time on a chosen date matches;
            // an empty list never matches.
            return m_selectedDates.Contains(receivedTime.Date);
        }

        protected override SelectedDatesCondition CreateObject()
        {
            // Clone in the base class calls this to get a fresh instance of the same subtype
            // before copying the dates in.
            return new IncludeDatesCondition();
        }
        #endregion
    }
}
