namespace jaltaRen.Framework.Common.WCF.ServiceModelEx
{
	using System;
	using System.ServiceModel;
	using System.ServiceModel.Channels;

	/// <summary>
	/// Stamps the ReplyTo header of each outgoing one-way message with the listen address that
	/// ListenUriBindingElement above it sets, so that the service answers on the client's queue.
	/// </summary>
	public class ReplyToBindingElement : BindingElement
	{
		public override BindingElement Clone()
		{
			return new ReplyToBindingElement();
		}

		public override T GetProperty<T>(BindingContext context)
		{
			return context.GetInnerProperty<T>();
		}

		public override bool CanBuildChannelFactory<TChannel>(BindingContext context)
		{
			return context.CanBuildInnerChannelFactory<TChannel>();
		}

		public override IChannelFactory<TChannel> BuildChannelFactory<TChannel>(BindingContext context)
		{
			var inner = context.BuildInnerChannelFactory<TChannel>();
			if (typeof(TChannel) != typeof(IOutputChannel) || context.ListenUriBaseAddress == null)
			{
				return inner;
			}
			var replyTo = new EndpointAddress(context.ListenUriBaseAddress);
			return (IChannelFactory<TChannel>)(object)new ReplyToChannelFactory((IChannelFactory<IOutputChannel>)inner, replyTo);
		}

		public override IChannelListener<TChannel> BuildChannelListener<TChannel>(BindingContext context)
		{
			return context.BuildInnerChannelListener<TChannel>();
		}

		private class ReplyToChannelFactory : ChannelFactoryBase<IOutputChannel>
		{
			private readonly IChannelFactory<IOutputChannel> mInner;
			private readonly EndpointAddress mReplyTo;

			public ReplyToChannelFactory(IChannelFactory<IOutputChannel> inner, EndpointAddress replyTo)
			{
				mInner = inner;
				mReplyTo = replyTo;
			}

			public override T GetProperty<T>()
			{
				return mInner.GetProperty<T>() ?? base.GetProperty<T>();
			}

			protected override IOutputChannel OnCreateChannel(EndpointAddress address, Uri via)
			{
				return new ReplyToChannel(this, mInner.CreateChannel(address, via), mReplyTo);
			}

			protected override void OnOpen(TimeSpan timeout)
			{
				mInner.Open(timeout);
			}

			protected override IAsyncResult OnBeginOpen(TimeSpan timeout, AsyncCallback callback, object state)
			{
				return mInner.BeginOpen(timeout, callback, state);
			}

			protected override void OnEndOpen(IAsyncResult result)
			{
				mInner.EndOpen(result);
			}

			protected override void OnClose(TimeSpan timeout)
			{
				base.OnClose(timeout);
				mInner.Close(timeout);
			}
		}

		private class ReplyToChannel : ChannelBase, IOutputChannel
		{
			private readonly IOutputChannel mInner;
			private readonly EndpointAddress mReplyTo;

			public ReplyToChannel(ChannelManagerBase manager, IOutputChannel inner, EndpointAddress replyTo) : base(manager)
			{
				mInner = inner;
				mReplyTo = replyTo;
			}

			public EndpointAddress RemoteAddress { get { return mInner.RemoteAddress; } }

			public Uri Via { get { return mInner.Via; } }

			public void Send(Message message)
			{
				Send(message, DefaultSendTimeout);
			}

			public void Send(Message message, TimeSpan timeout)
			{
				message.Headers.ReplyTo = mReplyTo;
				mInner.Send(message, timeout);
			}

			public IAsyncResult BeginSend(Message message, AsyncCallback callback, object state)
			{
				return BeginSend(message, DefaultSendTimeout, callback, state);
			}

			public IAsyncResult BeginSend(Message message, TimeSpan timeout, AsyncCallback callback, object state)
			{
				message.Headers.ReplyTo = mReplyTo;
				return mInner.BeginSend(message, timeout, callback, state);
			}

			public void EndSend(IAsyncResult result)
			{
				mInner.EndSend(result);
			}

			public override T GetProperty<T>()
			{
				return mInner.GetProperty<T>() ?? base.GetProperty<T>();
			}

			protected override void OnAbort() { mInner.Abort(); }
			protected override void OnOpen(TimeSpan timeout) { mInner.Open(timeout); }
			protected override void OnClose(TimeSpan timeout) { mInner.Close(timeout); }
			protected override IAsyncResult OnBeginOpen(TimeSpan timeout, AsyncCallback callback, object state) { return mInner.BeginOpen(timeout, callback, state); }
			protected override void OnEndOpen(IAsyncResult result) { mInner.EndOpen(result); }
			protected override IAsyncResult OnBeginClose(TimeSpan timeout, AsyncCallback callback, object state) { return mInner.BeginClose(timeout, callback, state); }
			protected override void OnEndClose(IAsyncResult result) { mInner.EndClose(result); }
		}
	}
}
