/*
 * Response type for delete checks; Empty builds a fresh instance each read.
 */
namespace YourSiteExplorer.ObjectModel.Messages
{
	public class BeforeDeleteResponse : Response
	{
		public static BeforeDeleteResponse Empty
		{
			get { return new BeforeDeleteResponse(); }
		}
	}
}
