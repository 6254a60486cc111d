/*
 * Adapts a SearchProxy to the ISearchProxy interface. The constructor builds the proxy from the
 * server address in the authentication details and copies the SSL flag once; both query methods
 * then forward their arguments to that one proxy.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Ignite.Extensibility.Enterprise;
using Ignite.Extensibility.Services;
using jaltaRen.Framework.Common;
using jaltaRen.Storage.Client.Models;
using jaltaRen.Storage.Common.Models;

namespace jalreVia
{
  internal class SearchProxyProvider : ISearchProxy
  {
    private readonly SearchProxy mSearchProxy;

    #region construction

    public SearchProxyProvider(IAuthenticationDetails authentication)
    {
      // The Uri constructor throws if ServerAddress is null or not an absolute URI, so
      // construction fails.
      mSearchProxy = new SearchProxy(new Uri(authentication.ServerAddress));
      IsUsingSSL = authentication.IsUsingSSL;
    }

    #endregion

    #region public members

    public bool IsUsingSSL { get; private set; }

    public Uri GetSearchUri(string query, Guid siteKey, int numberOfItemsToSkip = 0, int numberOfItemsToTake = 50)
    {
      // The last argument is fixed to false here, while Search passes the caller's
      // disableExtendedSearch through.
      return mSearchProxy.GetSearchUri(query, siteKey, numberOfItemsToSkip, numberOfItemsToTake, false);
    }

    public Task<IEnumerable<SearchResultsItem>> Search(string query, Guid siteKey, int numberOfItemsToSkip = 0, int numberOfItemsToTake = 50, bool disableExtendedSearch = false)
    {
      return mSearchProxy.Search(query, siteKey, numberOfItemsToSkip, numberOfItemsToTake, disableExtendedSearch);
    }

    #endregion
  }
}
