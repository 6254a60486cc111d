using System.ComponentModel.DataAnnotations;

namespace Elderix.Routing.Common.Routing
{
    /// <summary>
    /// Class UpdateRequestModel.
    /// </summary>
    public class UpdateRequestModel
    {
        /// <summary>
        /// Gets or sets the MediaType.
        /// </summary>
        /// <value>The MediaType.</value>
        [Required]
        public string MediaType { get; set; }

        /// <summary>
        /// Gets or sets the response.
        /// </summary>
        /// <value>The response.</value>
        public string Response { get; set; }

        /// <summary>
        /// Gets or sets the HtmlTranscript that will be put on the media.
        /// </summary>
        /// <value>The HtmlTranscript.</value>
        public string HtmlTranscript { get; set; }

        /// <summary>
        /// Gets or sets the TextTranscript that will be put on the media.
        /// </summary>
        /// <value>The TextTranscript.</value>
        public string TextTranscript { get; set; }

        /// <summary>
        /// Gets or sets the Reason why the media is suspended or rejected.
        /// </summary>
        /// <value>The Reason.</value>
        public string Reason { get; set; }

        /// <summary>
        /// Gets or sets the the customer message that will be added to the current list of messages stored on the media, if this media 
        /// type does not support multiple customer messages.
        /// </summary>
        /// <value>The CustomerMessage.</value>
        public string NewCustomerMessage { get; set; }
    }
}
