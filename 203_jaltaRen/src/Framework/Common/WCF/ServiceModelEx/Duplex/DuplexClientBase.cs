namespace jaltaRen.Framework.Common.WCF.ServiceModelEx.Duplex
{
    using System;
    using System.ServiceModel;

    /// <summary>
    /// The check that duplex factories of contract T make before use: T must be a service
    /// contract whose callback contract C implements.
    /// </summary>
    public abstract class DuplexClientBase<T, C> : DuplexClientBase<T>
        where T : class
    {
        protected DuplexClientBase(C callback)
            : base(callback)
        {
        }

        public static void VerifyCallback()
        {
            var contract = (ServiceContractAttribute)Attribute.GetCustomAttribute(typeof(T), typeof(ServiceContractAttribute), false);
            if (contract == null || contract.CallbackContract == null)
            {
                throw new InvalidOperationException(string.Format("{0} is not a duplex service contract", typeof(T)));
            }

            if (!contract.CallbackContract.IsAssignableFrom(typeof(C)))
            {
                throw new InvalidOperationException(string.Format("{0} does not implement the callback contract {1} of {2}", typeof(C), contract.CallbackContract, typeof(T)));
            }
        }
    }
}
