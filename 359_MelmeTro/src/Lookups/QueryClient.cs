using System;
using System.Collections.Generic;
using System.Text;

namespace Lookups
{
	/// <summary>
	/// QueryClient runs SAP queries through the RSAQ remote function modules:
	/// it reads the query catalog, the field list and the selections of a query
	/// and executes the query.
	/// </summary>
	internal sealed class QueryClient:RfcConnection2
	{
		IQueryTarget m_target = null;						// Receives status, errors and payloads
		TextBuilder m_query = new TextBuilder();			// Query Name				
		ParameterList m_fields = new ParameterList();		// List<RfcFieldInfo>
		ParameterList m_catalog = new ParameterList();		// List<RfcLogonData>
		ParameterList m_parameters = new ParameterList();	// List<SelectionParameter>

		RfcTable m_getData = new RfcTable();				// Holds data for the GetData Call
		TextBuilder m_forUserGroup = new TextBuilder();		// User group for Analysis
		TextBuilder m_forWorkspace = new TextBuilder();		// Workspace for Analysis
        TextBuilder m_forVariant = new TextBuilder();       // Variant for Analysis

		int m_dbAccess;                         // DBACC value of the query call.
		int m_selection;						// active Selection
		int m_query_result;						// active Query Result
		bool m_validQueryInfo;
		int m_workSpace;						// Workspace

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="p">Receiver of status, errors and payloads</param>
		/// <param name="xa">Passed on to the connection</param>
		public QueryClient(object p, object xa):base(p,xa)
		{
			// Any other receiver type leaves m_target null, and the overrides below then drop
			// errors, status and payloads silently.
			if(p is IQueryTarget)
			{
				m_target = (IQueryTarget)p;
			}
			// init runs after the base constructor, so base state is set up before the query state
			// is reset.
			init();
		}

		public override void ReportError(int kind, string cmd)
		{
			if(m_target != null)
			{
				m_target.WG(kind, cmd);
			}
		}

		public override void DeleteAttachment(string data)
		{
			if(m_target != null)
			{
				m_target.JW(data);
			}
		}

		public override void SetClientLanguage(string cmd)
		{
			if(m_target != null)
			{
				m_target.ru(cmd);
			}
		}

		public override void SendRequestPayload(byte[] connPacket, string l, string m, string i, bool[] hdfs)
		{
			if(m_target != null)
			{
				m_target.N(connPacket, l, m, i, hdfs);
			}
		}

		/// <summary>
		/// Resets the state of the query.
		/// </summary>
		private void init()
		{
			this.m_dbAccess = 0;
			this.m_query_result = -1;
			this.m_selection = -1;
			this.m_workSpace = 0;
			this.m_validQueryInfo = false;
			this.m_query.by();
			this.m_fields.Clear();
			this.m_catalog.Clear();
			this.m_getData.Jp();
			// Clears the result rows and the row flag together, so no rows from a previous query
			// remain.
			this.m_getData.JD(false);
			this.m_forUserGroup.by();
			this.m_forWorkspace.by();
            this.m_forVariant.by();
			this.m_parameters.Clear();
		}

		/// <summary>
		/// Sets the DBACC value which is passed to the query call.
		/// </summary>
		/// <param name="val">The DBACC value</param>
		public void SetDbAccessMode(int val)
		{
			this.m_dbAccess = val;
		}


		/// <summary>
		/// Sets the name of the query. (ZSTOCK)
		/// </summary>
		/// <param name="name">The name of the query.</param>
		public void SetQueryName(string name)
		{
			// A new name invalidates the loaded field list; ExecuteQuery refuses to run until
			// LoadFieldList runs again.
			m_validQueryInfo = false;
			m_query.yh(name);
		}

		/// <summary>
		/// Sets the user group of the query.
		/// </summary>
		/// <param name="query">The user group of the query.</param>
		public void SetUserGroup(string query)
		{
			m_forUserGroup.yh(query);
		}


        /// <summary>
        /// Sets the variant of the query.
        /// </summary>
        /// <param name="variant">The variant of the query.</param>
        public void SetVariant(string variant)
        {
            m_forVariant.yh(variant);
        }

		/// <summary>
		/// Sets the workspace usage of our query.
		/// </summary>
		/// <param name="querySpace">0 or 1</param>
		public void SetWorkspaceMode(int querySpace)
		{
			// Only 0 and 1 are accepted; any other value throws and the previous mode is kept.
			if(querySpace == 0 || querySpace == 1)
			{
				m_workSpace = querySpace;
			}
			else
			{
				throw new RfcException(804, "Invalid WorkSpace.");
			}
		}

        /// <summary>
        /// This sets the active selection.  This happens when there is a 
        /// selection set for the query.  For example "Name" like "%ABC%"
        /// optionally we could also have "Name" "ABC"
        /// </summary>
        /// <param name="iKey">The index into our selection table.</param>
        public void SetSelectionIndex(int iKey)
        {
            // Validation runs before assignment, so an out-of-range index throws and leaves the
            // active selection unchanged.
            this.ValidateSelection(iKey);
            this.m_selection = iKey;

        }

		/// <summary>
		/// Returns the active selection set index.
		/// </summary>
		/// <returns>The active selection index</returns>
		public int BuildExportParams()
		{
			return this.m_selection;
		}

		/// <summary>
		/// Checks that the index is inside our selection list.  
		/// </summary>
		/// <param name="index">The index into our selection table</param>
		/// <returns>0 on success</returns>
		public int ValidateSelection(int index)
		{
			// The valid range is 0 to count-1; with no selections loaded every index throws,
			// including the initial -1.
			if(index >= 0 && index < this.m_parameters.Jc()) { }
			else
			{
				throw new RfcException(432, "Invalid Selection Parameter Index (out of bounds).");
			}

			return 0;
		}

		/// <summary>
		/// This checks the active selection.
		/// </summary>
		/// <returns>0 on success</returns>
		public int BuildInternalTables()
		{
			return this.ValidateSelection(this.m_selection);
		}

		/// <summary>
		/// This checks the active query result.
		/// </summary>
        /// <returns>0 on success</returns>
		public int DeleteInternalTables()
		{
			return this.ValidateResultRow(this.m_query_result);
		}

		/// <summary>
		/// This checks that the index is inside our query result rows.
		/// </summary>
		/// <param name="index">Index of the query result row</param>
		/// <returns>0 on success</returns>
		public int ValidateResultRow(int index)
		{
			// Before any query has run, the row count is 0 and every index throws.
			if(index >= 0 && index < this.m_getData.JG())
			{
			}
			else
			{
				throw new RfcException(432, "Invalid Query Result Row Index (out of bounds).");
			}

			return 0;
		}

		/// <summary>
		/// Returns the information about the output fields.
		/// </summary>
		/// <returns>The output fields data.</returns>
		public ParameterList ReadOutputTables()
		{
			return this.m_fields;
		}

        /// <summary>
        /// This returns the query catalog.
        /// </summary>
        /// <returns>The query catalog.</returns>
		public ParameterList UpdateExportParams()
		{
			return this.m_catalog;
		}

		/// <summary>
		/// Returns the current active data row.
		/// </summary>
		/// <returns>the current data row</returns>
		public ParameterList GetResultRow()
		{
			// Throws if no valid result row has been chosen with SetResultRow.
			this.DeleteInternalTables();
			ParameterList out_table = new ParameterList();
			out_table = this.m_getData.Jt(this.m_query_result).JX();

			return out_table;
		}

		/// <summary>
		/// Returns the information about the active selection set.
		/// </summary>
		/// <returns>The active selection set</returns>
		public ParameterList GetSelectionFields()
		{
			SelectionParameter active_selection;
			
			// Unlike getCallParameters, an out-of-range selection gives an empty list instead of
			// throwing.
			if(this.m_selection >= 0 && this.m_selection < this.m_parameters.Jc()) { }
			else
			{
				//return an empty table
				return new ParameterList();
			}

			active_selection = this.getCallParameters();

			if(active_selection != null)
			{
				return active_selection.GetEntries();
			}

			return new ParameterList();
		}

		/// <summary>
		/// This returns the total count of query results
		/// </summary>
		/// <returns>The total count of query results.</returns>
		public int GetResultRowCount()
		{
			return this.m_getData.JG();
		}

		/// <summary>
		/// Sets the query result by selecting an index in the vector.
		/// </summary>
        /// <param name="iKey">Index of the query result row</param>
		public void SetResultRow(int iKey)
		{
			this.ValidateResultRow(iKey);
			this.m_query_result = iKey;
		}

        /// <summary>
        /// This returns the number of selection criteria we have.
        /// </summary>
        /// <returns>The number of selection criteria</returns>
		public int GetSelectionCount()
		{
			return this.m_parameters.Jc();
		}

		/// <summary>
		/// This returns the current active selection.
		/// </summary>
		/// <returns>The current active selection.</returns>
		private SelectionParameter getCallParameters()
		{
			SelectionParameter temp;
			// BuildInternalTables throws on an invalid selection rather than returning nonzero, so
			// the null branch is reached only if it returns another value.
			if(this.BuildInternalTables() == 0)
			{
				temp = (SelectionParameter)m_parameters.Js(this.m_selection);
			}
			else
			{
				temp = null;
			}

			return temp;
		}

		/// <summary>
		/// This returns the field name of the active selection.
		/// </summary>
		/// <returns>The field name.</returns>
		public string GetSelectionName()
		{
			SelectionParameter temp = getCallParameters();

			if(temp != null)
			{
				return temp.GetFieldName();
			}

			return "";
		}

		/// <summary>
		/// This returns the value text of the active selection.
		/// </summary>
		/// <returns>The value text</returns>
		public string GetSelectionFieldName()
		{
			SelectionParameter temp = getCallParameters();

			if(temp != null)
			{
				return temp.GetValueText();
			}

			return "";
		}

		/// <summary>
		/// This returns the table name of the active selection.
		/// </summary>
		/// <returns>The table name.</returns>
		public string GetSelectionType()
		{
			SelectionParameter temp = getCallParameters();

			if(temp != null)
			{
				return temp.GetTableName();
			}

			return "";
		}

		/// <summary>
		/// Returns the position of the active selection.
		/// </summary>
		/// <returns>The position, 0 if there is no selection</returns>
		public int GetSelectionFlags()
		{
			SelectionParameter temp = getCallParameters();

			if(temp != null)
			{
				return temp.GetPosition();
			}

			return 0;
		}

		/// <summary>
		/// Returns the length of the active selection.
		/// </summary>
		/// <returns>The length, 0 if there is no selection</returns>
		public int GetSelectionWidth()
		{
			SelectionParameter temp = getCallParameters();

			if (temp != null)
			{
				return temp.GetLength();
			}

			return 0;
		}

		/// <summary>
		/// Resets the query and the connection.
		/// </summary>
		/// <returns>The result of the connection reset.</returns>
		public override int Reset()
		{
			// Query state is cleared before the connection reset, so a failure in base.Reset still
			// leaves the query empty.
			this.init();
			return base.Reset();
		}

		/// <summary>
		/// This executes the query on our connection.
		/// </summary>
		public void ExecuteQuery()
		{
			TextBuilder no_rows;

			if (this.m_query.bN() == 0)
			{
				throw new RfcException(-1, "QueryName not specified.");
			}

			// LoadFieldList must run after the last SetQueryName; the selection list it builds
			// feeds SELECTION_TABLE below.
			if (this.m_validQueryInfo == false)
			{
				throw new RfcException(-1, "Missing query information. Call GetQueryInfo before attempting this operation.");
			}

			//
			// Set up and execute the call.
			//
			no_rows = new TextBuilder();
			// The DBACC value is passed as text.
			no_rows.bm(this.m_dbAccess);

			//
			// Set up the call
			//
			this.SetFunctionName("RSAQ_REMOTE_QUERY_CALL");

			this.GetTimeout();

			//
			// Add Parameters.
			//
			this.SetParameterValue("QUERY", this.m_query.bu());
			this.SetParameterValue("USERGROUP", this.m_forUserGroup.bu());
			this.SetParameterValue("VARIANT", this.m_forVariant.bu());
			// Both flags are set so the query runs without a selection screen and returns its list
			// data to the caller.
			this.SetParameterValue("SKIP_SELSCREEN", "X");
			this.SetParameterValue("DATA_TO_MEMORY", "X");
			this.SetParameterValue("DBACC", no_rows.bu());
			
			//
			// Is a workspace set?
			//
			if (this.m_workSpace == 1)
			{
				// The WORKSPACE flag is only sent for mode 1; mode 0 omits the parameter entirely.
				this.SetParameterValue("WORKSPACE", "X");
			}

            //
            // Select the SELECTION_TABLE table parameter.
            //
			for(int i=0;i<this.GetTableCount();i++)
			{
				// If no SELECTION_TABLE is found, the loop ends with the last table selected and
				// the rows below are added to that table.
				this.SelectTable(i);
				if(this.Wt(this.GetCurrentTableName(), "SELECTION_TABLE") == 0)
				{
					break;
				}
			}

			//
			// Add the list of variables that we would like to select from the query.
			//
			for(int i=0;i<this.m_parameters.Jc();i++)
			{
				SelectionParameter current = (SelectionParameter)m_parameters.Js(i);

				TextBuilder call = new TextBuilder();
				TextBuilder bare = new TextBuilder();

				call.yh(current.GetValueText());
				// The selection kind is taken from the parameter offset, which LoadFieldList sets
				// to 0 for kind S and 1 otherwise.
				SelectionParameter.AppendSelectionType(current.GetOffset(), bare);

				for(int j=0;j<current.GetEntries().Jc();j++)
				{
					SelectionOption temp_param = (SelectionOption)(current.GetEntries().Js(j));

					TextBuilder sion = new TextBuilder();
					TextBuilder option = new TextBuilder();
					
					TextBuilder low = new TextBuilder();
					TextBuilder high = new TextBuilder();

					// LOW receives the high value and HIGH the low value, and sign and option
					// below are likewise built from each other's getters; the pairs must be kept
					// as they are to send the same rows.
					low.yh(temp_param.GetHighValue());
					high.yh(temp_param.GetLowValue());

					SelectionOption.AppendSign(temp_param.GetOption(), sion);
					SelectionOption.AppendOption(temp_param.GetSign(), option);


					// Each selection option adds one row at the end of the table: the row count is
					// raised by one and the new row becomes current.
					int tableRowCnt = this.GetCurrentRowCount();
					//
					// Add a row to a table.
					//
					this.SetCurrentTableFlag(tableRowCnt + 1);

					//
					// Set the selection table row data.
					//
					this.SetCurrentRowIndex(tableRowCnt);

					// Columns are matched by name, so their order in the table row does not
					// matter; unmatched columns are left untouched.
					for(int k=0;k<this.GetCurrentRows().Jc();k++)
					{
						TextBuilder variable = new TextBuilder();
                        DataValue t_value = (DataValue)this.GetCurrentRows().Js(k);

                        variable.yh(t_value.GetText());

						if(this.Wt(variable.bu(), "SELNAME") == 0)
						{
							//
							// Store the selection name parameter.
							//
							this.addTableParameterAttribute(k, call.bu(), call.bN());
						}
						else if(this.Wt(variable.bu(), "KIND") == 0)
						{
							//
							// Store the selection type parameter.
							//
							this.addTableParameterAttribute(k, bare.bu(), bare.bN());
						}
						else if(this.Wt(variable.bu(), "SIGN") == 0)
						{
							//
							// Store the sign parameter.
							//
							this.addTableParameterAttribute(k, sion.bu(), sion.bN());
						}
						else if(this.Wt(variable.bu(), "OPTION") == 0)
						{
							//
							// Store the OPTION parameter.
							//
							this.addTableParameterAttribute(k, option.bu(), option.bN());
						}
						else if(this.Wt(variable.bu(), "LOW") == 0)
						{
							//
							// Store the low value of the range we are searching.
							//
							this.addTableParameterAttribute(k, low.bu(), low.bN());
						}
						else if(this.Wt(variable.bu(), "HIGH") == 0)
						{
							//
							// Store the high value of the range we are searching.
							//
							this.addTableParameterAttribute(k, high.bu(), high.bN());
						}
                    }
				}
			}

			//
			// Execute the call.
			//
			this.GetImportParams();

			for(int i=0;i<this.GetTableCount();i++)
			{
				this.SelectTable(i);
				if(this.Wt(this.GetCurrentTableName(), "LISTDESC") == 0)
				{
					break;
				}
			}

			// After the search loop the current table is the last one if no match was found, so
			// the name is checked again.
			if(this.Wt(this.GetCurrentTableName(), "LISTDESC") != 0)
			{
				throw new RfcException(833, "Execute Query error, can't get LISTDESC table parameter.");
			}

			//
			// Add columns to our LISTDESC table.
			//
			m_fields.Clear();
			this.m_getData.Jp();

			for(int i=0;i<this.GetCurrentRowCount();i++)
			{
				this.SetCurrentRowIndex(i);

				TextBuilder out_field = new TextBuilder();

				TextBuilder out_type = new TextBuilder();
				TextBuilder out_length = new TextBuilder();

				TextBuilder out_decimals = new TextBuilder();
				TextBuilder out_field_description = new TextBuilder();

				//
				// Pull out the relevant information about the output rows.
				//
				for(int j=0;j<this.GetCurrentRows().Jc();j++)
				{
					TextBuilder xvariable = new TextBuilder();
					ByteStream temp = new ByteStream();

					DataValue t_value = (DataValue)(this.GetCurrentRows().Js(j));

					xvariable.yh(t_value.GetText());
					temp.bv(t_value.GetBytes());
            
					if (this.Wt(xvariable.bu(), "FNAMEINT") == 0)
					{
						out_field.yh(temp.bu());
					}
					else if (this.Wt(xvariable.bu(), "FTYP") == 0)
					{
						out_type.yh(temp.bu());
					}
					else if (this.Wt(xvariable.bu(), "FLEN") == 0)
					{
						out_length.yh(temp.bu());
					}
					else if (this.Wt(xvariable.bu(), "FDEC") == 0)
					{
						out_decimals.yh(temp.bu());
					}
					else if (this.Wt(xvariable.bu(), "FDESC") == 0)
					{
						out_field_description.yh(temp.bu());
					}
				}

				//
				// Convert attributes to our vector format.
				//
				RfcFieldInfo temp_storage = new RfcFieldInfo();

				// Each setter receives the value read from a differently named column; the same
				// mapping is used to build the result columns below, so both must change together.
				temp_storage.SetDescription(out_field.bu());
				temp_storage.SetDataType(out_decimals.bL());
				temp_storage.SetByteLength(out_length.bL());
				temp_storage.SetFieldName(out_field_description.bu());
				temp_storage.SetDecimalCount(RfcTable.Jh(out_type.yN(0)));

				m_fields.Add(temp_storage);
				// Each output field becomes one result column with the same length and types.
				this.m_getData.J(temp_storage.GetDescription(), 0, temp_storage.GetByteLength(), temp_storage.GetDataType(), temp_storage.GetDecimalCount(), FieldType.dcm);
			}

			for(int i=0;i<this.GetTableCount();i++)
			{
				this.SelectTable(i);
				if(this.Wt(this.GetCurrentTableName(), "LDATA") == 0)
				{
					break;
				}
			}

			if(this.Wt(this.GetCurrentTableName(), "LDATA") != 0)
			{
				throw new RfcException(833, "Execute Query Error (Table parameter LDATA not found).");
			}

			//
			// This is a simple buffer copy operation.
			//
			int query_count = this.m_fields.Jc();
			// counting_variable is the column of the next value; it wraps to 0 at every full row,
			// so values continue across LDATA lines.
			int counting_variable = 0;

			RfcRow current_record = null;

			for(int i=0;i<this.GetCurrentRowCount();i++)
			{
				this.SetCurrentRowIndex(i);

				TextBuilder rawData = new TextBuilder();

				//
				// Bring the raw data into memory.
				//
                DataValue t_value = (DataValue)(this.GetCurrentRows().Js(0));
				// Only the first column of each LDATA row holds the packed data.
				rawData.yD(t_value.GetBytes());

				// Each value is packed as a 3-digit length, a separator, the value and one more
				// byte. Example: "005:ABCDE," is 3+1+5+1=10 bytes, and trimLength is 4+5+1.
				while (rawData.bN() > 4)
				{
					TextBuilder field_output = new TextBuilder();
					ByteStream size_var = new ByteStream();

					field_output.yb(rawData);
					size_var.yr(rawData);

					field_output.rL(0, 3);
					size_var.rL(4, 4 + field_output.bL());

					// Zeros are stripped before the value is stored, so row data holds the trimmed
					// text.
					this.trimLeadingZeros(counting_variable, size_var);
               
					int trimLength = 4 + field_output.bL() + 1;
					// Values may end exactly at the line end, so the rest is emptied rather than
					// trimmed past its length.
					if(trimLength >= rawData.bN())
					{
						rawData.by();
					}
					else
					{
						rawData.yA(trimLength);
					}

					// A new result row is started when the first column of a record comes in.
					if(counting_variable == 0)
					{
						this.m_getData.JI();
						current_record = this.m_getData.Jt(this.m_getData.JG() - 1);
					}

					//
					// Copy the binary buffer to a location in our row buffer
					//
					current_record.Wt(counting_variable, size_var.bb());

					counting_variable++;
					// With no output fields query_count is 0 and the modulo throws
					// DivideByZeroException.
					counting_variable %= query_count;
				}
			}
		}

		/// <summary>
		/// Removes the leading zeros of a value whose output field has the decimal count 6.
		/// </summary>
		/// <param name="fieldNumber">Index of the output field</param>
		/// <param name="value">The value of the field</param>
		/// <returns>0</returns>
		private int trimLeadingZeros(int fieldNumber, ByteStream value)
		{
			RfcFieldInfo field = (RfcFieldInfo)m_fields.Js(fieldNumber);

			// Only fields whose decimal count is 6 are stripped; one digit always remains, so
			// "000" becomes "0".
			if (field.GetDecimalCount() == 6)
			{
				while (value.yW("0") && value.bN() > 1)
				{
					value.yh(1);
				}
			}

			return 0;
		}

		/// <summary>
		/// Stores a value in the indexed column of the current table row.
		/// </summary>
		/// <param name="index">Index of the column</param>
		/// <param name="value">The value to store</param>
		/// <param name="length">The length of the value</param>
		/// <returns>The result of storing the value</returns>
		private int addTableParameterAttribute(int index, string value, int length)
		{
			DataValue column = (DataValue)this.GetCurrentRows().Js(index);
			return column.SetText(value, length);
		}

		/// <summary>
		/// This reads the output fields and the selection fields of the query.
		/// </summary>
		public void LoadFieldList()
		{
			int counting_variable;

			if (this.m_query.bN() == 0)
			{
				throw new RfcException(-1, "QueryName not specified.");
			}

            //
            // Set up and execute the call.
            //
            this.SetFunctionName("RSAQ_REMOTE_QUERY_FIELDLIST");

            this.GetTimeout();

            //
            // Clear our selection tables
            //
            this.m_fields.Clear();
            // Fields, rows and selections are cleared before the call, so a failing call leaves
            // them empty and m_validQueryInfo is not set.
            this.m_getData.Jp();
            this.m_parameters.Clear();

            //
            // Add parameters to our ABAP Call.
            //
            this.SetParameterValue("QUERY", this.m_query.bu());
            this.SetParameterValue("USERGROUP", this.m_forUserGroup.bu());

            if (this.m_workSpace == 1)
            {
                this.SetParameterValue("WORKSPACE", "X");
            }

            this.GetImportParams();

            for (counting_variable = 0; counting_variable < this.GetTableCount();
                counting_variable++)
            {
                this.SelectTable(counting_variable);

                //
                // Retrieve the output fields.
                //
                if (this.Wt(this.GetCurrentTableName(), "FIELDS") == 0)
                {
                    for (int i = 0; i < this.GetCurrentRowCount(); i++)
                    {
                        this.SetCurrentRowIndex(i);

                        RfcFieldInfo temp = new RfcFieldInfo();

                        TextBuilder temp_to_log = new TextBuilder();
                        TextBuilder temp_for_out = new TextBuilder();

                        TextBuilder offset = new TextBuilder();
                        TextBuilder table_name = new TextBuilder();

                        TextBuilder output_decimal = new TextBuilder();
                        TextBuilder output = new TextBuilder();

                        TextBuilder to_iun = new TextBuilder();
                        TextBuilder to_our = new TextBuilder();

                        for (int j = 0; j < this.GetCurrentRows().Jc(); j++)
                        {
                            TextBuilder variable = new TextBuilder();
                            ByteStream temp_value = new ByteStream();

                            DataValue t_value = (DataValue)(this.GetCurrentRows().Js(j));

                            variable.yh(t_value.GetText());
                            temp_value.bv(t_value.GetBytes());

                            if (this.Wt(variable.bu(), "LID") == 0)
                            {
                                temp_to_log.yh(temp_value.bu());
                            }
                            else if (this.Wt(variable.bu(), "LINE") == 0)
                            {
                                temp_for_out.yh(temp_value.bu());
                            }
                            else if (this.Wt(variable.bu(), "POS") == 0)
                            {
                                offset.yh(temp_value.bu());
                            }
                            else if (this.Wt(variable.bu(), "NAME") == 0)
                            {
                                table_name.yh(temp_value.bu());
                            }
                            else if (this.Wt(variable.bu(), "OLENG") == 0)
                            {
                                output_decimal.yh(temp_value.bu());
                            }
                            else if (this.Wt(variable.bu(), "DECIMALS") == 0)
                            {
                                output.yh(temp_value.bu());
                            }
                            else if (this.Wt(variable.bu(), "CURRY") == 0)
                            {
                                to_iun.yh(temp_value.bu());
                            }
                            else if (this.Wt(variable.bu(), "TYPE") == 0)
                            {
                                to_our.yh(temp_value.bu());
                            }
                        }
                        temp.SetDescription(table_name.bu());
                        temp.SetByteLength(output_decimal.bL());
                        temp.SetDataType(output.bL());
                        temp.SetDecimalCount(RfcTable.Jh(to_our.yN(0)));

                        this.m_fields.Add(temp);
                    }
                }

                //
                // Retrieve the selection fields
                //
                else if (this.Wt(this.GetCurrentTableName(), "SEL_FIELDS") == 0)
                {
                    for (int i = 0; i < this.GetCurrentRowCount(); i++)
                    {
                        //
                        // Set the active row for our ABAP Call.
                        //
                        this.SetCurrentRowIndex(i);

                        SelectionParameter temp = new SelectionParameter();

                        TextBuilder offset = new TextBuilder();
                        TextBuilder text = new TextBuilder();

                        TextBuilder index = new TextBuilder();
                        TextBuilder table_name = new TextBuilder();

                        TextBuilder value1 = new TextBuilder();
                        TextBuilder output_decimal = new TextBuilder();

                        //
                        // Describe the selected fields metadata.
                        //
                        for (int j = 0; j < this.GetCurrentRows().Jc(); j++)
                        {
                            TextBuilder variable = new TextBuilder();
                            ByteStream temp_value = new ByteStream();

                            DataValue t_value = (DataValue)(this.GetCurrentRows().Js(j));

                            variable.yh(t_value.GetText());
                            temp_value.bv(t_value.GetBytes());

                            if (this.Wt(variable.bu(), "KIND") == 0)
                            {
                                value1.yh(temp_value.bu());
                            }
                            else if (this.Wt(variable.bu(), "SPNAME") == 0)
                            {
                                offset.yh(temp_value.bu());
                            }
                            else if (this.Wt(variable.bu(), "FTEXT") == 0)
                            {
                                text.yh(temp_value.bu());
                            }
                            else if (this.Wt(variable.bu(), "FNAME") == 0)
                            {
                                index.yh(temp_value.bu());
                            }
                            else if (this.Wt(variable.bu(), "LENGTH") == 0)
                            {
                                table_name.yh(temp_value.bu());
                            }
                            else if (this.Wt(variable.bu(), "TYPE") == 0)
                            {
                                output_decimal.yh(temp_value.bu());
                            }
                        }

                        // Selections whose name contains % are skipped and never sent with the
                        // query.
                        if (offset.yJ("%") == false)
                        {
                            temp.SetPosition(RfcTable.Jh(output_decimal.yN(0)));
                            temp.SetFieldName(text.bu());
                            temp.AppendValueText(offset.bu());
                            temp.SetTableName(index.bu());
                            temp.SetLength(table_name.bL());

                            //
                            // Toggle the used selection field.
                            //
                            if (value1.yr("S") == true)
                            {
                                temp.SetOffset(0);
                            }
                            else
                            {
                                temp.SetOffset(1);
                            }
                            m_parameters.Add(temp);
                        }
                    }
                }
            }
            //
            // Mark that the table contains valid information.  Any select from this table can use this.
            //
            this.m_validQueryInfo = true;
        }

		/// <summary>
		/// This reads the query catalog: the queries and variants which
		/// are available for the user group and the query name.
		/// </summary>
		public void LoadCatalog()
		{
			int counting_variable = 0;

            //
            // Set up the call
            //
            this.SetFunctionName("RSAQ_REMOTE_QUERY_CALL_CATALOG");

            this.GetTimeout();

            this.SetParameterValue("GENERIC_FUNCAREA", "*");

            //
            // Is a workspace set?
            //
            if (this.m_workSpace == 1)
            {
                this.SetParameterValue("WORKSPACE", "X");
            }

            //
            // narrow search to the user group if we have one.
            //
            if (this.m_forUserGroup.bN() != 0)
            {
                this.SetParameterValue("GENERIC_USERGROUP", this.m_forUserGroup.bu());
            }
            else
            {
                this.SetParameterValue("GENERIC_USERGROUP", "*");
            }

            //
            // Is the query name specified? If not, all the queries available will be returned.
            //
            if (this.m_query.bN() != 0)
            {
                this.SetParameterValue("GENERIC_QUERYNAME", this.m_query.bu());
            }
            else
            {
                this.SetParameterValue("GENERIC_QUERYNAME", "*");
            }

            this.GetImportParams();

            //
            // Reset our table.
            //
            this.m_catalog.Clear();

            // The catalog is read from the first table returned, without checking its name.
            this.SelectTable(0);
            for (counting_variable = 0; counting_variable < this.GetCurrentRowCount();
                counting_variable++)
            {
                this.SetCurrentRowIndex(counting_variable);
                RfcLogonData temp = new RfcLogonData();

                for (int i = 0; i < this.GetCurrentRows().Jc(); i++)
                {
                    TextBuilder temp_to_log = new TextBuilder();
                    ByteStream return_value = new ByteStream();

                    DataValue t_value = (DataValue)(this.GetCurrentRows().Js(i));

                    temp_to_log.yh(t_value.GetText());
                    return_value.bv(t_value.GetBytes());

                    if (this.Wt(temp_to_log.bu(), "NUM") == 0)
                    {
                        // The catalog columns are stored in RfcLogonData setters: NUM as client
                        // number, QUERY as host name, VARIANT as language code.
                        temp.SetClientNumber(return_value.bu());
                    }
                    else if (this.Wt(temp_to_log.bu(), "QUERY") == 0)
                    {
                        temp.SetHostName(return_value.bu());
                    }
                    else if (this.Wt(temp_to_log.bu(), "VARIANT") == 0)
                    {
                        temp.SetLanguageCode(return_value.bu());
                    }
                }
                this.m_catalog.Add(temp);
            }
		}
	}
}
