/*
 * Plain record of a tab's index and splitter position, both ints with no range checks.
 */
using System;

namespace YourSiteExplorer.ObjectModel.Profile
{
	/// <summary>
	/// Summary description for TabPage.
	/// </summary>
	public class TabPage
	{
		private int m_splitterPosition;
		private int m_index;

		public int Index
		{
			get { return m_index; }
			set { m_index = value; }
		}

		public int SplitterPosition
		{
			get { return m_splitterPosition; }
			set { m_splitterPosition = value; }
		}
	}
}
