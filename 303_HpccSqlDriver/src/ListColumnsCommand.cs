namespace HpccSqlDriver
{
	/// <summary>
	/// This class is used to get the metadata of the columns of a table.
	/// </summary>
	internal class ListColumnsCommand : SqlMetadataHelper, ICommand
	{
		/// <summary>
		///This method is used to describe request parameter of procedure.
		/// </summary>
		/// <returns>Useless.
		/// </returns>
		public string GetInfo()
        {
            return null;
        }

		/// <summary>
		///This method use the parameters to get the metadata of table.
		/// </summary>
		/// <param name="language">Language which contains the executing language infomation.</param>
		public void Execute(RequestContext language)
		{
			SqlMetadataHelper.ListColumns(language, language.SQL("TableName"));
		}

	}
}
