using System;

namespace HpccSqlDriver
{
	/// <summary>
	/// This class is used to execute Published Query Calls.
	/// </summary>
	internal class ExecuteCallCommand : ExecuteQueryCommand, ICommand
	{
		/// <summary>
		/// This class is used to describe request parameter of procedure.
		/// </summary>
		/// <returns>Metadata string with this format:
		/// <rsb:info desc='Execute Call'>
		///	 <input name='query' desc='The query we want to execute.' required='true'/>
		///  <input name='Cluster' desc='The name of target cluster.' required='true'/>
		///  <output name=* desc='The query result.'/>
		/// </rsb:info>
		/// 
		///   Here name in the <input> element corresponds to a definition in the spec class.
		/// </returns>
 		public new string GetInfo()
		{
			return
				"<rsb:info desc='Execute Call'>" +
				"<input name='query' desc='The query we want to execute.' required='true'/>" +
				"<input name='Cluster' desc='The name of target cluster.' required='true'/>" +
				"<output name=* desc='The query result.'/>" +
				"</rsb:info>";
		}

		/// <summary>
		///This method use the parameters to execute Query operation. 
		///The result will be used to create ResultSet dynamically in connector. It means that no pre-defined view creation will be needed anymore.
		/// </summary>
		/// <param name="language"> a RequestContext of action .</param>
		public new void Execute(RequestContext language)
		{
			string query = language.SQL("Query");
			string cluster = language.SQL("Cluster");
			query = genCallString(query);
			string requestMessageContent = createQueryMessageContent(query, cluster);
			string result = SqlMetadataHelper.PostSoapRequest(language, "ExecuteSQL", requestMessageContent);
			string received = ExecuteQueryCommand.ExtractResult(language, "ExecuteSQLResponse", result);
			String[] schemaAnddata = this.SplitResult(received);
			String schemaResult = schemaAnddata[0];
			String dataResult = schemaAnddata[1];
			if (StringUtil.ST_IsNullOrEmpty(schemaResult))
			{
				throw new ServiceException("get spschemaResult error");
			}
			if (StringUtil.ST_IsNullOrEmpty(dataResult))
			{
				throw new ServiceException("get spDataResult error");
			}

			ExecuteQueryCommand.WriteSchemaColumns(language, schemaResult, "", null);
			// paging all data message.
			ExecuteQueryCommand.WriteDataRows(language, dataResult);
		}

		/// <summary>
		///  get soup message value.
		/// </summary>
		/// <param name="query">query we want to execute.</param>
		/// <param name="targetQuerySet"> the name of target querySet.</param>
		/// <returns> result.</returns>
		private static string createQueryMessageContent(string query, string targetQuerySet)
		{
            string requestMessageTemplate =
                "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n" +
                "<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:SOAP-ENC=\"http://schemas.xmlsoap.org/soap/encoding/\" xmlns=\"urn:hpccsystems:ws:ws_sql\">\n" +
                " <soap:Body>\n" +
                "  <ExecuteSQLRequest>\n" +
                "   <SqlText>{0}</SqlText>\n" +
                "   <TargetQuerySet>{1}</TargetQuerySet>\n" +
                "  </ExecuteSQLRequest>\n" +
                " </soap:Body>\n" +
                "</soap:Envelope>";
            var requestMessageContent = StringUtil.ST_Format(requestMessageTemplate, new string[] { StringUtil.Encoding(query), targetQuerySet });
			return requestMessageContent;
		}

		/// <summary>
		/// gen Call its SQL.
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		private string genCallString(string name)
		{
			TextBuilder str = new TextBuilder();
			str.append("CALL ");
			str.append(name).append("()");
			string callStr = str.ToString();
			return callStr;
		}

	}
}
