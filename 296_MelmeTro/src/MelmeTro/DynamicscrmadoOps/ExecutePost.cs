/*
 * Inserts a Dynamics CRM entity. Exec first copies every non-control input to a new: prefixed
 * attribute and then resolves the internal table name. For each column that has a new: value, it
 * sets newid or an indexed propertyname, propertytype and propertyvalue triple. It refuses
 * read-only columns, statuscode, statecode and, when _useCRMV4 is set, any key value. It then runs
 * mscrmv2Add through dynamicscrmadoExecuteOperation and pushes one output item per returned row.
 * Each ctx.Call passes this as the callback, so FireItem fills Rows, which is cleared before each
 * call.
 */
using System;
using System.Data.Common;
using System.Text;
using CertificateValidation;
namespace MelmeTro.DynamicscrmadoOps
{
	public class ExecutePost : Core, RSBOperation, RSBCallback
	{
		/* <rsb:info has static info about operation, inputs and outputs
		The return value is the XML of the operation
			*/
		public string Info()
		{
			StringBuilder optxt = new StringBuilder();
			optxt.Append("<rsb:info       desc='Executes the post method.'>");
			optxt.Append("<input name='*' desc='Inputs may vary for various operations.' />");
			optxt.Append("</rsb:info>");
			return optxt.ToString();
		}

        internal DigestList Rows = new DigestList();

		// Exec is used to set up input and activate the methods
		public void Exec(RSBContext ctx)
		{
            CommonSetup(ctx, false);
			string[] allInputs = _input.ListAttrs();

			for(int j=0;j<allInputs.Length;j++)
			{
				bool isAdd = true;
				string sValue = _input.GetAttr(allInputs[j]);

				// The same control inputs as in the merge operation are skipped; every other input
				// is copied under new:, and its unprefixed attribute stays in _input as well.
				if(TextHelper.UT(allInputs[j], "table") || 
					TextHelper.UT(allInputs[j], "@x-http-method") || 
                    TextHelper.UT(allInputs[j], "querylocator") || 
					TextHelper.UT(allInputs[j], "externalidcolumn") || 
					TextHelper.UT(allInputs[j], "callerid"))
				{
					isAdd=false;
				}
				if(isAdd)
				{
					_input.SetAttr("new:" + allInputs[j], sValue);
				}
			}			

            Rows.Clear();
            _input.SetAttr("tablename",ctx.GetInput("Table"));
            ctx.Call("dynamicscrmadoGetTables", _input, this);			
			for(int i=0;i<Rows.Ug();i++)
			{
				CrmRecord item = (CrmRecord)Rows.UX(i);

				// The first case-insensitive match on tablename ends the loop; unlike the merge
				// operation, there is no fallback when nothing matches.
				if(item.Ul("tablename").ToLower().Equals(ctx.GetInput("Table").ToLower()))
				{
					_input.SetAttr("internaltablename",GetTableName(item.Ul("internaltablename")));
					_input.SetAttr("query:table",GetTableName(item.Ul("internaltablename")));
					break;
				}
			}

			// The slot index shared by propertytype, propertyname and propertyvalue; it advances
			// only for non-key columns that are written.
			int invalue=0;

            Rows.Clear();
            ctx.Call("dynamicscrmadoGetTableColumns", _input, this);	
			for(int i=0;i<Rows.Ug();i++)
			{
				CrmRecord item = (CrmRecord)Rows.UX(i);
				// Columns are matched to inputs by reading new: plus the metadata ColumnName, so
				// only inputs copied above can set a column.
				string columnundervalue = _input.GetAttr("new:"+ item.Ul("ColumnName"));
				if(!StringHelper.Hc(columnundervalue))
				{
					if(item.Ul("IsKey").ToLower().Equals("true"))
					{
                        // With _useCRMV4 a key value is refused; otherwise it is passed on as
                        // newid instead of becoming a property.
                        if (_useCRMV4)
						{
							throw new RSBException("MustNotContainsId", "The Id cannot be specified when inserting an entity in Dynamics CRM.");
						}
						else
						{
							_input.SetAttr("newid", columnundervalue);
						}
					}
					else
					{
						if(item.Ul("IsReadOnly").ToLower().Equals("true"))
						{
							throw new RSBException("UpdateReadonlyValue","Could not update the read-only column "+item.Ul("ColumnName")+".");
						}
						if(item.Ul("internalcolumnname").ToLower().Equals("statuscode"))
						{
							throw new RSBException("CouldNotInsertWithStatusCode","Could not insert the data with StatusCode. Please update the StatusCode after the insert.");
						}
						if(item.Ul("internalcolumnname").ToLower().Equals("statecode"))
						{
							throw new RSBException("CouldNotInsertWithStateCode","Could not insert the data with StateCode. Please update the StateCode after the insert.");
						}
						_input.SetAttr("propertytype",item.Ul("DataSourceDataType"), invalue);
						_input.SetAttr("propertyname",item.Ul("OriginalName"), invalue);
                        // The picklist conversion through GetPropertyCommitValue applies only when
                        // StringHelper.Hc is false for the column's Values and
                        // UseNameForPickListValue is not "false".
                        if (!StringHelper.Hc(item.Ul("Values")) && !_input.GetAttr("UseNameForPickListValue").ToLower().Equals("false"))
						{
							_input.SetAttr("propertyvalue", GetPropertyCommitValue(item.Ul("OriginalName"), item.Ul("DataSourceDataType"), columnundervalue, item.Ul("Values"), null), invalue);
						}
						else
						{
							_input.SetAttr("propertyvalue", columnundervalue, invalue);
						}
						invalue++;
					}
				}
			}
			// table is replaced only when the lookup found an internal name; otherwise the
			// caller's table input is sent on as it stands.
			if(!StringHelper.Hc(_input.GetAttr("internaltablename")))
			{
				_input.SetAttr("table",_input.GetAttr("internaltablename"));
			}
            Rows.Clear();
			_input.SetAttr("operation", "mscrmv2Add");
            ctx.Call("dynamicscrmadoExecuteOperation", _input, this);
			// Each row returned by the add call produces one pushed output item carrying an Id.
			for(int i=0;i<Rows.Ug();i++)
			{
				CrmRecord item = (CrmRecord)Rows.UX(i);
				ctx.SetOutput("Id",item.Ul(""));
				ctx.PushItem();					
			}
		}

		public void FireItem(RSBItem item)
		{
			CrmRecord row = ((ItemWrapper)item).UN();
			Rows.Add(row); 
		}
	}
}
