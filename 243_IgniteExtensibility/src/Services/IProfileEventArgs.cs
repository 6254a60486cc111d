/*
 * Profile payload carrying the application profile string and a validity flag.
 */
namespace Ignite.Extensibility.Services
{
    public interface IProfileEventArgs
    {
        bool IsValid { get; }

        string ApplicationProfileString { get; }
    }
}
