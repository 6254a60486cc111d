namespace jaltaRen.Framework.Common.WCF.ServiceModelEx
{
	using System;
	using System.ServiceModel.Channels;

	/// <summary>
	/// Sets the base address that the elements below it listen on (the client's own queue in
	/// CustomMsmqBinding), and hands it to them while factories are built, so that
	/// ReplyToBindingElement can stamp it on outgoing messages.
	/// </summary>
	public class ListenUriBindingElement : BindingElement
	{
		public ListenUriBindingElement()
		{
		}

		protected ListenUriBindingElement(ListenUriBindingElement other) : base(other)
		{
			ListenUriBaseAddress = other.ListenUriBaseAddress;
		}

		public Uri ListenUriBaseAddress { get; set; }

		public override BindingElement Clone()
		{
			return new ListenUriBindingElement(this);
		}

		public override T GetProperty<T>(BindingContext context)
		{
			return context.GetInnerProperty<T>();
		}

		public override IChannelFactory<TChannel> BuildChannelFactory<TChannel>(BindingContext context)
		{
			SetAddress(context);
			return context.BuildInnerChannelFactory<TChannel>();
		}

		public override IChannelListener<TChannel> BuildChannelListener<TChannel>(BindingContext context)
		{
			SetAddress(context);
			return context.BuildInnerChannelListener<TChannel>();
		}

		private void SetAddress(BindingContext context)
		{
			if (ListenUriBaseAddress != null)
			{
				context.ListenUriBaseAddress = ListenUriBaseAddress;
				context.ListenUriMode = System.ServiceModel.Description.ListenUriMode.Explicit;
				context.ListenUriRelativeAddress = string.Empty;
			}
		}
	}
}
