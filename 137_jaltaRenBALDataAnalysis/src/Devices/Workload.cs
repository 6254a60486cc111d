/*
 * Wraps a configured workload definition as a device. Load fetches the definition by PKey, and
 * Evaluate passes an employee bucket list to it. Evaluate needs a successful Load first, because
 * m_workload stays null until then.
 */
using System;
using Elderix.PlatformGateway.Messaging;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.Framework.Common.Logging;
using DeviceType = jaltaRen.BAL.DeviceTypes;

namespace jaltaRen.BAL.DataAnalysis.Devices
{
    public class Workload : Device
    {
        private WorkLoad m_workload;

        /// <summary>
        /// The base receives a null media server; the mediaServer argument is not passed on.
        /// </summary>
        public Workload(Guid pKey, MediaServer mediaServer, string iD, string name, StatisticMgr deviceMgr)
            : base(DeviceType.Workload, pKey, null, iD, name, deviceMgr)
        {
        }

        public override bool Load()
        {
            bool retVal = true;
            try
            {
                m_workload = WorkLoad.GetByID(PKey);
            }
            catch (Exception e)
            {
                retVal = false;
                Logger.Log(Level.Error, "{0} {1}", e.Message, e.StackTrace);
            }

            return retVal;
        }

        public Configuration.BusinessObjects.Util.EmployeeWorkLoadInformation Evaluate(Configuration.BusinessObjects.Util.BucketListForEmployee bucketList)
        {
            return m_workload.EvaluateWorkLoad(bucketList);
        }
    }
}
