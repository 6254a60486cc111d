/*
 * Streams query results as a verbose JSON document of the form {"d": {"results": [...]}}, buffered
 * in memory and written to the output stream in batches. InitializeFeed must run first to pick up
 * the title, the container and the operation whose output columns define each object's properties.
 * WriteEntry opens the document on its first call and appends one object per record. FinishFeed
 * closes the array and the objects and sends what is left. WriteError sends a JSON error object
 * with status 400.
 */
using System;

namespace SqlFunctions
{
	internal sealed class JsonVerboseWriter: ResponseWriterBase, IFeedWriter
	{
		// the payload
		private TextBuilder buffer=new TextBuilder();
		
		private bool headerWritten=false;

		private string title="";
		
		private string container="";
		
		private OperationDescriptor operation=null;
		
		private int pendingCount=0;
		
		private int writtenCount=0;
				
		private static string Indent = "  ";
		private static string Indent2 = Indent + Indent;
		private static string Indent3 = Indent2 + Indent;
				
		public JsonVerboseWriter()
		{
		}
		
		public void WriteError(RequestContext context, ScriptException error)
		{
			// Both values are JSON-escaped before being placed inside quotes. Failures from
			// FlushWithStatus propagate to the caller.
			string code = JsonFormatter.EscapeJson(error.GetErrorCode());
			
			string message = JsonFormatter.EscapeJson(error.GetMessage());

			buffer.Append("{ \"error\": { \"code\":\""+code+"\", \"message\":{ "
					+ "\"lang\":\"en-US\", \"value\":\""+message+"\" } } }");
					
			FlushWithStatus(context, 400);
			
			return;
		}
		
		public void FinishFeed(RequestContext context)
		{
			// Closing brackets are added only when WriteEntry wrote the opening ones; a feed
			// without entries gets no JSON wrapper.
			if (headerWritten)
			{
				buffer.Append("\r\n" + Indent2 + "]\r\n" + Indent + "}\r\n}");
			}
			
			// No output columns gives 204; otherwise 200 is used, which FlushWithStatus applies
			// only when no error status is already set.
			if (operation.Outputs.ItemCount() <= 0) {
				FlushWithStatus(context, 204);
			}
			else {
				Flush(context);
			}
			
			return;
		}
		
		public void InitializeFeed(RequestContext context)
		{
			DataItem record=context.PeekOutput();
					
			if (record != null && record.GetAttribute("odata:title") != null)
			{
				title=record.GetAttribute("odata:title");
				container=record.GetAttribute("odata:container");
				
				// The operation comes from the top response script if there is one, else from a
				// lookup by the record's _opname.
				if (context.response.scripts.GetCount() > 0)
				{
					ScriptBlock script=(ScriptBlock)context.response.scripts.Peek();
					
					if (script != null)
					{
						operation=script.GetInfo();
					}
				}
				else
				{
					string opName=record.GetFirstValue("_opname", false);
					if ((object)opName != null)
					{
						operation=(OperationDescriptor)context.response.operations.Get(opName);
					}
				}
			}
			
			return;
		}
		
		public void WriteEntry(RequestContext context, DataItem record)
		{
			if (!headerWritten)
			{
				buffer.Append("{\r\n");
				buffer.Append(Indent + "\"d\" : {\r\n");
				buffer.Append(Indent2 + "\"results\": [\r\n");
				
				headerWritten=true;
			}
			
			// The quotes are part of the value: container Sales and title Orders give
			// "InternalSalesSchema.OrdersOutput".
			string typeName="\"Internal" + container + "Schema." + title + "Output\"";
			
			// writtenCount is never reset, so the first object after a flush still gets its
			// leading comma and the array stays valid across batches.
			if (writtenCount > 0) {
				buffer.Append(",\r\n");
			}
			buffer.Append(Indent3+"{ ");
			
			buffer.Append("\"__metadata\":{ \"type\":" + typeName + " }");
			
			
			// Every output column is written in operation order after __metadata; a missing
			// attribute becomes JSON null rather than being omitted.
			for (int i=0; i<operation.Outputs.ItemCount(); i++) 
			{
				RequestOptions output=(RequestOptions)operation.Outputs.GetItem(i);
				
				string name=output.Prefix;
				
				string value=record.GetAttribute(name);
				
				// order is always important.
				buffer.Append(", \"" + name + "\":");
				
				if (value != null)
				{
					buffer.Append("\"" + JsonFormatter.EscapeJson(value) + "\"");
				}
				else {
					buffer.Append("null");
				}
			}
			
			buffer.Append(" }");
			
			writtenCount++;
			
			pendingCount++;
			
			// pendingCount passes 150 on the 151st object, so output leaves in batches of 151
			// objects while writtenCount keeps counting.
			if (pendingCount > 150)
			{
				Flush(context);
				pendingCount=0;
			}
		}
		
		protected internal void Flush(RequestContext context)
		{
			FlushWithStatus(context, 200);
		}
		
		protected internal void FlushWithStatus(RequestContext context, int status)
		{
			try
			{
				HeaderSource source=ProviderFactory.Create();
				if (source != null) 
				{
					// A status of 400 or more is left in place.
					if (source.GetResponse().GetStatusCode() < 400) 
					{
						source.GetResponse().SetStatusCode(status);
					}
				}
				
				byte[] bytes=null;
				StreamWrapper stream=context.outputStream;
				bytes=ConversionHelper.EncodeUtf8(buffer.ToString());
				if (stream != null) 
				{
					stream.Write(bytes);
					stream.Flush();
				}
				// The buffer is cleared after each write so that text is sent only once.
				buffer.SetLength(0);

			} 
			catch (Exception ex)
			{
				throw new ScriptException("rsb:ds_response",@"Unable to write an ATOM feed to the response stream."
						+ "The write failed because of the following error."+CodedException.MessageOf(ex));
			}
		}
	}
}
