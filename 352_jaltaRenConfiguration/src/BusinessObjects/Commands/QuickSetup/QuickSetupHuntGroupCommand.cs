/*
 * Creates hunt groups in bulk from a numbered range described by Info. PopulateEntity names one
 * group from prefix, number and postfix, and copies the media servers, class of service, type,
 * mode, port state and priority from Info.
 */
using System;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.QuickSetup;

namespace jaltaRen.Configuration.BusinessObjects.Commands.QuickSetup
{
    [Serializable()]
    internal class QuickSetupHuntGroupCommand: QuickSetUpCommand<QuickSetupInfoHuntGroup,
    HuntGroupCollection, HuntGroup>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="QuickSetupHuntGroupCommand" /> class.
        /// </summary>
        /// <param name="info">The information.</param>
        internal QuickSetupHuntGroupCommand(QuickSetupInfoHuntGroup info)
        : base(info)
        {
        }

        protected override void PopulateEntity(int entityNumber, HuntGroup entity)
        {
            var name = string.Concat(Info.PrefixName, entityNumber, Info.PostfixName);
            entity.Name = name;

            // Reporting and Dialable are both the bare number, so 300 gives "300"; unlike the
            // other quick-setup commands, no DigitLength padding is applied.
            entity.Reporting = Convert.ToString(entityNumber);
            entity.Dialable = Convert.ToString(entityNumber);

            entity.MediaServerRefId = Info.MediaServerID;
            entity.FailOverMediaServerRefId = Info.FailOverMediaServerID;

            entity.CosRefId =Info.COSID;

            entity.Type = Info.HuntGroupType;
            entity.Mode = Info.HuntGroupMode;
            // A callflow is assigned only when Info names one; otherwise the entity keeps whatever
            // CallflowRefId it already had.
            if (Info.CallflowID != Guid.Empty)
            {
                entity.CallflowRefId = Info.CallflowID;
            }
            entity.PortState = Info.PortState;
            entity.Priority = Info.Priority;
        }
    }
}
