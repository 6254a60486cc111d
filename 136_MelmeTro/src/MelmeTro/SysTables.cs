/*
 * Lists table names for the connection. After the connection is set up from the input, Exec emits
 * the names given directly as TableName or Tables. Only when neither is given does it query the
 * mailbox feed and turn each mailbox into a row. Info returns a constant description block.
 */
using System;
using System.Text;
using App.Pairs;
using MelmeTro;
using SB=System.Text.StringBuilder;

namespace MelmeTro {
namespace GmailadoOps
{
	/// <summary>
	/// Operation: GmailadoOps.SysTables<br/>
	/// </summary>
	public class SysTables : RSBOperation
	{
		public RSBContext context;
		public string Info()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("<rsb:info");
			sb.Append("                     desc='Gets available mailboxes for the current connection to Gmail.'>");
			sb.Append("<input name='*'               desc='Inputs may vary for various operations.' />");
			sb.Append("<output name='id'             desc='Id of the returned entity.' />");
			sb.Append("<output name='*'              desc='Entities may be returned with many values.' />");
			sb.Append("</rsb:info>");
			string info = sb.ToString();
			return info;
		}

		public void Exec(RSBContext rsbc) {
			this.context=rsbc;
			RSBItem codeInputAttributes = context.CreateItem();
			codeInputAttributes.CopyFrom(context.GetInputItem());
			Connection.SetupConnection(context,codeInputAttributes);

			// An explicit TableName takes precedence over Tables, and either of them skips the
			// mailbox feed entirely.
			if (codeInputAttributes.GetAttrCount("TableName")>0){		
				context.SetOutput("TableName",codeInputAttributes.GetAttr("TableName"));
				context.PushItem();
			}
			else if (codeInputAttributes.GetAttrCount("Tables")>0){		
				// Each value of the multi-valued Tables attribute becomes its own row, in input
				// order.
				for (int i=0;i<codeInputAttributes.GetAttrCount("Tables");i++){
					context.SetOutput("TableName",codeInputAttributes.GetAttr("Tables",i));
					context.PushItem();
				}
			}
			else{
				// Action is set to Get on the copied input before that item is passed to the
				// gmailadoMailboxes feed.
				codeInputAttributes.SetAttr("Action","Get");		
				RSBItem[] mailboxitems= context.GetFeed("gmailadoMailboxes",codeInputAttributes);
				
				foreach(RSBItem mailboxitem in mailboxitems){

					string ggl_Mailbox=mailboxitem.GetAttr("ggl:Mailbox");
					// Mailboxes that pass the check against "[Gmail]" produce no row.
					if (StringHelper.qx(ggl_Mailbox,"[Gmail]")) continue;
					// TableName comes from two calls with the bracket characters and an empty
					// string, while the unchanged mailbox name is kept as other:FullTableName.
					string TableName=ApiHelper.E(ggl_Mailbox,"[","");
					TableName=ApiHelper.E(TableName,"]","");

					context.SetOutput("TableName",TableName);
					context.SetOutput("other:FullTableName",ggl_Mailbox);
					context.PushItem();
				}
			}
		}
	}
}

}
