/*
 * Populates DNIS groups for ranges bound as int or as long, using the same steps in both
 * overloads. Each group gets a site from Info, a name from the prefix, the number and the postfix,
 * and a reporting number zero-padded to DigitLength.
 */
namespace jaltaRen.Configuration.BusinessObjects.Commands.QuickSetup
{
	using System;

	using jaltaRen.Configuration.BusinessObjects.MediaEntities;
	using jaltaRen.Configuration.BusinessObjects.Messages;
	using jaltaRen.Configuration.BusinessObjects.QuickSetup;
	
	using jaltaRen.Framework.Common.Collections;


	[Serializable]
	class QuickSetupDnisGroupCommand : QuickSetUpCommand<QuickSetupInfoDNISGroup, DNISGroupCollection, DNISGroup>
	{
		internal QuickSetupDnisGroupCommand(QuickSetupInfoDNISGroup aInfo)
			:base (aInfo)
		{
		}

		protected override void PopulateEntity(int aEntityNumber, DNISGroup aEntity)
		{
			aEntity.Name = this.Info.PrefixName + aEntityNumber.ToString()
							+ this.Info.PostfixName;

			aEntity.SiteRefId = this.Info.SiteRefId;
			// Number 5 with DigitLength 2 gives "05", while the name keeps the unpadded "5".
			aEntity.Reporting = Convert.ToString(aEntityNumber).PadLeft(this.Info.DigitLength, '0');
		}

		/// <summary>
		/// Run reaches this overload when Info.Start is a long at runtime. Without it, the base
		/// version would leave those groups unpopulated.
		/// </summary>
		protected override void PopulateEntity(long aEntityNumber, DNISGroup aEntity)
		{
			aEntity.Name = this.Info.PrefixName + aEntityNumber.ToString()
							+ this.Info.PostfixName;

			aEntity.SiteRefId = this.Info.SiteRefId;
			aEntity.Reporting = Convert.ToString(aEntityNumber).PadLeft(this.Info.DigitLength, '0');
		}
	}
}
