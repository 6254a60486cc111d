/*
 * Runs agent actions (pick, end, hold, junk, decline, discard, tag, change a property) against
 * realtime conversations chosen from a set of media items. Each public action hands its items, a
 * filter and a server command to one core routine: it keeps the items whose state and media type
 * match the filter, turns each item's source into a conversation, and sends the command for each
 * one. Sources that are search-result wrappers are rebuilt as conversations, but only for some
 * folder categories and actions. The assistant given to the constructor supplies the realtime
 * server for every command, so the controller must not be used after Dispose.
 */
using Ignite.Extensibility.Enterprise;
using static Ignite.Extensibility.UI.UniversalResources;
using jalreVia;
using jaltaRen.Application.Data.RealTime.Commands;
using jaltaRen.Application.Data.RealTime.Statistics;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Storage.Common.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Security.Cryptography;
using System.Threading.Tasks;

namespace MultimediaExtension.Controllers
{
    /// <summary>
    /// Keeps no state besides the assistant; every action reads the realtime server through it when
    /// the command runs.
    /// </summary>
    public class MediaActionController : IDisposable
    {
        #region Public Properties

        public IEmployeeAssistant EmployeeAssistant { get; private set; }

        #endregion

        #region Constructors

        public MediaActionController(IEmployeeAssistant assistant)
        {
            if (assistant == null) throw new ArgumentNullException("assistant");
            // The server is checked once here, so the actions can use it later without their own
            // null checks.
            if (assistant.RealtimeServer == null) throw new ArgumentNullException("server");

            this.EmployeeAssistant = assistant;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Returns true whenever no exception is thrown; the task returned by PickConversation is
        /// neither awaited nor inspected.
        /// </summary>
        public bool Pick(IMediaMetadata media)
        {
            if (media == null) throw new ArgumentNullException("media");

            if (media.Source == null)
            {
                throw new InvalidMediaActionException("Cannot place a media in the 'Pick' state without a valid media source");
            }

            // A queued conversation is passed on as is; any other source is refused except a
            // search-result wrapper from the parked-emails folder.
            var conversation = media.Source as QueuedConversation;

            if (conversation == null)
            {

                if (media.Source is SearchResultsConversationWrapper)
                {
                    if (media.Category == FolderNames.ParkedEmails.ToString())
                    {
                        SearchResultsConversationWrapper scw = (SearchResultsConversationWrapper)media.Source;
                        // A parked email is rebuilt as a queued conversation keyed by the message
                        // it replies to, not by its ticket id.
                        conversation = new QueuedConversation()
                        {
                            ConversationId = scw.OriginalMessageIdReplyingTo,
                            MediaServerType = scw.MediaServerType,
                        };
                    }
                    else
                    {
                        throw new InvalidMediaActionException("Cannot place a media in the 'Pick' state from an ACD stream");
                    }
                }
                else
                {
                    throw new InvalidMediaActionException("Cannot place a media in the 'Pick' state from an ACD stream");
                }
            }

            this.EmployeeAssistant.RealtimeServer.PickConversation(conversation);

            return true;
        }

        /// <summary>
        /// End given conversations
        /// </summary>
        /// <param name="media"></param>
        /// <returns></returns>
        public bool EndConversation(params IMediaMetadata[] media)
        {
            // Only active or ringing items of type None or OpenMedia are ended, and each source is
            // cast to AcdConversation, so a source of any other conversation type throws an
            // InvalidCastException.
            return PerformOperation(
                media,
                "EndConversation",
                conversation => EmployeeAssistant.RealtimeServer.EndConversation((AcdConversation)conversation),
                new[] {MediaMetaState.Active, MediaMetaState.Ringing}, true,
                new[] {SystemMediaType.None, SystemMediaType.OpenMedia},true
                );
        }


        // The actions below stood nowhere; written from MultimediaViewModel's calls, each through the
        // filter helper of its kind and the realtime server's command of the same name.

        public bool Hold(params IMediaMetadata[] media)
        {
            // Through its helper, only items that are not on hold and whose type is Email or
            // OpenMedia are held.
            return PerformOperationFilterHoldFilterNotEmailOpenMedia(media, "Hold", conversation => EmployeeAssistant.RealtimeServer.HoldConversation(conversation));
        }

        public bool RemoveHold(params IMediaMetadata[] media)
        {
            // The helper passes OnHold with a positive match, so only items that are on hold have
            // their hold removed.
            return PerformOperationFilterNonHold(media, "RemoveHold", conversation => EmployeeAssistant.RealtimeServer.RemoveHoldConversation(conversation));
        }

        public bool Junk(params IMediaMetadata[] media)
        {
            // Only items in the Active state are marked as junk.
            return PerformOperationFilterNonActive(media, "Junk", conversation => EmployeeAssistant.RealtimeServer.JunkConversation(conversation));
        }

        public bool NoReply(params IMediaMetadata[] media)
        {
            return PerformOperationFilterNonActive(media, "NoReply", conversation => EmployeeAssistant.RealtimeServer.NoReplyNeededFor(conversation));
        }

        public bool Decline(params IMediaMetadata[] media)
        {
            // Only ringing items are declined.
            return PerformOperation(media, "Decline", conversation => EmployeeAssistant.RealtimeServer.DeclineConversation(conversation), MediaMetaState.Ringing, true);
        }

        public bool DiscardDraft(params IMediaMetadata[] media)
        {
            // Empty filter lists with a negative match let every item through, because Contains is
            // false for each item and false equals false.
            return PerformOperation(media, "DiscardDraft", conversation => EmployeeAssistant.RealtimeServer.DiscardDraftConversation(conversation),
                new MediaMetaState[0], false, new SystemMediaType[0], false);
        }

        public bool DiscardForwardDraft(params IMediaMetadata[] media)
        {
            return PerformOperation(media, "DiscardForwardDraft", conversation => EmployeeAssistant.RealtimeServer.DiscardForwardDraftConversation(conversation),
                new MediaMetaState[0], false, new SystemMediaType[0], false);
        }

        public bool EndConversationForSip(params IMediaMetadata[] media)
        {
            return PerformOperation(media, "EndConversation", conversation => EmployeeAssistant.RealtimeServer.EndConversation((AcdConversation)conversation),
                new MediaMetaState[0], false, new SystemMediaType[0], false);
        }

        public bool TagCategory(string category, params IMediaMetadata[] media)
        {
            // No single-argument action is given, so the core routine calls the two-argument tag
            // command with the category for each item.
            return PerformOperation(media, "TagCategory", null, new MediaMetaState[0], false, new SystemMediaType[0], false,
                category, (conversation, tag) => EmployeeAssistant.RealtimeServer.TagCategoryConversation(conversation, tag),
                string.Empty, string.Empty, ActionType.None, null);
        }

        public bool ChangeMediaProperty(string propertyName, string value, IEnumerable<MediaMetaState> statesToFilter, bool statePositiveMatch,
            IEnumerable<SystemMediaType> mediaTypesToFilter, bool typePositiveMatch, ActionType actionType, params IMediaMetadata[] media)
        {
            // The caller supplies both filters. The core routine sees the property delegate
            // together with the action name and sends the change command, skipping the other
            // delegates.
            return PerformOperation(media, "ChangeMediaProperty", null, statesToFilter, statePositiveMatch, mediaTypesToFilter, typePositiveMatch,
                string.Empty, null, propertyName, value, actionType,
                (conversation, property, newValue, action) => EmployeeAssistant.RealtimeServer.ChangeMediaProperty(conversation, property, newValue, action));
        }

        #endregion

        #region IDIisposable

        public void Dispose()
        {
            // Every action reads EmployeeAssistant when it runs, so any call after this hits a
            // null reference.
            this.EmployeeAssistant = null;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Determine if given media has a valid source of given type
        /// </summary>
        /// <typeparam name="TAllowed">Type of source to allow</typeparam>
        /// <param name="sourceMedia"></param>
        /// <returns></returns>
        private static bool HasValidSource<TAllowed>(IMediaMetadata sourceMedia)
        {
            // A null item throws, while an item with a null source is simply reported as having no
            // valid source.
            if (sourceMedia == null) throw new ArgumentNullException("sourceMedia");

            if (sourceMedia.Source == null)
            {
                return false;
            }

            return sourceMedia.Source is TAllowed;
        }

        /// <summary>
        /// This selects items that are not on hold and are voice media.
        /// </summary>
        private static bool PerformOperationFilterHoldFilterNotVoice(
            IMediaMetadata[] media, 
            string actionName,
            Func<Conversation, Task<CommandResult>> action)
        {
            // Keeps items that are not on hold and are of type Voice.
            return PerformOperation(media, actionName, action,
                new[] { MediaMetaState.OnHold }, false,
                new[] { SystemMediaType.Voice }, true);
        }

        private static bool PerformOperationFilterHoldFilterNotEmailOpenMedia(
            IMediaMetadata[] media,
            string actionName,
            Func<Conversation, Task<CommandResult>> action)
        {
            // Keeps items that are not on hold and whose type is Email or OpenMedia.
            return PerformOperation(media, actionName, action,
                new[] { MediaMetaState.OnHold },
                false,
                new[]
                    {
                        SystemMediaType.Email, SystemMediaType.OpenMedia
                    }, 
                true);
        }

        private static bool PerformOperationFilterNonHold(
            IMediaMetadata[] media,
            string actionName,
            Func<Conversation, Task<CommandResult>> action)
        {
            // Keeps only items that are on hold; an empty media-type list with a negative match
            // lets every type through.
            return PerformOperation(
                media, actionName, action,
                MediaMetaState.OnHold, true);
        }

        private static bool PerformOperationFilterNonActive(
            IMediaMetadata[] media,
            string actionName,
            Func<Conversation, Task<CommandResult>> action)
        {
            // Keeps only items in the Active state, of any media type.
            return PerformOperation(
                media, actionName, action,
                MediaMetaState.Active, true);
        }

        private static bool PerformOperation(
            IMediaMetadata[] media,
            string actionName,
            Func<Conversation,
            Task<CommandResult>> action,
            MediaMetaState stateToFilter,
            bool statePositiveMatch)
        {
            // An empty type list with typePositiveMatch false makes the type filter accept every
            // item.
            return PerformOperation(
                media, 
                actionName, 
                action, 
                new[] { stateToFilter }, 
                statePositiveMatch, 
                new List<SystemMediaType>(), 
                false);
        }

        private static bool PerformOperation(
            IMediaMetadata[] media,
            string actionName,
            Func<Conversation,
            Task<CommandResult>> action,
            IEnumerable<MediaMetaState> statesToFilter,
            bool statePositiveMatch,
            IEnumerable<SystemMediaType> mediaTypesToFilter,
            bool typePositiveMatch)
        {
            // Fills the tag and property arguments with empty values, so the core routine uses
            // only the single-argument action.
            return PerformOperation(
                media, 
                actionName, 
                action, 
                statesToFilter, 
                statePositiveMatch, 
                mediaTypesToFilter, 
                typePositiveMatch, 
                string.Empty, 
                null, 
                string.Empty, 
                string.Empty, 
                ActionType.None, 
                null);
        }

        private static bool PerformOperation(
            IMediaMetadata[] media, 
            string actionName, 
            Func<Conversation, Task<CommandResult>> action, 
            IEnumerable<MediaMetaState> statesToFilter, 
            bool statePositiveMatch,
            IEnumerable<SystemMediaType> mediaTypesToFilter,
            bool typePositiveMatch,
            string category,
            Func<Conversation, string, Task<CommandResult>> actionTwo,
            string propertytoChange,
            string newPropertyvalue,
            ActionType actionType,
            Func<Conversation, string, string, string, Task<CommandResult>> actionChangeProperty)
        {
            if (media == null) throw new ArgumentNullException("media");
            // An empty array throws, but a non-empty array whose items are all filtered out sends
            // no command and returns true.
            if (!media.Any()) throw new ArgumentException(String.Format("Unable to process '{0}' action when no media is given.", actionName), "media");

            
            //get desired media to perform the action on
            var processingQueue = media
                .Where(item => statesToFilter.Contains(item.MediaState) == statePositiveMatch)
                .Where(item => mediaTypesToFilter.Contains(item.MediaType) == typePositiveMatch);

            // Each item is kept only when Contains equals the positive-match flag. For example,
            // with statesToFilter {OnHold} and false, an Active item gives false == false and is
            // kept, while an OnHold item is dropped. Only the last command's task ends up here.
            Task<CommandResult> commandResult = null;

            // Becomes true only when a search-result wrapper was rebuilt for one of the listed
            // actions. Only then does the command's outcome decide the return value.
            bool checkResult = false;

            // Items are handled one at a time in order. An item that throws stops the loop, and
            // commands already sent for earlier items are left in place.
            processingQueue.ToList().ForEach(
                item =>
                {
                    Conversation conversation = item.Source as Conversation;

                    if (conversation == null)
                    {
                        if (item.Source is SearchResultsConversationWrapper)
                        {
                            SearchResultsConversationWrapper scw = (SearchResultsConversationWrapper)item.Source;

                            //reporting, third parties, saved by mail, saved by chat, saved by print
                            if (actionName == "TagCategory" || actionName == "ChangeMediaProperty"|| item.MediaState == MediaMetaState.Reporting || scw.Category == FolderNames.ThirdParty.ToString() || scw.Category == FolderNames.SavedByMail.ToString() || scw.Category == FolderNames.SavedByChat.ToString() || scw.Category == FolderNames.SavedByPrint.ToString() || scw.Category == FolderNames.ParkedEmails.ToString())
                            {
                                // These three categories are rebuilt as AcdConversation keyed by
                                // the replied-to message id. The other accepted categories become
                                // a plain Conversation keyed by the ticket id.
                                if (scw.Category == FolderNames.SavedByMail.ToString() || scw.Category == FolderNames.SavedByPrint.ToString() || scw.Category == FolderNames.ParkedEmails.ToString())
                                {
                                    conversation = new AcdConversation()
                                    {
                                        ConversationId = scw.OriginalMessageIdReplyingTo,
                                        MediaServerType = scw.MediaServerType,
                                    };
                                }
                                else
                                {
                                    conversation = new Conversation()
                                    {
                                        ConversationId = scw.TicketId,
                                        MediaServerType = scw.MediaServerType,
                                    };
                                }

                                // Ending and declining are not in this list, so their results are
                                // never checked even after a wrapper is rebuilt.
                                if (actionName == "TagCategory" || actionName == "DiscardDraft" || actionName == "DiscardForwardDraft" || actionName == "Hold" || actionName == "RemoveHold" || actionName == "Junk" || actionName == "NoReply")
                                {
                                    checkResult = true;
                                }
                            }
                        }
                    }

                    if (conversation == null)
                    {
                        throw new InvalidMediaActionException(String.Format("No valid object offered to '{0}'", actionName));
                    }


                    // The property change needs both the delegate and the matching action name. It
                    // returns early so that neither of the other delegates also runs for this
                    // item.
                    if(actionChangeProperty!= null && actionName == "ChangeMediaProperty")
                    {
                        commandResult = actionChangeProperty(conversation, propertytoChange, newPropertyvalue, actionType.ToString());
                        return;
                    }
                        
                    // The single-argument action wins when both it and the tag delegate are given.
                    // The tag delegate is called only when the action is null.
                    if(action != null)
                    {
                        commandResult = action(conversation);
                    }          
                    else
                    {
                        commandResult = actionTwo(conversation, category);
                    }

                });

            // Reading Result blocks until the last command finishes. Earlier commands and
            // unchecked actions are never waited on, so true does not mean they succeeded.
            if (checkResult && commandResult != null)
            {
                if (commandResult.Result != CommandResult.Success)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }

            return true;
            
        }

        #endregion
    }
}
