/*
 * Declares playing a prompt and listing the members it would play.
 */
using Elderix.Routing.Workflow.Common.Prompt;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Prompts;
using System;
using System.Collections.Generic;
using System.Text;

namespace Elderix.Routing.Common.Prompts
{
    public interface IPromptPlayer
    {
        bool Play(bool appendBeep, Prompt prompt, Action<IList<IPromptMemberRecording>> PlayPromptCallback);
        /// <summary>
        /// Both ref parameters let an implementation update the caller's name builder and member
        /// count, and even replace the builder itself.
        /// </summary>
        IList<IPromptMemberRecording> GetMembersToPlay(bool appendBeep, Prompt prompt, ref StringBuilder promptNameBuilder, ref int memberCount);
    }
}
