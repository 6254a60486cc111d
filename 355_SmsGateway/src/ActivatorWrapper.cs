/*
 * Puts System.Activator behind an interface so type-loading code can create instances through an
 * injectable, overridable seam. Both overloads pass their arguments through unchanged.
 */
namespace Sms.Gateway
{
    public interface IActivatorWrapper
    {
        object CreateInstance(System.Type type);
        object CreateInstance(System.Type type, object[] args);
    }

    public class ActivatorWrapper : IActivatorWrapper
    {
        public virtual object CreateInstance(System.Type type)
        {
            return System.Activator.CreateInstance(type);
        }

        public virtual object CreateInstance(System.Type type, object[] args)
        {
            return System.Activator.CreateInstance(type, args);
        }
    }

}
