using Ignite.Extensibility.Models;
using Ignite.Extensibility.UI;
using Ignite.Extensibility.Utilities;
using MultimediaExtension.ViewModels;
using jaltaRen.Application.Data.RealTime.Statistics;
using jaltaRen.Common;
using jaltaRen.Configuration.BusinessObjects.SIP;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Lookup;
using jalreVia;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Windows.Media;
using static Ignite.Extensibility.UI.UniversalResources;

namespace MultimediaExtension.Models
{
    /// <summary>
    /// Notice content for an incoming conversation or help request, holding up to five message
    /// lines, the call-variable details and the Accept/Decline actions.
    /// </summary>
    public class InboxNotificationDetails : INotificationDetails, IContentLabelModel
    {
        public string MessageLine1 { get; private set; }
        public string MessageLine2 { get; private set; }
        public string MessageLine3 { get; private set; }
        public string MessageLine4 { get; private set; }
        public string MessageLine5 { get; private set; }
        public List<KeyValuePair<string, MatchedPair<string>>> Details { get; private set; }
        public List<INotificationAction> Actions { get; private set; }
        public string Title { get; set; }
        public SystemMediaType MediaType { get; private set; }
        public Geometry Glyph { get; set; }

        public InboxNotificationDetails(MediaViewModel sourceInfo)
        {
            // The cast assumes the model's source is always a Conversation; any other source
            // throws InvalidCastException here.
            IDictionary<string, MatchedPair<string>> supplementalDetails = ((Conversation)sourceInfo.Model.Source).SupplementalDetails;
            Details = SupplementalDetailsFilter.GetCallVariables(supplementalDetails, sourceInfo.Model.MediaServerType);

            var requestHelpSupervisorDetail = supplementalDetails.FirstOrDefault(det => det.Value.First.ToLower().Equals("supervisorid"));

            // Retrieve OutboundCall type from details, so we can determine whether this call was initiated from the agent app.
            var outboundCallNumberDetail = supplementalDetails.FirstOrDefault(det => det.Value.First.ToLower().Equals("outboundcalltype"));

            // A help request needs both an outbound call type and a supervisor ID. When only one
            // is present, the item is treated as a regular conversation.
            if (!outboundCallNumberDetail.Equals(default(KeyValuePair<string, MatchedPair<string>>)) && !requestHelpSupervisorDetail.Equals(default(KeyValuePair<string, MatchedPair<string>>)))
            {
                // detail has supervisor ID key and this agent is the supervisor, it's a request help call.
                Logger.Log(this, Level.High, "Supervisor ID {0} received in supplemental details for item {1}", requestHelpSupervisorDetail.Value.Second, sourceInfo.Model.ConversationId);
                // When this agent is not the named supervisor, Title and the first two lines stay
                // unset, though lines 3 to 5 are still filled below.
                if (requestHelpSupervisorDetail.Value.Second.Equals(Extension.Instance.EmployeeAssistant.Employee.ID.ToString()))
                {
                    // title is assigned when RequestHelpFrom attribute is valid for this employees supervisor (which we know already from the request help supervisor detail we see)
                    var requestHelpFromName = supplementalDetails.FirstOrDefault(det => det.Value.First.ToLower().Equals("requesthelpfromname"));

                    // Add info to NotificationDetails
                    MessageLine1 = string.Empty;
                    // A missing requester name leaves the first line empty rather than null.
                    if (requestHelpFromName.Value != null)
                    {
                        MessageLine1 = requestHelpFromName.Value.Second;
                    }

                    MessageLine2 = !string.IsNullOrEmpty(sourceInfo.Model.FromAddress) ? sourceInfo.Model.FromAddress.Trim().Replace("\r\n", "") : "";

                    // Retrieve OutboundCall type from the supplemental details
                    SilentMonitorLevel outboundCallType;

                    // if call type is valid (not null) and is not normal, then it's a silent monitor or coach request help call, so change the title
                    if (Enum.IsDefined(typeof(SilentMonitorLevel), outboundCallNumberDetail.Value.Second) &&
                        Enum.TryParse(outboundCallNumberDetail.Value.Second, out outboundCallType) &&
                        !outboundCallType.Equals(SilentMonitorLevel.Normal))
                    {
                        Title = Properties.Resources.RequestHelpReceived;
                    }

                    // The call-type detail is internal and is dropped from what the supervisor
                    // sees.
                    Details.Remove(outboundCallNumberDetail);

                    // Get the related caller details
                    var callerName = Details.FirstOrDefault(det => det.Value.First.ToLower().Equals("callername"));
                    // The details are KeyValuePair structs whose value is a shared object, so
                    // editing First alters the entry in place. The remove-and-add moves it to the
                    // end of the list.
                    if (!callerName.Equals(default(KeyValuePair<string, MatchedPair<string>>)))
                    {
                        // update the agent info to be customer info since this is in the perspective of supervisor/agent being monitored
                        Details.Remove(callerName);
                        callerName.Value.First = Properties.Resources.Customer;
                        Details.Add(callerName);
                    }
                }
            }
            else
            {
                // regular call notification (not request help).
                Title = Properties.Resources.ConversationReceived;

                // The caller name line is shown only when it adds something the CallerName
                // variable doesn't already show.
                if (!supplementalDetails.ContainsKey("CallerName") || supplementalDetails["CallerName"].Second != sourceInfo.Model.FromName)
                {
                    MessageLine1 = !string.IsNullOrEmpty(sourceInfo.Model.FromName) ? sourceInfo.Model.FromName.Trim().Replace("\r\n", "") : "";
                }

                // The ANI, FromAddress and model address are compared so the same number is not
                // printed twice. When ANI equals FromAddress, the second line stays unset.
                if (!supplementalDetails.ContainsKey("ANI") || supplementalDetails.ContainsKey("FromAddress") || supplementalDetails["ANI"].Second != sourceInfo.Model.FromAddress)
                {
                    if (supplementalDetails.ContainsKey("ANI") && supplementalDetails.ContainsKey("FromAddress") && (supplementalDetails["ANI"].Second == supplementalDetails["FromAddress"].Second))
                    {
                        /* Do Nothing */
                    }
                    else if (supplementalDetails.ContainsKey("FromAddress"))
                    {
                        MessageLine2 = !string.IsNullOrEmpty(supplementalDetails["FromAddress"].Second) ? supplementalDetails["FromAddress"].Second.Trim().Replace("\r\n", "") : "";
                    }
                    else
                    {
                        MessageLine2 = !string.IsNullOrEmpty(sourceInfo.Model.FromAddress) ? sourceInfo.Model.FromAddress.Trim().Replace("\r\n", "") : "";
                    }
                }
            }
            // The subject may carry HTML entities and is decoded for display.
            MessageLine3 = !string.IsNullOrEmpty(sourceInfo.Model.Subject) ? HttpUtility.HtmlDecode(sourceInfo.Model.Subject.Trim().Replace("\r\n", "")) : "";
            MessageLine4 = !string.IsNullOrEmpty(sourceInfo.Model.QueueName) ? sourceInfo.Model.QueueName.Trim().Replace("\r\n", "") : "";
            if (supplementalDetails.ContainsKey("CallbackType"))
            {
                var callbackName = UniversalResources.CallbackTypeName(supplementalDetails["CallbackType"].Second);
                // This writes the readable callback name back into the conversation's own
                // supplemental details, not just into this notice.
                supplementalDetails["CallbackType"].Second = callbackName;
            }

            // Media type 0 is the UCS case, the only one that shows the destination address.
            if (sourceInfo.Model.MediaType == 0)
            {
                // UCS
                MessageLine5 = !string.IsNullOrEmpty(sourceInfo.Model.ToAddress) ? sourceInfo.Model.ToAddress.Trim().Replace("\r\n", "") : "";
            }

            MediaType = sourceInfo.Model.MediaType;
            Glyph = Geometry.Parse(UniversalResources.MediaGlyphData(sourceInfo.Model.MediaType));

            Actions = new List<INotificationAction>();
            // Accept is left out only for Skype for Business, where its client takes the call.
            if (!IsSkypeForBusinessMediaServer(sourceInfo))
            {
                Actions.Add(new ImplNotificationAction(sourceInfo, Properties.Resources.Accept, AcceptInboxNotify));
            }
            // Decline is offered for every non-UCS media type and for any Microsoft SIP server, so
            // a UCS item on another server gets no actions.
            if (sourceInfo.Model.MediaType != 0 || sourceInfo.Model.MediaServerType == NodeTypes.SipMicrosoft)
            {
                Actions.Add(new ImplNotificationAction(sourceInfo, Properties.Resources.Decline, DeclineInboxNotify));
            }
        }

        /// <summary>
        /// Skype for Business is special if all of following true: a) it's combined UC (Skype), and b) it's Skype for Business environment (versus Skype Cloud Connector).
        /// When these criteria are met, Accept action is NOT applicable in Inbox: The combined UC client (Lync App) handles the call, so
        /// we leave Decline action only. For Skype Cloud Connector, both (Accept and Decline) actions applicable.
        /// </summary>
        /// <param name="mediaViewModel"></param>
        /// <returns></returns>
        private static bool IsSkypeForBusinessMediaServer(MediaViewModel mediaViewModel)
        {
            // determine if this is combined-UC (Skype) media, and is Skype for Business environment (not Skype Cloud Connector) -- meaning environment has Skype UI
            try
            {
                if (mediaViewModel.MediaServer.MediaServerType == NodeTypes.SipMicrosoft)
                {
                    // UC Skype comm server type is NodeTypes.SipMicrosoft, so only check for matching attribute in context of that node type
                    if (mediaViewModel.MediaServer is SIPMediaServer sipMedia)
                    {
                        // SkypeForBusiness, for Skype. SkypeCloudConnector for Skype Cloud Connector.
                        return sipMedia.ServerType == PbxType.SkypeForBusiness;
                    }
                }
            }
            catch { }

            return false;
        }

        private void AcceptInboxNotify(INotificationAction obj)
        {
            // Both buttons are disabled first so a second click cannot accept and decline the same
            // item.
            Actions.ForEach(a => a.IsEnabled = false);
            var MultimediaVM = Extension.Instance.Feature.DashboardViewModels.FirstOrDefault(vm => vm is MultimediaViewModel) as MultimediaViewModel;
            if (MultimediaVM == null)
            {
                return;
            }

            var mediaVM = obj.Source as MediaViewModel;
            if (mediaVM == null)
            {
                return;
            }
            // The id is recorded before selecting the item, and the reply then runs off the UI
            // thread.
            MultimediaVM.SelectInbox(false).LastAcceptedConversationId = mediaVM.Model.ConversationId;
            MultimediaVM.SelectInboxItem(mediaVM.Model.ConversationId);
            Extension.ExecuteOnThreadPool =
                () =>
                {
                    // Campaign emails and SMS are answered with reply-all; every other type gets a
                    // plain reply.
                    if (mediaVM.Model.MediaType == SystemMediaType.EmailCampaign
                        || mediaVM.Model.MediaType == SystemMediaType.SMSCampaign)
                    {
                        MultimediaVM.ReplyAllMedia(mediaVM, true);
                    }
                    else
                    {
                        MultimediaVM.ReplyMedia(mediaVM);
                    }
                };
        }

        private void DeclineInboxNotify(INotificationAction obj)
        {
            Actions.ForEach(a => a.IsEnabled = false);
            var MultimediaVM = Extension.Instance.Feature.DashboardViewModels.FirstOrDefault(vm => vm is MultimediaViewModel) as MultimediaViewModel;
            if (MultimediaVM == null)
            {
                return;
            }

            var mediaVM = obj.Source as MediaViewModel;
            if (mediaVM == null)
            {
                return;
            }
            // The id is recorded before the decline so the inbox knows this pop-up was declined.
            MultimediaVM.SelectInbox(false).DeclinedInboxScreenPopId = mediaVM.Model.ConversationId;
            MultimediaVM.DeclineMedia(mediaVM);
        }
    }
}
