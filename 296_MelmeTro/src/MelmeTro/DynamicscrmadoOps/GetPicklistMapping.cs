/*
 * Lists each picklist option of a table as its own output row. dynamicscrmadoDescribeEntity sends
 * column metadata to FireItem, which stores it in metaData. Each column's Values text is split
 * into lines, and every line containing a tab yields one pushed row: the column's descriptive
 * fields plus OptionSetString and OptionSetInt. Lines that are empty or have no tab produce
 * nothing.
 */
using System;
using System.Text;
using System.Runtime;
using MelmeTro;
using CertificateValidation;
using MelmeTro.DynamicscrmadoOps;

namespace MelmeTro.DynamicscrmadoOps
{
	public class GetPicklistMapping : MelmeTro.DynamicscrmadoOps.Core, RSBOperation, RSBCallback
	{
		private DigestList metaData = new DigestList();

		public void Exec(RSBContext ctx)
		{
			RSBLanguageService ls = (RSBLanguageService)ctx.GetService("language.service");
			RSBItem confItem = ls.GetItem("_connection");
			CommonSetup(ctx, false);

			ctx.Call("dynamicscrmadoDescribeEntity", _input, this);

			for (int meta = 0; meta < metaData.Ug(); meta++)
			{
				// Items are stored as RSBItem by FireItem, so the cast matches what the callback
				// stored.
				RSBItem retItem = (RSBItem)metaData.Ul(meta);

				string colValues = retItem.GetAttr("Values");
				// Columns with a null or empty Values string produce no rows.
				if ((colValues != null) && (colValues.Length > 0))
				{
					string[] pickListValueSplitOut = colValues.Split('\n');

					for (int teres = 0; teres < pickListValueSplitOut.Length; teres++)
					{
						string pickListValue = pickListValueSplitOut[teres];

						if (pickListValue.Length > 0)
						{
							// The text before the first tab is the option text, and the text after
							// it, up to a second tab, is the number. "Active\t0\textra" gives
							// OptionSetString "Active" and OptionSetInt "0".
							if (pickListValue.IndexOf("\t") > -1)
							{
								// Called once per option, so every pushed row carries the column
								// fields, not just the first one.
								outputInitialValues(retItem, ctx);
								string realPickListValue = pickListValue.Substring(0, pickListValue.IndexOf("\t"));
								string pickListValueInt = pickListValue.Substring(pickListValue.IndexOf("\t") + 1);
								if (pickListValueInt.IndexOf("\t") > 0)
								{
									pickListValueInt = pickListValueInt.Substring(0, pickListValueInt.IndexOf("\t"));
								}

								ctx.SetOutput("OptionSetString", realPickListValue);
								ctx.SetOutput("OptionSetInt", pickListValueInt);

								ctx.PushItem();
							}
						}
					}
				}

			}

		}
		public string Info()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("<rsb:info                     desc='Executes a stored procedure.'>");
			sb.Append("<input name='table'           desc='The name of the table being used.' required='true' />");
			sb.Append("<input name='callerid'        desc='Caller Id.' />");
			sb.Append("<output name='*'              desc='Entities may be returned with many values.' />");
			sb.Append("</rsb:info>");
			string sInfo = sb.ToString();
			return sInfo;
		}
		public void FireItem(RSBItem item)
		{
			metaData.Add(item);
		}

		/// <summary>
		/// Writes the column's metadata onto the current output row, together with the table name
		/// taken from the Table input.
		/// </summary>
		private void outputInitialValues(RSBItem meta, RSBContext ctx)
		{
			ctx.SetOutput("TableName", ctx.GetInput("Table"));
			ctx.SetOutput("ColumnName", meta.GetAttr("ColumnName"));
			ctx.SetOutput("APIColumnName", meta.GetAttr("InternalColumnName"));
			ctx.SetOutput("DataType", meta.GetAttr("SystemDataType"));
			ctx.SetOutput("DataSourceDataType", meta.GetAttr("DataSourceDataType"));
			ctx.SetOutput("Description", meta.GetAttr("Description"));
			ctx.SetOutput("IsReadOnly", meta.GetAttr("IsReadOnly"));
		}

	}
}
