/*
 * Produces the service name and a WSDL document describing one document-literal SOAP operation.
 * GetServiceName derives the name from the application's URI path. BuildWsdl reuses that name for
 * the request element, the "Response" element, the port type, the binding and the service, so it
 * agrees with the element SoapResponseWriter writes. One TextBuilder is filled in a fixed order:
 * definitions, types with the schema, two messages, port type, binding and service.
 */
using System;
namespace SqlFunctions
{
	internal sealed class WsdlGenerator
	{
		/// <summary>
		/// Takes the resolved file name of the path from ProviderFactory.Create().l().c() and cuts
		/// it at its first dot after position 0, so "orders.rsb" gives "orders". No provider, or
		/// any exception, falls back to "RSBCall".
		/// </summary>
		internal static string GetServiceName()
		{
			if (ProviderFactory.Create() != null)
			{
				ApplicationInfo info = ProviderFactory.Create().l();
				try
				{
					UriParts uriParts = new UriParts(info.c());
					string text = EngineHelpers.GetFileNameResolved(uriParts.AbsolutePath());
					int num = text.IndexOf('.');
					if (num > 0)
					{
						text = StringUtil.H(text, 0, num);
					}
					return text;
				}
				catch (System.Exception)
				{
				}
			}
			return "RSBCall";
		}
		public string BuildWsdl(OperationDescriptor operation, DataItem sample)
		{
			string text = this.GetBaseUrl();
			string text2 = "http://www.melmetro.com/ns?RsbOps/v2/anonymous/";
			string text3 = WsdlGenerator.GetServiceName();
			string text4 = text3;
			string text5 = text3 + "Response";
			TextBuilder builder = new TextBuilder();
			builder.JY("<definitions name='MelmeTro' ").JY("targetNamespace='").JY(text2).JY("' ").JY("").JY(text2).JY("' ").JY("").JY("http://schemas.xmlsoap.org/wsdl/soap/").JY("' ").JY("").JY("http://schemas.xmlsoap.org/wsdl/").JY("'>\r\n");
			builder.JY("<types>\r\n");
			this.WriteSchema(builder, text4, text5, operation.Inputs, sample);
			builder.JY("</types>\r\n");
			this.WriteMessage(builder, "soapReq", "tns:" + text4);
			this.WriteMessage(builder, "soapResp", "tns:" + text5);
			this.WritePortType(builder, text3, "soapReq", "soapResp");
			this.WriteBinding(builder, text3);
			// The port address is the current base URL with "?@soap=" appended.
			this.WriteService(builder, text3, operation.Title, text + "?@soap=");
			builder.JY("</definitions>");
			string result = builder.ToString();
			return result;
		}
		private string GetBaseUrl()
		{
			string result = EngineHelpers.GetCurrentBaseUrl();
			return result;
		}
		private bool HasMultipleAttributes(DataItem item)
		{
			bool result = item.GetAttributeValues("*").ItemCount() > 1;
			return result;
		}
		private void WriteBinding(TextBuilder builder, string name)
		{
			builder.JY("<binding name='").JY(name).JY("Binding' ").JY("type='").JY("tns").JY(':').JY(name).JY("PortType'>\r\n").JY("<soap:binding transport='").JY("http://schemas.xmlsoap.org/soap/http").JY("'/>\r\n").JY("<operation name='").JY(name).JY("'>\r\n").JY("<soap:operation style='document' soapAction='").JY("http://www.melmetro.com/ns?RsbOps/v2/anonymous/").JY('#').JY(name).JY("'/>\r\n").JY("<input>").JY("<soap:body use='literal'/>").JY("</input>\r\n").JY("<output>").JY("<soap:body use='literal'/>").JY("</output>\r\n").JY("</operation>\r\n").JY("</binding>\r\n");
		}
		private void WriteMessage(TextBuilder builder, string name, string element)
		{
			builder.JY("<message name='").JY(name).JY("'>\r\n").JY("<part name='parameters' element='").JY(element).JY("'/>\r\n").JY("</message>\r\n");
		}
		private void WritePortType(TextBuilder builder, string name, string inputMessage, string outputMessage)
		{
			builder.JY("<portType name='").JY(name).JY("PortType'>\r\n").JY("<operation name='").JY(name).JY("'>\r\n").JY("<input message='").JY("tns").JY(':').JY(inputMessage).JY("'/>\r\n").JY("<output message='").JY("tns").JY(':').JY(outputMessage).JY("'/>\r\n").JY("</operation>\r\n").JY("</portType>\r\n");
		}
		private void WriteSchema(TextBuilder builder, string requestName, string responseName, ObjectList inputs, DataItem sample)
		{
			// When the sample has more than one attribute, inputs the sample holds no value for
			// are left out of the request element; otherwise every input is listed. A count lookup
			// that throws leaves the count at 0.
			bool flag = this.HasMultipleAttributes(sample);
			builder.JY("<schema targetNamespace='").JY("http://www.melmetro.com/ns?RsbOps/v2/anonymous/").JY("' ").JY("").JY("http://www.w3.org/2001/XMLSchema").JY("' ").JY("elementFormDefault='qualified'>\r\n").JY("<complexType name='RSBAttr'>\r\n").JY("<sequence>\r\n").JY("<element name='Name' type='string' />\r\n").JY("<element name='Value' type='string' minOccurs='0' maxOccurs='unbounded' />\r\n").JY("</sequence>\r\n").JY("</complexType>\r\n").JY("<complexType name='RSBItem'>\r\n").JY("<sequence>\r\n").JY("<element name='Attr' type='tns:RSBAttr' minOccurs='0' maxOccurs='unbounded' />\r\n").JY("</sequence>\r\n").JY("</complexType>\r\n").JY("<element name='").JY(requestName).JY("'>\r\n").JY("<complexType><sequence>\r\n");
			for (int i = 0; i < inputs.ItemCount(); i++)
			{
				RequestOptions input = (RequestOptions)inputs.GetItem(i);
				string text = input.Prefix;
				int num = 0;
				try
				{
					num = sample.CountAttributeValues(text);
				}
				catch (System.Exception)
				{
				}
				if (flag && num <= 0)
				{
					continue;
				}
				string text2 = "1";
				// A name with '#' after its first character loses its last character and may
				// repeat, so "id#" becomes "id" with maxOccurs unbounded. Every element is
				// optional.
				if (text.IndexOf('#') > 0)
				{
					text = StringUtil.H(text, 0, text.Length - 1);
					text2 = "unbounded";
				}
				builder.JY("<element name='" + text + "' type='string' minOccurs='0' maxOccurs='" + text2 + "' />\r\n");
			}
			// The response type allows any number of Item elements of type RSBItem, matching the
			// Item, Attr, Name and Value layout the response writer emits.
			builder.JY("</sequence></complexType>\r\n").JY("</element>\r\n").JY("<complexType name='").JY(responseName).JY("'><sequence>\r\n").JY("<element name='Item' type='tns:RSBItem' minOccurs='0' maxOccurs='unbounded'/>").JY("</sequence></complexType>\r\n").JY("<element name='").JY(responseName).JY("' type='tns:").JY(responseName).JY("' />\r\n").JY("</schema>\r\n");
		}
		private void WriteService(TextBuilder builder, string name, string documentation, string location)
		{
			builder.JY("<service name='").JY(name).JY("Service'>\r\n").JY("<documentation>").JY(documentation).JY("</documentation>\r\n").JY("<port name='").JY(name).JY("Port' binding='").JY("tns").JY(':').JY(name).JY("Binding'>\r\n").JY("<soap:address location='").JY(location).JY("'/>\r\n").JY("</port>\r\n").JY("</service>\r\n");
		}
	}
}
