/*
 * Runs the CRM operation named by the "operation" input and returns what it produces. ctx.Call
 * passes this as the callback, FireItem collects each returned record in al, and after the call
 * every collected record is copied into an output item and pushed as its own row. Setup runs
 * before the call, with its second argument set only for device-credential generation.
 */
using System;
using System.Text;
using System.Runtime;
using MelmeTro;
using MelmeTro.DynamicscrmadoOps;
using CertificateValidation;


namespace MelmeTro.DynamicscrmadoOps
{
	public class ExecuteStoredProcedure : MelmeTro.DynamicscrmadoOps.Core , RSBOperation, RSBCallback
	{
		private DigestList al = new DigestList();

		public void Exec(RSBContext ctx)
		{
			RSBLanguageService ls = (RSBLanguageService)ctx.GetService("language.service");
			RSBItem confItem = ls.GetItem("_connection");
			bool bWithNoContext = false;

			string strOperation = ctx.GetInput("operation");
			
			// Equals is case-sensitive, so only this exact operation name sets bWithNoContext.
			if (strOperation.Equals("mscrmv2GenerateDeviceCredential") == true)
			{
                bWithNoContext = true;
			}

			CommonSetup(ctx, bWithNoContext);

			ctx.Call(strOperation, _input, this);

			for (int i = 0; i < al.Ug(); i++)
			{
				// Copies the record's attribute set into the output item before pushing it as one
				// row.
				CrmRecord item = (CrmRecord)al.UX(i);
				CrmRecord outItem = ((ItemWrapper)ctx.GetOutputItem()).UN();
				outItem.Uo(item.Ug());
				outItem.Ua(item.UZ());
				ctx.PushItem();
			}
		}
		public string Info()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("<rsb:info                     desc='Executes a stored procedure.'>");
			sb.Append("<input name='operation'       desc='The name of the operation being executed.' required='true' />");
			sb.Append("<input name='callerid'        desc='Caller Id.' />");
			sb.Append("<input name='*'               desc='Inputs may vary for various operations.' />");
			sb.Append("<output name='id'             desc='Id of the returned entity.' />");
			sb.Append("<output name='*'              desc='Entities may be returned with many values.' />");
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
