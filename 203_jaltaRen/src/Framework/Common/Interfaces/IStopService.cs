/*
 * Anything that can be stopped through a single Stop call.
 */
namespace jaltaRen.Framework.Common.Interfaces
{
    public interface IStopService
    {
         void Stop();
    }
}
