using System;
using System.Collections;

using jaltaRen.WinForms.CustomControls;

namespace jaltaRen.WinForms.Monitors
{
	/// <summary>
	/// Enumerates the cells of every data row in the grid as one flat sequence, starting each new
	/// enumeration from the grid's data rows.
	/// </summary>
	public class CardGridEnumerable : IEnumerable, IDisposable
	{
		private CustomXceedGrid m_grid;

		#region Constructor
		
		public CardGridEnumerable(CustomXceedGrid grid)
		{
			m_grid = grid;
		}

		#endregion Constructor

		#region Implementation of IEnumerable
		
		public System.Collections.IEnumerator GetEnumerator()
		{
			IEnumerable enumerable = m_grid.DataRows;		// Get the collection of rows.

			return new CardGridEnumerator(enumerable.GetEnumerator());
		}

		#endregion Implementation of IEnumerable

		#region Implementation of IDisposable
		public void Dispose()
		{
			m_grid = null;
		}

		#endregion Implementation of IDisposable

		#region private classes
		/// <summary>
		/// Walks rows and, inside each row, its cells; a row whose cells all hold null makes
		/// MoveNext return false at once, even if later rows still have values.
		/// </summary>
		private class CardGridEnumerator: IEnumerator
		{
			private IEnumerator m_dataRowEnumerator;
			private IEnumerator m_cellEnumerator;

			public CardGridEnumerator(IEnumerator dataRowEnumerator)
			{
				m_dataRowEnumerator = dataRowEnumerator;
				m_cellEnumerator	= null;
			}

			#region Implementation of IEnumerator

			public void Reset()
			{
				if (m_cellEnumerator != null)
				{
					m_cellEnumerator = null;
				}

				m_dataRowEnumerator.Reset();
			}

			public object Current
			{
				get 
				{ 
					// Before the first MoveNext, or after Reset, no row has been opened, so there
					// is no current cell to return.
					if (m_cellEnumerator == null)
					{
						throw new InvalidOperationException("The enumerator for the row has not been initialized");
					}

					return m_cellEnumerator.Current;
				}
			}

			public bool MoveNext()
			{
				bool bResult = false;

				// The first call opens the first row; when there are no rows the cell enumerator
				// stays null and MoveNext returns false.
				if (m_cellEnumerator == null)
				{
					if (m_dataRowEnumerator.MoveNext())
					{
						Xceed.Grid.DataRow dataRow = m_dataRowEnumerator.Current as Xceed.Grid.DataRow;

						IEnumerable cellsEnumerable = dataRow.Cells;

						m_cellEnumerator = cellsEnumerable.GetEnumerator();
					}
				}

				if (m_cellEnumerator != null)
				{
					bool bFoundNotNullValue = false;			// Indicates that a not-null value has been found for the current row.
					bool bMoveToNextRow		= true;				// Indicates that there are still rows to enumerate.
					// Stops on the first cell with a non-null value, or when the rows run out.
					while (bMoveToNextRow && !bFoundNotNullValue)
					{
						if (m_cellEnumerator.MoveNext())
						{						
							Xceed.Grid.Cell cell = m_cellEnumerator.Current as Xceed.Grid.Cell;

							// The command MoveNext of the columns enumerator returns false once all the columns are enumerated.
							// For every row, at least one cell must have a non-null value.

							bFoundNotNullValue = (cell.Value != null);
						}
						else
						{
							// No columns have been found, move to the next row...

							bMoveToNextRow = m_dataRowEnumerator.MoveNext();

							if (bMoveToNextRow)
							{
								Xceed.Grid.DataRow dataRow = m_dataRowEnumerator.Current as Xceed.Grid.DataRow;

								IEnumerable cellsEnumerable = dataRow.Cells;

								m_cellEnumerator = cellsEnumerable.GetEnumerator();
							}
						}
					}
					// A null-valued cell is never returned as Current; the loop skips past it.
					bResult = bFoundNotNullValue;
				}
				return bResult;
			}
			#endregion Implementation of IEnumerator
		}
		#endregion private classes
	}
}
