/*
 * Manages agents whose numbers are backed by a multiline extension without a device, handing the
 * extension work to an ExtensionFacade that shares this facade's node. Insert or update is chosen
 * by whether the agent exists. A new agent is rejected if its number already has multiline
 * records, and an existing agent is rejected unless it is a hot desk agent. Deletion removes the
 * backing extension rather than only the agent record.
 */
using System.Data;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml.ServiceLayer.Exceptions;
using jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml.ServiceLayer.WebServiceProxies.ma;

namespace jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml.ServiceLayer.Facades
{
    public class HotdeskAgentFacade : AgentFacade
        {
                private readonly ExtensionFacade mExtensionFacade;

                public HotdeskAgentFacade(string ipAddress, string userName, string password, bool isInGdmMode)
                        : base(ipAddress, userName, password, isInGdmMode)
                {
                        // Shares mMixmlNode so both facades work over one connection.
                        mExtensionFacade = new ExtensionFacade(mMixmlNode, isInGdmMode);
                }

		public override void InsertUpdate(string dialable, int classOfService, int classOfRestriction, PbxDeviceName agentName, bool shouldUpdateName, bool hasExternalHotDeskLicense, string externalHotDeskNumber, string externalHotDeskDialingPrefix, string integratedSoftphonePassword)
		{
			try
			{
				if (!AgentExists(dialable, mMixmlNode))
				{
					// A free agent number that already has a multiline record belongs to a
					// multiline set, so the insert is refused.
					if (HasMultilineRecordsFor(dialable))
					{
						throw new DialableInUseException { Dialable = dialable, DialableType = DialableType.MultiLineSet };	
					}

					Insert(dialable, classOfService, classOfRestriction, agentName, shouldUpdateName, hasExternalHotDeskLicense, externalHotDeskNumber, externalHotDeskDialingPrefix, integratedSoftphonePassword);
				}
				else
				{
					// An existing agent that is not a hot desk agent is refused rather than
					// converted.
					if (!IsHotDeskAgent(dialable))
					{
						throw new MixmlException("Agent already exists as a standard agent");
					}

					Update(dialable, classOfService, classOfRestriction, agentName, shouldUpdateName, hasExternalHotDeskLicense, externalHotDeskNumber, externalHotDeskDialingPrefix, integratedSoftphonePassword);
				}
			}
			catch (MixmlException m)
			{
				Logger.Log(this, Level.Error, "Insert update to the PBX failed:  {0}", m);
				throw;
			}
		}

		protected override void DeleteAgentEntity(string dialable, PbxDeviceName agentName, bool shouldUpdateName)
		{
			mExtensionFacade.Delete(dialable, shouldUpdateName);
		}

		private void Insert(string dialable, int classOfService, int classOfRestriction, PbxDeviceName deviceName, bool shouldUpdateName, bool hasExternalHotDeskLicense, string externalHotDeskNumber, string externalHotDeskDialingPrefix, string integratedSoftphonePassword)
		{
			// Inserts or updates a NoDevice extension with hot desk and ACD on and no forced
			// Trusted level.
			mExtensionFacade.InsertUpdate(dialable, deviceName, shouldUpdateName, classOfService, classOfRestriction, hasExternalHotDeskLicense, externalHotDeskNumber, externalHotDeskDialingPrefix, PbxExtensionType.NoDevice, true, true, false, integratedSoftphonePassword);
		}

		private void Update(string dialable, int classOfService, int classOfRestriction, PbxDeviceName name, bool shouldUpdateName, bool hasExternalHotDeskLicense, string externalHotDeskNumber, string externalHotDeskDialingPrefix, string integratedSoftphonePassword)
		{
			// Goes through ExtensionFacade.Update, which does nothing when the number has no
			// extension data row and keeps the row's existing hot desk flag.
			mExtensionFacade.Update(dialable, name, shouldUpdateName, classOfService, classOfRestriction, hasExternalHotDeskLicense, externalHotDeskNumber, externalHotDeskDialingPrefix, PbxExtensionType.NoDevice, false, true, integratedSoftphonePassword);
		}

		private bool IsHotDeskAgent(string agentId)
		{
			DataRow info = GetAgent(agentId, mMixmlNode);

			// Where the agent table has an Agent Type column, the value "1" marks a hot desk
			// agent; otherwise any multiline record for the number counts.
			return info.Table.Columns.Contains("Agent Type")
				? (MixmlUtility.ReadField(info, "Agent Type", "") == "1")
				: HasMultilineRecordsFor(agentId);
		}

		private bool HasMultilineRecordsFor(string agentId)
		{
			return HasRecordsFor("CUS_SX2K_IP_MULTILINE", new SearchPair("Number", agentId));
		}
	}
}
