using System;

namespace Ccmwa.ContentProviders.Core
{
    /// <summary>
    /// The link a content provider is asked to expand.
    /// </summary>
    public class ContentProviderHttpRequest
    {
        public ContentProviderHttpRequest(Uri requestUri)
        {
            RequestUri = requestUri;
        }

        public Uri RequestUri { get; private set; }
    }
}
