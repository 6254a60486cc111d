/*
 * Fills in a TrunkGroup created by the generic quick-setup command, applying the info object's
 * naming pattern, reporting digit length, media server and two call flags.
 */
using System;

namespace jaltaRen.Configuration.BusinessObjects.Commands.QuickSetup
{
    using QSInfoLineMt = jaltaRen.Configuration.BusinessObjects.QuickSetup.QuickSetupInfoTrunkGroup;
    using LineMtCollection = TrunkGroupCollection;
    using LineMt = TrunkGroup;

    [Serializable()]
    internal class QuickSetupTrunkGroupCommand : QuickSetUpCommand<QSInfoLineMt, LineMtCollection, LineMt>
    {
        internal QuickSetupTrunkGroupCommand(QSInfoLineMt aInfo)
            : base(aInfo)
        { }

        /// <summary>
        /// Naming and zero-padded Reporting follow the trunk command, so number 12 with DigitLength
        /// 4 gives Reporting "0012"; Info.CostCalls is copied unchanged into DoNotCostCalls.
        /// </summary>
        protected override void PopulateEntity(int aEntityNumber, LineMt aEntity)
        {
            aEntity.Name = Info.PrefixName + aEntityNumber + Info.PostfixName;
            aEntity.Reporting = Convert.ToString(aEntityNumber).PadLeft(Info.DigitLength, '0');
            aEntity.MediaServerRefId = Info.MediaServerID;
            aEntity.IsIntraSwitch = Info.IntraSwitch;
            aEntity.DoNotCostCalls = Info.CostCalls;
        }
    }
}
