/*
 * Factory that supplies an IApplicationPoolManager through Create.
 */
namespace jaltaRen.Framework.Common.IIS
{    
    public interface IApplicationPoolManagerFactory
    {
        IApplicationPoolManager Create();
    }
}
