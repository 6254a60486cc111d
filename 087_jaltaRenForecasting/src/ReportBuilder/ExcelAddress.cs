/*
 * Splits an Excel range address written with dollar signs, such as $A$2:$J$2, into first and last
 * column letters and row numbers. The constructor and the Address setter both store the string and
 * then run ParseAddress. ParseAddress resets the results and, if a '$' is present, reads them from
 * the pieces of a split on '$'. A missing piece leaves its row at -1 or its column empty.
 */
using System;

namespace jaltaRen.Forecasting.ReportBuilder
{
	public class ExcelAddress
	{
		protected const int C_FIRST_COLUMN_ARRAY_INDEX = 0;
		protected const int C_FIRST_ROW_ARRAY_INDEX = 1;
		protected const int C_LAST_COLUMN_ARRAY_INDEX = 2;
		protected const int C_LAST_ROW_ARRAY_INDEX = 3;

		private string m_strExcelAddress;
		private int m_iFirstRow;
		private int m_iLastRow;
		private string m_strFirstColumn;
		private string m_strLastColumn; 

		public ExcelAddress(string strAddress) 
		{
			m_strExcelAddress = strAddress;
			
			ParseAddress();
		}

		public string Address
		{
			set
			{
				m_strExcelAddress = value;
				ParseAddress();
			}
		}

		public int FirstRow
		{
			get
			{
				return m_iFirstRow;
			}
		}

		public int LastRow
		{
			get
			{
				return m_iLastRow;
			}
		}

		public string FirstColumn
		{
			get
			{
				return m_strFirstColumn;
			}
		}

		public string LastColumn
		{
			get
			{
				return m_strLastColumn;
			}
		}

		public bool ParseAddress()
		{
			ResetMembers();

			// Empty or dollar-free input returns false and keeps the reset values: rows of -1 and
			// empty columns.
			if (m_strExcelAddress.Length <= 0)
				return false;

			if (m_strExcelAddress.IndexOf("$") < 0)
				return false;
			else
				return ParseAddressWithDollars();
		}

		private void  ResetMembers()
		{
			m_strFirstColumn = String.Empty;
			m_strLastColumn = String.Empty;
			m_iFirstRow = -1;
			m_iLastRow = -1;
		}

		/*
		Parses $A$2:$J$2
		 */
		private bool ParseAddressWithDollars()
		{
			string[] aParts = null;
			int iOffset = 0;
			
			iOffset = 0;
			if (m_strExcelAddress.IndexOf("$") == 0)
				iOffset = 1;



			// For $A$2:$J$2 the split gives "", A, 2:, J, 2 with offset 1, so the columns come
			// from pieces 1 and 3 (A, J) and the rows from pieces 2 and 4 (2:, 2). A single cell
			// such as $A$2 has no pieces 3 and 4, so LastRow stays -1 and LastColumn stays empty.
			aParts = m_strExcelAddress.Split('$');

			// Assumption:  Row Numbers always follow the column
			m_iFirstRow = ExtractRow(1 + iOffset, aParts);

			// iColumnStart offset will be 0 or 1, depending on whether there is a leading $
			m_strFirstColumn = ExtractColumn(iOffset, aParts);

			m_iLastRow = ExtractRow(3 + iOffset, aParts);
			m_strLastColumn = ExtractColumn(2 + iOffset, aParts);

			return true;
		}



		private int ExtractRow(int iPosition, string[] aParts)
		{
			if (aParts.Length >= iPosition + 1)
				return ConvertToRow(aParts[iPosition]);

			return -1;
		}

		private string ExtractColumn(int iPosition, string[] aParts)
		{
			if (aParts.Length >= iPosition + 1)
				return aParts[iPosition];
			return String.Empty;
		}

		/*
		':' is removed when called from full addresses like $A$2:$J$2
		*/
		private int ConvertToRow(string strRow)
		{
			int iRet = 0;
		
			if (strRow.IndexOf(":") > 0)
				strRow = strRow.Substring(0, strRow.IndexOf(":"));
			
			// Convert.ToInt32 throws on non-digits and on rows above 2147483647.
			if (strRow.Length <= 0)
				iRet = -1;
			else
				iRet = Convert.ToInt32(strRow);
		
			return iRet;
		}
	}
}
