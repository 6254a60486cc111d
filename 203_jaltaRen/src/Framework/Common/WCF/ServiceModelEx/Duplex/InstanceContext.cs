namespace jaltaRen.Framework.Common.WCF.ServiceModelEx.Duplex
{
    using System.ServiceModel;

    /// <summary>
    /// An InstanceContext whose callback object is known to be a C, so duplex factories and
    /// proxies can check the callback type at compile time.
    /// </summary>
    public class InstanceContext<C>
    {
        public InstanceContext(C callbackInstance)
        {
            Context = new InstanceContext(callbackInstance);
        }

        public InstanceContext Context { get; private set; }

        public C ServiceInstance
        {
            get { return (C)Context.GetServiceInstance(); }
        }
    }
}
