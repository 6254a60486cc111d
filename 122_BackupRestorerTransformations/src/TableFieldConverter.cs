/*
 * Copies rows from a source DataTable into a destination DataTable, building each destination
 * column value with a RowConverter chosen per column. TableFieldConverter holds the map of
 * destination column names to converters. In Transform it creates one new destination row per
 * source row and asks each converter for its value. The converter subclasses turn stored numbers
 * into tick counts, scale percentages or shift day numbers. They fall back to a default or DBNull
 * when the source column is absent or null, so source tables that lack a column still convert.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace BackupRestorer.Transformations
{
	internal class TableFieldConverter
	{
		/// <summary>
		/// Keyed by destination column name; each converter reads its own source column, so the two
		/// names can differ.
		/// </summary>
		private readonly Dictionary<string, RowConverter> mapToColumns;
		private readonly DataTable sourceTable;
		private readonly DataTable destinationTable;

		internal TableFieldConverter( DataTable theSourceTable, DataTable theDestinationTable, Dictionary<string, RowConverter> theColumns )
		{
			mapToColumns = new Dictionary<string, RowConverter>();

			sourceTable = theSourceTable;
			destinationTable = theDestinationTable;

			if ( theColumns == null )
			{
				throw new ArgumentNullException( "Must have columns to convert" );
			}

			// The entries are copied into a new dictionary, so later changes to the caller's
			// dictionary do not affect the conversion.
			foreach ( var column in theColumns )
			{
				mapToColumns[ column.Key ] = column.Value;
			}
		}

		internal void Transform()
		{
			if ( destinationTable == null )
				return;

			// Destination columns not in the map keep the defaults of a new row; a key that names
			// no destination column makes the assignment throw.
			foreach ( DataRow row in sourceTable.Rows )
			{
				DataRow newData = destinationTable.NewRow();

				foreach ( var entry in mapToColumns )
				{
					newData[ entry.Key ] = entry.Value.GetValue( row );
				}

				destinationTable.Rows.Add( newData );
			}
		}
	}

	internal class RowConverter
	{
		protected readonly string id;

		internal RowConverter( string tableID )
		{
			id = tableID;
		}

		internal virtual object GetValue( DataRow sourceRow )
		{
			// A source column that does not exist yields DBNull instead of an exception.
			if ( !sourceRow.Table.Columns.Contains( id ) )
				return DBNull.Value;
			return sourceRow[ id ];
		}
	}

	internal class HourRowConverter : RowConverter
	{
		/// <summary>
		/// Ticks per hour: 3,600 seconds times 10,000,000 ticks per second. Example: a stored 3
		/// becomes 108,000,000,000.
		/// </summary>
		private const long ONE_HOUR = 36000000000;

		internal HourRowConverter( string tableID )
			: base( tableID )
		{
		}

		internal override object GetValue( DataRow sourceRow )
		{
			return sourceRow.Table.Columns.Contains( id ) && ( sourceRow[ id ] != DBNull.Value )
					   ? (object) ( Convert.ToInt64( sourceRow[ id ] ) * ONE_HOUR ) : DBNull.Value;
		}
	}

	// for when 0 doesn't convert to 0; example: work code percentage
	internal class HourNonZeroDoubleRowConverter : RowConverter
	{
		private const long ONE_HOUR = 36000000000;

	internal HourNonZeroDoubleRowConverter( string tableID )
		: base( tableID )
	{
	}

		internal override object GetValue(DataRow sourceRow)
		{
			// The cast to double throws unless the column holds a double. Zero and negative values
			// become DBNull, not 0; fractional hours are kept in the ticks.
			return (sourceRow.Table.Columns.Contains(id))
				&& sourceRow[id] != DBNull.Value
				&& (double)sourceRow[id] >= double.Epsilon ? (object)(long)((double)sourceRow[id] * ONE_HOUR) : DBNull.Value;
		}
	}

	internal class PercentRowConverter : RowConverter
	{
		internal PercentRowConverter( string tableID )
			: base( tableID )
		{
		}

		internal override object GetValue( DataRow sourceRow )
		{
			object value = sourceRow.Table.Columns.Contains( id ) ? sourceRow[ id ] : DBNull.Value;

			// The value must be a boxed float, since unboxing a double or decimal throws; 0.25
			// becomes 25.
			return value != DBNull.Value ? (object) ( (float) value * 100 ) : DBNull.Value;
		}
	}

	internal class DayOfWeekRowConverter : RowConverter
	{
		internal DayOfWeekRowConverter( string tableID )
			: base( tableID )
		{
		}

		internal override object GetValue( DataRow sourceRow )
		{
			// Shifts the day number down by one, so 1 becomes 0. A missing column gives null, not
			// DBNull, and a DBNull value gives DBNull.
			if ( sourceRow.Table.Columns.Contains( id ) && sourceRow[ id ] == DBNull.Value )
				return DBNull.Value;
			// Convert.ToByte followed by subtracting one gives an int, so a stored 0 becomes -1.
			return sourceRow.Table.Columns.Contains( id ) ? (object) ( Convert.ToByte( sourceRow[ id ] ) - 1 ) : null;
		}
	}

	/// <summary>
	/// Base for converters that return a fixed fallback, not DBNull, when the column is missing or
	/// null.
	/// </summary>
	internal abstract class DefaultRowConverter : RowConverter
	{
		protected long defaultValue;

		internal DefaultRowConverter( string tableID, long theDefaultValue )
			: base( tableID )
		{
			defaultValue = theDefaultValue;
		}
	}

	internal class TimeOfDayRowConverter : DefaultRowConverter
	{
		internal TimeOfDayRowConverter( string tableID, long theDefaultValue )
			: base( tableID, theDefaultValue )
		{
		}

		internal override object GetValue( DataRow sourceRow )
		{
			// Keeps only the time part as ticks: 14:30 gives 522,000,000,000. A DBNull value
			// gives the default.
			return sourceRow.Table.Columns.Contains( id ) && ( sourceRow[ id ] != DBNull.Value ) ? ( (DateTime) sourceRow[ id ] ).TimeOfDay.Ticks : defaultValue;
		}
	}

	internal class HourDefaultRowConverter : DefaultRowConverter
	{
		private const long ONE_HOUR = 36000000000;

		internal HourDefaultRowConverter( string tableID )
			: base( tableID, 0 )
		{
		}

		internal HourDefaultRowConverter( string tableID, long theDefaultValue )
			: base( tableID, theDefaultValue )
		{
		}

		/// <summary>
		/// The one-argument constructor makes the fallback 0. Example: a stored 2 becomes
		/// 72,000,000,000 ticks.
		/// </summary>
		internal override object GetValue( DataRow sourceRow )
		{
			return sourceRow.Table.Columns.Contains( id ) && ( sourceRow[ id ] != DBNull.Value )
					   ? Convert.ToInt64( sourceRow[ id ] ) * ONE_HOUR : defaultValue;
		}
	}

	internal class MinuteRowConverter : DefaultRowConverter
	{
		/// <summary>
		/// Ticks per minute: 60 seconds times 10,000,000. Example: a stored 15 becomes
		/// 9,000,000,000.
		/// </summary>
		private const long ONE_MINUTE = 600000000;

		internal MinuteRowConverter( string tableID )
			: base( tableID, 0 )
		{
		}

		internal MinuteRowConverter( string tableID, long theDefaultValue )
			: base( tableID, theDefaultValue )
		{
		}

		internal override object GetValue( DataRow sourceRow )
		{
			return sourceRow.Table.Columns.Contains( id ) && ( sourceRow[ id ] != DBNull.Value )
					   ? Convert.ToInt64( sourceRow[ id ] ) * ONE_MINUTE : defaultValue;
		}
	}

	internal class DefaultValueRowConverter : RowConverter
	{
		private readonly object defaultValue;

		/// <summary>
		/// The empty id is never read; GetValue ignores the row and returns the same object for
		/// every row.
		/// </summary>
		internal DefaultValueRowConverter( object theDefaultValue )
			: base( "" )
		{
			defaultValue = theDefaultValue;
		}

		internal override object GetValue( DataRow sourceRow )
		{
			return defaultValue;
		}
	}
}
