/*
 * Fills a new account code group for a given number: the name is prefix, number and postfix, the
 * site comes from the info, and the reporting code is the number zero-padded to DigitLength, e.g.
 * 4 with length 2 gives "04".
 */
using jaltaRen.Configuration.BusinessObjects.QuickSetup;
using System;

namespace jaltaRen.Configuration.BusinessObjects.Commands.QuickSetup
{
	[Serializable]
	internal class QuickSetupAccountCodeGroupCommand : QuickSetUpCommand<QuickSetupInfoAccountCodeGroup, AccountCodeGroupCollection, AccountCodeGroup>
	{
		internal QuickSetupAccountCodeGroupCommand(QuickSetupInfoAccountCodeGroup aInfo) : base(aInfo) {}

		protected override void PopulateEntity(int aEntityNumber, AccountCodeGroup aEntity)
		{
			aEntity.Name = Info.PrefixName + aEntityNumber + Info.PostfixName;
			aEntity.SiteRefId = Info.SiteRefId;
			aEntity.Reporting = Convert.ToString(aEntityNumber).PadLeft(Info.DigitLength, '0');
		}
	}
}
