/*
 * Result that carries queue data as an ADO.NET DataSet.
 */
using System.Data;
namespace jaltaRen.Interfaces.MiTAI
{
    public interface IMiTAIReturn_SyncQueue : IMiTAIReturn
    {
        DataSet QueueData { get; }
    }
}
