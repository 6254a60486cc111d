using System;
using jaltaRen.Configuration.BusinessObjects.CCS;
using jaltaRen.Configuration.BusinessObjects.QuickSetup;

namespace jaltaRen.Configuration.BusinessObjects.Commands.QuickSetup
{
    /// <summary>
    /// Creates numbered time-off types; a time-off type has no reporting number or site, so only
    /// the name is set.
    /// </summary>
    [Serializable]
    internal class QuickSetupTimeOffCommand : QuickSetUpCommand<QuickSetupInfoTimeOff, TimeOffCollection, TimeOff>
    {
        internal QuickSetupTimeOffCommand(QuickSetupInfoTimeOff aInfo)
            : base(aInfo)
        {
        }

        protected override void PopulateEntity(int aEntityNumber, TimeOff aEntity)
        {
            aEntity.Name = Info.PrefixName + aEntityNumber + Info.PostfixName;
        }
    }
}
