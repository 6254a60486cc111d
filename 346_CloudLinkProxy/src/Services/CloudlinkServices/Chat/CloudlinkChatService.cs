/*
 * Wraps a chat API wrapper, resolved from a Ninject kernel, with per-call error handling. Each
 * public method makes one wrapper call and returns the response body. Some ApiException status
 * codes (404, 403, 409) are treated as expected outcomes and yield null or an alternative action.
 * Other failures are either logged and rethrown, or logged and turned into null or an empty list,
 * depending on the method. The paging methods walk the caller's hidden conversations page by page,
 * following each response's next link and handing every page or item to a callback.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using JalreNo;
using JalreNo.Chat.Generated.Model;
using CloudLinkProxy.Models;
using Ninject;
using jaltaRen.Framework.Common.Logging;

#endregion

namespace CloudLinkProxy.Services.CloudlinkServices.Chat;

public class CloudlinkChatService : ICloudlinkChatService
{
    /// <summary>
    /// Every remote call in this class goes through this wrapper; the service adds only status-code
    /// handling and logging.
    /// </summary>
    private readonly ICloudlinkChatWrapper mChatWrapper;
    /// <summary>
    /// Used as Top only for the first page request; later pages take Top from the server's next
    /// link.
    /// </summary>
    private readonly int mDefaultPageSize;

    /// <summary>
    /// The page size is copied out of the settings once here, so a later change to
    /// DefaultApiPageSize does not reach an existing instance.
    /// </summary>
    public CloudlinkChatService(IKernel kernel)
    {
        mChatWrapper = kernel.Get<ICloudlinkChatWrapper>();

        var settingsService = kernel.Get<CloudLinkProxy.Services.Common.IApplicationSettingsService>();
        var settings = settingsService.GetSettings();
        mDefaultPageSize = settings.DefaultApiPageSize;
    }

    /// <summary>
    /// Returns the created participant. A 409 (already exists) returns null rather than the
    /// existing participant, so null does not mean failure here. Other ApiException codes are
    /// rethrown without logging, and non-ApiException errors propagate untouched.
    /// </summary>
    public async Task<Participant> AddParticipant(Guid aConversationId, string aParticipantId)
    {
        try
        {
            var resp = await mChatWrapper.CreateParticipant(aConversationId, aParticipantId);
            return resp.Body;
        }
        catch (ApiException e)
        {
            // ignore something already exists
            if (e.ErrorCode == 409)
            {
            }
            else
            {
                throw;
            }
        }

        // Reached only after a swallowed 409.
        return null;
    }

    /// <summary>
    ///     This function is useful for checking if a user is present in the conversation.
    /// </summary>
    public async Task<Participant> GetParticipant(Guid aConversationId, string aParticipantId)
    {
        // Null means the wrapper reported 404; any other ApiException is rethrown unlogged.
        try
        {
            var resp = await mChatWrapper.GetParticipant(aConversationId, aParticipantId);
            return resp.Body;
        }
        catch (ApiException e)
        {
            // ignore not found
            if (e.ErrorCode == 404)
            {
            }
            else
            {
                throw;
            }
        }

        return null;
    }

    /// <summary>
    /// Removal is idempotent: a 404 is treated as already removed. Any other ApiException is logged
    /// with the participant and interaction and then rethrown.
    /// </summary>
    public async Task RemoveParticipant(Guid interactionId, string aParticipantId)
    {
        try
        {
            await mChatWrapper.DeleteParticipant(interactionId, aParticipantId);
        }
        catch (ApiException e)
        {
            // ignore if participant is already removed
            if (e.ErrorCode == 404)
            {
            }
            else
            {
                Logger.Log(this, Level.Error, "An error occurred while removing participant {0} for interactionId {1}: {2}",
                    aParticipantId, interactionId, e);

                throw;
            }
        }
    }

    /// <summary>
    /// Any exception is logged and an empty list is returned, so a failed lookup looks the same to
    /// callers as a conversation with no participants.
    /// </summary>
    public async Task<List<Participant>> GetParticipants(Guid aConversationId)
    {
        var participants = new List<Participant>();
        try
        {
            participants = await mChatWrapper.GetParticipants(aConversationId);
        }
        catch (Exception e)
        {
            Logger.Log(this, Level.Error, "An error occurred getting participants for interaction {0}", aConversationId);
            Logger.Log(this, e);
        }

        return participants;
    }

    /// <summary>
    /// Uses the wrapper overload without a caller token and sends the system-message content type.
    /// Any failure is logged and returns null.
    /// </summary>
    public async Task<Message> AddSystemMessage(Guid aConversationId, string messageBody, string fallbackText)
    {
        try
        {
            var resp = await mChatWrapper.CreateMessage(aConversationId, messageBody,
                "application/vnd.elderix.system-message", fallbackText);
            // The wrapper can return a response carrying an error text instead of throwing.
            // Turning that text into an exception routes it through the same log-and-return-null
            // path.
            if (!string.IsNullOrEmpty(resp.ErrorMessage)) throw new Exception(resp.ErrorMessage);

            // The full message body is written to the debug log on success.
            Logger.Log(this, Level.Debug, messageBody);
            return resp.Body;
        }
        catch (Exception e)
        {
            Logger.Log(this, Level.Error, "An error occurred adding system message to interaction {0}", aConversationId);
            Logger.Log(this, e);
        }

        return null;
    }

    /// <summary>
    /// The body doubles as the fallback text, and the hidden content type is sent.
    /// </summary>
    public async Task<Message> AddHiddenMessage(Guid aConversationId, string messageBody)
    {
        try
        {
            var resp = await mChatWrapper.CreateMessage(aConversationId, messageBody, "application/vnd.elderix.hidden",
                messageBody);
            if (!string.IsNullOrEmpty(resp.ErrorMessage)) throw new Exception(resp.ErrorMessage);

            Logger.Log(this, Level.Debug, messageBody);
            return resp.Body;
        }
        catch (Exception e)
        {
            Logger.Log(this, Level.Error, "An error occurred adding hidden message to interaction {0}", aConversationId);
            Logger.Log(this, e);
        }

        return null;
    }

    /// <summary>
    /// Posts as the caller using the token's Token value. A null token throws inside the try, so it
    /// is logged and yields null like any other failure.
    /// </summary>
    public async Task<Message> AddMessage(ProxyToken token, Guid aConversationId, string messageBody,
        string contentType = "text/plain", string fallbackText = "")
    {
        try
        {
            var resp = await mChatWrapper.CreateMessage(token.Token, aConversationId, messageBody, contentType,
                fallbackText);
            if (!string.IsNullOrEmpty(resp.ErrorMessage)) throw new Exception(resp.ErrorMessage);

            return resp.Body;
        }
        catch (Exception e)
        {
            Logger.Log(this, Level.Error, "An error occurred adding message to interaction {0}", aConversationId);
            Logger.Log(this, e);
        }

        return null;
    }

    /// <summary>
    /// Returns null on every failure, including 404, which the wrapper returns for an empty
    /// transcript. An empty transcript therefore comes back as null, not an empty list, and only
    /// non-404 failures are logged.
    /// </summary>
    public async Task<List<Message>> GetTranscript(Guid interactionId)
    {
        try
        {
            var messages = await mChatWrapper.PostTranscript(interactionId);

            return messages;
        }
        catch (Exception ex)
        {
            // Sadly, 404 means no messages in the transcript
            if (ex is not ApiException { ErrorCode: 404 })
            {
                Logger.Log(this, Level.Error, "Could not get transcript from InteractionId {0}.", interactionId);
                Logger.Log(this, ex);
            }
        }

        return null;
    }

    /// <summary>
    /// Same as the three-argument overload with creation date ascending. It queries the
    /// conversations of "me", and errors are logged and yield null.
    /// </summary>
    public async Task<UserConversationCollection> GetUserConversations(Odata odata)
    {
        try
        {
            var res = await mChatWrapper.GetUserConversations("me", odata,
                OrderBy.CreatedOn, Order.Ascending);
            return res.Body;
        }
        catch (Exception e)
        {
            Logger.Log(this, Level.Error, "An error occurred getting interactions.");
            Logger.Log(this, e);
        }

        return null;
    }

    public async Task<UserConversationCollection>
        GetUserConversations(Odata odata, OrderBy orderBy, Order order)
    {
        try
        {
            var res = await mChatWrapper.GetUserConversations("me", odata, orderBy, order);
            return res.Body;
        }
        catch (Exception e)
        {
            Logger.Log(this, Level.Error, "An error occurred getting interactions.");
            Logger.Log(this, e);
        }

        return null;
    }

    /// <summary>
    /// A 404 (already gone) or 403 (not permitted) is silently ignored, so callers cannot tell a
    /// skipped delete from a successful one. Other ApiException codes are logged and rethrown.
    /// </summary>
    public async Task DeleteConversation(Guid interactionId)
    {
        try
        {
            await mChatWrapper.DeleteConversation(interactionId);
        }
        catch (ApiException e)
        {
            // ignore something already deleted or can't delete it
            if (e.ErrorCode == 404 || e.ErrorCode == 403)
            {
            }
            else
            {
                Logger.Log(this, Level.Error, "An error occurred while deleting interactionId {0}: {1}", interactionId, e);

                throw;
            }
        }
    }

    /// <summary>
    /// Null covers both 404 and 403; other ApiException codes are logged and rethrown.
    /// </summary>
    public async Task<Conversation> GetConversation(Guid aConversationId)
    {
        try
        {
            var resp = await mChatWrapper.GetConversation(aConversationId);
            return resp.Body;
        }
        catch (ApiException e)
        {
            // ignore not found or forbidden
            if(e.ErrorCode == 404 || e.ErrorCode == 403){
                return null;
            }
            else
            {
                Logger.Log(this, Level.Error, "An error occurred while getting interactionId {0}: {1}", aConversationId, e);

                throw;
            }
        }
    }

    /// <summary>
    /// Same failure shape as GetParticipants: errors are logged and an empty list is returned.
    /// </summary>
    public async Task<List<Tag>> GetTags(Guid aConversationId)
    {
        var tags = new List<Tag>();
        try
        {
            tags = await mChatWrapper.GetTags(aConversationId);
        }
        catch (Exception e)
        {
            Logger.Log(this, Level.Error, "An error occurred getting the tags for interaction {0}", aConversationId);
            Logger.Log(this, e);
        }

        return tags;
    }

    /// <summary>
    /// Null means 404; other ApiException codes are logged and rethrown.
    /// </summary>
    public async Task<Tag> GetTag(Guid aConversationId, string tagId)
    {
        try
        {
            var resp = await mChatWrapper.GetTag(aConversationId, tagId);
            return resp.Body;
        }
        catch (ApiException e)
        {
            // ignore not found
            if (e.ErrorCode == 404)
            {
            }
            else
            {
                Logger.Log(this, Level.Error, "An error occurred while getting tagId {0} for interactionId {1}: {2}", tagId,
                    aConversationId, e);

                throw;
            }
        }

        return null;
    }

    /// <summary>
    /// Create-or-update: on a 409 the same tag is passed to UpdateTag. For example, creating a tag
    /// that already exists gives 409, then UpdateTag(newTag), then the updated tag is returned.
    /// </summary>
    public async Task<Tag> CreateTag(Tag newTag)
    {
        Tag returnedTag = null;

        bool update = false;
        try
        {
            var resp = await mChatWrapper.CreateTag(newTag);
            returnedTag = resp.Body;
        }
        catch (Exception e)
        {
            if (e is ApiException and { ErrorCode: 409 })
            {
                update = true;
            }
            else
            {
                Logger.Log(this, Level.Error, "An error occurred creating tag for interaction {0}", newTag.ConversationId);
                Logger.Log(this, e);
            }
        }

        // UpdateTag is called outside the catch, so its rethrown 404 reaches the caller instead of
        // being logged as a create error.
        if (update)
        {
            return await UpdateTag(newTag);
        }

        return returnedTag;
    }

    /// <summary>
    /// A 404 is logged as a warning and rethrown. Any other ApiException is logged and null is
    /// returned. Non-ApiException errors propagate.
    /// </summary>
    public async Task<Tag> UpdateTag(Tag tag)
    {
        try
        {
            var resp = await mChatWrapper.UpdateTag(tag);
            return resp.Body;
        }
        catch (ApiException apiEx)
        {
            if (apiEx.ErrorCode == 404) //Message not found
            {
                Logger.Log(this, Level.Warning, "UpdateTag() - Message not found for tagId {0} for ConversationId {1}", tag.Id,
                    tag.ConversationId);
                throw apiEx;
            }

            Logger.Log(this, Level.Error, "An error occurred while updating tagId {0} for ConversationId {1}: {2}", tag.Id,
                tag.ConversationId, apiEx);
        }

        return default;
    }

    /// <summary>
    /// Per-item form: each non-null conversation on every page is passed to the callback.
    /// </summary>
    public Task PageConversations(DateTime? createdAfter, Action<UserConversation> processConversation)
    {
        return PageConversations(null, processConversation, createdAfter);
    }

    /// <summary>
    /// Per-page form: each non-empty page collection is passed to the callback once.
    /// </summary>
    public Task PageConversations(DateTime? createdAfter, Action<UserConversationCollection> processConversations)
    {
        return PageConversations(processConversations, null, createdAfter);
    }
    /// <summary>
    /// Only hidden conversations are listed. Pages are requested in creation order until the server
    /// stops returning a next link.
    /// </summary>
    private async Task PageConversations(Action<UserConversationCollection> processConversations, Action<UserConversation> processConversation, DateTime? createdAfter)
    {
        string filter = "hidden eq true";
        // Without createdAfter there is no date bound. With it, the time is converted to UTC and
        // written in round-trip ("O") format inside quotes after "createdOn gt".
        if (createdAfter != null)
            filter = $"{filter} and createdOn gt '{createdAfter.Value.ToUniversalTime():O}'";

        try
        {
            // A null next link marks the first request.
            Odata nextLink = null;
            do
            {
                // Skip and SkipToken are never both sent. If the next link carries both, only
                // SkipToken is sent. The first request has no next link, so it
                // uses mDefaultPageSize and no offset.
                var odata = new Odata
                {
                    Filter = filter,
                    Skip = nextLink?.SkipToken != null ? null : nextLink?.Skip,
                    Top = nextLink != null ? nextLink.Top : mDefaultPageSize,
                    SkipToken = nextLink?.SkipToken
                };
                // GetUserConversations logs its own errors and returns null. A failed page
                // therefore ends the loop through the null check below instead of throwing.
                var interactions = await GetUserConversations(odata, OrderBy.CreatedOn, Order.Ascending);

                // Paging continues only while a next-link Odata is produced; a null page stops it.
                nextLink = interactions != null ? Utils.GetOdataNext(interactions.Links.Next) : null;

                // Handle the paging on the payload itself
                if (interactions is { Count: > 0 })
                {
                    // Both callbacks are honoured if set, the page callback first, though each
                    // public overload sets only one.
                    if (processConversations != null)
                    {
                        try
                        {
                            // A throwing callback is logged and paging moves on to the next page.
                            processConversations(interactions);
                        }
                        catch (Exception e)
                        {
                            Logger.Log(this, Level.Error, "An error occurred while processing paged interactions");
                            Logger.Log(this, e);
                        }
                    }

                    if (processConversation != null)
                    {
                        // Count bounds the index into Embedded.Items, so Items must hold at least
                        // Count entries.
                        for (int i = 0; i < interactions.Count; i++)
                        {
                            var item = interactions.Embedded.Items[i];
                            // Null entries in the page are skipped without logging.
                            if (item != null)
                            {
                                try
                                {
                                    // Each item gets its own try, so one failing conversation does
                                    // not stop the rest of the page or later pages.
                                    processConversation(item);
                                }
                                catch (Exception e)
                                {
                                    Logger.Log(this, Level.Error, "An error occurred while processing interaction {0}", item.Conversation.ConversationId);
                                    Logger.Log(this, e);
                                }
                            }
                        }
                    }
                }
            } while (nextLink != null);
        }
        catch (Exception e)
        {
            // Any exception that escapes the loop ends paging. It is logged here rather than
            // passed to the caller, so the returned task completes normally even when paging
            // stopped early.
            Logger.Log(this, Level.Error, "An error occurred while paging interactions");
            Logger.Log(this, e);
        }
    }
}
