/*
 * Models a queue port device and, in Load, fills its dialable string and voice media server from
 * the port's row in the global extension configuration table. Load returns true only when that row
 * is found and read without an exception.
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

    public class IQPort : Device
    {
        /// <summary>
        /// Filled from the extension row's Reporting column by Load.
        /// </summary>
        public string Dialable { get; set; }
        /// <summary>
        /// After Load finds a row with a voice node, this holds either a C3Media server or null.
        /// </summary>
        public MediaServer VoiceMediaServer { get; set; }

        public IQPort(Guid pKey, MediaServer mediaServer, string iD, string name, StatisticMgr deviceMgr)
            : base(DeviceTypes.iQueuePort, pKey, mediaServer, iD, name, deviceMgr)
        {

        }

        public override bool Load()
        {
            bool retVal = false;

            // Set to empty first so that a missing row or a failed lookup leaves Dialable empty
            // rather than null.
            if (Dialable == null)
            {
                Dialable = String.Empty;
            }

            try
            {
                tblConfig_ExtensionRow iqPort = Global.YoursiteDS.tblConfig_Extension.FindByPkey(PKey);
                if (iqPort != null)
                {
                    if (!iqPort.IsFKVoiceNodeNull())
                    {
                        this.VoiceMediaServer = this.DeviceManager.GetDeviceByPkey(iqPort.FKVoiceNode) as MediaServer;

                        // A linked device that is missing or not of type C3Media leaves
                        // VoiceMediaServer null.
                        if ((VoiceMediaServer != null) && (VoiceMediaServer.Type != DeviceTypes.C3Media))
                        {
                            this.VoiceMediaServer = null;
                        }

                    }

                    this.Dialable = iqPort.Reporting;
                    retVal = true;
                }
            }
            catch (Exception e)
            {
                // Exceptions are logged and swallowed, so the caller sees only a false result.
                Logger.Log(Level.Error, "{0} {1}", e.Message, e.StackTrace);
            }

            return retVal;
        }


    }
}
