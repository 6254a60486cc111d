/*
 * Declares starting, stopping and deleting a recording, each returning a bool.
 */
namespace Elderix.Routing.Common.Interfaces
{
    public interface IRecord
    {
        bool StartRecording(string fileName);
        bool StopRecording();
        bool DeleteRecording();
    }
}
