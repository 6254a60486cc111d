/*
 * Loads plugins straight from a configured folder on every call, with no copying and no caching.
 * Callers can fetch the whole list, one plugin by ID, or the list typed as IPlugin.
 */
using System;
using System.Collections.Generic;
using System.IO;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.IQFramework
{
	public class PluginFactory<T> : IDisposable where T : class,jaltaRen.IQInterfaces.IPlugin
	{
		protected object m_syncLock = new object();
		protected DirectoryInfo m_directory;
		private bool m_disposed;

		public DirectoryInfo Directory
		{
			get{ return m_directory; }
			set
			{
				// Null is ignored, so once a folder is set it cannot be cleared.
				if(value != null)
				{
					m_directory = value;
				}
			}
		}

		public PluginFactory()
			:this(null)
		{
		}

		public PluginFactory(DirectoryInfo directory)
		{
			try
			{
				m_directory = directory;
			}
			catch(Exception)
			{
			}
		}

		public virtual List<T> GetPluginList()
		{
			List<T> pluginList = null;
			try
			{
				lock(m_syncLock)
				{
					// With no folder set, m_directory.FullName throws; the exception is logged and
					// null is returned.
					pluginList = DynamicLoad.GetClasses<T>(m_directory.FullName);
				}
			}
			catch(Exception e)
			{
				Logger.Log(this, Level.Error, e.ToString());
			}
			return pluginList;
		}

		public virtual T GetPlugin(string pluginID)
		{
			T returnPlugin = null;
			// Reloads the whole folder for each lookup and returns the first plugin whose ID
			// matches, or null.
			List<T> pluginList = this.GetPluginList();
			if(pluginList != null)
			{
				foreach(T plugin in pluginList)
				{
					if(plugin.PluginID == pluginID)
					{
						returnPlugin = plugin;
						break;
					}
				}
			}
			return returnPlugin;
		}

		public List<jaltaRen.IQInterfaces.IPlugin> GetListAsPlugins()
		{
			// Never returns null; a failure gives an empty list.
			List<jaltaRen.IQInterfaces.IPlugin> returnList = new List<jaltaRen.IQInterfaces.IPlugin>();
			try
			{
				List<T> pluginList = this.GetPluginList();
				if(pluginList != null)
				{
					foreach(T plugin in pluginList)
					{
						returnList.Add((jaltaRen.IQInterfaces.IPlugin)plugin);
					}
				}
			}
			catch(Exception)
			{
			}
			return returnList;
		}

		#region IDisposable Members

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		#endregion

		/// <summary>
		/// Only records disposal; this class holds nothing to release.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if(!m_disposed)
			{
				if(disposing)
				{

				}
			}
			m_disposed = true;
		}
	}
}
