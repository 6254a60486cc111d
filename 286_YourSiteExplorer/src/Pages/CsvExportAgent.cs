/*
 * Turns an agent into a flat CSV row and builds the column map used to write it. The
 * CsvExportAgent constructor copies thirteen agent properties, and attributes on each property fix
 * its column position and header text. The map starts from those attributes. It then drops columns
 * by license and, under the SIP license, by the server type of the first voice-only media server.
 */
using Csla;
using System;
using System.Linq;
using CsvHelper.Configuration;
using CsvHelper.Configuration.Attributes;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.SIP;
using static YourSiteExplorer.ObjectModel.App;

namespace YourSiteExplorer.Pages
{
    public class CsvExportAgent
    {
        /// <summary>
        /// Copies values only. The Guid fields hold reference IDs, so the row carries IDs rather
        /// than server or class names.
        /// </summary>
        public CsvExportAgent(Agent agent)
        {
            Reporting = agent.Reporting;
            LastName = agent.LastName;
            FirstName = agent.FirstName;
            VoiceMediaServer = agent.MediaServerRefId;
            Employee = agent.EmployeeName;
            RealTime = agent.IsRealTime;
            ClassOfService = agent.CosRefID;
            ClassOfRestriction = agent.CorRefID;
            FalloverMediaServer = agent.FailOverMediaServerRefId;
            MiTaiEnabled = agent.IsMitaiEnabled;
            IsActive = agent.IsActive;
            GatewayMediaServer = agent.GatewayMediaServerRefId;
            IntegratedSoftphonePassword = agent.IntegratedSoftphonePassword;
        }

        /// <summary>
        /// Index sets the column position, from 0 to 12, and Name sets the header text written for
        /// that column.
        /// </summary>
        [Index(0)] [Name("Reporting Number")] public string Reporting { get; set; }

        [Index(1)] [Name("Last Name")] public string LastName { get; set; }

        [Index(2)] [Name("First Name")] public string FirstName { get; set; }

        [Index(3)] [Name("Voice Media Server")] public Guid VoiceMediaServer { get; set; }

        [Index(4)] [Name("Employee")] public string Employee { get; set; }

        [Index(5)] [Name("Real Time")] public bool RealTime { get; set; }

        [Index(6)] [Name("Class Of Service")] public Guid ClassOfService { get; set; }

        [Index(7)] [Name("Class Of Restriction")] public Guid ClassOfRestriction { get; set; }

        [Index(8)] [Name("Fallover Media Server")] public Guid FalloverMediaServer { get; set; }

        [Index(9)] [Name("MiTai Enabled")] public bool MiTaiEnabled { get; set; }

        [Index(10)] [Name("Is Active")] public bool IsActive { get; set; }

        [Index(11)] [Name("Gateway Media Server")] public Guid GatewayMediaServer { get; set; }

        [Index(12)] [Name("Integrated Softphone Password")] public string IntegratedSoftphonePassword { get; set; }
    }

    public sealed class CsvExportAgentMap : ClassMap<CsvExportAgent>
    {
        public CsvExportAgentMap()
        {
            // AutoMap reads the Index and Name attributes and builds one member map per property
            // before any Ignore call removes some of them.
            AutoMap(System.Globalization.CultureInfo.InvariantCulture);

            // The license checks are exclusive. If both flags are set, only the Elderix rule
            // applies and just the Employee column is dropped.
            if (LicenseInfo.IsLicensedForElderixCC)
                Map(m => m.Employee).Ignore();
            else if (LicenseInfo.IsLicensedForSIPCC)
            {
                // Under the SIP license without the other flag, these four columns are always
                // dropped. Whether the gateway and password columns are dropped depends on the
                // server type checked below.
                Map(m => m.ClassOfService).Ignore();
                Map(m => m.ClassOfRestriction).Ignore();
                Map(m => m.FalloverMediaServer).Ignore();
                Map(m => m.MiTaiEnabled).Ignore();

                MediaServerCollection voiceOnlyByPbx = LookUpManager.MediaServerVoiceOnly;
                // If there is no voice-only server, or the first one is not a SIPMediaServer, no
                // further columns are dropped and both the gateway and password columns stay.
                if (voiceOnlyByPbx.Count > 0)
                {
                    SIPMediaServer sipMediaServer = voiceOnlyByPbx.First() as SIPMediaServer;
                    if (sipMediaServer != null)
                    {
                        // For example, a server type outside the four listed ones drops both the
                        // gateway and password columns. The next test then cannot match, since its
                        // types are among those four.
                        if (!sipMediaServer.ServerType.Equals(PbxType.ShoretelMs) &&
                            !sipMediaServer.ServerType.Equals(PbxType.ShoretelCtmMs) &&
                            !sipMediaServer.ServerType.Equals(PbxType.AvayaMs) &&
                            !sipMediaServer.ServerType.Equals(PbxType.AvayaIPOMs))
                        {
                            Map(m => m.GatewayMediaServer).Ignore();
                            Map(m => m.IntegratedSoftphonePassword).Ignore();
                        }

                        // For the first two listed types, only the password column is dropped and
                        // the gateway column stays. For the other two listed types, both columns
                        // stay.
                        if (sipMediaServer.ServerType.Equals(PbxType.ShoretelMs) ||
                            sipMediaServer.ServerType.Equals(PbxType.ShoretelCtmMs))
                        {
                            Map(m => m.IntegratedSoftphonePassword).Ignore();
                        }
                    }
                }
            }
        }
    }
}
