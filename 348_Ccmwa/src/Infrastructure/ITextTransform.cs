/*
 * Message text transforms: parsing with optional newline wrapping, newline and HTML stripping,
 * trailing-character stripping, hashtag-to-room links, ask responses, and URL transformation that
 * also outputs the set of links found, with an XML variant.
 */
using System.Collections.Generic;

namespace Ccmwa.Infrastructure
{
    public interface ITextTransform
    {
        string HashTagPattern { get; }
        string ParseNewlinesToHTML(string message);
        string Parse(string message, bool wrapNewLineContent);
        string Parse(string message);
        string RemoveNewLines(string message);
        string StripHtml(string html);
        string[] StripEndingChars(string text);
        string TransformAndExtractUrls(string message, out HashSet<string> extractedLinks);
        string TransformAndExtractUrls(string message, out HashSet<string> extractedLinks, bool isXml);
        string ConvertHashtagsToRoomLinks(string message);
        string ParseAskResponse(string message);
    }
}
