namespace jaltaRen.Framework.Common.WCF
{
	using System.ServiceModel;
	using System.ServiceModel.Channels;
	using jaltaRen.Framework.Common.WCF.ServiceModelEx.Duplex;

	/// <summary>
	/// A ServiceProxyBase for a duplex contract T whose callbacks go to the callback object C.
	/// </summary>
	public class DuplexServiceProxyBase<T, C> : ServiceProxyBase<T> where T : class where C : class
	{
		private readonly C mCallbackObject;

		public DuplexServiceProxyBase(C aCallbackObject, Binding aBinding, EndpointAddress aAddress)
			: base(aBinding, aAddress)
		{
			mCallbackObject = aCallbackObject;
		}

		protected override ChannelFactory<T> CreateFactory(Binding aBinding, EndpointAddress aAddress)
		{
			return new DuplexChannelFactory<T, C>(mCallbackObject, aBinding, aAddress);
		}
	}
}
