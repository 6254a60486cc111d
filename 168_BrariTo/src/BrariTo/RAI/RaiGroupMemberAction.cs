/*
 * Kinds of change to a group member, numbered from zero.
 */
namespace BrariTo.RAI
{
    public enum RaiGroupMemberAction
    {
        Add = 0,
        Delete,
        AddToGroup,
        RemoveFromGroup
    }
}
