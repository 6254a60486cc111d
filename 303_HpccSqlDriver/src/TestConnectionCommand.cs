using System;

namespace HpccSqlDriver
{
	/// <summary>
	/// This class is used to Test connection.
	/// </summary>
	internal class TestConnectionCommand : ExecuteQueryCommand, ICommand
	{
		/// <summary>
		/// This class is used to describe request parameter of procedure.
		///There is no need to define params.
		/// </summary>
		/// <returns>Metadata string with this format:
		/// null.
		/// </returns>
		public new string GetInfo()
		{
            return null;
		}

		/// <summary>
		/// Test connection.
		/// </summary>
		/// <param name="language"> a RequestContext of action .</param>
		public new void Execute(RequestContext language)
		{
			string requestMessage ="<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n" +
					"<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:SOAP-ENC=\"http://schemas.xmlsoap.org/soap/encoding/\" xmlns=\"urn:hpccsystems:ws:ws_sql\">\n" +
					" <soap:Body>\n" +
					"  <EchoRequest>\n" +
					"   <Request>success</Request>\n" +
					"  </EchoRequest>\n" +
					" </soap:Body>\n" +
					"</soap:Envelope>";
			string response = SqlMetadataHelper.PostSoapRequest(language, "Echo", requestMessage);
			string echoResult = EchoHttpResponse(language, response);
            if("success".Equals(echoResult))
            {
                language.AddSysCell("testConnection", echoResult);
                language.NextRow();
            }
            else{
				throw new ServiceException("Test connection fail.");
            }
		}

		/// <summary>
		/// Analyze Echo message.
		/// If status is success then return "success" else return null.
		/// </summary>
		///  <param name="language"> a RequestContext of action .</param>
		/// <param name="response"> XML responses string.</param>
		/// <returns> return "success" of string. If status is fail return null.</returns>
		private string EchoHttpResponse(RequestContext language, string response)
		{
			XmlResultReader parser = new XmlResultReader(language);
			XPathMap paths = new XPathMap();
			paths.put("/Envelope/Body/EchoResponse/Response", "result");
			parser.setSelectionXPath(paths, "/", false);
			parser.setXMLDataXPath(response);
			RowSet<ResultRow> nodes = parser.SchemaFromDataStreamString();
			string resultStr = null;
			if (nodes.count() > 0)
			{
				ResultRow nnode = nodes.get(0);
				resultStr = nnode.SQL("result");
			}
			if (StringUtil.ST_IsNullOrEmpty(resultStr))
			{
				throw new ServiceException("Unable to get data from HPCC server.");
			}
			return resultStr;
		}
	}
}
