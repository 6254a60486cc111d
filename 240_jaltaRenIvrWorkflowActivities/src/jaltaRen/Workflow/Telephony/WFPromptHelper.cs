using System;
using System.Workflow.ComponentModel;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Prompts;
using jaltaRen.Framework.Common.Logging;
using Elderix.Routing.Common.Prompts;
using jaltaRen.Ivr.Common;
using jaltaRen.Ivr.Common.Messages;

namespace jaltaRen.Workflow.Telephony
{
    /// <summary>
    /// The prompt requests of the IVR states: stop a playback, start and stop a recording on the
    /// port of the executing callflow, and the stored form of a prompt name.
    /// </summary>
    public static class WFPromptHelper
    {
        /// <summary>
        /// Stops the port's playback, delay ms after the request reaches it.
        /// </summary>
        public static void Stop(Guid commandId, ActivityExecutionContext context, int delay = 0)
        {
            SendMediaCommand(commandId, context, eMediaCommand.STOP_PLAY, null, delay);
        }

        public static void Record(ActivityExecutionContext context, string fileName)
        {
            SendMediaCommand(Guid.NewGuid(), context, eMediaCommand.RECORD, fileName, 0);
        }

        public static void StopRecording(ActivityExecutionContext context)
        {
            SendMediaCommand(Guid.NewGuid(), context, eMediaCommand.STOP_RECORD, null, 0);
        }

        /// <summary>
        /// The name a prompt is stored under: the routing's prompt recorder gives it.
        /// </summary>
        public static string FormatPromptName(Guid identifier, string name)
        {
            return PromptRecorder.FormatPromptName(identifier, name, null);
        }

        /// <summary>
        /// The prompt stored under id, or null (logged) when it can't be read.
        /// </summary>
        public static Prompt Load(Guid id, ActivityExecutionContext context)
        {
            try
            {
                return Prompt.GetByID(id);
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, TelephonyActivityHelper.GetLoggingToken(context), string.Format("WFPromptHelper - Could not load prompt {0}: {1}", id, ex.Message));
                return null;
            }
        }

        private static void SendMediaCommand(Guid commandId, ActivityExecutionContext context, eMediaCommand command, string promptName, int delay)
        {
            IPort port = TelephonyActivityHelper.GetPort<IPort>(context);
            if (port == null)
            {
                return;
            }

            TelephonyRequestMediaControl request = new TelephonyRequestMediaControl(commandId, port.DeviceID, command) { PromptName = promptName, DelayPre = delay };
            TelephonyServiceManagerSingleton.Instance.ExecuteCommand(request);
        }
    }
}
