/*
 * Represents a menu-level node as a Device whose type is fixed to DeviceTypes.iQueueMenuNode; it
 * adds no state or behaviour of its own beyond what Device provides.
 */
using System;

using jaltaRen.Framework.Common.Logging;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.BAL.DataAnalysis.Statistics;

namespace jaltaRen.BAL.DataAnalysis.Devices
{
    using static jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite;

    using jaltaRen.Framework.Common.Logging;
    using jaltaRen.Configuration.BusinessObjects;
    using jaltaRen.BAL.DataAnalysis.Statistics;

    /// <summary>
    /// An IQLayer (menu level) in a port. 
    /// </summary>
    public class IQLayer : Device
    {

        /// <summary>
        /// Passes every argument to Device unchanged, so the type set here is the one the layer
        /// statistics classes later check against iQueueMenuNode.
        /// </summary>
        public IQLayer(Guid pKey, MediaServer mediaServer, string iD, string name, StatisticMgr deviceMgr)
            :
                base(DeviceTypes.iQueueMenuNode, pKey, mediaServer, iD, name, deviceMgr)
        {

        }
    }
}
