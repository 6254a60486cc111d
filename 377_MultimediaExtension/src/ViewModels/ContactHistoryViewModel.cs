namespace MultimediaExtension.ViewModels
{
    using Ignite.Extensibility.Enterprise;
    using Ignite.Extensibility.Extensions;
    using Ignite.Extensibility.UI;
    using Ignite.Extensibility.Utilities;
    using MultimediaExtension.Models;
    using jalreVia;
    using jaltaRen.Application.Data.RealTime.Statistics;
    using jaltaRen.Configuration.BusinessObjects;
    using jaltaRen.Framework.Common.BaseServices;
    using jaltaRen.Framework.Common.Logging;
    using jaltaRen.Storage.Common.Models;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using Extension = MultimediaExtension.Extension;
    using SystemCommand = jaltaRen.Application.Data.RealTime.Commands.CommandType;
    using SystemNodeType = jaltaRen.Lookup.NodeTypes;

    /// <summary>
    /// Represents the Contact History View Model
    /// </summary>
    public partial class ContactHistoryViewModel : ViewModelBase
    {
        /// <summary>
        /// Backing variable for this notification
        /// </summary>
        private PopulateHistoryState mHistoryState;
        /// <summary>
        /// Backing variable for this notification
        /// </summary>
        private IEnumerable<ContactHistoryItem> mPreparedCustomerHistoryItems;
        /// <summary>
        /// Backing variable for this notification
        /// </summary>
        private IEnumerable<ContactHistoryItem> mPreparedCaseHistoryItems;
        /// <summary>
        /// The employee assistant
        /// </summary>
        private readonly IEmployeeAssistant mEmployeeAssistant;

        /// <summary>
        /// Gets the media search provider.
        /// </summary>
        /// <value>The media search provider.</value>
        public IMediaSearchProvider SearchProvider { get; private set; }

        /// <summary>
        /// Gets the configuration provider.
        /// </summary>
        /// <value>The configuration provider.</value>
        public IConfigProvider ConfigProvider { get; private set; }

        /// <summary>
        /// Gets or sets the real time server.
        /// </summary>
        /// <value>The real time server.</value>
        public IRealtimeServer RealTimeServer { get; set; }

        /// <summary>
        /// Gets the customer history items.
        /// </summary>
        /// <value>The customer history.</value>
        public IEnumerable<ContactHistoryItem> CustomerHistoryItems { get; private set; }
        /// <summary>
        /// Gets the customer history count.
        /// </summary>
        /// <value>The customer history count.</value>
        public int CustomerHistoryCount { get; private set; }
        /// <summary>
        /// Gets the case history items.
        /// </summary>
        /// <value>The case history.</value>
        public IEnumerable<ContactHistoryItem> CaseHistoryItems { get; private set; }
        /// <summary>
        /// Gets the case history count.
        /// </summary>
        /// <value>The case history count.</value>
        public int CaseHistoryCount { get; private set; }

        /// <summary>
        /// Gets or sets state of the history.
        /// </summary>
        /// <value>The state of the history.</value>
        public PopulateHistoryState HistoryState
        {
            get
            {
                return this.mHistoryState;
            }
            set
            {
                // The setter does its work through Extension.ExecuteOnUIThread, so the backing
                // field and the published lists change on the UI thread, not on the background
                // task that assigns the state.
                Extension.ExecuteOnUIThread = () =>
                {
                    // Only the Loaded transition publishes the lists prepared on the background
                    // task; other states leave the bound collections as they are, so the view
                    // never sees a half-built result.
                    if (value == PopulateHistoryState.Loaded)
                    {
                        // Will raise to the CollectionView that the underlying data has changed.
                        CustomerHistoryItems = mPreparedCustomerHistoryItems;
                        CaseHistoryItems = mPreparedCaseHistoryItems;
                        OnPropertyChanged("CustomerHistoryItems");
                        OnPropertyChanged("CaseHistoryItems");
                    }

                    // The state is stored after the lists are published, so a handler reacting to
                    // HistoryState sees the new items already in place.
                    this.SetPropertyValue(value, ref this.mHistoryState, "HistoryState");
                };
            }
        }

        /// <summary>
        /// Gets the media.
        /// </summary>
        /// <value>The media.</value>
        public IMediaMetadata Media { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ContactHistoryViewModel" /> class.
        /// </summary>
        /// <param name="media">The media.</param>
        /// <param name="extension">The extension.</param>
        public ContactHistoryViewModel(IMediaMetadata media, IExtension extension) : base(false)
        {
            CustomerHistoryCount = 0;
            CaseHistoryCount = 0;
            this.Media = media;
            // The search provider and the real time server come from ServerFactory, while the
            // configuration provider comes from ServerDataFactory.
            this.SearchProvider = extension.ExtensionHost.ServerFactory.Encapsulate<IMediaSearchProvider>();
            this.ConfigProvider = extension.ExtensionHost.ServerDataFactory.Encapsulate<IConfigProvider>();
            this.RealTimeServer = extension.ExtensionHost.ServerFactory.Encapsulate<IRealtimeServer>();
            // This goes through the UI thread setter like every later state change, so the field
            // is set when that delegate runs rather than at this line.
            this.HistoryState = PopulateHistoryState.Idle;
            this.mEmployeeAssistant = extension.EmployeeAssistant;
        }

        /// <summary>
        /// Gets the automatic update property names.
        /// </summary>
        /// <returns>List&lt;System.String&gt;.</returns>
        public override List<string> GetAutoUpdatePropertyNames()
        {
            return null;
        }

        /// <summary>
        /// Throws if the conversation is null, because the member access comes before any null
        /// check.
        /// </summary>
        public MediaServerBase GetMediaServer(Conversation conversation) => ConfigProvider.GetMediaServer(conversation.MediaServerId);

        /// <summary>
        /// The case number prefix of a multimedia server (email, chat, SMS); other servers have none.
        /// </summary>
        private static string GetCasePrefix(MediaServerBase mediaServer) => (mediaServer as MCCMediaServer)?.CaseNumberPrefix;

        public Task PrepareHistory(int numberOfItemsToSkip = 0, int numberOfItemsToTake = 50, bool populateCustomer = true, bool populateCase = true) =>
            Task.Factory.StartNew(() =>
            {
                try
                {
                    // Every path of the task ends in Idle or Failed, so Processing is only a
                    // transient state shown while the search runs.
                    this.HistoryState = PopulateHistoryState.Processing;

                    if (Media.MediaType == UniversalResources.ChatMedia || Media.MediaType == UniversalResources.EmailMedia ||
                        Media.MediaType == UniversalResources.PhoneMedia || Media.MediaType == UniversalResources.VoiceMailMedia)
                    {
                        var customerId = string.Empty;
                        var caseId = string.Empty;

                        // Only these three sources yield an identifier; any other source leaves
                        // customerId and caseId empty, and both lookups then log a warning and
                        // return empty lists.
                        if (Media.Source is AcdConversation)
                        {
                            var conversation = Media.Source as AcdConversation;
                            var mediaServer = GetMediaServer(conversation);
                            if (mediaServer != null && conversation != null)
                            {
                                caseId = TicketHelper.ParseCaseNumber(GetCasePrefix(mediaServer), conversation.Subject);
                                // Calls are looked up by FromName and other media by FromAddress.
                                customerId = conversation.MediaServerType == SystemNodeType.InboundVoiceServer ? Media.FromName : Media.FromAddress;
                            }
                        }
                        else if (Media.Source is QueuedConversation)
                        {
                            var conversation = Media.Source as QueuedConversation;
                            var mediaServer = GetMediaServer(conversation);
                            if (conversation != null && mediaServer != null)
                            {
                                caseId = TicketHelper.ParseCaseNumber(GetCasePrefix(mediaServer), conversation.Subject);
                                customerId = conversation.MediaServerType == SystemNodeType.InboundVoiceServer ? Media.FromName : Media.FromAddress;
                            }
                        }
                        else if (Media.Source is SearchResultsConversationWrapper)
                        {
                            var conversation = Media.Source as SearchResultsConversationWrapper;
                            if (conversation != null)
                            {
                                // Search results already carry a case id, so no prefix parsing or
                                // media server lookup is needed here.
                                caseId = conversation.CaseId;
                                customerId = conversation.MediaServerType == SystemNodeType.InboundVoiceServer ? Media.FromName : Media.FromAddress;
                            }
                        }

                        // Both lookups read mEmployeeAssistant.SiteKey, so this check fails early
                        // and the catch below moves the state to Failed.
                        if (mEmployeeAssistant == null)
                        {
                            throw new Exception("Could not find valid employeee...");
                        }

                        if (populateCustomer)
                        {
                            // The whole list is fetched again on every load, so the count
                            // restarts each time.
                            CustomerHistoryCount = 0;
                            // The query always starts at 0 and takes skip + take items, so the
                            // whole list is replaced; for example, skip 50 and take 50 fetches
                            // items 0 to 99.
                            mPreparedCustomerHistoryItems = PopulateCustomerHistory(customerId, 0, numberOfItemsToTake + numberOfItemsToSkip);
                        }

                        if (populateCase)
                        {
                            CaseHistoryCount = 0;
                            mPreparedCaseHistoryItems = PopulateCaseHistory(caseId, 0, numberOfItemsToTake + numberOfItemsToSkip);
                        }

                        // Loaded publishes the prepared lists, and the immediate Idle returns the
                        // view to a resting state; both are queued to the UI thread in that order.
                        this.HistoryState = PopulateHistoryState.Loaded;
                        this.HistoryState = PopulateHistoryState.Idle;
                    }
                    else
                    {
                        this.HistoryState = PopulateHistoryState.Idle;
                    }
                }
                catch (Exception e)
                {
                    Logger.Log(this, e);
                    this.HistoryState = PopulateHistoryState.Failed;
                }
            });

        /// <summary>
        /// Populates the case history.
        /// </summary>
        /// <param name="caseId">The case identifier.</param>
        /// <param name="numberOfItemsToSkip">The number of items to skip.</param>
        /// <param name="numberOfItemsToTake">The number of items to take.</param>
        /// <returns>Returns an IEnnumerable&lt;IContactHistoryItem&gt;.</returns>
        private IEnumerable<ContactHistoryItem> PopulateCaseHistory(string caseId, int numberOfItemsToSkip, int numberOfItemsToTake)
        {
            if (string.IsNullOrEmpty(caseId))
            {
                Logger.Log(this, Level.Warn, "Unable to populate Case History! Case number not found in the Subject.");
                return new List<ContactHistoryItem>();
            }

            var customFindExpression = "case:" + caseId; ;
            var searchResults = this.SearchProvider.GetSearchResults(customFindExpression, mEmployeeAssistant.SiteKey, numberOfItemsToSkip, numberOfItemsToTake, false);
            // Exactly take + 1 results counts as take; any other size is counted as is. With take
            // 50, 51 results add 50 and 30 results add 30.
            CaseHistoryCount += searchResults.Count() == numberOfItemsToTake + 1 ? numberOfItemsToTake : searchResults.Count();
            // The projection is lazy, so GetUri runs each time the sequence is enumerated, not
            // here.
            return searchResults.Select(item => new ContactHistoryItem(item, this.RealTimeServer.GetUri(ToNodeType(item.Media), SystemCommand.DisplayRecord, item.Id)));
        }

        /// <summary>
        /// Populates the customer history.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <param name="numberOfItemsToSkip">The number of items to skip.</param>
        /// <param name="numberOfItemsToTake">The number of items to take.</param>
        /// <returns>Returns an IEnnumerable&lt;IContactHistoryItem&gt;.</returns>
        private IEnumerable<ContactHistoryItem> PopulateCustomerHistory(string source, int numberOfItemsToSkip, int numberOfItemsToTake)
        {
            if (string.IsNullOrEmpty(source))
            {
                Logger.Log(this, Level.Warn, "Unable to populate Customer History! From Address is not found.");
                return new List<ContactHistoryItem>();
            }

            // The source may hold a display name as well as an address; only the extracted address
            // goes into the query, and its special characters are encoded first.
            string fromAddress, fromName;
            source.ExtractEmailContactDetails(out fromAddress, out fromName);
            var customFindExpression = "from:" + this.SearchProvider.EncodeSpecialCharacters(fromAddress);
            var searchResults = this.SearchProvider.GetSearchResults(customFindExpression, mEmployeeAssistant.SiteKey, numberOfItemsToSkip, numberOfItemsToTake, false);
            // Uses the same take + 1 counting rule as the case history.
            CustomerHistoryCount += searchResults.Count() == numberOfItemsToTake + 1 ? numberOfItemsToTake : searchResults.Count();
            // This also assigns CustomerHistoryItems directly, without a change notification; the
            // Loaded transition later assigns it again and raises the notification.
            return CustomerHistoryItems = searchResults.Select(item => new ContactHistoryItem(item, this.RealTimeServer.GetUri(ToNodeType(item.Media), SystemCommand.DisplayRecord, item.Id)));
        }

        /// <summary>
        /// Converts to node type.
        /// </summary>
        /// <param name="mediaType">Type of the media.</param>
        /// <returns>NodeTypes.</returns>
        private static SystemNodeType ToNodeType(MediaType mediaType)
        {
            // Maps each history item's media to the node type used for its display record link;
            // any media not listed here maps to System.
            switch (mediaType)
            {
                case MediaType.Chat:
                    return SystemNodeType.ChatSession;
                case MediaType.Email:
                    return SystemNodeType.InboundEmailServer;
                case MediaType.Voice:
                    return SystemNodeType.InboundVoiceServer;
                case MediaType.Social:
                    return SystemNodeType.LivePersonInboundAccount;
                case MediaType.VoiceMail:
                    return SystemNodeType.VoiceMediaSource;
                default:
                    return SystemNodeType.System;
            }
        }

        /// <summary>
        /// Populate History State
        /// </summary>
        public enum PopulateHistoryState
        {
            /// <summary>
            /// Idle state.
            /// </summary> 
            Idle = 0,
            /// <summary>
            /// Processing state.
            /// </summary> 
            Processing = 1,
            /// <summary>
            /// Loaded state.
            /// </summary> 
            Loaded = 2,
            /// <summary>
            /// Failed state.
            /// </summary>       
            Failed = 3
        }
    }
}
