/*
 * Quick-setup command for subscriber groups: its override sets only a name and a zero-padded
 * reporting code on each new group.
 */
using System;
using jaltaRen.Configuration.BusinessObjects.CallAccounting;
using jaltaRen.Configuration.BusinessObjects.QuickSetup;

namespace jaltaRen.Configuration.BusinessObjects.Commands.QuickSetup
{
    [Serializable]
    internal class QuickSetupSubscriberGroupCommand : QuickSetUpCommand<QuickSetupInfoSubscriberGroup, SubscriberGroupCollection, SubscriberGroup>
    {
        internal QuickSetupSubscriberGroupCommand(QuickSetupInfoSubscriberGroup aInfo)
            : base(aInfo)
        {
            
        }

        /// <summary>
        /// Name joins PrefixName, the unpadded number and PostfixName, so prefix "G" and 5 give
        /// "G5"; Reporting pads to DigitLength, "05" for length 2, and leaves longer numbers whole.
        /// </summary>
        protected override void PopulateEntity(int aEntityNumber, SubscriberGroup aEntity)
        {
            // name
            aEntity.Name = Info.PrefixName + aEntityNumber + Info.PostfixName;
            // reporting
            aEntity.Reporting = Convert.ToString(aEntityNumber).PadLeft(Info.DigitLength, '0');
        }
    }
}
