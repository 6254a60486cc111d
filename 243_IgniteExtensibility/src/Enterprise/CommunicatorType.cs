/*
 * Kinds of communicator client that a controller can report.
 */
namespace Ignite.Extensibility.Enterprise
{
    public enum CommunicatorType
    {
        MiCollab,
        Lync,
        Other,
        Mivoice,
    }
} 
