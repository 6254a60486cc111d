/*
 * Logs that evaluation of all alarming business rules is starting, then calls
 * AlarmingBusinessRules.AsyncEvaluateAll.
 */
namespace jaltaRen.Configuration.BusinessObjects.Commands
{
    using System;

    using Csla;

    using jaltaRen.Framework.Common.Logging;

    /// <summary>
    /// Evaluates the system's current business rules asynchronously.
    /// </summary>
    [Serializable]
    public class ValidateBusinessRulesCommand : CommandBase
    {
        /// <summary>
        /// Label used in both the start log line and the failure message.
        /// </summary>
        private readonly string mCommandString;

        public ValidateBusinessRulesCommand()
        {
            this.mCommandString = "Evaluating All Business Rules";
        }

        #region Protected methods & functions

        protected override void DataPortal_Execute()
        {
            Logger.Log(Level.Info, "Attempting to start {0}", this.mCommandString);
            try
            {
                AlarmingBusinessRules.AsyncEvaluateAll();
            }
            catch (Exception e)
            {
                // The message includes the full exception text, and the new exception keeps the
                // original as its inner exception.
                var lMessage = String.Format("{0} failed. {1}", this.mCommandString, e);
                Logger.Log(Level.Error, "ERROR - {0}", lMessage);
                throw new Exception(lMessage, e);
            }
        }

        #endregion Protected methods & functions
    }
}
