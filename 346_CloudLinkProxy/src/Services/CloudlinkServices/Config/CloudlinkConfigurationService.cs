/*
 * Builds the CloudLink connection parameters from application settings and kernel-resolved
 * services, and writes them into the static JalreNo.Config fields. The constructor registers a
 * default User-Agent header, calls GetCloudLinkParams, and then assigns the cloud, storage, HTTP
 * service, authentication service and stage globals from that one parameter object. StorageSync is
 * a string key/value store backed by a static dictionary, so every instance shares the same
 * entries, and each access takes a lock on that dictionary.
 */
using JalreNo;
using CloudLinkProxy.Models;
using CloudLinkProxy.Services.Common;
using Ninject;
using jaltaRen.Framework.Common.Logging;
using System;
using System.Collections.Generic;
using JalreNo.Storage;
using Http = CloudLinkProxy.Models.Http;

namespace CloudLinkProxy.Services.CloudlinkServices.Config
{
    public class CloudlinkConfigurationService : ICloudlinkConfigurationService
    {
        private readonly IKernel mKernel;

        public CloudlinkConfigurationService(IKernel kernel)
        {
            mKernel = kernel;

            Logger.Log(this, Level.INFO, "HTTP UserAgent {0}", Http.UserAgentId);
            // The header goes on the instance the kernel returns here, and GetCloudLinkParams
            // resolves IHttpMethod again, so the header reaches Config.HttpService only if the
            // kernel returns the same object both times.
            kernel.Get<IHttpMethod>().AddDefaultHeader(Http.UserAgentHeader, Http.UserAgentId);

            var cloudLinkParameters = GetCloudLinkParams();

            Logger.Log(this, Level.INFO, "Cloudlink Configuration Service - targeting {0}{1} cloud", cloudLinkParameters.cloud,
                cloudLinkParameters.stage.HasValue ? " stage" : "");
            // set cloudlink global parameters
            JalreNo.Config.cloud = cloudLinkParameters.cloud;
            JalreNo.Config.Storage = cloudLinkParameters.store;
            JalreNo.Config.HttpService = cloudLinkParameters.http;
            // The authentication service is built from the same parameter object whose parts are
            // stored in the globals, so both use the same cloud, store and HTTP service.
            JalreNo.Config.Authentication = new JalreNo.Authentication.AuthenticationService(cloudLinkParameters);
            JalreNo.Config.HttpService = cloudLinkParameters.http;
            // A null stage becomes Stage.None, so the global is always set to a value.
            JalreNo.Config.stage = cloudLinkParameters.stage.HasValue ? cloudLinkParameters.stage.Value : Stage.None;
            
        }

        public CloudLinkParams GetCloudLinkParams()
        {
            var applicationSettings = mKernel.Get<IApplicationSettingsService>();
            // Each GetSettings call builds a new snapshot, so the cloud and the stage flag come
            // from two separate reads.
            var cloud = applicationSettings.GetSettings().CloudlinkCloud;
            var http = mKernel.Get<IHttpMethod>();
            var storage = mKernel.Get<IStorageSync>();
            Nullable<JalreNo.Stage> stage = default(Nullable<JalreNo.Stage>);
            // Stage stays null unless the flag is set, and Stage.Stage is the only other value
            // this method produces.
            if (applicationSettings.GetSettings().CloudlinkUseStage)
            {
                stage = JalreNo.Stage.Stage;
            }
            var cloudLinkParameters = new JalreNo.CloudLinkParams
            {
                cloud = cloud,
                store = new StorageAdapter { SyncStore = storage },
                http = http,
                stage = stage
            };
            return cloudLinkParameters;
        }
    }

    public class StorageSync : IStorageSync
    {
        /// <summary>
        /// Static, so all StorageSync instances read and write the same entries for as long as the
        /// process runs.
        /// </summary>
        private static readonly Dictionary<string, string> mStorage = new Dictionary<string, string>();

        public void SetItem(string key, string value)
        {
            lock (mStorage)
            {
                // Adds the key if it is new and overwrites it otherwise, so a repeated key keeps
                // only its last value; a null key throws from Dictionary.
                if (!mStorage.ContainsKey(key))
                {
                    mStorage.Add(key, value);
                    return;
                }
                mStorage[key] = value;
            }
        }

        public string GetItem(string key)
        {
            lock (mStorage)
            {
                if (!mStorage.ContainsKey(key))
                {
                    // A missing key returns an empty string, not null, so callers cannot tell a
                    // missing key from one that holds an empty value.
                    return string.Empty;
                }
                return mStorage[key];
            }
        }

        public void RemoveItem(string key)
        {
            lock (mStorage)
            {
                // Removing a key that is not present does nothing.
                if (mStorage.ContainsKey(key))
                {
                    mStorage.Remove(key);
                }
            }
        }
    }
}
