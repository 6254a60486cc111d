/*
 * Sends Agent records to a media server and removes them from it through an agent facade. Delete
 * and WriteBack each get a facade from Connect, make one facade call, and then set
 * ExistsOnMediaServer. Connect chooses the hotdesk or the standard facade from the agent's
 * IsHotDesking flag. WriteBack first turns the class of service and class of restriction into
 * numbers and decrypts the softphone password.
 */
using System.Collections.Generic;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml.ServiceLayer;
using jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml.ServiceLayer.Facades;
using jaltaRen.Framework.Common.Security;
using jaltaRen.Framework.Common.Collections;

namespace jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml
{
	class AgentAdapter : MediaSyncBase<Agent>
	{
		/// <summary>
		/// Agent property names passed to the MediaSyncBase constructor, built once and shared by
		/// every adapter instance.
		/// </summary>
		private static readonly IList<string> cWriteBackProperties = new List<string>
				{
					Agent.Properties.IsRealTime.Name,
					Agent.Properties.Reporting.Name,
					Agent.Properties.Name.Name,
					Agent.Properties.CorRefID.Name,
					Agent.Properties.CosRefID.Name,
					Agent.Properties.IsExternalHotDeskUserEnabled.Name,
					Agent.Properties.HotDeskUserExternalNumber.Name,
					Agent.Properties.HotDeskUserExternalDialingPrefix.Name,
					Agent.Properties.IntegratedSoftphonePassword.Name
				};

		public AgentAdapter() : base(cWriteBackProperties) {}

		public override void Delete(Agent entity)
		{
			using (AgentFacade lAgentFacade = Connect(entity))
			{
				// ExistsOnMediaServer is cleared only if this call returns without throwing; the
				// facade is disposed either way.
				lAgentFacade.Delete(entity.Reporting, MediaSyncUtil.ShouldUpdateNameFor(entity));
				entity.ExistsOnMediaServer = false;
			}
		}

		protected override void WriteBack(Agent entity)
		{
			if (ShouldWriteAgent(entity))
			{
				using (AgentFacade lAgentFacade = Connect(entity))
				{
					lAgentFacade.InsertUpdate(entity.Reporting,
					                          GetClassOfNumber(Entity<COS>.GetByID(entity.CosRefID)), 
											  GetClassOfNumber(Entity<COR>.GetByID(entity.CorRefID)),
					                          entity.MediaEntityName, 
											  MediaSyncUtil.ShouldUpdateNameFor(entity),
					                          entity.IsExternalHotDeskUserEnabled,
					                          entity.HotDeskUserExternalNumber,
											  entity.HotDeskUserExternalDialingPrefix,
											  GetIntegratedSoftphonePassword(entity));

					entity.ExistsOnMediaServer = true;
				}
			}
		}

		/// <summary>
		/// COS and COR names hold their numbers as text, so a name of "5" gives 5. A non-numeric
		/// name makes int.Parse throw FormatException.
		/// </summary>
		private static int GetClassOfNumber(IEntity aClassOf)
		{
			if (aClassOf == null) return 1; // If requested class of service or restriction is not available set to default 
			return int.Parse(aClassOf.Name);
		}

		private static AgentFacade Connect(Agent aAgent)
		{
			// The cast throws InvalidCastException if the referenced server is not an
			// ICP3300MediaServer.
			var lMediaServer = (ICP3300MediaServer)MediaServerBase.GetByID(aAgent.MediaServerRefId);
			if (aAgent.IsHotDesking)
			{
				return new HotdeskAgentFacade(lMediaServer.IPAddress, lMediaServer.Username, lMediaServer.Password, lMediaServer.IsInGdmMode);
			}
			return new AgentFacade(lMediaServer.IPAddress, lMediaServer.Username, lMediaServer.Password, lMediaServer.IsInGdmMode);
		}

		private static bool ShouldWriteAgent(Agent aEntity)
		{
			// Non-hotdesk agents are always written; hotdesk agents are written only when
			// IsNonGdmClustered is false for them.
			return !aEntity.IsHotDesking || !MediaSyncUtil.IsNonGdmClustered(aEntity);
		}

		private static string GetIntegratedSoftphonePassword(Agent aAgent)
		{
			// The password is stored encrypted. An empty or missing value is sent as an empty
			// string and Decrypt is not called.
			if (aAgent.IntegratedSoftphonePassword.IsNullOrEmpty())
			{
				return string.Empty;
			}
			return SecurityUtils.Decrypt(aAgent.IntegratedSoftphonePassword);
		}
	}
}
