using System.Threading.Tasks;

namespace JalreNo.Storage {
    /// <summary>
    /// A key/value store read and written at once (AppSettingsStorage, the proxy's StorageSync).
    /// </summary>
    public interface IStorageSync {
        string GetItem(string key);
        void SetItem(string key, string value);
        void RemoveItem(string key);
    }

    /// <summary>
    /// The same store behind tasks (StorageAdapter), as Config.Storage hands it on.
    /// </summary>
    public interface IStorageAsync {
        Task<string> GetItem(string key);
        Task SetItem(string key, string value);
        Task RemoveItem(string key);
    }
}
