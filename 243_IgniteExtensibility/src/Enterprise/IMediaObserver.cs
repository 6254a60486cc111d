/*
 * Adds media added, removed and cleared callbacks to the server connection observer callbacks it
 * inherits.
 */
namespace Ignite.Extensibility.Enterprise
{
	public interface IMediaObserver : IServerConnectionObserver
	{
		void OnMediaAdded(IMediaMetadata data);
		void OnMediaRemoved(IMediaMetadata data);
		void OnMediaCleared();
	}
}
