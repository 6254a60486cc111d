/*
 * Serializable saved window placement: a Location point, a size held in a Point rather than a
 * Size, and the FormWindowState such as Normal, Minimized or Maximized.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace YourSiteExplorer.ObjectModel.Profile
{
	/// <summary>
	/// Summary description for WindowState.
	/// </summary>
	[Serializable()]
	public class WindowState
	{
		private Point m_location;
		private Point m_size;
		private FormWindowState m_sizeState;

		public FormWindowState SizeState
		{
			get { return m_sizeState; }
			set { m_sizeState = value; }
		}

		public Point Location
		{
			get {return m_location;}
			set {m_location = value;}
		}

		public Point Size
		{
			get {return m_size;}
			set {m_size = value;}
		}

	}
}
