/*
 * Starts a media download by id through Retrieve and reports started, completed, cancelled or
 * failed, both as events and to registered observers.
 */
using System;
using System.IO;

namespace Ignite.Extensibility.Enterprise
{
	public interface IMediaDownloader
	{
		event Action MediaDownloadStarted;
		event Action<string, Stream> MediaDownloadCompleted;
		event Action MediaDownloadCancelled;
		event Action<string> MediaDownloadFailed;

		void AddObserver(IMediaDownloadObserver observer);
		void RemoveObserver(IMediaDownloadObserver observer);
		/// <summary>
		/// Retrieve returns nothing, so the result arrives only through the events or observer
		/// callbacks.
		/// </summary>
		void Retrieve(string mediaID);
	}
}
