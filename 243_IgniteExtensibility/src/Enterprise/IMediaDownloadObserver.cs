/*
 * Declares the disposable observer callbacks for a media download: started, cancelled, completed
 * with a media id and stream, and failed with a message.
 */
using System;
using System.IO;

namespace Ignite.Extensibility.Enterprise
{
	public interface IMediaDownloadObserver : IDisposable
	{
		void OnMediaDownloadStarted();
		void OnMediaDownloadCancelled();
		void OnMediaDownloadCompleted(string mediaID, Stream stream);
		void OnMediaDownloadFailed(string message);
	}
}
