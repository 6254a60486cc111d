/*
 * Marks a power panel extension with a settable selection flag.
 */
namespace Ignite.Extensibility.Extensions
{
   public interface IPowerPanelExtension
    {
       bool IsSelected { get; set; }
    }
}
