/*
 * Contract for a ping server that can be started and stopped.
 */
using System.Net.NetworkInformation;

namespace Storage.Models
{
    public interface IPingServer
    {
        void Start();
        void Stop();
    }
}
