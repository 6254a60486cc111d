/*
 * Quick-setup command for subscribers: its override names each new subscriber, gives it a
 * zero-padded reporting code and attaches the one plan held in Info.
 */
using System;
using jaltaRen.Configuration.BusinessObjects.CallAccounting;
using jaltaRen.Configuration.BusinessObjects.QuickSetup;

namespace jaltaRen.Configuration.BusinessObjects.Commands.QuickSetup
{
    [Serializable]
    internal class QuickSetupSubscriberCommand : QuickSetUpCommand<QuickSetupInfoSubscriber, SubscriberCollection, Subscriber>
    {
        internal QuickSetupSubscriberCommand(QuickSetupInfoSubscriber aInfo)
            : base(aInfo)
        {
            
        }

        /// <summary>
        /// Only Reporting is padded, so number 42 with DigitLength 4 gives "0042" while Name keeps
        /// "42" between prefix and postfix; no site is set, and every subscriber made from the same
        /// Info gets the same plan.
        /// </summary>
        protected override void PopulateEntity(int aEntityNumber, Subscriber aEntity)
        {
            // name
            aEntity.Name = Info.PrefixName + aEntityNumber + Info.PostfixName;
            // reporting
            aEntity.Reporting = Convert.ToString(aEntityNumber).PadLeft(Info.DigitLength, '0');
            // set plan
            aEntity.SetSubscriberPlan(Info.Plan);
        }
    }
}
