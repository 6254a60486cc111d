/*
 * Creates extension divisions in bulk from a numbered range described by Info, one division per
 * number.
 */
using System;
using jaltaRen.Configuration.BusinessObjects.QuickSetup;

namespace jaltaRen.Configuration.BusinessObjects.Commands.QuickSetup
{
    [Serializable()]
    internal class QuickSetupExtensionDivisionGroupCommand: QuickSetUpCommand<QuickSetupInfoExtensionDivision,
    ExtensionDivisionCollection, ExtensionDivision>
    {
        internal QuickSetupExtensionDivisionGroupCommand(QuickSetupInfoExtensionDivision info)
        : base(info)
        {
        }

        /// <summary>
        /// Name is prefix, number, postfix; Reporting zero-pads the number to DigitLength, so 5
        /// with length 4 becomes "0005", and a longer number is kept whole.
        /// </summary>
        protected override void PopulateEntity(int entityNumber, ExtensionDivision entity)
        {
            entity.Name = Info.PrefixName + entityNumber + Info.PostfixName;
            entity.SiteRefId = Info.SiteRefId;
            entity.Reporting = Convert.ToString(entityNumber).PadLeft(Info.DigitLength, '0');
        }
    }
}
