namespace jaltaRen.Utilities.Collections
{
	/// <summary>
	/// Summary description for NamespaceDoc.
	/// </summary>
	internal sealed class NamespaceDoc
	{
		/// <summary>
		/// Internal, sealed and empty, with only an empty public constructor.
		/// </summary>
		public NamespaceDoc()
		{
		}
	}
}
