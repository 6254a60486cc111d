/*
 * Serializable per-category view settings: a name, an ID that alone decides equality and hash
 * code, and its page views.
 */
using System;
using YourSiteExplorer.ObjectModel.Types;


namespace YourSiteExplorer.ObjectModel.Profile
{
	/// <summary>
	/// Summary description for CategoryView.
	/// </summary>
	[Serializable]
	public class CategoryView
	{

        /// <summary>
        /// Starts as an empty PageViews, so items can be added without a null check; the setter can
        /// still replace it.
        /// </summary>
        private PageViews m_pageViews = new PageViews();
		private string m_name;
		private Guid m_id;

		#region GetHashCode

		public override int GetHashCode()
		{
			return m_id.GetHashCode();
		}

        #endregion

        public override bool Equals(object obj)
        {
            return obj is CategoryView && m_id == ((CategoryView)obj).ID;
        }

        #region Public Properties

        public PageViews PageViews
        {
            get { return m_pageViews; }
            set { m_pageViews = value; }
        }

        public string Name
		{
			get { return m_name; }
			set { m_name = value; }
		}

		public Guid ID
		{
			get { return m_id; }
			set { m_id = value; }
		}

		#endregion

		/// <summary>
		/// Returns Name, which is null until assigned.
		/// </summary>
		public override string ToString()
		{
			return Name;
		}
    }
}
