namespace jaltaRen.Framework.Common.WCF
{
	using System;
	using System.IO;
	using System.Linq;
	using jaltaRen.Framework.Common.Logging;
	using System.Runtime.Serialization;
	using System.ServiceModel;

	/// <summary>
	/// WCF helpers of the enterprise service proxies: Teardown closes a communication object that
	/// is open and aborts one that is not, or whose close fails; AssertWcfSerializable refuses a
	/// value the data contract serializer can't write.
	/// </summary>
	public static class WcfUtils
	{
		public static void Teardown(this ICommunicationObject aObject)
		{
			if (aObject.State != CommunicationState.Opened)
			{
				aObject.Abort();
				return;
			}
			try
			{
				aObject.Close();
			}
			catch (Exception)
			{
				aObject.Abort();
			}
		}

		/// <summary>
		/// Opens a service host, logging the addresses it listens on; a failure reaches the caller.
		/// </summary>
		public static void OpenHost(this ServiceHostBase aHost)
		{
			var addresses = string.Join(", ", aHost.Description.Endpoints.Select(aEndpoint => aEndpoint.Address.Uri.ToString()));
			Logger.Log(Level.Info, "Opening {0} on {1}", aHost.Description.Name, addresses);
			aHost.Open();
			Logger.Log(Level.Info, "Opened {0}", aHost.Description.Name);
		}

		public static void AssertWcfSerializable(object aValue, string aMessage)
		{
			if (aValue == null)
			{
				return;
			}
			try
			{
				using (var stream = new MemoryStream())
				{
					new DataContractSerializer(aValue.GetType()).WriteObject(stream, aValue);
				}
			}
			catch (Exception ex)
			{
				throw new ArgumentException(aMessage, ex);
			}
		}
	}
}
