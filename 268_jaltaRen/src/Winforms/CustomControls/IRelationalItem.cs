/*
 * Returns an item's child items for a named relation, as objects.
 */
namespace jaltaRen.WinForms.CustomControls
{
	public interface IRelationalItem
	{
		object[] GetChildItems(string relationName);
	}
}
