/*
 * MIME type strings: two standard types, text/plain and text/html, plus seven vendor types under
 * application/vnd.elderix. As constants they are inlined at compile time, so changing a value
 * requires rebuilding the callers.
 */
namespace CloudLinkProxy.Models;

public static class ContentType
{
    public const string TextPlain = "text/plain";
    public const string ApplicationHidden = "application/vnd.elderix.hidden";
    public const string ApplicationSystem = "application/vnd.elderix.system-message";
    public const string Attachment = "application/vnd.elderix.attachment";
    public const string Location = "application/vnd.elderix.location";
    public const string Quoted = "application/vnd.elderix.quoted-message";
    public const string Html = "text/html";
    public const string ActionCard = "application/vnd.elderix.action-card";
    public const string Whisper = "application/vnd.elderix.chat-whisper";
}
