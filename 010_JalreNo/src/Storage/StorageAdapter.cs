/*
 * Runs each call to a synchronous store on the thread pool, so an async caller does not block.
 */
using System.Threading.Tasks;

namespace JalreNo.Storage {
    public class StorageAdapter : IStorageAsync
    {
        /// <summary>
        /// Must be set before any method is called, because every method calls through this store.
        /// </summary>
        public IStorageSync SyncStore { get; set; }

        public async Task<string> GetItem(string key)
        {
            return await Task.Run(() => SyncStore.GetItem(key));
        }

        public async Task SetItem(string key, string value)
        {
            await Task.Run(() => SyncStore.SetItem(key, value));
        }

        public async Task RemoveItem(string key)
        {
            await Task.Run(() => SyncStore.RemoveItem(key));
        }
    }

}
