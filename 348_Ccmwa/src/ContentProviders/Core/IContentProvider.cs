/*
 * MEF-exported contract for providers that say whether they handle a URI and fetch its content
 * asynchronously.
 */
using System;
using System.ComponentModel.Composition;
using System.Threading.Tasks;
using Ccmwa.ContentProviders.Core;
using Ccmwa.Models;

namespace Ccmwa.ContentProviders.Core
{
    [InheritedExport]
    public interface IContentProvider
    {
        Task<ContentProviderResult> GetContent(ContentProviderHttpRequest request);
        bool IsValidContent(Uri uri);
    }
}
