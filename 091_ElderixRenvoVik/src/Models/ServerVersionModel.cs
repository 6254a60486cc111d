/*
 * Wraps a single Version string in an object of its own.
 */
namespace Elderix.RenvoVik.Models
{
    public class ServerVersionModel
    {
        public string Version { get; set; }
    }
}
