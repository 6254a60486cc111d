/*
 * Writes and deletes media entities and media servers. The controller does this directly. The
 * factory instead returns an IMediaSync<T> for a given entity or server, and its Write and Delete
 * take that type. ActionType defaults to Add (0), not Unknown (-1).
 */
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.MediaServers;

namespace jaltaRen.Configuration.BusinessObjects.MediaSync
{
    public enum ActionType
    {
        Unknown = -1,
        Add,
        Update,
        Delete
    }

    public interface IMediaSyncController
    {
        void WriteEntity<T>(T aEntity) where T : IMediaEntity;
        void DeleteEntity<T>(T aEntity) where T : IMediaEntity;

        void WriteServer<T>(T aMediaServer) where T : IMediaServer;
        void DeleteServer<T>(T aMediaServer) where T : IMediaServer;
    }

    public interface IMediaSyncFactory
    {
        IMediaSync<T> CreateForMediaEntity<T>(T aMediaEntity) where T : IMediaEntity;
        IMediaSync<T> CreateForMediaServer<T>(T aMediaServer) where T : IMediaServer;
    }

    /// <summary>
    /// T is contravariant, so an IMediaSync&lt;IMediaEntity&gt; can be used where an IMediaSync of
    /// a more derived entity type is expected.
    /// </summary>
    public interface IMediaSync<in T>
    {
        void Write(T aEntity);
        void Delete(T entity);
    }
}
