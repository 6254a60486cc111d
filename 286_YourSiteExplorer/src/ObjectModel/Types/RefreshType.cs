/*
 * Whether a refresh covers all items or a single one.
 */
namespace YourSiteExplorer.ObjectModel.Types
{
	public enum RefreshType
	{
		All,
		Single
	}
}
