using System.Linq;
using System.Web;

namespace jaltaRen.Ccmwa
{
	/// <summary>
	/// Class SmsHtmlScrubber extends from HtmlScrubber for SMS
	/// </summary>
	/// <seealso cref="jaltaRen.Ccmwa.HTMLScrubber" />
	/// <seealso cref="jaltaRen.Ccmwa.ISmsHtmlScrubber" />
	/// <seealso cref="jaltaRen.Ccmwa.IHtmlScrubber" />
	public class SmsHtmlScrubber : HTMLScrubber, ISmsHtmlScrubber
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="SmsHtmlScrubber"/> class.
		/// </summary>
		/// <param name="blackListNodes">The black list nodes.</param>
		/// <param name="removeOnEventHandlers">If true [remove on event handlers].</param>
		/// <param name="removeStyleExpression">If true [remove style expression].</param>
		/// <param name="removeScriptExpression">If true [remove script expression].</param>
		/// <param name="removeUnsupportedSrcAndHrefModifiers">If true [remove unsupported source and href modifiers].</param>
		/// <param name="scrubbedNotificationMessage">The scrubbed notification message.</param>
		public SmsHtmlScrubber(string blackListNodes, bool removeOnEventHandlers, bool removeStyleExpression, bool removeScriptExpression, bool removeUnsupportedSrcAndHrefModifiers, string scrubbedNotificationMessage) :
			base(blackListNodes, removeOnEventHandlers, removeStyleExpression, removeScriptExpression, removeUnsupportedSrcAndHrefModifiers, scrubbedNotificationMessage)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="SmsHtmlScrubber"/> class.
		/// </summary>
		/// <param name="whiteListNodes">The white list nodes.</param>
		/// <param name="whiteListAttributes">The white list attributes.</param>
		/// <param name="removeStyleExpression">If  [remove style expression].</param>
		/// <param name="removeScriptExpression">If true [remove script expression].</param>
		/// <param name="removeUnsupportedSrcAndHrefModifiers">If true [remove unsupported source and href modifiers].</param>
		/// <param name="scrubbedNotificationMessage">The scrubbed notification message.</param>
		public SmsHtmlScrubber(string whiteListNodes, string whiteListAttributes, bool removeStyleExpression, bool removeScriptExpression, bool removeUnsupportedSrcAndHrefModifiers, string scrubbedNotificationMessage) :
			base(whiteListNodes, whiteListAttributes, removeStyleExpression, removeScriptExpression, removeUnsupportedSrcAndHrefModifiers, scrubbedNotificationMessage)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="SmsHtmlScrubber"/> class.
		/// </summary>
		/// <param name="blackListNodes">The black list nodes.</param>
		/// <param name="whiteListNodes">The white list nodes.</param>
		/// <param name="whiteListAttributes">The white list attributes.</param>
		/// <param name="removeOnEventHandlers">If true [remove on event handlers].</param>
		/// <param name="removeStyleExpression">If  [remove style expression].</param>
		/// <param name="removeScriptExpression">If true [remove script expression].</param>
		/// <param name="removeUnsupportedSrcAndHrefModifiers">If true [remove unsupported source and href modifiers].</param>
		/// <param name="scrubbedNotificationMessage">The scrubbed notification message.</param>
		public SmsHtmlScrubber(string blackListNodes, string whiteListNodes, string whiteListAttributes, bool removeOnEventHandlers, bool removeStyleExpression, bool removeScriptExpression, bool removeUnsupportedSrcAndHrefModifiers, string scrubbedNotificationMessage) :
			base(blackListNodes, whiteListNodes, whiteListAttributes, removeOnEventHandlers, removeStyleExpression, removeScriptExpression, removeUnsupportedSrcAndHrefModifiers, scrubbedNotificationMessage)
		{
		}
	}
}
