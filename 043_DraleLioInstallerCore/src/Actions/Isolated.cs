using System;

namespace DraleLio.Installer.Core.Actions
{
    /// <summary>
    /// Makes a T in an application domain of its own whose configuration file is the one given,
    /// so that T reads that file's settings (machine keys and all) as its own; Dispose unloads the
    /// domain. T is a MarshalByRefObject, and Value is the proxy to it.
    /// </summary>
    public sealed class Isolated<T> : IDisposable where T : MarshalByRefObject
    {
        private AppDomain mDomain;

        public Isolated(string configurationFile)
        {
            var setup = new AppDomainSetup
            {
                ApplicationBase = AppDomain.CurrentDomain.BaseDirectory,
                ConfigurationFile = configurationFile
            };
            mDomain = AppDomain.CreateDomain("Isolated:" + Guid.NewGuid(), null, setup);
            Value = (T)mDomain.CreateInstanceAndUnwrap(typeof(T).Assembly.FullName, typeof(T).FullName);
        }

        public T Value { get; private set; }

        public void Dispose()
        {
            if (mDomain != null)
            {
                AppDomain.Unload(mDomain);
                mDomain = null;
            }
        }
    }
}
