/*
 * Kinds of entity a grid page can hold, numbered from zero.
 */
namespace YourSiteExplorer.Pages
{
    public enum GridEntityType
    {
        Port,
        HuntGroup,
        MediaServer,
        Queue,
        Extension
    }
}
