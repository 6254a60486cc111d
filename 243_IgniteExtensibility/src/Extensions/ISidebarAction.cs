/*
 * Sidebar action contract exposing its associated popover content.
 */
namespace Ignite.Extensibility.Extensions
{
    public interface ISidebarAction
    {
        ISidebarPopoverContent PopoverContent  { get; }
    }
}
