/*
 * Swaps the member lists of two prompts loaded by id through an IPromptHelper. It copies each
 * prompt's members, strips all current members from both prompts, gives each prompt the copies of
 * the other's members, and saves source then target. If either prompt fails to load, only a
 * warning is logged and nothing changes. Save errors are logged, not rethrown.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Prompts;
using jaltaRen.Framework.Common.Logging;

namespace Elderix.Routing.Common.Prompts
{
    public class PromptSwapper
    {
        private readonly IPromptHelper mPromptHelper;

        public PromptSwapper(IPromptHelper promptHelper)
        {
            mPromptHelper = promptHelper;
        }

        public void SwapPrompt(Guid sourcePromptId, Guid targetPromptId)
        {
            // This overload logs with a token built from an empty string.
            SwapPrompt(sourcePromptId, targetPromptId, new Token(""));
        }

        public void SwapPrompt(Guid sourcePromptId, Guid targetPromptId, Token token)
        {
            Logger.Log(Level.Debug, token, "{0} - Executing...", this);
            var sourcePrompt = mPromptHelper.Load(sourcePromptId);
            var targetPrompt = mPromptHelper.Load(targetPromptId);

            if (!(sourcePrompt == null) && !(targetPrompt == null))
            {
                // Need to clone since we are removing the members to the source and target prompts
                var lClonedSourceMembers = new List<PromptMember>();
                var lClonedTargetMembers = new List<PromptMember>();
                // Copies of the target's members go into lClonedSourceMembers, which is later
                // added to the source prompt. The next loop does the reverse, so each list is
                // named for its destination, not its origin.
                targetPrompt.Members.OfType<PromptMember>().ToList().ForEach((Action<PromptMember>)(lMember =>
                {
                    var clonedSourceMember = lMember.Copy() as PromptMember;
                    // Name is set again from the original after Copy, and an empty CreatedBy falls
                    // back to LastModifiedBy.
                    clonedSourceMember.Name = lMember.Name;
                    if (string.IsNullOrEmpty(clonedSourceMember.CreatedBy))
                    {
                        clonedSourceMember.CreatedBy = clonedSourceMember.LastModifiedBy;
                    }
                    lClonedSourceMembers.Add(clonedSourceMember);
                }));
                sourcePrompt.Members.OfType<PromptMember>().ToList().ForEach((Action<PromptMember>)(lMember =>
                {
                    var clonedSourceMember = lMember.Copy() as PromptMember;
                    clonedSourceMember.Name = lMember.Name;
                    if (string.IsNullOrEmpty(clonedSourceMember.CreatedBy))
                    {
                        clonedSourceMember.CreatedBy = clonedSourceMember.LastModifiedBy;
                    }
                    lClonedTargetMembers.Add(clonedSourceMember);
                }));

                // Both prompts lose all members and are flagged RemoveAllMembers before any copy
                // is added, so a member found in both prompts is removed and then added back as a
                // copy.
                sourcePrompt.RemoveFromGroup(((Csla.BusinessListBase<PromptMemberCollection, PromptMember>)sourcePrompt.Members).ToArray());
                sourcePrompt.RemoveAllMembers = true;
                targetPrompt.RemoveFromGroup(((Csla.BusinessListBase<PromptMemberCollection, PromptMember>)targetPrompt.Members).ToArray());
                targetPrompt.RemoveAllMembers = true;
                sourcePrompt.AddToGroup(lClonedSourceMembers.ToArray());
                targetPrompt.AddToGroup(lClonedTargetMembers.ToArray());

                Logger.Log(Level.Debug, token, "{0} Source Prompt {1}", this, targetPrompt.Name);
                foreach (var promptMember in lClonedTargetMembers)
                {
                    Logger.Log(Level.Debug, token, "{0} Source Prompt Members {1}", this, promptMember.Name);
                }
                Logger.Log(Level.Debug, token, "{0} Target Prompt {1}", this, sourcePrompt.Name);
                foreach (var promptMember in lClonedSourceMembers)
                {
                    Logger.Log(Level.Debug, token, "{0} Target Prompt Members {1}", this, promptMember.Name);
                }
                // If the source save throws, the target is not saved. If the target save throws,
                // the source is already saved with the target's members. Either way the caller
                // sees no failure.
                try
                {
                    sourcePrompt.Save();
                    targetPrompt.Save();
                }
                catch (Exception ex)
                {
                    Logger.Log(Level.Error, "{0} Could not save swapped prompts due to error saving {1} and {2}: Error {3}",
                        this, sourcePrompt.Name, targetPrompt.Name, ex.ToString());
                }
            }
            else
            {
                // The label reads Source when the source prompt is missing and Target otherwise,
                // including when both are missing; both ids are logged.
                Logger.Log(Level.Warn, token, "Unable to perform swap because {0} prompt is missing! Details of the prompt we were looking for: Name: {1}  Id: {2}",
                    sourcePrompt == null ? "Source" : "Target", sourcePromptId, targetPromptId);
            }
        }
    }
}
