/*
 * Flattens one storage search result into conversation properties. The constructor copies fields
 * from the SearchResultsItem and maps its media type to a NodeTypes value. It then enriches the
 * result with a queue lookup by the last queue ID and, for mail only, a split of the sender into
 * address and name. Failed-route reasons become localized resource text keyed by the enum name.
 */
using System;
using System.Collections.Generic;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Lookup;
using jaltaRen.Storage.Common.Models;
using System.Linq;
using System.Web;
using Ignite.Extensibility.Enterprise;
using Ignite.Extensibility.Utilities;
using jalreVia.Properties;

namespace jalreVia
{
    using Resources = jalreVia.Properties.Resources;
  /// <summary>
  /// This class will wrap a SearchResultsItem object that was returned from performing a search against the Storage Server.
  /// This object will be used to mimic||wrap of the services.ConversationDetails object in order to return the necessary
  /// properties that are needed when responding to BOA Conversation requests.
  /// </summary>
  public class SearchResultsConversationWrapper
  {
    #region Construction

    public SearchResultsConversationWrapper(SearchResultsItem source)
    {
      MediaServerType = ToNodeType(source.Media);
      ConversationId = source.Id;
      DateCreatedUtc = source.DateCreatedUtc;
      TimeOfferedToSystem = source.DateCreatedUtc;
      // The raw From and To values fill both the name and the address properties; only mail
      // senders are split apart later, in AttemptToResolveEmailInformation.
      FromName = source.From;
      FromAddress = source.From;
      ToName = source.To;
      ToAddress = source.To;
      // For example, a stored web form subject of "Order%20status+help" becomes "Order status
      // help"; other media keep the subject as stored.
      Subject = MediaServerType != NodeTypes.WebFormsManager ? source.Subject : HttpUtility.UrlDecode(source.Subject); // Web form subject need to be url decoded.
      AgentId = source.LastAgentId;
      CaseId = source.CaseId;
      TicketId = source.Ticket;
      AgentFirstName = "";
      AgentLastName = source.LastAgentName;
      // NOTE: Because the lower case "category" is a field within the SearchableConversation interface, it is made accessible to be changed from the adapter implementation.
      Category = source.Folder;
      AgentReportingID = source.LastAgentReporting;
      AgentAction = source.LastAgentAction;
      AgentActionDate = source.LastAgentActionDate;
      FailedRouteReason = GetFailedRouteReasonString(source.FailedRouteReason);
      OriginalMessageIdReplyingTo = source.OriginalMessageIdReplyingTo;
      OriginalMessageIdForwardingFrom = source.OriginalMessageIdForwardingFrom;

      // These two steps run last because they read or overwrite properties set above; the email
      // step needs MediaServerType, FromAddress and FromName in place.
      AttemptToResolveQueueInformation(source.LastQueueId);
      AttemptToResolveEmailInformation();
    }

    #endregion

    #region Public members

    /// <summary>
    /// These members return fixed values: MediaServerId is always Guid.Empty and
    /// SupplementalDetails is always null.
    /// </summary>
    public Guid MediaServerId => Guid.Empty;
    public string CollectedInfo { get; private set; }
    public IDictionary<string, string> SupplementalDetails => null;

    public NodeTypes MediaServerType { get; private set; }

    public string QueueName { get; private set; }
    public string QueueDialable { get; private set; }
    public string QueueReporting { get; private set; }

    public string ConversationId { get; private set; }
    public string Subject { get; private set; }

    public string FromAddress { get; private set; }
    public string FromName { get; private set; }
    public string ToAddress { get; private set; }
    public string ToName { get; private set; }
    public string AgentFirstName { get; private set; }
    public string AgentLastName { get; private set; }
    public Guid AgentId { get; private set; }
    public string CaseId { get; private set; }
    public string TicketId { get; private set; }
    public DateTime DateCreatedUtc { get; private set; }
    public DateTime TimeOfferedToSystem { get; private set; }

    // NOTE: Because the lower case "category" is a field within the SearchableConversation interface, it is made accessible to be changed from the adapter implementation.
    public string Category { get; set; }

    public string AgentReportingID { get; private set; }
    public ActionType AgentAction { get; private set; }
    public DateTime AgentActionDate { get; private set; }
    public string FailedRouteReason { get; private set; }
    public string OriginalMessageIdReplyingTo { get; private set; }
    public string OriginalMessageIdForwardingFrom { get; private set; }

    #endregion

    #region private

    /// <summary>
    /// Maps each listed MediaType to its NodeTypes counterpart; any other value gives
    /// NodeTypes.Null, which leaves the subject undecoded and skips the sender split.
    /// </summary>
    private NodeTypes ToNodeType(MediaType mediaType)
    {
      switch(mediaType)
      {
        case MediaType.Mail:
          return NodeTypes.Mail;
        case MediaType.WebForm:
          return NodeTypes.WebFormsManager;
        case MediaType.WebCallback:
          return NodeTypes.WebCallbackManager;
        case MediaType.Chat:
          return NodeTypes.ChatManager;
        case MediaType.SMS:
          return NodeTypes.SmsManager;
        default:
          return NodeTypes.Null;
      }
    }

    /// <summary>
    /// Any exception from the lookup is logged at Info and swallowed, so a failure leaves the three
    /// queue properties null instead of stopping construction.
    /// </summary>
    private void AttemptToResolveQueueInformation(Guid lastQueueId)
    {
      try
      {
        // Takes the first queue whose ID equals lastQueueId; when none matches, queue is null and
        // nothing is assigned.
        var queue = alroLix.Instance.Encapsulate<IEnterpriseAssistant>(null).Queues.Query(collection => collection.FirstOrDefault(q => q.ID == lastQueueId));
        if (queue != null)
        {
          QueueName = queue.Name;
          QueueDialable = queue.Dialable;
          QueueReporting = queue.Reporting;
        }
      }
      catch (Exception e)
      {
        Logger.Log(this, Level.Info, "Error attemping to resolve queue information: {0}", e);
      }
    }

    private void AttemptToResolveEmailInformation()
    {
      if (MediaServerType != NodeTypes.Mail)
      {
        return;
      }

      var fromAddress = FromAddress;
      var fromName = FromName;
      // The extension call returns its results through out parameters, and those results then
      // replace both properties.
      fromAddress.ExtractEmailContactDetails(out fromAddress, out fromName);
      FromAddress = fromAddress;
      FromName = fromName;
    }

    public static string GetFailedRouteReasonString(FailedRouteReason failedRouteReason)
    {
      // Gets the resource set for the current UI culture, creating it if needed and falling back
      // to parent cultures, then keeps entries whose key equals the enum value's name.
      var enumerator = Resources.ResourceManager.GetResourceSet(System.Globalization.CultureInfo.CurrentUICulture, true, true)
        .Cast<System.Collections.DictionaryEntry>()
        .Where(entry => entry.Key as string == failedRouteReason.ToString())
        .GetEnumerator();
      // Returns the first matching entry's value as text, or the MissingResourceEntry resource
      // when no key matches.
      return enumerator.MoveNext() ? enumerator.Current.Value.ToString() : Resources.MissingResourceEntry;
    }

    #endregion
  }
}
