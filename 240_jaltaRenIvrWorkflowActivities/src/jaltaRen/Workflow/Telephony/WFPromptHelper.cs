using System;
using System.Collections.Generic;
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
        /// <summary>
        /// Asks the call's port to play the prompts, each by its stored name, then the beep when
        /// appendBeep; true when the port took a request (its completion comes as a media event).
        /// Empty ids and prompts that can't be read are left out.
        /// </summary>
        public static bool Play(ActivityExecutionContext context, bool appendBeep, Guid[] promptIds)
        {
            bool started = false;
            foreach (Guid promptId in promptIds)
            {
                Prompt prompt = promptId == Guid.Empty ? null : Load(promptId, context);
                if (prompt != null)
                {
                    started |= SendMediaCommand(Guid.NewGuid(), context, eMediaCommand.PLAY, FormatPromptName(prompt.ID, prompt.Name), 0);
                }
            }
            return PlayBeep(context, appendBeep, started);
        }

        /// <summary>
        /// As Play by ids; a Preset prompt's id is a call variable's, whose value is the id of the
        /// prompt to play.
        /// </summary>
        public static bool Play(ActivityExecutionContext context, bool appendBeep, PromptTypes promptType, Guid[] promptIds)
        {
            if (promptType != PromptTypes.Preset)
            {
                return Play(context, appendBeep, promptIds);
            }

            CallRecord callRecord = TelephonyActivityHelper.GetCallRecord(context);
            List<Guid> ids = new List<Guid>();
            foreach (Guid variableId in promptIds)
            {
                ICallVariable variable = callRecord == null ? null : callRecord.GetVariable(variableId);
                if (variable != null && variable.Data is Guid)
                {
                    ids.Add((Guid)variable.Data);
                }
            }
            return Play(context, appendBeep, ids.ToArray());
        }

        /// <summary>
        /// Asks the call's port to play the sound file, then the beep when appendBeep.
        /// </summary>
        public static bool Play(ActivityExecutionContext context, bool appendBeep, string fileName)
        {
            return PlayBeep(context, appendBeep, SendMediaCommand(Guid.NewGuid(), context, eMediaCommand.PLAY, fileName, 0));
        }

        private static bool PlayBeep(ActivityExecutionContext context, bool appendBeep, bool started)
        {
            if (appendBeep && started)
            {
                SendMediaCommand(Guid.NewGuid(), context, eMediaCommand.PLAY, PromptConstants.cFilenameBeep, 0);
            }
            return started;
        }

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

        private static bool SendMediaCommand(Guid commandId, ActivityExecutionContext context, eMediaCommand command, string promptName, int delay)
        {
            IPort port = TelephonyActivityHelper.GetPort<IPort>(context);
            if (port == null)
            {
                return false;
            }

            TelephonyRequestMediaControl request = new TelephonyRequestMediaControl(commandId, port.DeviceID, command) { PromptName = promptName, DelayPre = delay };
            return TelephonyServiceManagerSingleton.Instance.ExecuteCommand(request) != null;
        }
    }
}
