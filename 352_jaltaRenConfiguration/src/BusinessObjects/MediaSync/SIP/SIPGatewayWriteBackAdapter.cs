using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.SIP;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Security;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;

namespace jaltaRen.Configuration.BusinessObjects.MediaSync.SIP
{
	/// <summary>
	/// Pushes SIP gateway add, update and delete commands to the web server on every media server
	/// computer.
	/// </summary>
	class SIPGatewayWriteBackAdapter : SipDeviceWriteBackAdapter, IMediaSync<Gateway>
	{
		private string LogHeader = "SIPGatewayWriteBackAdapter";

		#region Constructors

		public SIPGatewayWriteBackAdapter()
		{
		}

		/// <summary>
		/// Write data passed in to PBXt Server.
		/// </summary>
		/// <param name="aEntity">Object data that needs to be written to PBXt.</param>
		public void Write(Gateway aEntity)
		{
			Logger.Log(Level.Trace, LogHeader, $"SIP {nameof(Gateway)} Write Back {aEntity.ToString()}");
			WriteToFreeSwitchWebServer(aEntity);
		}

		/// <summary>
		/// Delete data passed in from PBXt Server.
		/// </summary>
		/// <param name="aEntity">Object data that needs to be deleted from PBXt.</param>
		public void Delete(Gateway aEntity)
		{
			Logger.Log(Level.Trace, LogHeader, $"SIP {nameof(Gateway)} Write Back {aEntity.ToString()} - Deleting");
			WriteToFreeSwitchWebServer(aEntity, ActionType.Delete);
		}

		#endregion

		/// <summary>
		/// Creates one HttpClient per computer up front; a failure on one server stops the loop, so
		/// servers after it get no change.
		/// </summary>
		protected override void WriteToFreeSwitchWebServer<T>(T aEntity, ActionType actionType = ActionType.Unknown)
		{
			var computers = EntityCollection<ComputerCollection, Computer>.GetAll();
			var tasks = new List<Tuple<HttpClient, bool>>();
			
			foreach (Computer computer in computers)
			{
				var httpClient = SIPAdapterHelper.GetHttpClientForMediaServer(computer.IPAddress, "managed");
				tasks.Add(new Tuple<HttpClient, bool>(httpClient, computer.IsNew));
			}
			if (actionType == ActionType.Unknown)
			{
				// ActionType.Unknown means the action is worked out from the entity state.
				actionType = GetActionType((IEntity)aEntity);
			}
			// Write changes to each FS Server
			foreach (var httpClientTuple in tasks)
			{
				try
				{
					WriteGatewayConfiguration(httpClientTuple.Item1, aEntity as Gateway, actionType);
				}
				catch (Exception ex)
				{
					// All clients are disposed here because the rethrow skips the dispose
					// after the catch.
					tasks.ForEach(t => t?.Item1.Dispose());
					Logger.Log(ex);
					//if this exception is thrown here, it's already in correct format
					if (ex is SIPWriteBackException)
						throw;
					else
					{
						//need to flatten if it's Aggregate
						if (ex is AggregateException)
						{
							var aggregateException = ex as AggregateException;
							aggregateException = aggregateException.Flatten();
							// Only the first inner exception's message reaches the
							// SIPWriteBackException.
							ex = aggregateException.InnerException;
						}
						throw new SIPWriteBackException(ex.Message, ex);
					}
				}
				httpClientTuple?.Item1.Dispose();
			}
		}

		private void WriteGatewayConfiguration(HttpClient httpClient, Gateway gateway, ActionType actionType)
		{
			var queryString = GetGatewayConfigurationQueryString(gateway, actionType);
			ExecuteCommandToFreeSwitchWebServer(queryString, httpClient);
		}

		private string GetGatewayConfigurationQueryString(Gateway gateway, ActionType actionType)
		{
			// The stored password is decrypted because the server needs it in plain text in the
			// query string.
			var unencryptedPassword = SecurityUtils.Decrypt(gateway.Password);
			var transport = gateway.IsProtocolUDP ? "udp" : "tcp";

			if (actionType == ActionType.Add)
			{
				return $"?GatewayConfiguration Action=Add&newname={Escape(gateway.Name)}&username={Escape(gateway.Username)}" +
					$"&password={Escape(unencryptedPassword)}&proxy={Escape(gateway.Proxy)}&transport={transport}";
			}
			else if (actionType == ActionType.Update)
			{
				// Update sends the previous name as oldname so the server can rename the gateway.
				return $"?GatewayConfiguration Action=Update&oldname={Escape(gateway.PreviousName)}&newname={Escape(gateway.Name)}" +
					$"&username={Escape(gateway.Username)}&password={Escape(unencryptedPassword)}&proxy={Escape(gateway.Proxy)}&transport={transport}";
			}
			else if (actionType == ActionType.Delete)
			{
				return $"?GatewayConfiguration Action=Delete&oldname={Escape(gateway.Name)}";
			}
			else
				throw new Exception("No ActionType known for Gateway");
			
		}

		/// <summary>
		/// Null becomes an empty string; other values are percent-encoded so characters such as
		/// &amp; or = cannot break the query string.
		/// </summary>
		private static string Escape(string value)
		{
			return value == null ? string.Empty : Uri.EscapeDataString(value);
		}
	}
}
