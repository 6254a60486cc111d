/*
 * Public reader type over a result set that maps the standard DbDataReader members onto the base
 * reader's getters and closes itself when finalized.
 */
using System;
using System.Data;
using System.Data.Common;

namespace System.Data.CData.Salesforce
{
	public class SalesforceDataReader : ProviderInternals.DataReaderBase
	{
		internal SalesforceDataReader(global::CData.Sql.IResultSet results, System.String schemaTableName) : base(results, schemaTableName)
		{
		}

		/// <summary>
		/// The finalizer closes a reader that the caller never closed.
		/// </summary>
		~SalesforceDataReader()
		{
			Close();
		}

		/// <summary>
		/// Subscriptions go straight to the base class's closed delegate.
		/// </summary>
		public event EventHandler Closed {
			add {
				this.closed += value;
			}
			remove {
				this.closed -= value;
			}
		}

		public override object this[int ordinal]
		{
			get
			{
				return base.GetValue(ordinal);
			}
		}

		public override object this[string name]
		{
			get
			{
				// Access by name resolves the ordinal first and then reads through the ordinal
				// indexer.
				return this[GetOrdinal(name)];
			}
		}

		public override int Depth
		{
			get 
			{
				return GetDepth();
			}
		}

		public override int FieldCount
		{
			get 
			{
				return GetFieldCount();
			}
		}

		public override bool HasRows
		{
			get 
			{
				return base.GetHasRows();
			}
		}

		public override bool IsClosed
		{
			get 
			{
				return base.GetIsClosed();
			}
		}

		public override int RecordsAffected
		{
			get 
			{
				return base.GetRecordsAffected();
			}
		}

		public override int VisibleFieldCount
		{
			get
			{
				return base.VisibleFieldCount;
			}
		}
	}
}
