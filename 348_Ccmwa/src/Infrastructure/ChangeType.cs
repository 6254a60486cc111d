/*
 * Kinds of change a record can undergo: add, edit, delete.
 */
namespace Ccmwa.Infrastructure
{
    public enum ChangeType
    {
        Add,
        Edit,
        Delete
    }
}
