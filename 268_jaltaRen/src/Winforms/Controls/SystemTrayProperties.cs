/*
 * Holds one tray type's tooltip, which can change, and its image-list indexes, whose array
 * reference is fixed.
 */
namespace jaltaRen.WinForms.Controls
{
	public class SystemTrayProperties
	{
		private string m_toolTip;
		private int[] m_iconArray;

		public SystemTrayProperties(string ToolTip, int[] iconArray)
		{
			m_toolTip = ToolTip;
			m_iconArray = iconArray;
		}

		public string ToolTip
		{
			get
			{
				return m_toolTip;
			}
			set
			{
				m_toolTip = value;
			}
		}

		public int[] iconArray
		{
			get
			{
				return m_iconArray;
			}
		}
	}
}
