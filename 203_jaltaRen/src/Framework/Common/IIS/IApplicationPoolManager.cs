/*
 * Controls IIS application pools by name and must be disposed after use.
 */
namespace jaltaRen.Framework.Common.IIS
{
    public interface IApplicationPoolManager : System.IDisposable
    {       
        void SetAutoStart(bool autoStart, string appPoolName);
        void Start(string appPoolName);
        void Stop(string appPoolName);
    }
}
