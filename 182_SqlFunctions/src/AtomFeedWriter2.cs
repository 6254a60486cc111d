/*
 * Streams query results as an Atom-namespaced XML document that is built in an in-memory buffer.
 * InitializeFeed must run first: it takes the root element name and container from the first
 * queued output record and finds the operation whose output columns define each element's
 * children. WriteEntry opens the document on its first call, appends one element per record, and
 * sends the buffer to the output stream after every 151 elements. FinishFeed closes the root
 * element and sends the rest. WriteError writes an XML error body with status 400.
 */
using System;

namespace SqlFunctions
{
	internal sealed class AtomFeedWriter2: ResponseWriterBase, IFeedWriter
	{
		private TextBuilder buffer=new TextBuilder();
		
		private bool headerWritten=false;
		private OperationDescriptor operation=null;
		
		private static string Indent = "  ";
		private static string DoubleIndent = Indent + Indent;
		
		private string title="";
		
		private string container="";
		
		private int pendingCount=0;
		
		public AtomFeedWriter2()
		{
		}
		
		/// <summary>
		/// Any failure while building or sending the error body is swallowed, so callers never see
		/// an exception from here.
		/// </summary>
		public void WriteError(RequestContext context, ScriptException error)
		{
			try 
			{
				context.GetItem("").SetAttribute("Content-Type", "application/xml;charset=utf-8");
				
				buffer.Append("<?xml version=\"1.0\" encoding=\"UTF-8\"?>\r\n");
				
				buffer.Append("<error xmlns=\"http://schemas.microsoft.com/ado/2007/08/dataservices/metadata\">\r\n");
				
				buffer.Append(Indent+"<code>"+EngineHelpers.EscapeXml(error.GetErrorCode())+"</code>\r\n");
				buffer.Append(Indent+"<message xml:lang=\"en-US\">"+EngineHelpers.EscapeXml(error.GetMessage())+"</message>\r\n");
				
				buffer.Append("</error>");
				
				FlushWithStatus(context, 400);
			}
			catch (Exception) {}
			return;
		}
		
		public void FinishFeed(RequestContext context)
		{
			if (headerWritten) 
			{
				// The root element is closed only if WriteEntry opened it; with no entries, only
				// what the buffer already holds is sent.
				buffer.Append("</"+title+">");
			}
			
			// An operation with no output columns yields 204 No Content; otherwise the remaining
			// buffer goes out with 200.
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
			// The record is only peeked at. Without an odata:title attribute, title, container and
			// operation keep their defaults.
			DataItem record=context.PeekOutput();
					
			if (record != null && record.GetAttribute("odata:title") != null)
			{
				title=record.GetAttribute("odata:title");
				this.container=record.GetAttribute("odata:container");
				
				// A script on the response stack supplies the operation; otherwise it is looked up
				// by the record's _opname value.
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
					if (opName != null)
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
				buffer.Append("<?xml version=\"1.0\" encoding=\"UTF-8\"?>\r\n");
				buffer.Append("<"+title+" xmlns=\"http://www.w3.org/2005/Atom\" ");
				buffer.Append("xmlns:m=\"http://schemas.microsoft.com/ado/2007/08/dataservices/metadata\" >\r\n");
				
				headerWritten=true;
			}
			
			// The embedded quotes make this a ready-made attribute value: container Sales and
			// title Orders give "InternalSalesSchema.OrdersOutput".
			string typeName="\"Internal" + this.container + "Schema." + title + "Output\"";
			
			buffer.Append(Indent+"<element m:type="+typeName+">\r\n");
			
			// Children follow the operation's output order; a column with no matching record
			// attribute becomes an empty element marked m:null.
			for (int i=0; i<operation.Outputs.ItemCount(); i++) 
			{
				RequestOptions output=(RequestOptions)operation.Outputs.GetItem(i);
				
				string name=output.Prefix;
				
				string value=record.GetAttribute(name);
				
				if (value != null)
				{
					buffer.Append(DoubleIndent+"<"+name+">");
					buffer.Append(EngineHelpers.EscapeXml(value));
					buffer.Append("</"+name+">\r\n");
				}
				else 
				{
					buffer.Append(DoubleIndent+"<"+name+" m:null=\"true\"/>\r\n");
				}
			}
			
			buffer.Append(Indent+"</element>\r\n");
			
			pendingCount++;
			
			// The counter passes 150 on the 151st element, so the buffer is sent in batches of 151
			// entries.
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
					// A status already at 400 or above is kept, so an earlier error is not
					// overwritten by 200 or 204.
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
				// Clearing after the write keeps the next flush from resending earlier text; when
				// there is no stream, the text is simply dropped.
				buffer.SetLength(0);

			} 
			catch (Exception ex)
			{
				// Any encoding or stream error is rethrown as a ScriptException that carries the
				// underlying message.
				throw new ScriptException("rsb:ds_response",@"Unable to write an ATOM feed to the response stream."
						+ "The write failed because of the following error."+CodedException.MessageOf(ex));
			}
		}
	}
}
