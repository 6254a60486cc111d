/*
 * Creates make-busy reasons in bulk from a numbered range described by Info, one reason per
 * number.
 */
using System;

using jaltaRen.Configuration.BusinessObjects.QuickSetup;

namespace jaltaRen.Configuration.BusinessObjects.Commands.QuickSetup
{
    [Serializable()]
    internal class QuickSetupMakeBusyReasonCommand: QuickSetUpCommand<QuickSetupInfoMakeBusyReason,
    MakeBusyReasonCollection, MakeBusyReason>
    {
        internal QuickSetupMakeBusyReasonCommand(QuickSetupInfoMakeBusyReason info)
        : base(info)
        {
        }

        /// <summary>
        /// Name is prefix, number, postfix; Reporting zero-pads the number to DigitLength, so 9
        /// with length 2 becomes "09", and a longer number is kept whole.
        /// </summary>
        protected override void PopulateEntity(int entityNumber, MakeBusyReason entity)
        {
            entity.Name = Info.PrefixName + entityNumber + Info.PostfixName;
            entity.SiteRefId = Info.SiteRefId;
            entity.Reporting = Convert.ToString(entityNumber).PadLeft(Info.DigitLength, '0');
        }
    }
}
