/*
 * Fills in each quick-setup employee group from the Info settings, using the entity number passed
 * in.
 */
namespace jaltaRen.Configuration.BusinessObjects.Commands.QuickSetup
{
    using jaltaRen.Common;
    using jaltaRen.Configuration.BusinessObjects.QuickSetup;
    using System;

    [Serializable]
    internal class QuickSetupEmployeeGroupCommand : QuickSetUpCommand<QuickSetupInfoEmployeeGroup, EmployeeGroupCollection, EmployeeGroup>
    {
        internal QuickSetupEmployeeGroupCommand(QuickSetupInfoEmployeeGroup aInfo) : base(aInfo) { }
        protected override void PopulateEntity(int aEntityNumber, EmployeeGroup aEntity)
        {
            aEntity.Name = Info.PrefixName + aEntityNumber + Info.PostfixName;
            aEntity.SiteRefId = Info.SiteRefId;
            // For example, number 3 with DigitLength 3 gives Reporting "003", while the name keeps
            // the unpadded "3".
            aEntity.Reporting = Convert.ToString(aEntityNumber).PadLeft(Info.DigitLength, '0');
        }
    }
}
