/*
 * Adapts one search-server result into the IMediaMetadata shape the client uses to list and act on
 * media items. The constructor checks its inputs and wraps a SearchResultsItem in a
 * SearchResultsConversationWrapper, which most properties read straight through. Fields a search
 * result does not carry return fixed defaults: zero, MinValue, an empty string, null or false.
 * Each URI property asks the realtime server for a command URI keyed by media server type and
 * conversation id, and yields null after logging any exception. Action types and categories become
 * localized text, the first through a static table filled once by the static constructor, the
 * second by scanning the current UI culture's resources.
 */
namespace jalreVia
{
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Diagnostics.CodeAnalysis;
  using System.Globalization;
  using System.Linq;
  using System.Runtime.CompilerServices;
  using Ignite.Extensibility;
  using Ignite.Extensibility.Enterprise;
  using Ignite.Extensibility.Models;
  using Ignite.Extensibility.UI;
  using static Ignite.Extensibility.UI.UniversalResources;
  using Ignite.Extensibility.Utilities;
  using jaltaRen.Application.Data;
  using jaltaRen.Application.Data.RealTime.Commands;
  using jaltaRen.Framework.Common.Logging;
  using jaltaRen.Lookup;
  using jaltaRen.Storage.Common.Models;
  using jalreVia.Properties;

  /// <summary>
  /// Read-only view over one search result, apart from MediaState, ConversationState,
  /// MediaTypeComparable and Category. MediaState and ConversationState store through
  /// SetPropertyValue with their ObjectPropertyNames constants.
  /// </summary>
  public class pFSearchRecord : ImplNotifyPropertyChanged, IMediaMetadata
  {
    /// <summary>
    /// Assigned only by the internal constructor; every pass-through getter and URI builder reads
    /// it.
    /// </summary>
    private SearchResultsConversationWrapper mSource;
    private MediaMetaState mState;
    private MediaMetaState mConversationState;

    /// <summary>
    /// Shared by all instances and filled once by the static constructor before any instance can
    /// call AgentActionType.
    /// </summary>
    private static Dictionary<ActionType, string> mActionTypesResource;

    public bool IsInboxItem => false;

    public IRealtimeServer RealtimeServer { get; private set; }

    public object Source
    {
      get { return mSource; }
    }

    public SystemMediaType MediaType
    {
      // Recomputed from the wrapped record on each read. MediaTypeComparable is built from it once
      // in the constructor.
      get { return mSource.MediaServerType.ToSystemMediaType(); }
    }

    public SystemMediaTypeComparable MediaTypeComparable { get; set; }

    public MediaMetaState MediaState
    {
      get { return mState; }
      set { SetPropertyValue(value, ref mState, ObjectPropertyNames.MediaState); }
    }

    public MediaMetaState ConversationState
    {
      get { return mConversationState; }
      set { SetPropertyValue(value, ref mConversationState, ObjectPropertyNames.ConversationState); }
    }

    public string AgentName
    {
      get { return mSource.AgentLastName; }
    }

    public Uri NewDraftURI
    {
      get { return GetNewDraftUri(); }
    }

    public Uri InboxDraftURI
    {
      get { return GetInboxDraftUri(); }
    }

    public Uri ForwardDraftURI
    {
      get { return GetForwardDraftUri(); }
    }

    public Uri PreviewURI
    {
      get { return GetPreviewUri(); }
    }

    public Uri ReplyURI
    {
      get { return null; }
    }

    public Uri ForwardURI
    {
      get { return GetForwardUri(); }
    }

    public Uri WorkTimerPreviewURI
    {
      get { return null; }
    }

    public Uri RetryURI
    {
      get { return GetRetryUri(); }
    }

    public string ConversationId
    {
      get { return mSource.ConversationId; }
    }

    public Guid AgentId
    {
      get { return mSource.AgentId; }
    }

    public string FromName
    {
      get { return mSource.FromName; }
    }

    public string FromAddress
    {
      get { return mSource.FromAddress; }
    }

    public string ToName
    {
      get { return mSource.ToName; }
    }

    public string ToAddress
    {
      get { return mSource.ToAddress; }
    }

    public string QueueDialable
    {
      get { return mSource.QueueDialable; }
    }

    public string QueueReporting
    {
      get { return mSource.QueueReporting; }
    }

    public string QueueName
    {
      get { return mSource.QueueName; }
    }

    public int TransferCount
    {
      get { return 0; }
    }

    public DateTime TimeOfferedToQueue
    {
      get { return DateTime.MinValue; }
    }

    public DateTime DateCreatedUtc
    {
      get { return mSource.DateCreatedUtc; }
    }

    public DateTime TimeOfferedToSystem
    {
      // Unlike DateCreatedUtc and TimeOfLastAgentResponse, which are returned as stored, this
      // value is converted by the realtime server into client time on every read.
      get { return RealtimeServer.ConvertToClientTime(mSource.TimeOfferedToSystem); }
    }

    public DateTime TimeOfferedToAgent
    {
      get { return DateTime.MinValue; }
    }

    public DateTime TimeOfLastAgentResponse
    {
      get { return mSource.AgentActionDate; }
    }

    public DateTime TimeOfLastCustomerResponse
    {
      get { return DateTime.MinValue; }
    }

    public TimeSpan DurationInQueue
    {
      get { return TimeSpan.Zero; }
    }

    public TimeSpan DurationInSystem
    {
      get { return TimeSpan.Zero; }
    }

    public TimeSpan DurationWithAgent
    {
      get { return TimeSpan.Zero; }
    }

    public TimeSpan DurationSinceLastCustomerResponse
    {
      get { return TimeSpan.Zero; }
    }

    public TimeSpan DurationSinceLastAgentResponse
    {
      get { return TimeSpan.Zero; }
    }

    public TimeSpan ServiceLevelCountDown
    {
      get { return TimeSpan.Zero; }
    }

    public string CollectedInfo
    {
      get { return ""; }
    }

    public string Subject
    {
      get { return mSource.Subject; }
    }

    public int PositionInQueue
    {
      get { return 0; }
    }

    public int Priority
    {
      get { return 0; }
    }

    public string CaseId
    {
      get { return mSource.CaseId; }
    }

    public string TicketId
    {
      get { return mSource.TicketId; }
    }

    public bool Native
    {
      get { return false; }
    }

    public string Category
    {
      get { return mSource.Category; }
      // Writes through to the wrapped record. It notifies CategoryString as well as Category,
      // because CategoryString is derived from the same value and would otherwise show stale text.
      set
      {
        mSource.Category = value;
        OnPropertyChanged("Category");
        OnPropertyChanged("CategoryString");
      }
    }

    public string CategoryString
    {
      // Localized again on every read, so it follows the current UI culture at the time of the
      // call.
      get { return GetCategoryLocalization(mSource.Category); }
    }

    public string LastAgentActionType
    {
      // Maps the stored action to display text; unknown actions show the text for None.
      get { return AgentActionType(mSource.AgentAction); }
    }

    public string AgentReportingID
    {
      get { return mSource.AgentReportingID; }
    }

    public string FailedRouteReason
    {
      get { return mSource.FailedRouteReason; }
    }

    public string OriginalMessageIdReplyingTo
    {
      get { return mSource.OriginalMessageIdReplyingTo; }
    }

    public string OriginalMessageIdForwardingFrom
    {
      get { return mSource.OriginalMessageIdForwardingFrom; }
    }

    public NodeTypes MediaServerType
    {
      get { return mSource.MediaServerType; }
    }
    private pFSearchRecord()
    {
    }

    /// <summary>
    /// Runs once, before the first use of the type, so the action-type table exists before any
    /// instance reads LastAgentActionType.
    /// </summary>
    static pFSearchRecord()
    {
      LoadActionTypeResource();
    }

    /// <summary> 
    /// Creates a new instance of <see cref="pFSearchRecord" />.
    /// </summary>
    /// <param name="serverData">Record from the search server.</param>
    /// <param name="realtimeServer">The server communicating with the realtime services.</param>
    /// <exception cref="InvalidServerDataException">Thrown when <para>serverData</para> is not a <see cref="jaltaRen.Storage.Common.Models.SearchResultsItem"/>.</exception>
    internal pFSearchRecord(object serverData, IRealtimeServer realtimeServer)
    {
      // The realtime server is checked first, so when both arguments are null the exception names
      // realtimeServer.
      if (realtimeServer == null)
      {
        throw new ArgumentNullException("realtimeServer", "Must provide valid realtime server to search record");
      }

      if (serverData == null)
      {
        throw new ArgumentNullException(nameof(serverData));
      }
      else if (!(serverData is SearchResultsItem))
      {
        // A non-null argument of any type other than SearchResultsItem is rejected here, so the
        // cast below cannot yield null.
        throw new InvalidServerDataException(serverData);
      }

      RealtimeServer = realtimeServer;

      mSource = new SearchResultsConversationWrapper(serverData as SearchResultsItem);
      // Must follow the assignment of mSource, because MediaType reads the wrapped record's
      // MediaServerType.
      MediaTypeComparable = new SystemMediaTypeComparable(MediaType);
    }
    
    /// <summary>
    /// Creates the New Draft URI to open either with the Client
    /// or Default Browser.
    /// </summary>
    /// <returns>URI for New Draft</returns>
    private Uri GetNewDraftUri()
    {
      try
      {
        // Only the preview request passes a date argument; this one and the other command URIs
        // pass an empty string.
        return RealtimeServer.GetUri(mSource.MediaServerType, CommandType.LoadDraftEditor, ConversationId, "");
      }
      catch (Exception)
      {
        // The exception is swallowed and logged at Info level, so callers see only a null URI and
        // must handle it.
        Logger.Log(this, Level.Info, string.Format("Unable to obtain New Draft URI for Search Object! {0}", ConversationId));
      }
      return null;
    }

    /// <summary>
    /// Creates the Forward Draft URI to open either with the Client
    /// or Default Browser.
    /// </summary>
    /// <returns>URI for Forward Draft</returns>
    private Uri GetForwardDraftUri()
    {
      try
      {
        return RealtimeServer.GetUri(mSource.MediaServerType, CommandType.LoadForwardDraftEditor, ConversationId, "");
      }
      catch (Exception)
      {
        Logger.Log(this, Level.Info, string.Format("Unable to obtain Forward Draft URI for Search Object! {0}", ConversationId));
      }
      return null;
    }

    /// <summary>
    /// Creates the Preview URI to open either with the Client
    /// or Default Browser.
    /// </summary>
    /// <returns>URI to for preview</returns>
    private Uri GetPreviewUri()
    {
      try
      {
        // The creation date is formatted as a two-digit month followed by a four-digit year with
        // no separator, and passed alongside the conversation id.
        return RealtimeServer.GetUri(mSource.MediaServerType, CommandType.LoadPreview, ConversationId, DateCreatedUtc.ToString("MMyyyy"));
      }
      catch (Exception)
      {
        Logger.Log(this, Level.Info, string.Format("Unable to obtain Preview URI for Search Object! {0}", ConversationId));
      }
      return null;
    }

    /// <summary>
    /// Creates the Inbox Draft URI to open either with the Client
    /// or Default Browser.
    /// </summary>
    /// <returns>URI for Inbox Draft</returns>
    private Uri GetInboxDraftUri()
    {
      try
      {
        return RealtimeServer.GetUri(mSource.MediaServerType, CommandType.LoadInboxDraftEditor, ConversationId, "");
      }
      catch (Exception)
      {
        Logger.Log(this, Level.Info, string.Format("Unable to obtain reply URI for Search Object! {0}", ConversationId));
      }
      return null;
    }

    /// <summary>
    /// Creates the Forward Email URI to open either with the Client
    /// or Default Browser.
    /// </summary>
    /// <returns>URI to Forward Email</returns>
    private Uri GetForwardUri()
    {
      try
      {
        return RealtimeServer.GetUri(mSource.MediaServerType, CommandType.Forward, ConversationId, "");
      }
      catch (Exception)
      {
        Logger.Log(this, Level.Info, string.Format("Unable to obtain Forward URI for Search Object! {0}", ConversationId));
      }
      return null;
    }

    /// <summary>
    /// Builds the URI for the RetryEmail command. Like the other builders, it returns null and logs
    /// when the realtime server throws.
    /// </summary>
    private Uri GetRetryUri()
    {
      try
      {
        return RealtimeServer.GetUri(mSource.MediaServerType, CommandType.RetryEmail, ConversationId, "");
      }
      catch (Exception)
      {
        Logger.Log(this, Level.Info, string.Format("Unable to obtain Retry URI for Search Object! {0}", ConversationId));
      }
      return null;
    }

    /// <summary>
    /// Loads the resources into the Action Type dictionary.
    /// </summary>
    private static void LoadActionTypeResource()
    {
      // Dictionary.Add rejects a repeated key. Listing an action type twice would make the static
      // constructor throw, and the type would then be unusable.
      mActionTypesResource = new Dictionary<ActionType, string>();
      mActionTypesResource.Add(ActionType.Received, Resources.Recieve);
      mActionTypesResource.Add(ActionType.Reply, Resources.Reply);
      mActionTypesResource.Add(ActionType.ReplyAll, Resources.ReplyAll);
      mActionTypesResource.Add(ActionType.Transfer, Resources.Transfer);
      mActionTypesResource.Add(ActionType.Forward, Resources.Forward);
      mActionTypesResource.Add(ActionType.ForwardTransfer, Resources.ForwardTransfer);
      mActionTypesResource.Add(ActionType.NoReply, Resources.NoReply);
      mActionTypesResource.Add(ActionType.Junk, Resources.Junk);
      mActionTypesResource.Add(ActionType.Draft, Resources.Draft);
      mActionTypesResource.Add(ActionType.Sent, Resources.Sent);
      mActionTypesResource.Add(ActionType.Hold, Resources.Hold);
      mActionTypesResource.Add(ActionType.Decline, Resources.Decline);
      mActionTypesResource.Add(ActionType.RemoveHold, Resources.RemoveHold);
      mActionTypesResource.Add(ActionType.Reroute, Resources.Reroute);
      mActionTypesResource.Add(ActionType.NewDraft, Resources.NewDraft);
      // This entry is the fallback in AgentActionType. Without it, looking up any unmapped action
      // type would throw KeyNotFoundException.
      mActionTypesResource.Add(ActionType.None, Resources.None);
      mActionTypesResource.Add(ActionType.Accept, Resources.Accept);
      mActionTypesResource.Add(ActionType.EndSession, Resources.EndSession);
      mActionTypesResource.Add(ActionType.Retry, Resources.Retry);
      mActionTypesResource.Add(ActionType.RetrySent, Resources.RetrySent);
    }

    /// <summary>
    /// Returns the agent action type that correlates with the action type.
    /// </summary>
    /// <param name="actionType">Action type intercepted from data.</param>
    /// <returns>Resource Entry</returns>
    private string AgentActionType(ActionType actionType)
    {
      // Checks before indexing, so action types missing from the table get the None text instead
      // of an exception.
      if (mActionTypesResource.ContainsKey(actionType))
      {
        return mActionTypesResource[actionType];
      }
      return mActionTypesResource[ActionType.None];
    }

    /// <summary>
    /// Gets the localized resource entry based on the string from data.
    /// </summary>
    /// <param name="Category">Category intercepted from Data.</param>
    public static string GetCategoryLocalization(string Category)
    {
      // Loads the resource set for the current UI culture, creating it if needed and trying parent
      // cultures. It returns the value of the first entry whose key equals Category exactly,
      // case-sensitive. Any resource key can match, not only category names: a category of "Reply"
      // returns the Reply action text. Resource keys are non-null strings, so a null Category
      // never matches.
      foreach (System.Collections.DictionaryEntry entry in Resources.ResourceManager.GetResourceSet(CultureInfo.CurrentUICulture, true, true).Cast<System.Collections.DictionaryEntry>().Where(entry => entry.Key as string == Category))
      {
        return entry.Value.ToString();
      }
      // Reached when no resource key equals the category, including for null or empty input.
      return Resources.MissingResourceEntry;
    }
  }
}
