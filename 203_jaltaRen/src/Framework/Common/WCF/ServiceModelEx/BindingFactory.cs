/*
 * Builds an MSMQ-based duplex custom binding whose callback listen address is rooted at the given
 * client URI. The element stack runs from listen URI, composite duplex, reply-to and text encoding
 * down to the MSMQ transport, with MSMQ security and Active Directory lookup turned off.
 */
namespace jaltaRen.Framework.Common.WCF.ServiceModelEx
{
	using System;
	using System.Net.Security;
	using System.ServiceModel;
	using System.ServiceModel.Channels;
	using jaltaRen.Framework.Common.WCF.ServiceModelEx.Duplex;
	
	public class BindingFactory
	{
		public static Binding Create(Uri baseClient, bool reliableMessage)
		{
			CustomBinding binding = null;
			
			binding = new CustomBinding( new BindingElement[] 
			{ 
				                   		  new ListenUriBindingElement() 
				                   		  { 
				                   		  		 	ListenUriBaseAddress = baseClient
				                   		  },                   		  
				                   		  new CompositeDuplexBindingElement(),
				                   		  new ReplyToBindingElement(),
				                   		  new TextMessageEncodingBindingElement(),                   		  
				                   		  CreateMsmqBinding(reliableMessage) 
			});			
			
			return binding;
		}
		
		private static MsmqTransportBindingElement CreateMsmqBinding( bool reliableMessage)
		{
			return new MsmqTransportBindingElement()
			{
				MsmqTransportSecurity = 
				{
					MsmqAuthenticationMode = MsmqAuthenticationMode.None,
					MsmqProtectionLevel = ProtectionLevel.None
				},
				UseActiveDirectory = false,
				ExactlyOnce = reliableMessage,
				Durable = reliableMessage				
			};
		}
	}
}
