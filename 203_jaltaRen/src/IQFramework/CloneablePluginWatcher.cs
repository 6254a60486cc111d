/*
 * Keeps one plugin instance per PluginID, the one with the highest PluginVersion found in the
 * current working copy of the watched folder, and hands out clones rather than the cached
 * instances. GetPluginList reloads from the working copy, drops older duplicates, replaces the
 * cached dictionary and returns clones of it. GetPlugin clones a single cached entry. A file
 * update makes a new working copy and reloads before raising the event.
 */
using System;
using System.Collections.Generic;
using System.IO;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.IQFramework
{
	public class CloneablePluginWatcher<T> : PluginWatcher<T> where T : class, jaltaRen.IQInterfaces.IPlugin, ICloneable
	{
		/// <summary>
		/// Replaced as a whole by UpdateLocalPluginList rather than edited in place.
		/// </summary>
		private Dictionary<string,T> m_pluginList;
		/// <summary>
		/// Separate from m_syncLock, which GetPluginList takes; GetPlugin's dictionary lookup and
		/// clone run under this lock only.
		/// </summary>
		private object m_newSyncLock = new object();

		public CloneablePluginWatcher(DirectoryInfo watchedDirectory)
			: base(watchedDirectory)
		{
			m_pluginList = new Dictionary<string, T>();
		}

		public override List<T> GetPluginList()
		{
			List<T> tempList = null;
			DirectoryInfo newPluginPath;
			try
			{
				lock(m_syncLock)
				{
					if(m_lastPluginPath == null)
					{
						newPluginPath = CreateNewPluginPath(m_mainTmpDirectory);
						m_lastPluginPath = newPluginPath;
						CopyPluginFiles(m_watchedDirectory,newPluginPath);
					}
					// Load from the working copy, keep the newest version per ID, cache that set,
					// then return clones so callers never hold the cached instances.
					tempList = DynamicLoad.GetClasses<T>(m_lastPluginPath.FullName);
					tempList = TrimPluginListByVersion(tempList);
					this.UpdateLocalPluginList(tempList);
					tempList = this.CopyPlugins();
				}
			}
			catch(Exception e)
			{
				Logger.Log(this, Level.Error, e.ToString());
			}
			return tempList;
		}

		public override T GetPlugin(string pluginID)
		{
			T returnPlugin = null;
			lock (m_newSyncLock)
			{
				if(m_lastPluginPath == null)
				{
					// The first load fills m_pluginList; an ID that is not in it yields null.
					this.GetPluginList();
				}
				if ( m_pluginList.ContainsKey ( pluginID ) )
				{
					T plugin = m_pluginList [ pluginID ];
					// Cast with as, so a Clone that returns another type gives null.
					returnPlugin = ( plugin.Clone () as T );
				}
			} 
			return returnPlugin;
		}

		protected override void FileWatcher_FileUpdatedHandler(object sender, FilesUpdatedEventArgs e)
		{
			DirectoryInfo newPluginPath;
			lock(m_syncLock)
			{
				newPluginPath = CreateNewPluginPath(m_mainTmpDirectory);
				m_lastPluginPath = newPluginPath;
				CopyPluginFiles(m_watchedDirectory,newPluginPath);
				// Monitor locks are reentrant, so calling GetPluginList while this thread holds
				// m_syncLock does not block.
				this.GetPluginList();
				// The event carries a null list, so subscribers must call GetPluginList or
				// GetPlugin to get clones.
				this.FirePluginsUpdatedEvent(new PluginsUpdatedEventArgs<T>(m_watchedDirectory,null));
			}
		}

		protected void UpdateLocalPluginList(List<T> newPluginList)
		{
			Dictionary<string,T> tempList = new Dictionary<string,T>();
			if ( newPluginList != null )
			{
				foreach ( T plugin in newPluginList )
				{
					// Later entries with the same ID overwrite earlier ones; a null list leaves
					// the cache empty.
					tempList [ plugin.PluginID ] = plugin;
				}
			}
			m_pluginList = tempList;
		}

		protected List<T> CopyPlugins()
		{
			List<T> returnList = new List<T>();
			T plugin = null;
			foreach ( T singlePlugin in m_pluginList.Values )
			{
				plugin = null;
				try
				{
					// A Clone that throws is treated like a null result: the plugin is left out of
					// the returned list and a warning is logged.
					plugin = ( singlePlugin.Clone() as T );
				}
				catch ( Exception)
				{
				}
				if ( plugin != null )
				{
					returnList.Add ( plugin );
				}
				else
				{
					Logger.Log ( Level.Warning , "Unable to clone the following plugin: {0}" , singlePlugin.PluginID );
				}
			}
			return returnList;
		}

		protected List<T> TrimPluginListByVersion ( List<T> pluginList )
		{
			List<T> outPluginList = new List<T>();
			Dictionary <string,T> pluginDictionary = new Dictionary<string,T>();
			foreach ( T plugin in pluginList )
			{
				if ( !pluginDictionary.ContainsKey ( plugin.PluginID ) )
				{
					pluginDictionary [ plugin.PluginID ] = plugin;

				}
				else
				{
					T tempPlugin = pluginDictionary [ plugin.PluginID ];
					// Only a strictly greater version replaces the stored entry, so A 1.0, A 2.0,
					// A 2.0 keeps the first A 2.0.
					if ( tempPlugin.PluginVersion < plugin.PluginVersion )
					{
						pluginDictionary [ plugin.PluginID ] = plugin;
					}

				}
			}
			outPluginList.AddRange ( pluginDictionary.Values );
			return outPluginList;
		}
	}
}
