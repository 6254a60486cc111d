/*
 * Routes write and delete requests for media entities and media servers to a sync object obtained
 * from the injected factory on every call. Apart from the factory, the controller holds no state.
 */
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.MediaServers;

namespace jaltaRen.Configuration.BusinessObjects.MediaSync
{
  public class MediaSyncController : IMediaSyncController
  {
    private readonly IMediaSyncFactory mMediaSyncFactory;

    public MediaSyncController(IMediaSyncFactory aMediaSyncFactory)
    {
      mMediaSyncFactory = aMediaSyncFactory;
    }

    #region Implementation of IMediaSyncController

    public void WriteEntity<TMediaEntity>(TMediaEntity aEntity)
      where TMediaEntity : IMediaEntity
    {
      CreateMediaSync(aEntity).Write(aEntity);
    }

    public void DeleteEntity<TMediaEntity>(TMediaEntity aEntity)
      where TMediaEntity : IMediaEntity
    {
      CreateMediaSync(aEntity).Delete(aEntity);
    }

    /// <summary>
    /// Servers go to the factory's server-specific method rather than through CreateMediaSync.
    /// </summary>
    public void WriteServer<T>(T aMediaServer) where T : IMediaServer
    {
      mMediaSyncFactory.CreateForMediaServer(aMediaServer).Write(aMediaServer);
    }

    public void DeleteServer<T>(T aMediaServer) where T : IMediaServer
    {
      mMediaSyncFactory.CreateForMediaServer(aMediaServer).Delete(aMediaServer);
    }

    /// <summary>
    /// Shared by WriteEntity and DeleteEntity so both ask the factory for a sync object in the same
    /// way.
    /// </summary>
    private IMediaSync<T> CreateMediaSync<T>(T aEntity)
      where T : IMediaEntity
    {
      return mMediaSyncFactory.CreateForMediaEntity(aEntity);
    }

    #endregion
  }
}
