/*
 * Populates employee divisions for the int range. Each gets a site from Info, a name built from
 * the prefix, the number and the postfix, and a zero-padded reporting number.
 */
namespace jaltaRen.Configuration.BusinessObjects.Commands.QuickSetup
{
	using System;

	using jaltaRen.Configuration.BusinessObjects.MediaEntities;
	using jaltaRen.Configuration.BusinessObjects.QuickSetup;


	[Serializable]
	class QuickSetupDivisionGroupCommand : QuickSetUpCommand<QuickSetupInfoDivision, EmployeeDivisionCollection, EmployeeDivision>
	{
		internal QuickSetupDivisionGroupCommand(QuickSetupInfoDivision aInfo)
			:base (aInfo)
		{
		}

		protected override void PopulateEntity(int aEntityNumber, EmployeeDivision aEntity)
		{
			aEntity.Name = this.Info.PrefixName + aEntityNumber.ToString()
							+ this.Info.PostfixName;

			aEntity.SiteRefId = this.Info.SiteRefId;
			// With DigitLength 3, number 7 becomes "007". PadLeft never truncates, so 1234 stays
			// "1234".
			aEntity.Reporting = Convert.ToString(aEntityNumber).PadLeft(this.Info.DigitLength, '0');
		}
	}
}
