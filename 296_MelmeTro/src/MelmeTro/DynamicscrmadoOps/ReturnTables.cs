/*
 * Lists the CRM entities as tables. Exec runs mscrmv2ListEntities, FireItem collects the returned
 * records in al, and PushTables then writes tablename and internaltablename for each record. A row
 * is pushed only when it passes the connection's "tables" filter. PushTables reads al, so it needs
 * Exec's call to have filled it first.
 */
using System;
using System.Text;
using System.Runtime;
using MelmeTro;
using MelmeTro.DynamicscrmadoOps;
using CertificateValidation;

namespace MelmeTro.DynamicscrmadoOps
{
	public class ReturnTables : Core, RSBOperation, RSBCallback
	{
		private DigestList al = new DigestList();

		public void Exec(RSBContext ctx)
		{
			CommonSetup(ctx, false);

			// Cleared so the list holds only the entities from this call.
			al.Clear();
			ctx.Call("mscrmv2ListEntities", _input, this);

			PushTables(ctx);
		}

		public void PushTables(RSBContext ctx)
		{
			AttributeTable seenPrimaries = new AttributeTable();

			RSBLanguageService ls = (RSBLanguageService)ctx.GetService("language.service");
			RSBItem confItem = ls.GetItem("_connection");

			bool bUseDisplayNames = StringHelper.Hc(confItem.GetAttr("usedisplaynames"), false);
			bool bUseSimpleNames = StringHelper.Hc(confItem.GetAttr("usesimplenames"), false);

			string tables = confItem.GetAttr("tables");
			if (tables != null)
			{
				tables = tables.ToLower();
			}

			for (int i = 0; i < al.Ug(); i++)
			{
				CrmRecord item = (CrmRecord)al.UX(i);
				string tablename = item.Ul("crm:displayname");
				// The entity set name is used when display names are off or the display name fails
				// the check.
				if (StringHelper.Hc(tablename) || bUseDisplayNames == false)
				{
					tablename = item.Ul("crm:entityset");
				}

				// Repeated names get a counter suffix, keyed by the unsuffixed name: "Account",
				// then "Account2", then "Account3". seenPrimaries holds the last number used for
				// each name.
				if (seenPrimaries.ContainsKey(tablename) == true)
				{
					string key = tablename;
					int value = (int)seenPrimaries.Uf(key);
					value++;
					tablename = tablename + value;
					seenPrimaries.Uo(key);
					seenPrimaries.UM(key, value);
				}
				else
				{
					seenPrimaries.UM(tablename, 1);
				}

				if (bUseSimpleNames)
				{
					tablename = StringHelper.Hr(tablename);
				}
				else
				{
					tablename = StringHelper.Hf(tablename);
				}

				ctx.SetOutput("tablename", tablename);
				ctx.SetOutput("internaltablename", item.Ul("crm:entityset"));
				// The filter is a substring test on the lowercased list, so "account" also passes
				// when the list only holds "accountx". A null or empty list lets every table
				// through.
				if ((tables == null) || tables.Equals("") || tables.Contains(tablename.ToLower()))
				{
					ctx.PushItem();
				}
			}
		}

		public string Info()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("<rsb:info                     desc='Executes a stored procedure.'>");
			sb.Append("<input name='*'               desc='Inputs may vary for various operations.' />");
			sb.Append("<output name='tablename'           desc='Displayed table name.' />");
			sb.Append("<output name='internaltablename'   desc='Internal table name.' />");
			sb.Append("<output name='basetemplate'        desc='Base template for the table.' />");
			sb.Append("</rsb:info>");
			string sInfo = sb.ToString();
			return sInfo;
		}
		public void FireItem(RSBItem item)
		{
			CrmRecord record = ((ItemWrapper)item).UN();
			al.Add(record);
		}
	}
}
