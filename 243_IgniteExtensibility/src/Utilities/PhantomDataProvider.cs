using jaltaRen.Framework.Common.Logging;
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using System.Reactive.Linq;


namespace Ignite.Extensibility.Utilities
{
    /// <summary>
    /// The internal implementation of the <see cref="IPhantomDataProvider"/>.
    /// </summary>
    public class PhantomDataProvider : IPhantomDataProvider
    {
        /// <summary>
        /// ExpandoObject implements IDictionary&lt;string, object&gt;, which is how
        /// CachedDataDictionary reads and writes it. Writing to an existing key replaces its value.
        /// </summary>
        private ExpandoObject _internalDataCollection = new ExpandoObject();
        /// <summary>
        /// Accessors are kept apart from cached values. A key can have a value but no accessor, for
        /// example after Load, or an accessor but no value until its first GetData.
        /// </summary>
        private Dictionary<string, Func<object, object>> _propertyAccessors = new Dictionary<string, Func<object, object>>();

        /// <summary>
        /// Represents an observable signaling that some property has been updated. Be sure to always <see cref="EventHandler.Invoke"/> the <see cref="PropertyUpdated"/> event.
        /// </summary>
        public event EventHandler<PhantomDataUpdatedArgs> PropertyUpdated;

        /// <summary>
        /// Provides a direct dictionary access to the cached reference of the <see cref="IPhantomDataProvider"/>.
        /// </summary>
        /// <remarks>This could be used in conjunction to <see cref="PropertyUpdated"/> to create an observable collection instance. This is safer provides a safety layer since the provider itself will always supply the values.</remarks>
        private IDictionary<string, object> CachedDataDictionary
        {
            get { return _internalDataCollection; }
        }

        /// <summary>
        /// Represents the name/id of the provider as it relates to the file store.
        /// </summary>
        public string ProviderKey { get; set; }

        /// <summary>
        /// <c>True</c> if the provider can load from assumed XML file.
        /// </summary>
        public bool CanLoad
        {
            get
            {
                // File.Exists returns false for a null path, so a provider without a key never
                // loads.
                return File.Exists(StoreFile);
            }
        }

        /// <summary>
        /// <c>True</c> if the provider has the ability to store itself.
        /// </summary>
        public bool CanStore
        {
            get
            {
                // Only checks that a path can be built. Store creates the folder itself.
                return !string.IsNullOrEmpty(StoreFile);
            }
        }

        /// <summary>
        /// The storage path for the provider.
        /// </summary>
        public string StorePath
        {
            get
            {
                if (string.IsNullOrEmpty(ProviderKey))
                {
                    return null;
                }

                // Every provider writes to this one folder and is told apart only by its file
                // name, so two providers with the same key share a file. The trailing backslash
                // lets StoreFile append the key directly.
                return Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\prairieNorrinix Software Inc\";
            }
        }

        /// <summary>
        /// The assumed store file for the provider.
        /// </summary>
        public string StoreFile
        {
            get
            {
                if (string.IsNullOrEmpty(ProviderKey) || string.IsNullOrEmpty(StorePath))
                {
                    return null;
                }

                // Example: key "layout" gives StorePath + "layout.xml". Both paths are rebuilt on
                // every read, so they follow later changes to ProviderKey.
                return StorePath + ProviderKey + ".xml";
            }
        }

        /// <summary>
        /// Creates a new instance of the <see cref="PhantomDataProvider"/>.
        /// </summary>
        /// <param name="providerKey">The name of the provider (will be used to serialize/deserialize the instance).</param>
        public PhantomDataProvider(string providerKey)
        {
            ProviderKey = providerKey;
        }

        /// <summary>
        /// Adds an observer instance to the <see cref="PropertyUpdated"/> event.
        /// </summary>
        /// <param name="observer"></param>
        public void AddObserver(IPhantomDataObserver observer)
        {
            if (observer != null)
            {
                // Subscribing the same observer twice makes it get every update twice. Each
                // RemoveObserver call drops only one of those subscriptions.
                PropertyUpdated += observer.OnPhantomDataUpdated;
            }
        }

        /// <summary>
        /// Removes an observer instance from the <see cref="PropertyUpdated"/> event.
        /// </summary>
        /// <param name="observer"></param>
        public void RemoveObserver(IPhantomDataObserver observer)
        {
            if (observer != null)
            {
                PropertyUpdated -= observer.OnPhantomDataUpdated;
            }
        }

        #region STORAGE METHODS

        /// <summary>
        /// Gets the value attributed to the key. If the key is not assigned or does not have an <see cref="Func{TResult}"/> provider assigned to it, then the given <paramref name="defaultValue"/> is returned.
        /// </summary>
        /// <typeparam name="T">The variable type of the cached data.</typeparam>
        /// <param name="key">The key of the variable.</param>
        /// <param name="defaultValue">The default value to return, if the key is not assigned to the provider.</param>
        /// <returns></returns>
        public T GetData<T>(string key, T defaultValue)
        {
            // The accessor runs only on the first request for a key, and it gets defaultValue as
            // its input. After that the cached value is returned until Refresh or SetData replaces
            // it.
            if (HasProperty(key) == false)
            {
                // Only a missing accessor is caught. An exception thrown by the accessor, or by
                // the cast of its result to T, reaches the caller.
                try
                {
                    //First we grab the accessor function. We pass the default value as a parameter (perhaps we should be doing this by other means to be safe).
                    var initialValue = (T)GetDataAccessor(key).Invoke(defaultValue);

                    //Next we assign the first invoked value.
                    SetData(key, initialValue);
                }
                catch (PropertyAccessorNotAssignedException ex)
                {
                    Logger.Log(this, Level.Error, "Error getting data: {0}", ex);
                    // The default is not cached, so the next call looks for an accessor again.
                    return defaultValue;
                }
            }

            //Final check, the data has been assigned, so lets return it.
            if (HasProperty(key) == false)
            {
                return defaultValue;
            }

            // The cached runtime type must match T exactly. A value loaded as Int32 and requested
            // as long throws InvalidCastException here.
            return (T)CachedDataDictionary[key];
        }

        /// <summary>
        /// Assigns an accessor function for the given key.
        /// </summary>
        /// <param name="key">The key of the variable</param>
        /// <param name="provider">The provider accessor for the variable (<seealso cref="Func{TResult}"/>).</param>
        public void SetDataProvider(string key, Func<object, object> provider)
        {
            // Replaces any earlier accessor but leaves the cached value alone. The new accessor
            // runs only once the value is missing or Refresh is called. A null provider counts as
            // no provider.
            _propertyAccessors[key] = provider;
        }

        /// <summary>
        /// Assigns an accessor function for the given key.
        /// </summary>
        /// <param name="key">The key of the variable</param>
        /// <param name="provider">The provider accessor for the variable (<seealso cref="Func{TResult}"/>).</param>
        /// <param name="invokeImmediately"><c>True</c> if the accessor should be invoked immediately. Basically, it will perform the <see cref="Refresh"/> method.</param>
        /// <param name="defaultValue">The value to initiate the accessor.</param>
        public void SetDataProvider(string key, Func<object, object> provider, bool invokeImmediately, object defaultValue)
        {
            _propertyAccessors[key] = provider;

            if (invokeImmediately && provider != null)
            {
                // Observable.Start runs the accessor on a background thread, so this returns
                // before the value is cached. An exception from the accessor stays in the returned
                // observable, which nothing subscribes to.
                Observable.Start(() => SetData(key, provider.Invoke(defaultValue)));
            }
        }

        /// <summary>
        /// <c>True</c> if there is a value assigned to the key.
        /// </summary>
        /// <param name="key">The key of the variable.</param>
        /// <returns></returns>
        public bool HasProperty(string key)
        {
            // True once a value is cached, even when that value is null.
            return CachedDataDictionary.ContainsKey(key);
        }

        /// <summary>
        /// <c>True</c> if there is a accessor <see cref="Func{TResult}"/> assigned to the key.
        /// </summary>
        /// <param name="key">The key of the variable.</param>
        /// <returns></returns>
        public bool HasPropertyProvider(string key)
        {
            // A key mapped to a null accessor counts as having none.
            return _propertyAccessors.ContainsKey(key) && _propertyAccessors[key] != null;
        }

        #endregion

        #region DATA IO METHODS

        /// <summary>
        /// Loads the assumed file from the <see cref="StoreFile"/> file.
        /// </summary>
        public void Load()
        {
            if (CanLoad == false)
            {
                return;
            }

            try
            {
                XDocument doc = XDocument.Load(StoreFile);
                // Only "property" children of the root "DATA" element are read. If the root is
                // missing, the outer handler catches the error and the cache stays unchanged.
                var propertyElements = doc.Element("DATA").Elements().Where(x => x.Name == "property").ToList();

                //Next we assign the keys to the cache (and convert it to its original type).
                propertyElements.ForEach(p =>
                {
                    //First get the key and type.
                    var key = (string)p.Attribute("key").Value;
                    // The type is the FullName written by Store. Type.GetType resolves such a name
                    // only for mscorlib or the calling assembly; otherwise it returns null and
                    // ChangeType throws.
                    var type = (Type)Type.GetType(p.Attribute("type").Value);

                    //Now  we just assign the key and cast its type correctly. No accessors here.
                    try
                    {
                        // A bad element is logged and skipped while the rest still load. Loaded
                        // values replace cached ones without raising PropertyUpdated, and keys
                        // missing from the file are kept.
                        CachedDataDictionary[key] = Convert.ChangeType(p.Value, type);
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(this, Level.Error, "Error changing type: {0}", ex);
                        Console.WriteLine(ex.Message);
                    }
                });
            }
            catch (FileNotFoundException ex)
            {
                // The file can disappear between the CanLoad check and the read.
                Logger.Log(this, Level.Error, "Error loading data: {0}", ex);
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "Error loading data: {0}", ex);
            }
        }

        /// <summary>
        /// Stores the cached variables (<see cref="CachedDataDictionary"/>) to the <see cref="StoreFile"/> as XML.
        /// </summary>
        public void Store()
        {
            if (CanStore == false)
            { return; }

            //First will want to create the XML document.
            XDocument document = new XDocument(new XDeclaration("1.0", "utf-8", "yes"));

            //Next, we create the root element
            XElement root = new XElement("DATA");

            //Next, we create each element and subsequently assign it to the root element.
            CachedDataDictionary.ToList().ForEach(pair =>
            {
                // Every cached value must be non-null, because GetType on null throws and nothing
                // is saved. Values come back on Load only if Convert.ChangeType can rebuild them
                // from text.
                root.Add(new XElement("property",
                            new XAttribute("key", pair.Key),
                            new XAttribute("type", pair.Value.GetType().FullName),
                            pair.Value));
            });

            document.Add(root);
            
            // Needed on first run, before the folder exists; it does nothing if the folder is
            // already there.
            Directory.CreateDirectory(StorePath);
            // Overwrites the whole file with the current cache.
            document.Save(StoreFile);
        }

        /// <summary>
        /// Refreshes the data by invoking the providers assigned to the data values.
        /// </summary>
        public void Refresh()
        {
            // Returns at once. The accessors and PropertyUpdated run on a background thread.
            Observable.Start(() =>
            {
                // ToList takes a snapshot because SetData writes to the dictionary during the
                // loop. Enumerating the live dictionary while writing to it would throw.
                CachedDataDictionary.ToList().ForEach(pair =>
                {

                    // Only keys already cached are refreshed, and each accessor gets the current
                    // cached value as its input.
                    if (HasPropertyProvider(pair.Key))
                    {
                        SetData(pair.Key, _propertyAccessors[pair.Key].Invoke(pair.Value));
                    }

                });
            });
        }
        #endregion

        /// <summary>
        /// Gets the assigned data provider; <see cref="Func{In, Out}"/>, with <see langword="in"/> representing the object and the <see langword="out"/> being the return-type.
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        Func<object, object> GetDataAccessor(string key)
        {
            if (HasPropertyProvider(key) == false)
            {
                // GetData catches this and returns its default.
                throw new PropertyAccessorNotAssignedException();
            }

            return _propertyAccessors[key];
        }

        /// <summary>
        /// Sets the value into the cache and sets off the respectable <see cref="PropertyUpdated"/> event.
        /// </summary>
        /// <param name="key">The unique identification of the data</param>
        /// <param name="value">The reference of the data to assign</param>
        void SetData(string key, object value)
        {
            CachedDataDictionary[key] = value;
            // Fires on the thread that called SetData, including background threads from Refresh
            // and SetDataProvider, and fires even when the value is unchanged. Handlers that touch
            // WPF UI must marshal.
            PropertyUpdated?.Invoke(this, new PhantomDataUpdatedArgs(key, value));
        }
    }
}
