/*
 * Checkable popover item with enabled, visible and user selection flags, plus change tracking
 * through IsChanged, ApplyChange and Reset.
 */
namespace Ignite.Extensibility.Extensions
{
    public interface ISidebarPopoverItem
    {
        string Name { get; }
        string GlyphData { get; }
        bool IsCheckable { get; }
        bool IsEnabled { get; set; }
        bool IsVisible { get; set; }
        bool UserSelected { get; set; }
        bool IsChanged { get; }

        void ApplyChange(); 
        void Reset();
    }
}
