/*
 * Direction for moving an item: UP is 0 and DOWN is 1.
 */
namespace YourSiteExplorer.Pages
{
	public enum MoveType
	{
		UP,
		DOWN
	}
}
