namespace HpccSqlDriver
{
	/// <summary>
	/// This class is used to set request parameter and return result information.
	/// </summary>
	internal class ListTablesCommand : SqlMetadataHelper, ICommand
	{
		/// <summary>
		/// Describe getshcematables methods.
		/// </summary>
		public string GetInfo()
        {
            return null;
        }

		/// <summary>
		/// Lists the tables of the source.
		/// </summary>
		/// <param name="language"> This is current context of action.</param>
		public void Execute(RequestContext language)
		{
            SqlMetadataHelper.ListTables(language);
		}
	}
}
