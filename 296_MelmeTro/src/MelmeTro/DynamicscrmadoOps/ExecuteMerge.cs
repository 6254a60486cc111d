/*
 * Updates a Dynamics CRM entity. Exec first copies every non-control input into the parallel
 * AttributeNames and AttributeValues lists. It then resolves the internal table name, rejects
 * ListMember and CampaignItem, and walks the column metadata. From the key column it takes id and
 * primarykey; each other column that matches an input becomes an indexed triple of propertyname,
 * propertytype and propertyvalue. When the only properties are statecode or statuscode, the
 * request goes to dynamicscrmadoSetState; otherwise it goes to mscrmv2UpdateRow through
 * dynamicscrmadoExecuteOperation. FireItem collects the rows from each call into Rows, which is
 * cleared before each call.
 */
using System;
using System.Data.Common;
using System.Text;
using CertificateValidation;
namespace MelmeTro.DynamicscrmadoOps
{
	public class ExecuteMerge : Core, RSBOperation, RSBCallback
	{
		/*<rsb:info has static info about operation, inputs and outputs
		The return value is the XML of the operation
			*/
		public string Info()
		{
			StringBuilder optxt = new StringBuilder();
			optxt.Append("<rsb:info       desc='Executes the merge method.'>");
			optxt.Append("<input name='*' desc='Inputs may vary for various operations.' />");
			optxt.Append("</rsb:info>");
			return optxt.ToString();
		}

		internal DigestList Rows = new DigestList();
		/// <summary>
		/// Kept index-aligned with AttributeValues: position i in both lists holds the name and
		/// value of the same input.
		/// </summary>
		internal DigestList AttributeNames = new DigestList();
		internal DigestList AttributeValues = new DigestList();

		// Exec is used to set up input and activate the methods
		public void Exec(RSBContext ctx)
		{
            CommonSetup(ctx, false);
			string[] allInputs = _input.ListAttrs();

			for(int j=0;j<allInputs.Length;j++)
			{
				bool isAdd = true;
				string sValue = _input.GetAttr(allInputs[j]);
				// Inputs matched by TextHelper.UT against table, @x-http-method, querylocator,
				// externalidcolumn or callerid are left out. Every other input is appended with
				// its value at the same index in both lists.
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
					AttributeNames.Add(allInputs[j]);
					AttributeValues.Add(sValue);
				}
			}			
            Rows.Clear();
			_input.SetAttr("tablename",ctx.GetInput("Table"));
            ctx.Call("dynamicscrmadoGetTables", _input, this);			
			for(int i=0;i<Rows.Ug();i++)
			{
				CrmRecord item = (CrmRecord)Rows.UX(i);

				if(item.Ul("tablename").ToLower().Equals(ctx.GetInput("Table").ToLower()))
				{
					_input.SetAttr("internaltablename",GetTableName(item.Ul("internaltablename")));
					_input.SetAttr("query:table",GetTableName(item.Ul("internaltablename")));
					break;
				}
			}
           
			// When no lookup row matched and StringHelper.Hc is true for internaltablename, the
			// table input itself, passed through GetTableName, is used as the internal name.
			if(StringHelper.Hc(_input.GetAttr("internaltablename")))
			{
				_input.SetAttr("internaltablename",GetTableName(ctx.GetInput("table")));
				_input.SetAttr("query:table",GetTableName(ctx.GetInput("table")));
			}

			// These two checks run after the lookup and compare the lowercased table input, so any
			// casing of listmember or campaignitem is refused.
			if(ctx.GetInput("table").ToLower().Equals("listmember"))
			{
				throw new RSBException("listmembercannotbemodify","The ListMember table does not support the update operation.");
			}

			if(ctx.GetInput("table").ToLower().Equals("campaignitem"))
			{
				throw new RSBException("campaignitemcannotbemodify","The CampaignItem table does not support the update operation.");
			}

			// Resetting primarykey means it ends up holding only the originalname that the key
			// column scan below writes.
			_input.SetAttr("primarykey","");
            Rows.Clear();
            ctx.Call("dynamicscrmadoGetTableColumns", _input, this);	
			// Counts the matched non-key columns and serves as the slot index for the three
			// property attributes. For example, inputs Name and Phone that both match columns fill
			// slots 0 and 1.
			int invalue=0;
			for(int j=0;j<Rows.Ug();j++)
			{
				CrmRecord item = (CrmRecord)Rows.UX(j);
				if(item.Ul("IsKey").ToLower().Equals("true"))
				{
					_input.SetAttr("primarykey",item.Ul("originalname"));					
					if(!StringHelper.Hc(_input.GetAttr(item.Ul("columnname"))))
					{			
						_input.SetAttr("id",_input.GetAttr(item.Ul("columnname")));
					}
					else
					{
						throw new RSBException("KeyMustBePresent", "The " + item.Ul("columnname") + " column must be specified to update an entity in Dynamics CRM.");
					}
				}
				else
				{
					// Each non-key column is compared, lowercased, against every recorded input
					// name; read-only matches abort with UpdateReadonlyValue after their name and
					// type have been written.
					for(int i=0;i<AttributeNames.Ug();i++)
					{
						string colname=item.Ul("columnname").ToLower();
						string columnname = AttributeNames.UX(i).ToString().ToLower();
						
						if(columnname.Equals(colname))
						{
							_input.SetAttr("propertytype",item.Ul("DataSourceDataType"), invalue);
							_input.SetAttr("propertyname",item.Ul("OriginalName"), invalue);
							if(item.Ul("isreadonly").ToLower().Equals("true"))
							{
								throw new RSBException("UpdateReadonlyValue","Could not update the read-only column "+colname+".");
							}
							string internalColName = item.Ul("internalcolumnname").ToLower();
							// The raw input value is sent for statuscode and statecode, when
							// StringHelper.Hc is true for the column's Values, or when
							// UseNameForPickListValue is "false". Otherwise GetPropertyCommitValue
							// derives the value from the column's Values.
							if(internalColName.Equals("statuscode") || 
                                internalColName.Equals("statecode") || 
                                StringHelper.Hc(item.Ul("values")) || 
                                _input.GetAttr("UseNameForPickListValue").ToLower().Equals("false"))
							{
								_input.SetAttr("propertyvalue", AttributeValues.UX(i).ToString(), invalue);
							}
							else
							{
								_input.SetAttr("propertyvalue", GetPropertyCommitValue(item.Ul("OriginalName"), item.Ul("DataSourceDataType"), AttributeValues.UX(i).ToString(), item.Ul("Values"), null), invalue);
							}
							invalue++;
						}						
					}
				}
			}
			// The loop does not stop early: exitSetStateLoop becomes true if any property is
			// statecode or statuscode, and isNonStateCodeQuery becomes true if any other property
			// is present.
			bool exitSetStateLoop=false;
			bool isNonStateCodeQuery=false;
			for(int r=0;r<_input.GetAttrCount("propertyname");r++)
			{
				string stateCol =_input.GetAttr("propertyname",r).ToLower();
				if(stateCol.Equals("statecode"))
				{					
					_input.SetAttr("StateCode",_input.GetAttr("propertyvalue",r));
					exitSetStateLoop=true;					
				}
				else if(stateCol.Equals("statuscode"))
				{
					_input.SetAttr("StatusCode",_input.GetAttr("propertyvalue",r));
					exitSetStateLoop=true;	
				}
				else
				{
					isNonStateCodeQuery=true;
				}	
			}
			// The resolved internal name replaces table before either call, so the downstream
			// operation receives the internal name.
			if(!StringHelper.Hc(_input.GetAttr("internaltablename")))
			{
				_input.SetAttr("table",_input.GetAttr("internaltablename"));
			}
            // For example, updating statecode together with name sets both flags and is rejected
            // with SetStateFailed.
            if (exitSetStateLoop && isNonStateCodeQuery)
			{
				throw new RSBException("SetStateFailed","You cannot include any other fields when updating StateCode and StatusCode.");
			}
            Rows.Clear();
			// The state path copies each returned row into an output item. The update path does
			// the same and also sets Id on the output item from the Id input.
			if(exitSetStateLoop)
			{
                ctx.Call("dynamicscrmadoSetState", _input, this);

				for(int i=0;i<Rows.Ug();i++)
				{
					CrmRecord item = (CrmRecord)Rows.UX(i);

					CrmRecord outputItem = ((ItemWrapper)ctx.GetOutputItem()).UN();
					outputItem.Uo(item.Ug());
					outputItem.Ua(item.UZ());
					ctx.PushItem();
				}
			}
			else
			{			
				_input.SetAttr("operation","mscrmv2UpdateRow");
                ctx.Call("dynamicscrmadoExecuteOperation", _input, this);
				for(int i=0;i<Rows.Ug();i++)
				{
					CrmRecord item = (CrmRecord)Rows.UX(i);

					CrmRecord outputItem = ((ItemWrapper)ctx.GetOutputItem()).UN();
					outputItem.Uo(item.Ug());
					outputItem.Ua(item.UZ());
					outputItem.UX("Id", _input.GetAttr("Id"));
					ctx.PushItem();
				}
			}
		}

		public void FireItem(RSBItem item)
		{
			CrmRecord row = ((ItemWrapper)item).UN();
			Rows.Add(row); 
		}
	}
}
