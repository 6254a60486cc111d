using System;

namespace YourSiteExplorer.Plugins
{
    /// <summary>
    /// Names one class found at run time that a plugin may be created from.
    /// </summary>
    public class RuntimeClassProviderEventArgs : EventArgs
    {
        private readonly Type _type;

        public RuntimeClassProviderEventArgs(Type type)
        {
            _type = type;
        }

        public Type Type
        {
            get { return _type; }
        }
    }
}
