/*
 * Carries the watched folder and a plugin list to plugins-updated handlers; both are set once in
 * the constructor, and the list may be null.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace jaltaRen.IQFramework
{
	public class PluginsUpdatedEventArgs<T> : EventArgs
	{
		private DirectoryInfo m_directory;
		private List<T> m_pluginList;

		public DirectoryInfo Directory
		{
			get{ return m_directory; }
		}

		public List<T> PluginList
		{
			get{ return m_pluginList; }
		}
		 
		public PluginsUpdatedEventArgs(DirectoryInfo directory, List<T> pluginList)
		{
			m_directory = directory;
			m_pluginList = pluginList;
		}
	}
}
