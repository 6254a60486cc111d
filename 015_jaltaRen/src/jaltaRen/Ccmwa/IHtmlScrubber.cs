namespace jaltaRen.Ccmwa;

public interface IHtmlScrubber
{
    /// <summary>
    /// This is blacklist scrubbing, which removes the listed items and keeps everything else.
    /// </summary>
    string RemoveBlacklistedItems(string HTMLToScrub);
    /// <summary>
    /// This is whitelist scrubbing, which keeps only the allowed nodes and attributes.
    /// </summary>
    string RetainWhiteListedItems(string HTMLToScrub);
    bool ContainsElement(string HTML, string element);
    /// <summary>
    /// This is a single string, while the allowed lists are arrays.
    /// </summary>
    string DisAllowedNodes { get; }
    string[] AllowedNodes { get; }
    string[] AllowedAttributes { get; }
    string ScrubbedNotificationMsg { get; }
    /// <summary>
    /// This reports whether the disallowed node setting has been validated.
    /// </summary>
    bool DisAllowedNodesValidated { get; }
    /// <summary>
    /// These flags switch on each scrubbing step separately.
    /// </summary>
    bool ProcessDisAllowedNodes { get; }
    bool RemoveOnEventHandlers { get; }
    bool RemoveStyleExpression { get; }
    bool RemoveUnsupportedSrcAndHrefModifiers { get; }
    /// <summary>
    /// When this is set, ScrubbedNotificationMsg is shown after content has been scrubbed.
    /// </summary>
    bool ShowScrubbedNotification { get; }
    bool ProcessAllowedNodes { get; }
    bool ProcessAllowedAttributes { get; }
}

/// <summary>
/// This is an XML special character processor, all readers must implement this interface
/// to be recognized as a stream processor
/// </summary>
public interface IXmlLightReader
{
    /// <summary>
    /// Called when a document starts, this is where you should clear any reader status flags or values and 
    /// initialize member variables in a known state.  
    /// </summary>
    void StartDocument();
    /// <summary>
    /// This method is called when we discover the begining of a tag block that contains a
    /// tag (may contain younger siblings) and attribute values that surround it or no value at all.
    /// </summary>
    /// <param name="tag">this is the current tag name and its corresponding collection of attribute value pairs it contains</param>
    void StartTag(XmlTagInfo tag);
    /// <summary>
    /// This method is called when we discover the closing of a tag block that contains a
    /// tag (may contain younger siblings) and attribute values that surround it or no value at all.
    /// </summary>
    /// <param name="tag">this is the current tag name and its corresponding collection of attribute value pairs it contains</param>
    void EndTag(XmlTagInfo tag);
    /// <summary>
    /// This method is called when we discover a block of text.
    /// </summary>
    /// <param name="content">this is the current content block that is in between special characters like tags </param>
    void AddText(string content);
    /// <summary>
    /// This method is called when we discover Comments;  any tag start followed "!--" immediately following (no spaces allowed).
    /// <https://www.w3schools.com/tags/tag_comment.asp>
    /// </summary>
    /// <param name="comment">this is the current comment content.</param>
    void AddComment(string comment);
    /// <summary>
    /// This method is called when we discover CDATA sections;  any tag start followed by "![CDATA[" immediately following 
    /// .<https://www.w3schools.com/xml/xml_cdata.asp>
    /// </summary>
    /// <param name="cdata">this is the cdata content between ![CDATA[ and ]]></param>
    void AddCData(string cdata);
    /// <summary>
    /// This method is called when we discover control content.
    /// </summary>
    /// <param name="cdata">this is the control content</param>
    void AddControl(string cdata);
    /// <summary>
    ///  This method is called when we discover instructions, any tag start that is immediately followed by "!" (no spaces allowed) but is followed by something besides cdata or comment.
    /// </summary>
    /// <param name="instruction">the instruction content</param>
    void AddInstruction(string instruction);
    /// <summary>
    ///  Called when the document ends, this is where you should clear any reader status flags or values.
    /// </summary>
    void EndDocument();
}

/// <summary>
/// This is stored as a byte; None is 0, the default.
/// </summary>
public enum XmlQuoteStyle : byte
{
	/// <summary>Will not inject any quotes, if they are not there.</summary>
	None,
	/// <summary>Injects single quotes for values if there are none.</summary>
	Missing,
	/// <summary>Any value will get single quotes around it.</summary>
	Single,
	/// <summary>Any value will get double quotes around it.</summary>
	Double
}

/// <summary>
/// The scrubber for SMS text (SmsHtmlScrubber implements it).
/// </summary>
public interface ISmsHtmlScrubber : IHtmlScrubber
{
}

/// <summary>
/// The scrubber for web callback text (WebCallbackHtmlScrubber implements it).
/// </summary>
public interface IWebCallbackHtmlScrubber : IHtmlScrubber
{
}

/// <summary>
/// A tag handed to an IXmlLightReader: its name and its attribute values by name.
/// </summary>
public class XmlTagInfo
{
}
