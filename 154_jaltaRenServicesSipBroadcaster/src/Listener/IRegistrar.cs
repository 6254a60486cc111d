/*
 * Contract for registering, checking and removing a registration tied to a file manifest.
 */
namespace jaltaRen.Services.SipBroadcaster.Listener{
    public interface IRegistrar {
        FileManifest Manifest { get; set; }

        bool IsRegistered();

        bool Register();
        bool Unregister();

        void Close();
    }
}
