/*
 * Collects data items during a request and then writes one SOAP envelope to the request's output
 * stream. AddItem stores a clone of each item. WriteResponse builds the whole document in a
 * TextBuilder: a fault if SetFault was called beforehand, and otherwise an element named
 * WsdlGenerator.GetServiceName() plus "Response" holding one Item per stored item. The document is
 * encoded as UTF-8 and written only after it is complete.
 */
using System;
namespace SqlFunctions
{
	internal sealed class SoapResponseWriter : ResponseWriterBase, IFeedWriter
	{
		private ScriptException fault;
		private ObjectList responseItems = new ObjectList();
		private TextBuilder output = new TextBuilder();
		private NamespaceDeclaration namespaceDeclaration = new NamespaceDeclaration();
		private NameTable nameTable = new NameTable();
		private void WriteStartElement(string name)
		{
			this.output.JY('<').JY(name).JY("").JY("http://www.melmetro.com/ns?RsbOps/v2/anonymous/").JY("'>");
		}
		private void WriteEnvelopeStart(RequestContext context)
		{
			this.output.JY("<?xml version=\"1.0\" encoding=\"UTF-8\"?>");
			this.output.JY("<soap:Envelope xmlns:soap='").JY("http://schemas.xmlsoap.org/soap/envelope/").JY("'>").JY("<soap:Body>");
		}
		private void WriteEndElement(string name)
		{
			this.output.JY("</").JY(name).JY(">");
		}
		private void WriteEnvelopeEnd()
		{
			this.output.JY("</soap:Body></soap:Envelope>");
		}
		public void AddItem(RequestContext context, DataItem item)
		{
			DataItem copy = DataItem.Clone(item, false);
			this.responseItems.Add(copy);
		}
		public void WriteResponse(RequestContext context)
		{
			this.WriteEnvelopeStart(context);
			// A fault set before WriteResponse replaces all item output.
			if (this.fault == null)
			{
				string responseName = WsdlGenerator.GetServiceName() + "Response";
				this.WriteStartElement(responseName);
				for (int i = 0; i < this.responseItems.ItemCount(); i++)
				{
					DataItem item = (DataItem)this.responseItems.GetItem(i);
					this.WriteItem(item);
				}
				this.WriteEndElement(responseName);
			}
			else
			{
				this.WriteFault();
			}
			this.WriteEnvelopeEnd();
			this.FlushResponse(context);
		}
		private void FlushResponse(RequestContext context)
		{
			try
			{
				byte[] bytes = ConversionHelper.EncodeUtf8(this.output.ToString());
				StreamWrapper stream = context.outputStream;
				// With no output stream, the document is built but written nowhere.
				if (stream != null)
				{
					stream.Write(bytes);
					stream.Flush();
				}
			}
			catch (System.Exception ex)
			{
				throw new ScriptException("rsb:soap_repsonse", "Unable to write SOAP to the response.The write failed because of the following error." + CodedException.MessageOf(ex));
			}
		}
		public void SetFault(RequestContext context, ScriptException fault)
		{
			this.fault = fault;
		}
		private void WriteItem(DataItem item)
		{
			this.output.JY("<Item>");
			// Sorting gives each Item its attribute names in a stable order.
			ObjectList names = item.GetAttributeValues("*");
			if (names.ItemCount() > 0)
			{
				names.Sort();
			}
			for (int i = 0; i < names.ItemCount(); i++)
			{
				this.output.JY("<Attr>").JY("<Name");
				string name = (string)names.GetItem(i);
				// A name with a colon after its first character gets its prefix declared on the
				// Name element, using the URI from GetHashAttribute or a fixed default when the
				// item has no URI for that prefix.
				int colon = name.IndexOf(':');
				if (colon > 0)
				{
					string prefix = StringUtil.H(name, 0, colon);
					string uri = item.GetHashAttribute(prefix);
					if (uri == null)
					{
						uri = "http://backend.userland.com/rss2";
					}
					this.output.JY("").JY(prefix).JY("='").JY(uri).JY("'");
				}
				this.output.JY(">").JY(name).JY("</Name>");
				// Values are fetched with 1-based indexes, escaped, and written one per Value
				// element.
				for (int j = 1; j <= item.CountAttributeValues(name); j++)
				{
					string value = EngineHelpers.EscapeXml(item.GetAttributeValueAt(name, j));
					this.output.JY("<Value>").JY(value).JY("</Value>");
				}
				this.output.JY("</Attr>");
			}
			this.output.JY("</Item>");
		}
		private void WriteFault()
		{
			string message = this.fault.ToString();
			this.output.JY("<soap:Fault>").JY("<faultcode>soap:Server</faultcode>").JY("").JY(EngineHelpers.EscapeXml(message)).JY("").JY("</soap:Fault>");
		}
		public void Reset(RequestContext context)
		{
		}
	}
}
