/*
 * Watches a plugin folder and loads plugins from a working copy instead of the folder itself. The
 * DLLs are copied into a timestamped subfolder of a temp folder inside the watched folder, and
 * classes are loaded from there. The first GetPluginList makes the first copy; each file-update
 * notification makes a new copy, reloads and raises the plugins-updated event. m_syncLock
 * serializes copying and loading, and m_lastPluginPath, shared with subclasses, names the copy in
 * use.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Configuration;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.IQFramework
{
	public class PluginWatcher<T> : IDisposable where T : class,jaltaRen.IQInterfaces.IPlugin
	{
		protected object m_syncLock = new object();
		private const string MAIN_TMP_DIRECTORY = "tmpPluginDirectory";
		private const int PLUGIN_UPDATE_DELAY = 3000;
		protected event EventHandler<PluginsUpdatedEventArgs<T>> m_pluginsUpdatedEventHandler;
		protected DirectoryInfo m_watchedDirectory;
		protected DirectoryInfo m_mainTmpDirectory;
		/// <summary>
		/// Null until the first load or update; GetPluginList keeps reusing this folder until a
		/// file update replaces it.
		/// </summary>
		protected DirectoryInfo m_lastPluginPath;
		/// <summary>
		/// Set only by StartWatching, so the WatchedDirectory setter re-enables the file watcher
		/// only once watching has been started.
		/// </summary>
		private bool m_watchingEnabled;
		private IQFileWatcher m_fileWatcher;
		private bool m_disposed;

		public DirectoryInfo WatchedDirectory
		{
			get{ return m_watchedDirectory; }
			set
			{
				if(value != null)
				{
					Logger.Log(jaltaRen.Framework.Common.Logging.Level.Info,string.Format ( "Setting watched folder [{0}]" , value.FullName ));
					// The watcher is off while the folder changes; the temp folder is then deleted
					// with all earlier working copies and recreated empty.
					m_fileWatcher.Enabled = false;
					m_fileWatcher.WatchedDirectory = value;			
					m_watchedDirectory = value;
					m_mainTmpDirectory = GenerateMainTmpDirectory(m_watchedDirectory);
					this.ClearDirectory(m_mainTmpDirectory);
					this.CreateDirectory(m_mainTmpDirectory);
					m_fileWatcher.Enabled = m_watchingEnabled;
				}
			}
		}

		public DirectoryInfo LastPluginDirectory
		{
			get{ return m_lastPluginPath; }
		}

		public PluginWatcher()
			: this(null)
		{
		}

		/// <summary>
		/// A null folder is ignored by the setter, leaving m_mainTmpDirectory null; any exception
		/// here is swallowed.
		/// </summary>
		public PluginWatcher(DirectoryInfo watchedDirectory)
		{
			try
			{
				m_fileWatcher = new IQFileWatcher(watchedDirectory);
				m_fileWatcher.FileUpdatedHandler += new EventHandler<FilesUpdatedEventArgs>(FileWatcher_FileUpdatedHandler);
				this.WatchedDirectory = watchedDirectory;
			}
			catch(Exception)
			{
			}
		}

		public void StartWatching()
		{
			try
			{
				// The flag is set before Start so a later WatchedDirectory change turns watching
				// back on.
				m_watchingEnabled = true;
				m_fileWatcher.Start();
			}
			catch(Exception e)
			{
				Logger.Log(e);
			}
		}

		public virtual List<T> GetPluginList()
		{
			List<T> pluginList = null;
			DirectoryInfo newPluginPath;
			try
			{
				lock(m_syncLock)
				{
					// If the temp folder is null, no working copy is made, m_lastPluginPath stays
					// null and the FullName access below throws, so the method logs and returns
					// null.
					if(m_lastPluginPath == null)
					{
						newPluginPath = CreateNewPluginPath(m_mainTmpDirectory);
						m_lastPluginPath = newPluginPath;
						CopyPluginFiles(m_watchedDirectory,newPluginPath);
					}
					pluginList = DynamicLoad.GetClasses<T>(m_lastPluginPath.FullName);
				}
			}
			catch(Exception e)
			{
				Logger.Log(e);
			}
			return pluginList;
		}

		public virtual T GetPlugin(string pluginID)
		{
			T returnPlugin = null;
			// Loads the full list for each lookup and returns the first match by PluginID, or
			// null.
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
			// Never null; any failure leaves it empty.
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

		public void SubscribePluginsUpdatedEvents(EventHandler<PluginsUpdatedEventArgs<T>> handler)
		{
			// Handlers receive the watched folder and, from this class's update handler, the
			// freshly loaded list.
			m_pluginsUpdatedEventHandler += handler;
		}

		public void UnsubscribePluginsUpdatedEvents(EventHandler<PluginsUpdatedEventArgs<T>> handler)
		{
			m_pluginsUpdatedEventHandler -= handler;
		}

		#region IDisposable Members

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		#endregion

		protected void FirePluginsUpdatedEvent(PluginsUpdatedEventArgs<T> eventArgs)
		{
			EventHelper.FireEvent(this.m_pluginsUpdatedEventHandler, eventArgs);
		}

		protected virtual void Dispose(bool disposing)
		{
			if(!m_disposed)
			{
				if(disposing)
				{
					// Only the file watcher is disposed; the temp folder and its working copies
					// stay on disk.
					if(m_fileWatcher != null)
						m_fileWatcher.Dispose();
				}
			}
			m_disposed = true;
		}

		protected DirectoryInfo CreateNewPluginPath(DirectoryInfo mainTmpDirectory)
		{
			DirectoryInfo directory = null;
			try
			{
				if(mainTmpDirectory != null)
				{
					DateTime now = DateTime.Now;
					// The name is the local year-month-day-hour-minute-second without zero
					// padding, so two calls in the same second get the same name and reuse that
					// folder, its files overwritten by the next copy.
					string directoryName =  string.Format("{0}-{1}-{2}-{3}-{4}-{5}",
						now.Year,
						now.Month,
						now.Day,
						now.Hour,
						now.Minute,
						now.Second);
					directory = mainTmpDirectory.CreateSubdirectory(directoryName);
					// A null return, from a null temp folder, a folder that was not created or an
					// exception, leaves the caller with no working copy.
					if(directory.Exists)
					{
						Logger.Log(jaltaRen.Framework.Common.Logging.Level.Verbose,"Successfully created new working plugin folder [{0}]",mainTmpDirectory.FullName);
					}
					else
					{
						Logger.Log(jaltaRen.Framework.Common.Logging.Level.Warning,"FAILED to create new working plugin folder [{0}]",mainTmpDirectory.FullName);
						directory = null;
					}
				}
			}
			catch(Exception e)
			{
				Logger.Log(e);
			}
			return directory;
		}

		protected bool CopyPluginFiles(DirectoryInfo sourceDirectory, DirectoryInfo targetDirectory)
		{
			bool copySuccessful = false;
			try
			{
				if((sourceDirectory != null) && (targetDirectory != null))
				{
					Logger.Log(jaltaRen.Framework.Common.Logging.Level.Verbose,"Attempting to copy plugin files to working folder [{0}]",targetDirectory.FullName);
					// Only DLLs directly in the source folder are copied, and files already in the
					// target are overwritten.
					FileInfo[] files = sourceDirectory.GetFiles("*.dll");
					foreach(FileInfo file in files)
					{
						file.CopyTo(targetDirectory.FullName + @"\" + file.Name,true);
						Logger.Log(jaltaRen.Framework.Common.Logging.Level.Verbose,"Copied {0} to working folder.",file.Name);
					}
					// An exception partway leaves the files copied so far in place and returns
					// false.
					copySuccessful = true;
					Logger.Log(jaltaRen.Framework.Common.Logging.Level.Info,"Successfully copied plugin files to working folder [{0}]",targetDirectory.FullName);
				}
			}
			catch(Exception e)
			{
				Logger.Log(e);
			}
			return copySuccessful;
		}

		private bool CreateDirectory(DirectoryInfo directory)
		{
			bool successCreate = false;
			try
			{
				if(directory != null && directory.Exists)
				{
					successCreate = true;
				}
				else if(directory != null)
				{
					directory.Create();
					// Refresh is needed because DirectoryInfo keeps the Exists value it read
					// earlier.
					directory.Refresh();
					if(directory.Exists)
					{
						successCreate = true;
						Logger.Log(jaltaRen.Framework.Common.Logging.Level.Verbose,"Successfully created temp plugin directory [{0}]",directory.FullName);
					}
					else
					{
						Logger.Log(jaltaRen.Framework.Common.Logging.Level.Warning,"FAILED to create temp plugin directory [{0}]",directory.FullName);
					}
				}
			}
			catch(Exception e)
			{
				Logger.Log(e);
			}
			return successCreate;
		}

		private bool ClearDirectory(DirectoryInfo directory)
		{
			bool successClear = false;
			// A null or absent folder counts as cleared; Delete(true) removes the folder with all
			// its contents.
			if(directory != null && directory.Exists)
			{
				try
				{
					directory.Delete(true);
					directory.Refresh();
					if(!directory.Exists)
					{
						successClear = true;
						Logger.Log(jaltaRen.Framework.Common.Logging.Level.Verbose,"Successfully cleared temp plugin directory [{0}]",directory.FullName);
					}
					else
					{
						Logger.Log(jaltaRen.Framework.Common.Logging.Level.Warning,"FAILED to cleared temp plugin directory [{0}]",directory.FullName);
					}
				}
				catch(Exception e)
				{
					Logger.Log(e);
				}
			}
			else
			{
				successClear = true;
			}
			return successClear;
		}

		private DirectoryInfo GenerateMainTmpDirectory(DirectoryInfo watchedDirectory)
		{
			string watchedFolderPath = watchedDirectory.FullName;
			// Adds a separator only if missing, so "D:\p" and "D:\p\" both give
			// "D:\p\tmpPluginDirectory".
			if(watchedFolderPath.Substring(watchedFolderPath.Length - 1) != @"\")
			{
				watchedFolderPath += @"\";
			}
			return new DirectoryInfo(watchedFolderPath + MAIN_TMP_DIRECTORY);
		}

		protected virtual void FileWatcher_FileUpdatedHandler(object sender, FilesUpdatedEventArgs e)
		{
			DirectoryInfo newPluginPath;
			lock(m_syncLock)
			{
				// Makes a new working copy per notification; GetPluginList re-enters m_syncLock to
				// load it, and event handlers run while the lock is still held.
				newPluginPath = CreateNewPluginPath(m_mainTmpDirectory);
				m_lastPluginPath = newPluginPath;
				CopyPluginFiles(m_watchedDirectory,newPluginPath);
				this.FirePluginsUpdatedEvent(new PluginsUpdatedEventArgs<T>(m_watchedDirectory,this.GetPluginList()));
			}
		}
	}
}
