/*
 * Lists SAP queries matching a name pattern and a user group pattern through the SapQuery1
 * component, emitting one item per match with its name, user group and variant. Exec connects and
 * applies the inputs, with both patterns defaulting to "*". It then selects the workspace, calls
 * getSqopInfo and walks the result rows. The component is closed whether or not an error occurs.
 */
using System;
using MelmeTro;
using Lookups;

namespace MelmeTro.SapOps
{
	public class ListQueries : SapQueryBase, RSBOperation 
	{
		public string Info()
		{
			return "<rsb:info desc='Get columns and data from a table.'>"+SapBase.NS+SapBase.CONNECTION+SapBase.IN_PROXY+SapBase.IN_FIREWALL+SapQueryBase.COMMON_INPUTS+InputNameConstants.AUTHPARAMLIST+
                "<input name='query' desc='The name of the query to return results for. The wildcard * character may be used.' default='*' />" +
				"<input name='usergroup' desc='The user group to return queries for. The wildcard * character may be used.' default='*' />" +
				"<input name='workspace' desc='The workspace to use when executing the query.' values='Global,Local' default='Global'/>" +
				"<output name='queryname' desc='The name of the query.'/>" +
				"<output name='usergroup' desc='The user group the query is associated with.'/>" +
				"<output name='variant' desc='The variant associated with the query.'/>" +
				"</rsb:info>";
		}

		public void Exec(RSBContext ctx) 
		{
			try {
                
				base.Connect(ctx);

				String ug = "*";
				String sqo = "*";
				
				if (!Conversions.IsEmpty(ctx.GetInput("usergroup"))) 
				{
					ug = ctx.GetInput("usergroup");
				}

				if (!Conversions.IsEmpty(ctx.GetInput("query"))) 
				{
					sqo = ctx.GetInput("query");
				}

				// An empty or "global" workspace selects 1 and "local" selects 0; any other value
				// leaves the component's workspace as it was.
				if (Conversions.IsEmpty(ctx.GetInput("workspace"))) //global
				{
					SapQuery1.setWorkSpace(1);
				}
				else if (ctx.GetInput("workspace").ToLower().Equals("global")) //global
				{
					SapQuery1.setWorkSpace(1);
				}
				else if (ctx.GetInput("workspace").ToLower().Equals("local")) //local
				{
					SapQuery1.setWorkSpace(0);
				}
				
				SapQuery1.setUserGroup(ug);
				SapQuery1.setNameSqop(sqo);
				SapQuery1.getSqopInfo();

				// Each result row becomes one pushed item with queryname, usergroup and variant
				// taken from the same index.
				for (int i = 0; i < SapQuery1.getRowCount(); i++) 
				{
					ctx.SetOutput("queryname", SapQuery1.getName(i));			
					ctx.SetOutput("usergroup", SapQuery1.getUserGroup(i));
					ctx.SetOutput("variant", SapQuery1.getVariant(i));
					ctx.PushItem();
				}

			} 
			catch (Exception e) 
			{
				string msg = e.Message;
				// The prepared errorCode and errorMsg are used only when hasError is set and
				// rfcurl is given; otherwise the exception message is rethrown.
				if (hasError == true && !Conversions.IsEmpty(ctx.GetInput("rfcurl")))
				{
					throw new OperationException("ERROR[" + errorCode + "]" + errorMsg);
				}
				else
				{
					throw new OperationException(msg);
				} 
			} 
			finally {
                SapQuery1.close();
			}
		}
		/// <summary>
		/// Splits a comma-separated input with Conversions.SplitOutside and trims each piece; a
		/// null or empty input gives an empty array.
		/// </summary>
		protected internal String[] GetList(RSBContext ctx, String name) 
		{
			String p = ctx.GetInput(name);
			if (p == null) return new String[0];
			if ("".Equals(p)) return new String[0];
			String[] vals = Conversions.SplitOutside(p, ",");
			String[] ret = new String[vals.Length];
			for (int i  = 0; i < vals.Length; i++) 
			{
				ret[i] = vals[i].Trim();
			}
			return ret;
		}

	}
}
