using System;
using System.IO;
using System.Linq;
using System.Reflection;
using jaltaRen.Framework.Common.Registry;
using jaltaRen.WFM.Controller.TotalView.Historical;
using Microsoft.Win32;
using Xunit;

namespace jaltaRen.Tests.WFM
{
    /// <summary>
    /// A historical recollection as WFMDispatcher.RecollectHistoricalData hands it to the TotalView
    /// collector: the WFM key's report folder and 15-minute demand interval give one period file a
    /// quarter hour of the range. No FTP server is set, so the files stay in the report folder.
    /// </summary>
    [Collection("WFM registry")]
    public class HistoricalDataCollectorTests : IDisposable
    {
        private const string cWfmKey = @"SOFTWARE\jaltaRen Software Inc\ZENVAFEN\Enterprise\WFM";
        private static readonly string[] cValues = { "ReportFolder", "CollectingInterval_Demand", "CollectingInterval_NonDemand", "FTPServer_Address" };
        private readonly object[] mSaved = cValues.Select(n => Registry.LocalMachine.CreateSubKey32Bit(cWfmKey).GetValue(n)).ToArray();
        private readonly string mFolder = Path.Combine(Path.GetTempPath(), "wfm-" + Guid.NewGuid().ToString("N"));

        public HistoricalDataCollectorTests()
        {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey32Bit(cWfmKey))
            {
                key.SetValue("ReportFolder", mFolder);
                key.SetValue("CollectingInterval_Demand", "15");
                key.SetValue("CollectingInterval_NonDemand", "0");
                key.SetValue("FTPServer_Address", "");
            }
            // RegistryManager reads the WFM key once a process; a new one reads the values set here.
            typeof(jaltaRen.WFM.Controller.Common.RegistryManager).GetField("m_Instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        }

        public void Dispose()
        {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey32Bit(cWfmKey))
            {
                for (int i = 0; i < cValues.Length; i++)
                {
                    if (mSaved[i] == null) key.DeleteValue(cValues[i], false);
                    else key.SetValue(cValues[i], mSaved[i]);
                }
            }
            if (Directory.Exists(mFolder)) Directory.Delete(mFolder, true);
        }

        [Fact]
        public void A_recollected_hour_leaves_one_file_for_each_quarter_hour_it_spans()
        {
            var start = new DateTime(2026, 3, 2, 9, 0, 0);
            TotalViewHistoricalDataCollector.Instance.Recollect(start, start.AddHours(1));

            Assert.Equal(new[] { "TotalView202603020900.TXT", "TotalView202603020915.TXT", "TotalView202603020930.TXT", "TotalView202603020945.TXT" },
                Directory.GetFiles(mFolder, "TotalView*.TXT").Select(Path.GetFileName).OrderBy(n => n).ToArray());
        }
    }
}
