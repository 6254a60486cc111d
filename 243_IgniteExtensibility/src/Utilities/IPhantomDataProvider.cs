namespace Ignite.Extensibility.Utilities
{
    using System;

    /// <summary>
    /// Define the behavior of PhantomDataProvider.
    /// </summary>
    public interface IPhantomDataProvider
    {
        /// <summary>
        /// Event raised when a phantom is updated.
        /// </summary>
        event EventHandler<PhantomDataUpdatedArgs> PropertyUpdated;

        /// <summary>
        /// Add a new observer.
        /// </summary>
        /// <param name="observer">The observer to add.</param>
        void AddObserver(IPhantomDataObserver observer);

        /// <summary>
        /// Remove an observer.
        /// </summary>
        /// <param name="observer">The observer to remove.</param>
        void RemoveObserver(IPhantomDataObserver observer);

        /// <summary>
        /// Gets the value of a specific phantom.
        /// </summary>
        /// <typeparam name="T">The type of the expected value.</typeparam>
        /// <param name="key">The name of the phantom.</param>
        /// <param name="defaultValue">The default value.  
        /// When the value can't be casted T, this default value is return.</param>
        /// <returns></returns>
        T GetData<T>(string key, T defaultValue);

        /// <summary>
        /// Set a value provider of a specific phantom.  <br />
        /// A provider is a function that can get the current value for the phantom.
        /// </summary>
        /// <param name="key">The name of the phantom.</param>
        /// <param name="provider">The provider delegate.</param>
        void SetDataProvider(string key, Func<object, object> provider);

        /// <summary>
        /// Set a value provider of a specific phantom.  <br />
        /// A provider is a function that can get the current value for the phantom.
        /// </summary>
        /// <param name="key">The name of the phantom.</param>
        /// <param name="provider">The provider delegate.</param>
        /// <param name="invokeImmediately">Whether immedialtely invoke the value.  If set to true, the phantom will
        /// automatically be registered.</param>
        /// <param name="defaultValue">The value to use when the provider throws an exception.</param>
        void SetDataProvider(string key, Func<object, object> provider, bool invokeImmediately, object defaultValue);

        /// <summary>
        /// Determines whether a phantom has been defined.
        /// </summary>
        /// <param name="key">The key to query.</param>
        /// <returns></returns>
        bool HasProperty(string key);

        /// <summary>
        /// Determines whether a value provider has been defined.
        /// </summary>
        /// <param name="key">The key to query.</param>
        /// <returns></returns>
        bool HasPropertyProvider(string key);
    }
}
