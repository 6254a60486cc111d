/*
 * Quick-setup command for queue groups: its one override names each new queue group from Info,
 * stamps the shared site on it and gives it a zero-padded reporting code.
 */
using System;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.QuickSetup;

namespace jaltaRen.Configuration.BusinessObjects.Commands.QuickSetup
{
    [Serializable]
    internal class QuickSetupQueueGroupCommand : QuickSetUpCommand<QuickSetupInfoQueueGroup, QueueGroupCollection, QueueGroup>
    {
        internal QuickSetupQueueGroupCommand(QuickSetupInfoQueueGroup aInfo)
            : base(aInfo)
        {
            
        }

        /// <summary>
        /// With prefix "Q", number 7, postfix "-A" and DigitLength 3, Name becomes "Q7-A" and
        /// Reporting "007"; a number wider than DigitLength, such as 1234, is kept whole, not cut.
        /// </summary>
        protected override void PopulateEntity(int aEntityNumber, QueueGroup aEntity)
        {
            // name
            aEntity.Name = Info.PrefixName + aEntityNumber + Info.PostfixName;
            // site ref id
            aEntity.SiteRefId = Info.SiteRefId;
            // reporting
            aEntity.Reporting = Convert.ToString(aEntityNumber).PadLeft(Info.DigitLength, '0');
        }
    }
}
