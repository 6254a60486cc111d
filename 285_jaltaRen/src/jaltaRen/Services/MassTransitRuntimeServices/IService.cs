namespace jaltaRen.Services.MassTransitRuntimeServices {
    /// <summary>
    /// A runtime service that RuntimeServices starts once the database is ready and stops with the host.
    /// </summary>
    public interface IService {
        void Start();
        void Stop();
    }
}
