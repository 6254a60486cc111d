/*
 * Defines a Device subtype whose constructor passes DeviceTypes.IQExit with the given key, media
 * server, ID, name and statistic manager to the Device base; it adds no state or behaviour of its
 * own.
 */
using System;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Tools;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Engine;
using jaltaRen.BAL.DataAnalysis.Statistics.GlobalStats;
using jaltaRen.BAL.DataAnalysis.Statistics.EventArguments;

namespace jaltaRen.BAL.DataAnalysis.Devices
{
    public class IQExitCode : Device
    {
        #region Public Methods

        public IQExitCode(System.Guid pKey, MediaServer media, string iD, string name, StatisticMgr deviceMgr)
            : base(DeviceTypes.IQExit, pKey, media, iD, name, deviceMgr)
        {

        }

        #endregion
    }
}
