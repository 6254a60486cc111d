namespace SharePointOperations
{
	/// <summary>
	/// Creates the metadata provider used to build queries.
	/// </summary>
	internal sealed class CamlQueryFactory : QueryFactoryBase
	{
		/// <summary>
		/// Each call returns a new provider instance.
		/// </summary>
		public override IQueryBuilder e()
		{
			// Get an instance of the metadata provider.
			IQueryBuilder xmlBuilder = new DelegatingMetadataProvider();

			// Return it.
			return xmlBuilder;
		}
	}
}
