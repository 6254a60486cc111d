using System;
using System.Collections.Generic;
using System.IO;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.WFM.Controller.Common;
using jaltaRen.WFM.Controller.Common.Types;

namespace jaltaRen.WFM.Controller.Impact360.Historical
{
    /// <summary>
    /// The Impact360 historical collector that WFMDispatcher starts, shaped as
    /// 242's QUANEFENHistoricalDataCollector: the base times the periods. No file of the tree shows
    /// Impact360's historical export format or its query, so each due period gets the plainest file:
    /// one line a queue (date, time, reporting number, name), sent to the configured FTP server.
    /// </summary>
    public class Impact360HistoricalDataCollector : HistoricalDataCollector
    {
        static private Impact360HistoricalDataCollector m_Instance;

        private Impact360HistoricalDataCollector()
        {
            m_ReportFolder_KeepLocalfiles = RegistryManager.GetInstance().ReportFolder_KeepLocalfiles;
        }

        static public Impact360HistoricalDataCollector Instance
        {
            get
            {
                if (m_Instance == null)
                {
                    m_Instance = new Impact360HistoricalDataCollector();
                }
                return m_Instance;
            }
        }

        /// <summary>
        /// Writes "Impact360" plus yyyyMMddHHmm of the period start, ".TXT", in the report folder.
        /// </summary>
        protected override void CollectData(DateTime periodStart, bool isTimeToCollectDemandData, bool isTimeToCollectNonDemandData)
        {
            string fileName = Path.Combine(m_ReportFolder, "Impact360" + periodStart.ToString("yyyyMMddHHmm") + ".TXT");
            using (StreamWriter file = File.CreateText(fileName))
            {
                if (isTimeToCollectDemandData || isTimeToCollectNonDemandData)
                {
                    foreach (KeyValuePair<Guid, QueueDevice> device in m_QueueDevices)
                    {
                        file.WriteLine("{0:yyyyMMdd}, {0:HH:mm}, \"{1}\", \"{2}\"", periodStart, device.Value.Reporting, device.Value.DisplayName);
                    }
                }
            }
        }

        /// <summary>
        /// Sends the period files to the FTP base path; they leave the report folder unless
        /// ReportFolder_KeepLocalFiles is "Y".
        /// </summary>
        protected override void SendCollectedDataToFTPServer()
        {
            if (!m_FTPClient.Connect(m_FTPServerAddress, m_FTPServerPort, m_FTPServerUsername, m_FTPServerPassword))
            {
                return;
            }
            string error = m_FTPClient.ChangeTargetFolder(m_FTPServerBasePath);
            foreach (string localFile in Directory.GetFiles(m_ReportFolder, "Impact360*.TXT"))
            {
                if (error == string.Empty && m_FTPClient.SendFile(localFile, Path.GetFileName(localFile)) == string.Empty && m_ReportFolder_KeepLocalfiles != "Y")
                {
                    File.Delete(localFile);
                }
            }
            if (error != string.Empty)
            {
                Logger.Log(Level.ERROR, error);
            }
            m_FTPClient.Disconnect();
        }
    }
}
