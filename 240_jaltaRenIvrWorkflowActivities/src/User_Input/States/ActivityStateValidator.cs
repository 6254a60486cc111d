/*
 * Validation state built on ActivityStatePlay that runs a caller-supplied handler each time it
 * executes. When the handler returns false, the base play state runs with the given prompt. When
 * it returns true, the state hands over to its failure child after resetting that child's state
 * machine. Replies arriving through ProcessMessage are also redirected to the failure child.
 */
using System;
using System.Linq;
using System.Workflow.ComponentModel;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Workflow.Telephony;
using jaltaRen.Workflow.Telephony.Activities;
using jaltaRen.Ivr.Workflow.Activities;

namespace jaltaRen.Ivr.Workflow.Activities.User_Input.States
{
    public class ActivityStateValidator : ActivityStatePlay
    {
        
        #region Properties

        private const String cStateName = "stValidator";

        private ActivityStateBase m_rootState = null;
        private ActivityStateMachine m_stateMachine = null;
        /// <summary>
        /// Invoked once per Execute without a null check, so the constructor must receive a
        /// handler.
        /// </summary>
        private Func<ActivityExecutionContext, Boolean> m_validationHandler = null;

        #endregion Properties.
        #region Constructors

        /// <summary>
        /// 
        /// </summary>
        /// <param name="context"></param>
        /// <param name="stateMachine"></param>
        /// <param name="validatorHandler"></param>
        /// <param name="promptId"></param>
        /// <param name="rootState"></param>
        public ActivityStateValidator(ActivityExecutionContext context, ActivityStateMachine stateMachine,
            Func<ActivityExecutionContext, Boolean> validatorHandler, Guid promptId, ActivityStateBase rootState
        )
            : base(context, stateMachine, promptId)
        {
            m_rootState = rootState;
            m_stateMachine = stateMachine;
            m_validationHandler = validatorHandler;
        }

        #endregion Constructors.
        
        #region Methods

        public override String StateIdentifier
        {
            get { return cStateName; }
        }
        /// <summary>
        /// Just Executes
        /// </summary>
        /// <returns></returns>
        public override ActivityStateExecutionResult Execute(ActivityExecutionContext executionContext)
        {
            ActivityStateExecutionResult result;

            Logger.Log(Level.Info, TelephonyActivityHelper.GetLoggingToken(executionContext), String.Format("{0} - Executing Activity State Validator.", executionContext.Activity));

            Boolean valid = m_validationHandler(executionContext);
            if (!valid)
            {
                // The base play result is discarded and a fresh result for this state is returned
                // instead.
                base.Execute(executionContext);
                return ActivityStateExecutionResult.CreateInstance(this);
            }
            else
            {
                result = ActivityStateExecutionResult.CreateInstance(this);
                // The child's state machine is reset so it begins again from its start. With no
                // failure child, the result carries a null Child and still has ExecutionSuccess
                // set to false.
                result.Child = base.GetChild(eActivityReturns.Failure);
                if (result.Child != null)
                {
                    result.Child.GetStateMachine().Reset(executionContext);
                }
                result.ExecutionSuccess = false;
            }

            return result;
        }

        /// <summary>
        /// Processes results from the Child activities.
        /// </summary>
        /// <param name="executionContext"></param>
        /// <param name="response"></param>
        /// <returns></returns>
        public override ActivityStateBase ProcessMessage(ActivityExecutionContext executionContext, Object response)
        {
            ActivityStateBase nextState = base.ProcessMessage(executionContext, response);

            // Any non-null next state from the base is replaced by the failure child, while a null
            // is passed through unchanged.
            if (nextState != null)
            {
                nextState = base.GetFailureChild();
            }

            return nextState;
        }

        #endregion Methods
    }
}
