using System.Data;
using Xceed.Grid;
using DataRow = System.Data.DataRow;
using Xceed.Editors;
using System.Reflection;
using System.Drawing;
using System.Windows.Forms;

namespace jaltaRen.WinForms.CustomControls
{
	public class NonFilteredGridCard : ICellViewer
	{
		#region Members
		private ICardLayoutProvider m_layoutProvider;
		#endregion

		public NonFilteredGridCard(ICardLayoutProvider layoutProvider)
		{
			m_layoutProvider = layoutProvider;
		}

		public bool Paint(Xceed.Grid.GridPaintEventArgs e)
		{
			return true;
		}

		/// <summary>
		/// With no layout provider, -1 is returned for the size.
		/// </summary>
		public int GetFittedHeight(Xceed.Grid.Cell cell, Xceed.Grid.AutoHeightMode mode)
		{
			int height = -1;
			if (m_layoutProvider != null)
			{
				height = m_layoutProvider.CardHeight;
			}
			else
			{
                height = -1;
			}

			return height;
		}

		public int GetFittedWidth(Xceed.Grid.Cell cell)
		{
			int width = -1;
			if (m_layoutProvider != null)
			{
				width = m_layoutProvider.CardWidth;
			}
			else
			{
				width = -1;
			}

			return width;
		}

		//Paint fields in the layout here
		public bool PaintCellValue(Xceed.Grid.GridPaintEventArgs e, Xceed.Grid.Cell cell)
		{
			FormatStyleInfo fsi = new FormatStyleInfo(cell.ForeColor, cell.BackColor, cell.Font, cell.IsForeColorAmbient, cell.IsBackColorAmbient, cell.IsFontAmbient);
			if (m_layoutProvider != null)
			{
				CardField[] cardFields = m_layoutProvider.GetFields();
				foreach (CardField cardField in cardFields)
				{
					object fieldValue = null;
					if (cardField is BoundCardField)
					{
						//Extract the object value to be rendered.
						//CardFields use a 2 stage rendering process
						//By separating the rendering from the assignment of actual data, we're allowed the freedom to use the same
						//object lots of times to render different instances

						BoundCardField boundField = cardField as BoundCardField;

						// Bound values come from a DataRow column, or otherwise from a public
						// property of the same name on the cell value. A missing property leaves
						// pi null and throws.
						if (cell.Value is DataRow)
						{
							DataRow dr = cell.Value as DataRow;
							fieldValue = dr[boundField.FieldName];
						}
						else if (cell.Value != null)
						{
							PropertyInfo pi = cell.Value.GetType().GetProperty(boundField.FieldName);
							fieldValue = pi.GetValue(cell.Value, null);
						}
                        boundField.PaintField(e, fsi, fieldValue);
					}
					else
					{
                        // Unbound fields, such as static labels, paint without data.
                        cardField.PaintField(e, fsi);
					}
				}
			}
			return true;
		}
	}
}
