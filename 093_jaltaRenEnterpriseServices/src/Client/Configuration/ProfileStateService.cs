using jaltaRen.EnterpriseServices.Configuration;
using jaltaRen.EnterpriseServices.Configuration.Messages;
using jaltaRen.EnterpriseServices.Client.Configuration.Proxies;
using jaltaRen.EnterpriseServices.Types;
using System.ServiceModel;

namespace jaltaRen.EnterpriseServices.Client.Configuration
{
	/// <summary>
	/// IProfileStateService object.
	/// </summary>
	public class ProfileStateService : 
		ServiceProxyBase<IProfileStateService>, IProfileStateService
	{
		#region Fields

		/// <summary>
		/// The server type is an assembly-qualified name that the proxy base uses to locate the
		/// service.
		/// </summary>
		private const string ServiceName =
			"jaltaRen.EnterpriseServices.Configuration.ProfileStateService, jaltaRen.EnterpriseServices";

		#endregion

		/// <summary>
		/// .ctor for the ProfileStateService
		/// </summary>
		public ProfileStateService() : 
			this(ProxyHelper.GetCurrentTransport())
		{
		}

		/// <summary>
		/// .ctor for the ProfileStateService providing a ProxyTransport
		/// implementation
		/// </summary>
		public ProfileStateService(ProxyTransport transport) : 
			base(transport)
		{
		}
		
		#region Interface Methods

		/// <summary>
		/// Delegates the actual method to the service to retrieve a list of 
		/// all profile for a user
		/// </summary>
		/// <param name="request">GetProfilesForUserRequest message</param>
		/// <returns></returns>
		public GetProfilesForUserResponse 
			GetProfilesForUser (GetProfilesForUserRequest request)
		{
			// Each call goes through the base retry helper, which may resend the request if the
			// channel fails.
			return 	CallInnerChannelWithRetry<GetProfilesForUserResponse>(delegate	
				()
				{
					return (InnerChannel.GetProfilesForUser(request));
				});
		}

		/// <summary>
		/// Delegates the actual method to the service to retrieve the
		/// settings for a specific profile uid
		/// </summary>
		/// <param name="request">LoadProfileStateRequest message</param>
		/// <returns></returns>
		public LoadProfileStateResponse LoadProfileState(LoadProfileStateRequest request)
		{
			return 	CallInnerChannelWithRetry<LoadProfileStateResponse>(delegate	
				()
				{
					return (InnerChannel.LoadProfileState(request));
				});
		}

		/// <summary>
		/// Updates the profile on the server
		/// </summary>
		/// <param name="request">UpdateProfielStateRequest message.</param>
		/// <returns>UpdateProfielStateResponse message.</returns>
		public UpdateProfileStateResponse UpdateProfileState(UpdateProfileStateRequest request)
		{
			// Because of retries, an update may reach the server more than once if a reply is
			// lost.
			return 	CallInnerChannelWithRetry<UpdateProfileStateResponse>(delegate	
				()
				{
					return (InnerChannel.UpdateProfileState(request));
				});
		}

		/// <summary>
		/// Loads card definition for a specified user
		/// </summary>
		/// <param name="request">LoadCardDesignsRequest message</param>
		/// <returns></returns>
		public LoadCardDesignsResponse LoadCardDesigns(LoadCardDesignsRequest request)
		{
			return 	CallInnerChannelWithRetry<LoadCardDesignsResponse>(delegate	
				()
				{
					return (InnerChannel.LoadCardDesigns(request));
				});
		}

		/// <summary>
		/// Saves card definition for a specified user (and profile)
		/// </summary>
		/// <param name="request">SaveCardDesignsRequest message</param>
		/// <returns></returns>
		public SaveCardDesignsResponse SaveCardDesigns(SaveCardDesignsRequest request)
		{
			return 	CallInnerChannelWithRetry<SaveCardDesignsResponse>(delegate	
				()
				{
					return (InnerChannel.SaveCardDesigns(request));
				});
		}

		#endregion

		#region Overriden Methods

		/// <summary>
		/// Gets the name of the service itself
		/// </summary>
		protected override string ServerType
		{
			get
			{
				return ServiceName;
			}
		}

		/// <summary>
		/// Sets up the configuration, attaches the interceptor and 
		/// creates the instance object
		/// </summary>
		protected override void ConfigureProxy()
		{
			// The base class configures the channel first; for the web service transport it is
			// then swapped out.
			base.ConfigureProxy();

			// Other transports keep the channel the base class built.
			if (this.Transport == ProxyTransport.Webservice)
			{
				ProfileStateServiceWebProxy profileStateServiceProxy =
					new ProfileStateServiceWebProxy();

				ProxyHelper.ConfigureProxy(profileStateServiceProxy);

				// The ASMX proxy becomes the inner channel, so every call above goes through it
				// over the web service transport.
				m_innerChannel = profileStateServiceProxy;
			}
		}


		#endregion
	}
}
