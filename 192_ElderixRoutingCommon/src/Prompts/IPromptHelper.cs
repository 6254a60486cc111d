/*
 * Declares prompt loading and timing: loading a prompt by Guid, loading the members to play, and
 * deriving a timeout from that member list.
 */
using Elderix.Routing.Common.Configuration;
using Elderix.Routing.Workflow.Common.Media;
using Elderix.Routing.Workflow.Common.Prompt;
using Elderix.Routing.Workflow.Common.Realtime;
using Elderix.Routing.Workflow.Common.TextToSpeech;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Prompts;
using System;
using System.Collections.Generic;

namespace Elderix.Routing.Common.Prompts
{
    public interface IPromptHelper
    {
        Prompt Load(Guid guid);
        TimeSpan CalculatePromptTimeout(IList<IPromptMemberRecording> promptsToPlay);
        /// <summary>
        /// The list this returns is the type that CalculatePromptTimeout takes, so the result can
        /// be passed straight in.
        /// </summary>
        IList<IPromptMemberRecording> LoadMembersToPlay(IPromptPlayerFactory promptPlayerFactory, IAlarmProvider alarmProvider, IMediaRecord mediaRecord, Guid promptId, bool appendBeep);
    }
}
