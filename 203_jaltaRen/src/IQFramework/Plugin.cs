using System;

namespace jaltaRen.IQFramework
{
	/// <summary>
	/// Base class for add-ins. Each subclass provides its own identifier and version, which the
	/// watchers use to find add-ins and pick the newest one.
	/// </summary>
	public abstract class Plugin : jaltaRen.IQInterfaces.IPlugin
	{
		protected Version m_pluginVersion;
		protected string m_pluginID;

        public abstract System.Version PluginVersion { get; }

        public abstract string PluginID { get; }

        public Plugin()
		{
            
		}

		/// <summary>
		/// Called when a connection between the host and plugins has been made.  
		/// </summary>
		public virtual void Connect(){}

		/// <summary>
		/// Called when a connection between the host and plugins has ended.  
		/// </summary>
		public virtual void Disconnect(){}
	}
}
