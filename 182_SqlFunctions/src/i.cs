/*
 * Adapts an IDataReader to the DataReaderBase interface. SchemaDataReader turns each schema-table
 * row into a ColumnInfo2, keeping schema row order, and uses the entry at each index to convert
 * the value read at that ordinal. CallbackDataReader forwards every call to another DataReaderBase
 * and adds delegate calls around reading and resetting. In both, IsClosed is the call that moves
 * to the next row, and Advance only reports the result of the last move, so IsClosed must be
 * called before Advance or GetValue. SchemaDataReader.Reset closes the underlying reader and
 * releases the DbCache connection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;

namespace SqlFunctions
{
	/// <summary>
	///    Wraps an IDataReader, builds the column information from its schema table
	/// and converts the values to the columns' declared types.
	/// </summary>
	sealed internal class SchemaDataReader : DataReaderBase
	{

		#region private staff

		IDataReader     dataReader;
        List<ColumnInfo2> _cols ; 
        DbCache oldCommandAdapter ;
		/// <summary>
		/// Result of the last dataReader.Read() made by IsClosed; false until the first such call.
		/// </summary>
		bool rState = false; 
        /// <summary>
        /// When false, process still maps DBNull and the two sentinel strings but skips all type
        /// conversion.
        /// </summary>
        bool enableTypeTrans = true ;

        /// <summary>
        /// Replaced in the constructor; ToDataTable returns whatever table ends up here.
        /// </summary>
        System.Data.DataTable   wSchemaTable = new System.Data.DataTable();
		#endregion
        internal SchemaDataReader(DbCache pc, IDataReader rdr)
            : this(pc, rdr, null)
        { }
		internal SchemaDataReader(DbCache pc, IDataReader rdr, System.Data.DataTable schemaTable)
		{
			dataReader = rdr;
			oldCommandAdapter = pc;
			
			bool hasSchemaTable = schemaTable != null;
            // A schema table passed by the caller is used instead of the reader's own, so the
            // column info may come from another description than the reader's.
            if (!hasSchemaTable)
            {
				wSchemaTable = rdr.GetSchemaTable();
			}
			else
			{
				wSchemaTable =  schemaTable;
			}
            _cols = ConstracCoulmns(wSchemaTable);
		}

        List<ColumnInfo2> ConstracCoulmns(System.Data.DataTable schemaTable)
        {
            bool noSchema = schemaTable == null;
            // With a null schema table the list is empty, FieldCount returns 0 and any GetValue
            // call fails on the list index.
            if (noSchema)
                return new List<ColumnInfo2>();

            List<ColumnInfo2> res = new List<ColumnInfo2>();

            // Row order is kept, so list index i describes the i-th schema row, which GetValue
            // pairs with reader ordinal i.
            foreach (System.Data.DataRow r in schemaTable.Rows)
                res.Add(dataRow2ColumInfo(r));

            return res;

        }

        ColumnInfo2 dataRow2ColumInfo(System.Data.DataRow dataRow)
        {
            // ColumnName, ColumnOrdinal and DataType are cast without DBNull checks and must be
            // present; BaseTableName falls back to "" and IsKey to false.
            string colname = (string)dataRow[SchemaTableColumn.ColumnName];
            string txName = dataRow[SchemaTableColumn.BaseTableName] == System.DBNull.Value ? "" : (string)dataRow[SchemaTableColumn.BaseTableName];
            bool isKey = dataRow[SchemaTableColumn.IsKey] != System.DBNull.Value && (bool)dataRow[SchemaTableColumn.IsKey];
            int ordinalPos = (int)dataRow[SchemaTableColumn.ColumnOrdinal];

            string dataType = DataTypeHelper.GetTypeName((Type)dataRow[SchemaTableColumn.DataType]);
            // IsReadOnly is an optional schema column; its value is turned into lower-case text,
            // so True becomes "true", before BoolParser.@in sees it.
            bool readonly1 = dataRow.Table.Columns.Contains(SchemaTableOptionalColumn.IsReadOnly) && BoolParser.@in(("" + dataRow[SchemaTableOptionalColumn.IsReadOnly]).ToLowerInvariant());
            string getExpress = "";
            ColumnInfo2 r = MetadataBuilder.CreateColumnRowWithDefault(txName, colname, ordinalPos, dataType, isKey, readonly1, getExpress);
            // When the schema table has no IsExpression column, the text "false" is passed.
            r.Jd("IsExpression", dataRow.Table.Columns.Contains("IsExpression")?("" + dataRow["IsExpression"]).ToLowerInvariant():"false");
            return r; 
        }


        
		#region Reader interface implementation
        public override List<ColumnInfo2> GetRows()
        {
            return _cols;
        }


        public void SetConvertValues(bool b) 
            {
                enableTypeTrans = b;
            }

        public override object GetValue(int i)
		{
			object v = dataReader.GetValue(i);
			
			ColumnInfo2 ri = _cols[i];
			
			v = process(v, ri);
			
			return v;
		}




        object process(object v, ColumnInfo2 ri)
        {
            // DBNull becomes a plain null before any other check, so a null column never reaches
            // the conversion below.
            if (v == System.DBNull.Value)
                return null;

            string s = v as string;
            // The sentinel strings are checked before enableTypeTrans, so they become booleans
            // even when conversion is turned off.
            if (s != null && s == "__0_false__")
                return false;
            if (s != null && s == "__1_true__")
                return true;
            if (!enableTypeTrans)
                return v;

            if (v != null)
            {
                string colType = ri.lZ("SystemDataType");
                // For a bool column a string gives true only for "true" or "1", so "True" or "yes"
                // gives false; other values go through Convert.ToBoolean, so 0 gives false. Other
                // IConvertible values are changed to the parsed column type.
                if (typeof(bool) == DataTypeHelper.ParseType(colType))
                {
                    if (s != null)
                    {
                        if (s == "true" || s == "1" || s == "__1_true__")
                            v = true;
                        else
                            v = false;
                    }
                    else
                        v = Convert.ToBoolean(v);

                }
                else if (v is IConvertible)
                    v = Convert.ChangeType(v, DataTypeHelper.ParseType(colType));
                return v;
            }
            return v;
        }
        public override bool Advance()
        {
            // Does not move the reader; it repeats the result of the last IsClosed call.
            bool realNullState = rState;
            
            
            return realNullState;
        }




        public override bool IsClosed()
        {
            // Moves the underlying reader to the next row; true means a row is now current.
            rState = dataReader.Read();
            bool stat = rState;
            return stat;
        }



        public override void Reset()
        {
            dataReader.Close();
            // The reader is closed before the connection it reads from is released.
            oldCommandAdapter.ReleaseConnection();
            return;
        }

        /// <summary>
        /// check if the recordest has any rows
        /// </summary>
        /// <returns></returns>
       public override bool HasRows()
        {
            bool rowsRedConst;

            // Only a DbDataReader reports HasRows; any other IDataReader is treated as having no
            // rows.
            if (dataReader is DbDataReader)
                rowsRedConst = (dataReader as DbDataReader).HasRows;
            else
                rowsRedConst = false;

            return rowsRedConst;
        }



       public override System.Data.DataTable ToDataTable()
       {
           // Returns the schema table describing the columns, not the row data.
           System.Data.DataTable rs = wSchemaTable;
           return rs;
       }

        /// <summary>
        /// return the number of columns in the reader.
        /// </summary>
        /// <returns></returns>
        public override int FieldCount()
        {
            // Counted from the schema rows, not from dataReader.FieldCount.
            int r = _cols.Count;
            return r;
        }

        #endregion

       
	}

    /// <summary>
    /// Forwards every call to innerReader, calling getRowAction after a successful row read and the
    /// close delegate on errors and on Reset.
    /// </summary>
    sealed internal class CallbackDataReader : DataReaderBase
    {
        DataReaderBase innerReader;

        System.Action<CacheRequest> getRowAction =null ;
        System.Action<bool> closeAction = null;
        
        System.Action<bool> getNullState = null ;
        internal CallbackDataReader(DataReaderBase baseReader, System.Action<CacheRequest> getRowAction,System.Action<bool> getNullState)
        {
            innerReader =  baseReader;
            this.getRowAction = getRowAction;
            // The same delegate is stored as both getNullState and closeAction.
            this.getNullState = closeAction =  getNullState;
        }



        public override List<ColumnInfo2> GetRows()
        {
            List<ColumnInfo2> res = innerReader.GetRows();
            return res;
        }

        public override object GetValue(int i)
        {
            object res = innerReader.GetValue(i);
            return res;
        }
        public override bool Advance()
        {
            bool res = this.innerReader.Advance();
            return res;
        }

        public override bool IsClosed()
        {
            try
            {
                bool res = innerReader.IsClosed();
                // The row callback runs only when a row was read; innerReader must be castable to
                // CacheRequest.
                if (res)
                {
                    if (getRowAction != null)
                        getRowAction((CacheRequest)innerReader);
                }
                return res;
            }
            catch (Exception ecx)
            {
                // On a read error the delegate gets false before the exception is thrown again.
                if(getNullState != null)
                    getNullState(false);
                throw ecx;
            }
            
        }

        public override void Reset()
        {
            // The close delegate gets true before the inner reader is reset.
            bool p_is_done = closeAction == null;
            if (p_is_done == false)
                closeAction(true);
            innerReader.Reset();
        }

        public override System.Data.DataTable ToDataTable()
        {
            System.Data.DataTable r = innerReader.ToDataTable();
            return r;
        }
        
        public override bool HasRows()
        
        {
            bool r = innerReader.HasRows();
            return r;
        }
        public override int FieldCount()
        {
            int r = innerReader.FieldCount();
            return r;
        }
    }

    /// <summary>
    /// Holds a name and a value as two mutable string fields.
    /// </summary>
    class StringPair
    {
        internal string Name;
        internal string Value;
    }
}
