/*
 * Serializable holder for a property page's Grids list, which stays null until assigned.
 */
using System;
using System.Windows.Forms;

namespace YourSiteExplorer.ObjectModel.Profile
{
	/// <summary>
	/// Summary description for PropertyPageView.
	/// </summary>
	[Serializable]
	public class PropertyPageView
	{
		#region Private Fields
		private Grids m_grids;
		#endregion


		#region Public Properties

		public Grids Grids
		{
			get { return m_grids; }
			set { m_grids = value; }
		}
		#endregion
	}
}
