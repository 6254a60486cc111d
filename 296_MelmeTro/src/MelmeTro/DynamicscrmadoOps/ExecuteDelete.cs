/*
 * Deletes one Dynamics CRM entity by running three calls in a fixed order. Exec looks up the table
 * named by the Table input, then that table's columns, then runs mscrmv2DeleteRow through
 * dynamicscrmadoExecuteOperation. Each ctx.Call passes this as the callback, so FireItem appends
 * every returned row to the shared Rows list. Rows is cleared before each call so that each step
 * reads only its own rows. Attributes written into _input by earlier steps (table, query:table,
 * id, primarykey, operation) are carried into the later calls.
 */
using System;
using System.Data.Common;
using System.Text;
using CertificateValidation;
namespace MelmeTro.DynamicscrmadoOps
{
	public class ExecuteDelete : Core, RSBOperation, RSBCallback
	{
        /*<rsb:info has static info about operation, inputs and outputs
		The return value is the XML of the operation
			*/
		public string Info()
		{
			StringBuilder optxt = new StringBuilder();
			optxt.Append("<rsb:info       desc='Executes the delete method.'>");
			optxt.Append("<input name='*' desc='Inputs may vary for various operations.' />");
			optxt.Append("</rsb:info>");
			return optxt.ToString();
		}

		// Exec is used to set up input and activate the methods
		internal DigestList Rows = new DigestList();

		public void Exec(RSBContext ctx)
		{
            CommonSetup(ctx,false);

            Rows.Clear();
            _input.SetAttr("tablename", ctx.GetInput("Table"));
            ctx.Call("dynamicscrmadoGetTables", _input, this);			
			// The first row whose tablename matches the Table input, ignoring case through
			// ToLower, supplies the internal name and ends the loop; when no row matches, table
			// and query:table are left as they were.
			for(int i=0;i<Rows.Ug();i++)
			{
				CrmRecord item = (CrmRecord)Rows.UX(i);
				
				if(item.Ul("tablename").ToLower().Equals(ctx.GetInput("Table").ToLower()))
				{					
					_input.SetAttr("table",GetTableName(item.Ul("internaltablename")));
					_input.SetAttr("query:table",GetTableName(item.Ul("internaltablename")));
					break;
				}
			}	

            Rows.Clear();
            ctx.Call("dynamicscrmadoGetTableColumns", _input, this);	
			// Each key column must have a value under its column name in the inputs; when several
			// columns are keys, the last one sets id and primarykey.
			for(int i=0;i<Rows.Ug();i++)
			{
				CrmRecord item = (CrmRecord)Rows.UX(i);
				if(item.Ul("IsKey").ToLower().Equals("true"))
				{	
					// When StringHelper.Hc is true for the key column's input value, the delete
					// stops with KeyMustBePresent before any delete call is made.
					if(!StringHelper.Hc(_input.GetAttr(item.Ul("columnname"))))
					{
						_input.SetAttr("id",_input.GetAttr(item.Ul("columnname")));			
						_input.SetAttr("primarykey",item.Ul("internalcolumnname"));
					}
					else
					{
						throw new RSBException("KeyMustBePresent","The Id must be specified to delete an entity in Dynamics CRM.");
					}
				}
			}

            Rows.Clear();
                                
            _input.SetAttr("operation","mscrmv2DeleteRow");
            ctx.Call("dynamicscrmadoExecuteOperation", _input, this);

			// For each returned row, two items are pushed: first one holding only the id that was
			// sent, then one filled from the row through Uo and Ua.
			for(int i=0;i<Rows.Ug();i++)
			{
                ctx.SetOutput("id", _input.GetAttr("id"));
                ctx.PushItem();

				CrmRecord item = (CrmRecord)Rows.UX(i);
                CrmRecord outputItem = ((ItemWrapper)ctx.GetOutputItem()).UN();
                outputItem.Uo(item.Ug());
                outputItem.Ua(item.UZ());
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
