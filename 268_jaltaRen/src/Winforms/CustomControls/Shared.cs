/*
 * Small value types shared by the custom controls: an X/Y pair that can be serialized, and a sort
 * entry pairing property names with a direction.
 */
namespace jaltaRen.WinForms.CustomControls
{
	[System.Serializable]
	public struct Coordinates
	{
		public int X;
		public int Y;
		public Coordinates(int x, int y)
		{
			X = x;
			Y = y;
		}
	}

	public struct SortItem
	{
		private string[] m_strProperties;
		private SortDirection m_eSortDirection;

		public string[] Properties
		{
			get { return m_strProperties; }
		}

		public SortDirection SortDirection
		{
			get { return m_eSortDirection; }
		}

		public SortItem(string[] properties, SortDirection sortDirection)
		{
			m_strProperties = properties;
			m_eSortDirection = sortDirection;
		}
	}
}
