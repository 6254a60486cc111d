/*
 * Quick-setup command for teams: its override names each new team from Info, stamps Info's site on
 * it and sets a zero-padded reporting code.
 */
using System;
using jaltaRen.Configuration.BusinessObjects.QuickSetup;

namespace jaltaRen.Configuration.BusinessObjects.Commands.QuickSetup
{
    [Serializable]
    internal class QuickSetupTeamGroupCommand : QuickSetUpCommand<QuickSetupInfoTeam, TeamCollection, Team>
    {
        internal QuickSetupTeamGroupCommand(QuickSetupInfoTeam aInfo)
            : base(aInfo)
        {
            
        }

        /// <summary>
        /// Number 3 with DigitLength 3 gives Reporting "003"; a DigitLength of zero leaves the
        /// digits bare, and a negative one makes PadLeft throw.
        /// </summary>
        protected override void PopulateEntity(int aEntityNumber, Team aEntity)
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
