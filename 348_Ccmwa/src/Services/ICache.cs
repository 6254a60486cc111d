/*
 * Key/object cache with get, remove, and set with a lifetime.
 */
using System;

namespace Ccmwa.Services
{
    public interface ICache
    {
        object Get(string key);
        void Set(string key, object value, TimeSpan expiresIn);
        void Remove(string key);
    }
}
