/*
 * Runs caller-supplied ABAP code on an SAP system and turns its text result into output items.
 * Exec connects through the inherited Connect, evaluates the code, splits the server result into
 * rows and then columns using the chosen separators, and pushes one item per row. The finally
 * block resets the component whether or not any step failed.
 */
namespace MelmeTro.SapOps
{
	using System;
	using Lookups;

	public class ExecuteABAP:SapABAPCodeBase, RSBOperation
	{

		public System.String Info()
		{
			return "<rsb:info desc='Get columns and data from a table.'>" + NS + CONNECTION + IN_PROXY
				+ IN_FIREWALL + COMMON_INPUTS + InputNameConstants.IN_BUNDLEPATH +"<input name='abapcode'        desc='The full text of the ABAP Code.' required='true' /><input name='columnseparator' desc='The single character column separator to use. Defaults to ,' default=',' /><input name='rowseparator'    desc='The row separator to use. Defaults to newline' /><output name='column#' desc='Represents data in the xth column.'/></rsb:info>";
		}
		
		public void  Exec(RSBContext ctx)
		{
			try
			{
				Connect(ctx);
				SapABAPCode1.setAbapCode(ctx.GetInput("abapcode"));
			
				SapABAPCode1.eval();
				System.String result = SapABAPCode1.getServerResult();
				
				// Only a single-character separator is accepted: a longer value throws, and a
				// blank value keeps the comma.
				char colSep = ',';
				if (!Conversions.IsNullOrEmpty(ctx.GetInput("columnseparator")))
				{
					if (ctx.GetInput("columnseparator").Length > 1)
					{
						throw new OperationException("Only single characters are supported as a column spearator at this time.");
					}
					colSep = ctx.GetInput("columnseparator")[0];
				}
				
				System.String rowSep = "\r\n";
				if (!Conversions.IsNullOrEmpty(ctx.GetInput("rowseparator")))
				{
					rowSep = ctx.GetInput("rowseparator");
				}
				
				//Split results in rows
				System.String[] rows = CertificateTextHelper.split(result, rowSep);
				for (int i = 0; i < rows.Length; i++)
				{
					System.String row = rows[i];
					System.String column = "";
					char previous = '.';
					// A separator counts only when a space comes right before it. One trailing
					// space is trimmed from the column, and the character right after the
					// separator is dropped, so "AB , CD" yields "AB" and "CD", while "A,B" stays
					// one column.
					for (int j = 0; j < row.Length; j++)
					{
						char current = row[j];
						if (current == colSep && previous == ' ')
						{
							if (column.Length > 0 && column.EndsWith(" "))
							{
								column = CertificateTextHelper.substring(column, 0, column.Length - 1);
							}
							if (column.Length > 0)
							{
								ctx.SetOutput("column#", column);
							}
							column = "";
						}
						else if (!(previous == colSep && column.Length == 0))
						{
							column += current;
						}
						previous = current;
					}
					if (column.Length > 0)
					{
						ctx.SetOutput("column#", column);
					}
					ctx.PushItem();
				}
			}
			catch (System.Exception e)
			{
				System.String msg = e.Message;
				// When the component reported an error through FireError and an rfcurl input was
				// given, the reported code and message replace the exception text.
				if (hasError && !Conversions.IsNullOrEmpty(ctx.GetInput("rfcurl")))
				{
					throw new OperationException("ERROR[" + errorCode + "]" + errorMsg);
				}
				
				throw new OperationException(msg);
			}
			finally
			{
				SapABAPCode1.reset();
			}
		}
	}
}
