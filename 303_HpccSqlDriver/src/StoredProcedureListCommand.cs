namespace HpccSqlDriver
{
	/// <summary>
	/// This class is used to get the metadata of stored procedures.
	/// </summary>
	internal class StoredProcedureListCommand : SqlMetadataHelper, ICommand
	{
		/// <summary>
		/// This method is used to describe request parameter of procedure.
		/// </summary>
		/// <returns>
		/// null.
		/// </returns>
		public string GetInfo()
        {
            return null;
        }

		/// <summary>
		/// This method use the parameters to get the metadata of Query Sets.	
		/// </summary>
		/// <param name="language">Language which contains the executing language infomation.</param>
		public void Execute(RequestContext language)
		{
			string requestMessage = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n"
				+ "<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\" "
				+ "xmlns:SOAP-ENC=\"http://schemas.xmlsoap.org/soap/encoding/\" "
				+ "xmlns=\"urn:hpccsystems:ws:ws_sql\">\n"
				+ " <soap:Body>\n"
				+ "  <GetDBMetaDataRequest>\n"
				+ "   <IncludeStoredProcedures>1</IncludeStoredProcedures>\n"
				+ "   <ClusterType/>\n"
				+ "  </GetDBMetaDataRequest>\n"
				+ " </soap:Body>\n"
				+ "</soap:Envelope>";
			string response = SqlMetadataHelper.PostSoapRequest(language, "GetDBMetaData", requestMessage);
			XmlResultReader path = new XmlResultReader(language);
			path.setSelectionXPath(null, "/Envelope/Body/GetDBMetaDataResponse/QuerySets/QuerySet/QuerySetQueries/QuerySetQuery", true);
			path.setXMLDataXPath(response);
			RowSet<ResultRow> types = path.SchemaFromDataStreamString();
			if (types == null)
			{
				throw new ServiceException("get schema error");
			}
			for (int i = 0; i < types.count(); ++i)
			{
				ResultRow node = types.get(i);
				language.AddSysCell("spName", node.SQL("name"));
				language.NextRow();
			}
		}
	}
}
