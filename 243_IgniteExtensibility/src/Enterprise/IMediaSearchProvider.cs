/*
 * Declares media search: a provider that connects with authentication details and a search proxy,
 * runs paged searches, and reports no results or a count of results, both as events and to search
 * observers.
 */
using Ignite.Extensibility.Services;
using jaltaRen.Storage.Common.Models;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Ignite.Extensibility.Enterprise
{
	/// <summary>
	/// IMediaSearchObserver adds two result callbacks to the media observer callbacks.
	/// </summary>
	public interface IMediaSearchObserver : IMediaObserver, IServerConnectionObserver
	{
		void OnSearchNoResultsFound();
		void OnSearchResultsFound(int returned, bool hasMore);
	}

	/// <summary>
	/// IMediaSearchProvider turns raw SearchResultsItem values into IMediaMetadata and exposes them
	/// through the inherited Media collection.
	/// </summary>
	public interface IMediaSearchProvider : IMediaProvider, IDisposable, IServerConnection
	{
		IMediaMetadata CreateSearchRecord(SearchResultsItem item);
		event Action SearchNoResultsFound;
		event Action<int, bool> SearchResultsFound;

		bool EmployeeScopeOnly { get; set; }

		void Connect(IAuthenticationDetails authentication, ISearchProxy searchProxy);
		/// <summary>
		/// With the defaults, the call returns at most 50 items starting at the first, with
		/// site-based security on and no queue filter; a second page would be totalSkip 50,
		/// totalCount 50.
		/// </summary>
		Task<bool> StartSearch(String searchPhrase = null, bool useSiteBasedSecurity = true, int totalSkip = 0, int totalCount = 50, IEnumerable<Guid> queueIds = null);
		List<String> SearchFolders { get; }
		bool IsStaticSearchProvider { get; }

		IMediaMetadata GetDraftSearchRecordFromOriginal(String originalConversation);
		void AddObserver(IMediaSearchObserver observer);
		void RemoveObserver(IMediaSearchObserver observer);
		/// <summary>
		/// Unlike StartSearch, this call returns the results directly and takes an explicit site
		/// key.
		/// </summary>
		IEnumerable<SearchResultsItem> GetSearchResults(String searchPhrase, Guid siteKey, Int32 numberOfItemsToSkip, Int32 numberOfItemsToTake, bool disableExtendedSearch = false);
		String EncodeSpecialCharacters(String searchPhrase);
	}
}
