namespace HpccSqlDriver
{
	/// <summary>
	/// This class is the realization of deactive connection method this procedure can deactive current connection.
	/// </summary>
	internal class ConnectionCheckCommand : SqlMetadataHelper, ICommand
	{
		/// <summary>
		/// This method is used to describe request parameter of procedure.
		/// </summary>
		/// <returns>Metadata string with this format:
		/// null.
		/// </returns>
		public string GetInfo()
		{
            return null;
		}

		/// <summary>
		/// This method is used to release the cached metadata of the current connection.
		/// </summary>
		/// <param name="language">Language which contains the executing language infomation.</param>
		public void Execute(RequestContext language)
		{
            LanguageServiceSession langServ = (LanguageServiceSession)language.getValue("language.service");
            ResultRow connectionNode = langServ.getParseModeFormNN("_connection");
            string connectionIdentity = connectionNode.SQL("_userconnection");
            if(!StringUtil.ST_IsNullOrEmpty(connectionIdentity)){
                if (StringUtil.ST_IsNullOrEmpty(language.SQL("")))
                {
                    SqlMetadataHelper.ClearConnectionCache(connectionIdentity);
                }
                language.AddSysCell("success", "true");
                language.NextRow();
            }
		}

	}
}
