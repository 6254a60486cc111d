using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using jaltaRen;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using Lookup = jaltaRen.Lookup;

namespace Elderix.Routing.Common.Routing
{
    public static class RingingRequestExtensions
    {
        public static jaltaRen.Storage.Common.Models.MediaType GetMediaType(this RingingRequestModel ringingRequest)
        {
            // Throws a NullReferenceException if MediaType is null; [Required] is checked only by
            // whatever validates the model, not here.
            if (ringingRequest.MediaType.Equals("email", StringComparison.InvariantCultureIgnoreCase))
            {
                return jaltaRen.Storage.Common.Models.MediaType.Email;
            }

            if (ringingRequest.MediaType.Equals("chat", StringComparison.InvariantCultureIgnoreCase))
            {
                return jaltaRen.Storage.Common.Models.MediaType.Chat;
            }

            if (ringingRequest.MediaType.Equals("sms", StringComparison.InvariantCultureIgnoreCase))
            {
                return jaltaRen.Storage.Common.Models.MediaType.SMS;
            }

            if (ringingRequest.MediaType.Equals("openmedia", StringComparison.InvariantCultureIgnoreCase))
            {
                return jaltaRen.Storage.Common.Models.MediaType.OpenMedia;
            }

            // Any unrecognised string, such as "voice", maps to Unknown rather than failing.
            return jaltaRen.Storage.Common.Models.MediaType.Unknown;
        }

        /// <summary>
        /// Each check calls GetMediaType again, so an email request does one string compare and an
        /// open-media request does up to ten.
        /// </summary>
        public static Lookup.NodeTypes GetNodeType(this RingingRequestModel ringingRequest)
        {
            if (ringingRequest.GetMediaType() == jaltaRen.Storage.Common.Models.MediaType.Email)
            {
                return Lookup.NodeTypes.EmailInQueueOusWorkflow;
            }

            if (ringingRequest.GetMediaType() == jaltaRen.Storage.Common.Models.MediaType.Chat)
            {
                return Lookup.NodeTypes.ChatWorkflow;
            }

            if (ringingRequest.GetMediaType() == jaltaRen.Storage.Common.Models.MediaType.SMS)
            {
                return Lookup.NodeTypes.SMSWorkflow;
            }

            if (ringingRequest.GetMediaType() == jaltaRen.Storage.Common.Models.MediaType.OpenMedia)
            {
                return Lookup.NodeTypes.OpenMediaWorkflow;
            }

            // A Unknown media type always produces Unknown here.
            return Lookup.NodeTypes.Unknown;
        }

        /// <summary>
        /// Compares the exact runtime type, so a subclass of one of these servers gives Unknown; a
        /// null MediaServer throws.
        /// </summary>
        public static PlatformType GetPlatformType(this RingingRequestModel ringingRequest)
        {
            var type = ringingRequest.MediaServer.GetType();

            if (type == typeof(EmailMediaServer))
            {
                return PlatformType.Email;
            }

            if (type == typeof(ChatMediaServer))
            {
                return PlatformType.Chat;
            }

            if (type == typeof(SmsMediaServer))
            {
                return PlatformType.SMS;
            }

            if (type == typeof(OpenMediaMediaServer))
            {
                return PlatformType.OpenMedia;
            }

            return PlatformType.Unknown;
        }

        /// <summary>
        /// Returns "Unknown" when there is no workflow or when the type is neither inbound nor
        /// in-queue; the inbound check wins if both would match.
        /// </summary>
        public static string GetWorkflowTypeString(this RingingRequestModel ringingRequest)
        {
            var retVal = "Unknown";

            if (ringingRequest.WorkflowToRun == null) return retVal;

            if (WorkflowTypeHelper.IsWorkflowInbound(ringingRequest.WorkflowToRun.Type))
            {
                retVal = "Inbound";
            }
            else if (WorkflowTypeHelper.IsInqueueType(ringingRequest.WorkflowToRun.Type))
            {
                retVal = "Inqueue";
            }

            return retVal;
        }
    }

    /// <summary>
    /// Request to route one email, chat, SMS or open-media item; MediaType and ConversationId are
    /// marked [Required].
    /// </summary>
    public class RingingRequestModel
    {
        /// <summary>
        /// Gets or sets the MediaType.
        /// </summary>
        /// <value>The MediaType.</value>
        [Required]
        public string MediaType { get; set; }

        /// <summary>
        /// Gets or sets the To field of the media.
        /// </summary>
        /// <value>The to field of the media.</value>
        public String To { get; set; }

        /// <summary>
        /// Gets or sets the From field of the media.
        /// </summary>
        /// <value>The from field of the media.</value>
        public String From { get; set; }

        /// <summary>
        /// Gets or sets the Subject field of the media.
        /// </summary>
        /// <value>The subject field of the media.</value>
        public string Subject { get; set; }

        [Required]
        public string ConversationId { get; set; }

        /// <summary>
        /// Gets or sets the service's id for locating this media.
        /// </summary>
        /// <value>The service's id for locating this media.</value>
        public string CaseId { get; set; }

        /// <summary>
        /// Gets or sets the Guid id of the media server associated with this media piece.
        /// </summary>
        /// <value>The GUID id of the media server associated with this media piece.</value>
        public Guid? MediaServerId { get; set; }

        /// <summary>
        /// Gets or sets the site id that is to be used for the ringing-request
        /// </summary>
        public Guid? SiteId { get; set; }

        /// <summary>
        /// Gets or sets the Guid id of a o*sq handler queue if media will ring directly to agent
        /// </summary>
        /// <value>GUID id of a Media Server ORS-Queue handler</value>
        public Guid? QueueId { get; set; }

        public bool ForQueueRoute { get; set; }

        public IEnumerable<KeyValuePair<string, string>> VariableData { get; set; }

        public IWorkflowEntity WorkflowToRun { get; set; }

        public MediaServerBase MediaServer { get; set; }

        public bool IsContinuingCase { get; set; }

        public DateTime CreationDate { get; set; }

        public bool? PeekFirst { get; set; }

        public bool? IndexOnly { get; set; }

        public IList<String> CustomerMessages { get; set; }
    }
}
