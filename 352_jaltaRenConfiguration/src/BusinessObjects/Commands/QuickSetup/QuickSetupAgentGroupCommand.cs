/*
 * Populates agent groups for the int range: the name is the prefix, the number and the postfix,
 * and the number, unpadded, is used as both the reporting and dialable values. The media server,
 * failover server and real-time flag come from Info.
 */
namespace jaltaRen.Configuration.BusinessObjects.Commands.QuickSetup
{
	using System;

	using jaltaRen.Configuration.BusinessObjects.MediaEntities;
	using jaltaRen.Configuration.BusinessObjects.QuickSetup;

	[Serializable]
	class QuickSetupAgentGroupCommand : QuickSetUpCommand<QuickSetupInfoAgentGroup, AgentGroupCollection, AgentGroup>
	{
		internal QuickSetupAgentGroupCommand(QuickSetupInfoAgentGroup aInfo)
			: base(aInfo){
		}

		protected override void PopulateEntity(int aEntityNumber, AgentGroup aEntity)
		{
			var lName = this.Info.PrefixName + aEntityNumber.ToString()
			            + this.Info.PostfixName;

			aEntity.Name = lName;
            // For number 7, Reporting and Dialable are both "7", with no zero padding.
            aEntity.Reporting = Convert.ToString(aEntityNumber);
			aEntity.Dialable = Convert.ToString(aEntityNumber);
			aEntity.MediaServerRefId = this.Info.MediaServerID;
            aEntity.FailOverMediaServerRefId = this.Info.FailOverID;
            aEntity.IsRealTime = this.Info.IsRealTIme;
		}
	}
}
