/*
 * Fills in a Trunk created by the generic quick-setup command, using the supplied info object's
 * naming pattern, digit length and media server.
 */
using System;

namespace jaltaRen.Configuration.BusinessObjects.Commands.QuickSetup
{
    using QSInfoLineMt = jaltaRen.Configuration.BusinessObjects.QuickSetup.QuickSetupInfoTrunk;
    using LineMtCollection = TrunkCollection;
    using LineMt = Trunk;

    [Serializable()]
    internal class QuickSetupTrunkCommand : QuickSetUpCommand<QSInfoLineMt, LineMtCollection, LineMt>
    {
        internal QuickSetupTrunkCommand(QSInfoLineMt aInfo)
            : base(aInfo)
        { }

        /// <summary>
        /// Name is prefix + number + postfix; Reporting left-pads the number with zeros, for
        /// example prefix "TR", number 7 and DigitLength 3 give "TR7" and "007". A longer number
        /// such as 1234 is kept as it is.
        /// </summary>
        protected override void PopulateEntity(int aEntityNumber, LineMt aEntity)
        {
            aEntity.Name = Info.PrefixName + aEntityNumber + Info.PostfixName;
            aEntity.Reporting = Convert.ToString(aEntityNumber).PadLeft(Info.DigitLength, '0');
            aEntity.SetMediaServer(Info.MeiaServer);
        }
    }
}
