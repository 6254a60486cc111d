/*
 * Compares two labelled DataSets and returns a text report of their differences, or an empty
 * string when none are found. The checks run in stages. First come table counts and table names in
 * both directions. Then, for each table, column counts and names, then row counts, and finally a
 * cell-by-cell comparison of every column that is not ignored. A later stage runs only when the
 * earlier ones for that scope found no mismatch. The string in each pair is only a label for
 * messages. Errors collect in a field that each FindDifferences call resets, so one instance must
 * not run two comparisons at once.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using jaltaRen.Framework.Common.Collections;

namespace jaltaRen.Framework.Common.Data
{
	public class DataSetComparer
	{
		private readonly IEnumerable<string> mColumnsToIgnore;
		
		private StringBuilder mErrors;

		public DataSetComparer(
			IEnumerable<string> aColumnsToIgnore
			)
		{
			mColumnsToIgnore = aColumnsToIgnore;
		}

		public string FindDifferences(
			Pair<string, DataSet> aPair1,
			Pair<string, DataSet> aPair2
			)
		{
			mErrors = new StringBuilder();
			
			if( aPair1 == null )
				throw new System.ArgumentNullException( "aPair1" );
				
			// A null DataSet is reported with the pair's label as the parameter name, so the
			// caller can see which side was missing.
			if( aPair1.Second == null )
				throw new System.ArgumentNullException( aPair1.First );

			if( aPair2 == null )
				throw new System.ArgumentNullException( "aPair2" );
				
			if( aPair2.Second == null )
				throw new System.ArgumentNullException( aPair2.First );	
			
			// The name lookup into the second set relies on HasSameTables having confirmed that
			// every table in the first set also exists in the second.
			if( HasSameTables( aPair1, aPair2 ) )
				foreach( DataTable table1 in aPair1.Second.Tables )
					FindTableDifferences(
						new Pair<string,DataTable>( aPair1.First, table1 ),
						new Pair<string,DataTable>( aPair2.First, aPair2.Second.Tables[ table1.TableName ] )
						);
				
			return mErrors.ToString();
		}

		private bool HasSameTables(
			Pair<string, DataSet> aPair1,
			Pair<string, DataSet> aPair2
			)
		{
			bool sameTables = true;
			
			if( aPair1.Second.Tables.Count != aPair2.Second.Tables.Count )
			{
				RecordError(
					"Table count mismatch:  {0} {1}, {2} {3}",
					aPair1.First, aPair1.Second.Tables.Count, aPair2.First, aPair2.Second.Tables.Count  
					);
					
				sameTables = false;
			}
	
			// Equal counts alone are not enough, so names are checked both ways. With {A,B}
			// against {A,C}, one pass reports that B is missing and the reverse pass reports that
			// C is missing.
			CompareTableSets( aPair1, aPair2, ref sameTables );
			CompareTableSets( aPair2, aPair1, ref sameTables );
			
			return sameTables;
		}

		/// <summary>
		/// Checks one direction only; the flag can be cleared here but is never set back to true.
		/// </summary>
		private void CompareTableSets(
			Pair<string, DataSet> aPair1,
			Pair<string,DataSet> aPair2,
			ref bool aHasSameTables
			)
		{
			string tableName;
			
			foreach( DataTable table in aPair1.Second.Tables )
			{
				tableName = table.TableName;
				
				if( !aPair2.Second.Tables.Contains( tableName ) )
				{
					RecordError(
						"{0} does not contain table named {1}",
						aPair2.First, tableName
							);
							
					aHasSameTables = false;
				}
			}
		}

		/// <summary>
		/// Returns true only when the column counts match and every column name exists on both
		/// sides. Column order is not checked, because cells are later read by name.
		/// </summary>
		private bool EqualTableSchema(
			Pair<string, DataTable> aPair1,
			Pair<string, DataTable> aPair2
			)
		{
			bool foundMismatch = false;
			
			if( aPair1.Second.Columns.Count != aPair2.Second.Columns.Count )
			{
				RecordError(
					"Column count mismatch in table {0}:  {1} {2}, {3} {4}",
					aPair1.Second.TableName, aPair1.First, aPair1.Second.Columns.Count,
					aPair2.First, aPair2.Second.Columns.Count  
					);
				
				foundMismatch = true;
			}
			
			CompareColumnSets( aPair1, aPair2, ref foundMismatch );
			CompareColumnSets( aPair2, aPair1, ref foundMismatch );
				
			return !foundMismatch;
		}

		private void CompareColumnSets(
			Pair<string, DataTable> aPair1,
			Pair<string, DataTable> aPair2,
			ref bool aFoundMismatch
			)
		{
			string columnName;
			
			foreach( DataColumn column in aPair1.Second.Columns )
			{
				columnName = column.ColumnName;
				
				if( !aPair2.Second.Columns.Contains( columnName ) )
				{
					RecordError(
						"{0} {1} does not contain column named [{2}]",
						aPair2.First, aPair1.Second.TableName, columnName
							);
					
					aFoundMismatch = true;
				}
			}
		}

		private void FindTableDifferences(
			Pair<string, DataTable> aPair1,
			Pair<string, DataTable> aPair2
			)
		{
			if( !EqualTableSchema( aPair1, aPair2 ) )
				return;
			
			if( !EqualRowCount( aPair1, aPair2 ) )
				return;
			
			string columnName;
			object t1column, t2column;
			bool hasError;
			
			// Rows are paired by position, so identical rows stored in a different order are
			// reported as mismatches.
			for( int row = 0;
			     row < aPair1.Second.Rows.Count;
			     row++ 
			   )
			{
				hasError = false;
				
				foreach( DataColumn column in aPair1.Second.Columns )
				{
					columnName = column.ColumnName;
					
					t1column = aPair1.Second.Rows[ row ][ columnName ];
					t2column = aPair2.Second.Rows[ row ][ columnName ];	
					
					// Values are compared with object.Equals, so two DBNull values count as equal,
					// but the boxed types must also match. A boxed int 5 against a boxed long 5 is
					// reported as a difference.
					if( ShouldCompareColumn( columnName ) 
					    && !t1column.Equals( t2column ) 
					  )
					{
						// The row header is written once, before the first differing column, and
						// the blank line below closes that row's entry.
						if( !hasError )
						{
							hasError = true;
							
							RecordError(
								"Row {0} in table {1} does not match. Columns:  ",
								row, aPair1.Second.TableName
									);
						}
						
						RecordError(
							"{0} expected {1} but was {2}",
							columnName, t1column, t2column
								);
					}
				}
				
				if( hasError )
					mErrors.AppendLine();		
			}
		}

		/// <summary>
		/// The first pair is treated as the expected side, which matches the "expected ... but was
		/// ..." wording used for cell differences.
		/// </summary>
		private bool EqualRowCount(
			Pair<string, DataTable> aExpected,
			Pair<string, DataTable> aActual
			)
		{
			if( aExpected.Second.Rows.Count != aActual.Second.Rows.Count )
			{
				RecordError(
					"Row count mismatch in table {0}:  {1} {2}, {3} {4}",
					aExpected.Second.TableName, aExpected.First, aExpected.Second.Rows.Count,
					aActual.First, aActual.Second.Rows.Count  
					);
					
				return false;
			}
			
			return true;
		}

		private bool ShouldCompareColumn(
			string aColumnName
			)
		{
			// A null ignore list makes this call throw, so pass an empty sequence to compare every
			// column.
			return !mColumnsToIgnore.Contains( aColumnName );
		}

		private void RecordError(
			string aMessageFormat,
			params object[] aMessageParams
			)
		{
			RecordError( true, aMessageFormat, aMessageParams );
		}

		private void RecordError(
			bool aEndLine,
			string aMessageFormat,
			params object[] aMessageParams
			)
		{
			mErrors.AppendFormat( aMessageFormat, aMessageParams );
			
			if( aEndLine )
				mErrors.AppendLine();
		}
	}
}
