/*
 * Finds the existing item to insert before, given a screen point and the new item.
 */
using System.Windows;

namespace Ignite.Extensibility.UI
{
    public interface IInsertIntoItemContainer
    {
        object FindItemToInsertBefore(Point screenLocation, object itemToInsert);
    }
}
