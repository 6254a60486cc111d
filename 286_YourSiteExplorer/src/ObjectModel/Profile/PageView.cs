/*
 * Serializable layout of a page: display layout, splitter position, row height, grid column lists
 * and an optional property-page view, plus PageViews, a list of them. Copy produces a new PageView
 * that shares, rather than duplicates, the source's lists and PropertyPageView.
 */
using System;
using YourSiteExplorer.ObjectModel.Types;

namespace YourSiteExplorer.ObjectModel.Profile
{
	/// <summary>
	/// Summary description for PageView.
	/// </summary>
	[Serializable]
	public class PageView
	{
		/// <summary>
		/// Defaults to Horizontal, so an instance whose layout is never set reads back Horizontal.
		/// </summary>
		private DisplayLayout m_displayLayout = DisplayLayout.Horizontal;
		private int m_splitterPosition;
		private System.Collections.Generic.List<string> m_groupColumns;
		private System.Collections.Generic.List<string> m_sortedColumns;
		private System.Collections.Generic.List<string> m_visibleColumns;
		private System.Collections.Generic.List<ColumnInfo> m_columnInfo;
		private int m_rowHeight;
		private PropertyPageView m_propertyPageView;

		public PropertyPageView PropertyPageView
		{
			get { return m_propertyPageView; }
			set { m_propertyPageView = value; }
		}

		public System.Collections.Generic.List<ColumnInfo> ColumnInfos
		{
			get { return m_columnInfo; }
			set { m_columnInfo = value; }
		}

		public int RowHeight
		{
			get { return m_rowHeight; }
			set { m_rowHeight = value; }
		}

		public DisplayLayout DisplayLayout
		{
			get { return m_displayLayout; }
			set
			{
				if(!m_displayLayout.Equals(value))
					m_displayLayout = value;
			}
		}

		public int SplitterPosition
		{
			get { return m_splitterPosition; }
			set { m_splitterPosition = value; }
		}

		public System.Collections.Generic.List<string> GroupColumns
		{
			get { return m_groupColumns; }
			set { m_groupColumns = value; }
		}

		public System.Collections.Generic.List<string> SortedColumns
		{
			get { return m_sortedColumns; }
			set { m_sortedColumns = value; }
		}

		public System.Collections.Generic.List<string> VisibleColumns
		{
			get { return m_visibleColumns; }
			set { m_visibleColumns = value; }
		}

		/// <summary>
		/// The new view gets the same list and PropertyPageView references, so adding a column to
		/// the copy's VisibleColumns also changes the original. DisplayLayout keeps the new
		/// instance's default, Horizontal.
		/// </summary>
		public PageView Copy()
		{
			PageView newPageView = new PageView();
			newPageView.ColumnInfos = this.ColumnInfos;
			newPageView.GroupColumns = this.GroupColumns;
			newPageView.RowHeight = this.RowHeight;
			newPageView.SortedColumns = this.SortedColumns;
			newPageView.SplitterPosition = this.SplitterPosition;
			newPageView.VisibleColumns = this.VisibleColumns;
			newPageView.PropertyPageView = this.PropertyPageView;
			return newPageView;
		}
	}

	/// <summary>
	/// Summary description for PageViews.
	/// </summary>
	[Serializable]
	public class PageViews : System.Collections.Generic.List<PageView>
	{
		/// <summary>
		/// PageView does not override Equals, so Contains compares references. Only the same
		/// instance is refused a second time; two views with equal settings are both added.
		/// </summary>
		public void Add(PageView item)
		{
			if (Contains(item))
				return;

			base.Add(item);
		}
	}
}
