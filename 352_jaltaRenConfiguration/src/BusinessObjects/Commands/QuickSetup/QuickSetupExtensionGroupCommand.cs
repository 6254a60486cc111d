/*
 * Creates extension groups in bulk from a numbered range described by Info, one group per number.
 */
using System;
using jaltaRen.Configuration.BusinessObjects.QuickSetup;

namespace jaltaRen.Configuration.BusinessObjects.Commands.QuickSetup
{
    [Serializable()]
    internal class QuickSetupExtensionGroupCommand: QuickSetUpCommand<QuickSetupInfoExtensionGroup,
    ExtensionGroupCollection, ExtensionGroup>
    {
        internal QuickSetupExtensionGroupCommand(QuickSetupInfoExtensionGroup info)
        : base(info)
        {
        }

        /// <summary>
        /// Name is prefix, number, postfix; Reporting zero-pads the number to DigitLength, so 12
        /// with length 3 becomes "012", and a longer number is kept whole.
        /// </summary>
        protected override void PopulateEntity(int entityNumber, ExtensionGroup entity)
        {
            entity.Name = Info.PrefixName + entityNumber + Info.PostfixName;
            entity.SiteRefId = Info.SiteRefId;
            entity.Reporting = Convert.ToString(entityNumber).PadLeft(Info.DigitLength, '0');
        }
    }
}
