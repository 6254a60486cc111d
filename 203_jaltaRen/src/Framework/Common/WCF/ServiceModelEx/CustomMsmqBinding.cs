/*
 * Wraps the same MSMQ duplex element stack as BindingFactory.Create in a binding type of its own,
 * which Configuration.GetBinding<T> returns for CustomMsmqBinding requests. The constructor builds
 * an inner CustomBinding, keeps it in the Binding property, and copies clones of its elements into
 * this instance.
 */
namespace jaltaRen.Framework.Common.WCF.ServiceModelEx
{
	using System;
	using System.Net.Security;
	using System.ServiceModel;
	using System.ServiceModel.Channels;
	using jaltaRen.Framework.Common.WCF.ServiceModelEx.Duplex;
	
	public class CustomMsmqBinding : CustomBinding
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="baseClient"></param>
		public CustomMsmqBinding(Uri baseClient, bool reliableMessage)
		{
			//Assign our underlying binding to our custom binding
			Binding = CreateCustomMSMQ(baseClient, reliableMessage);
			foreach (BindingElement element in Binding.Elements)
			{
				// Cloning keeps this binding's elements separate from the inner binding's, so
				// changing one set leaves the other untouched.
				Elements.Add(element.Clone());
			}
		}
		
		/// <summary>
		/// The underling Binding
		/// </summary>
		public CustomBinding Binding { get; private set; }
		
		private CustomBinding CreateCustomMSMQ(Uri baseClient, bool reliableMessage)
		{
			CustomBinding binding = null;
			
			// The transport must stay the last element, and the listen URI element roots callback
			// addresses at baseClient.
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
		
		private MsmqTransportBindingElement CreateMsmqBinding( bool reliableMessage)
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
