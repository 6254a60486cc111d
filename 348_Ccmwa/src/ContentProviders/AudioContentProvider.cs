/*
 * Turns a link to an audio file into an HTML audio player. IsValidContent accepts paths ending in
 * .mp3, .wav or .ogg. GetContent wraps the HTML-encoded absolute URI in an audio element, with the
 * URI as the title, and returns a task that has already completed.
 */
using System.Threading.Tasks;
using Ccmwa.ContentProviders.Core;

namespace Ccmwa.ContentProviders
{
    public class AudioContentProvider : IContentProvider
    {
        public bool IsValidContent(System.Uri uri)
        {
            // Only the path is tested, so /a.mp3?x=1 matches but /a.mp3.txt does not.
            return uri.AbsolutePath.EndsWith(".mp3", System.StringComparison.OrdinalIgnoreCase)
                || uri.AbsolutePath.EndsWith(".wav", System.StringComparison.OrdinalIgnoreCase)
                || uri.AbsolutePath.EndsWith(".ogg", System.StringComparison.OrdinalIgnoreCase);
        }

        // GetContent that returns a string and the title.
        public Task<ContentProviderResult> GetContent(ContentProviderHttpRequest request)
        {
            var response = new ContentProviderResult()
            {
                Content = string.Format("<audio controls=\"controls\" src=\"{0}\">Your browser does not support the audio tag.</audio>", System.Net.WebUtility.HtmlEncode(request.RequestUri.AbsoluteUri)),
                Title = request.RequestUri.AbsoluteUri.ToString()
            };
            return TaskAsyncHelper.FromResult(response);
        }
    }
}
