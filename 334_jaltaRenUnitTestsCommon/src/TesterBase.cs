/*
 * Gives unit tests a base for feeding raw call records into the analysis pipeline and for building
 * the configuration they need. Derived classes supply the media lookup through GetMediaLinker, and
 * must set the shared manager, sequencer and simulator fields, which this class never assigns. A
 * record is either parsed and pushed into a linker's manual stream, or, for SMDR, built field by
 * field on the simulator, parsed and handed straight to the call sequencer. Further helpers create
 * a license and add agent rows to the global dataset.
 */
using System;
using System.Collections.Generic;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.Stream;
using jaltaRen.BAL.DataAnalysis.Engine;
using jaltaRen.BAL.DataAnalysis.ObjectLinker;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Sequencer;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Logging.Mediums;

namespace jaltaRen.UnitTests.Common
{
	public abstract class TesterBase
    {
        #region protected fields

        protected StatisticMgr m_stats;
        protected CallSequencer m_cs;
        protected SX2KACDSimulationStream sim;
        protected SX2KSMDRSimulationStream_GoldenRules smdrSim;
        /// <summary>
        /// Keyed by MediaID, while the linker manager keys the same linkers by PKey; AddMedia fills
        /// both.
        /// </summary>
        protected Dictionary<string, MediaObjectLinker> mediasById = new Dictionary<string,MediaObjectLinker>();
        protected ObjectLinkerMgr mgr;

        protected YoursiteFactory yf;
        protected LicenseInformation license;

        #endregion

        #region Abstract Methods

        /// <summary>
        /// Returning null makes both record injectors skip the record without error.
        /// </summary>
        protected abstract MediaObjectLinker GetMediaLinker(string media);
        
        #endregion

        #region Injection Methods

        protected void InjectRecord(string record)
        {
            // Sends the record to the media with ID "1".
            InjectRecord("1",record);
        }

        protected void InjectRecord(string media, string record)
        {
            Console.WriteLine(record);

            MediaObjectLinker linker = GetMediaLinker(media);

            if (linker != null)
            {
                // The record is parsed by the secondary parser before it reaches the stream. The
                // cast throws if the secondary stream is not a ManualStream.
                linker.SecondaryParser.Parse(record);
                ((ManualStream)linker.SecondaryStream).InjectRecord(record, -1);
            }
        }

        protected void InjectSmdrRecord(string record,string media)
        {
            Console.WriteLine(record);

            MediaObjectLinker linker = GetMediaLinker(media);

            if (linker == null) return;

            // SMDR records use the primary parser and stream, where InjectRecord uses the
            // secondary ones.
            linker.PrimaryParser.Parse(record);
            ((ManualStream)linker.PrimaryStream).InjectRecord(record, -1);
        }

        /// <summary>
        /// Builds the record on the shared simulator, which is reset first so fields from the
        /// previous call are not carried over.
        /// </summary>
        protected void InjectSMDRRecord(string mediaID, DateTime time, TimeSpan duration, string callingExtn, string called, string dd, string accountCode, string thirdparty, int sysId, string dnis)
        {
            //Generate SMDR Record
            smdrSim.ResetSMDRRecord();
            smdrSim.SetAccountCode(accountCode);
            smdrSim.SetCalledParty(called);
            smdrSim.SetCallingParty(callingExtn);
            smdrSim.SetDigitsDialed(dd);
            // Only the Hours, Minutes and Seconds parts are passed, so whole days are lost. A
            // duration of 1 day 2 hours is sent as 2:00:00.
            smdrSim.SetDurationTime(duration.Hours, duration.Minutes, duration.Seconds);
            smdrSim.SetRecordDate(time);
            smdrSim.SetRecordTime(time);
            smdrSim.SetThirdParty(thirdparty);
            // A non-empty third party also sets the trans/conf field to 'X'.
            if(!string.IsNullOrEmpty(thirdparty))
                smdrSim.SetTransConf('X');
            smdrSim.SetSystemID(sysId);
            smdrSim.SetDNIS(dnis);

            SX2KSMDRParser smdr = new SX2KSMDRParser(time.Year);
            // The record holds this parser, so it takes whatever the parse on the next line fills
            // in.
            SX2KSMDRRecord record = new SX2KSMDRRecord(m_stats.GetMedia(mediaID), m_stats, m_cs, smdr, string.Empty);

            // A failed parse fails the test before the record reaches the sequencer.
            Assert.IsTrue(smdr.Parse(smdrSim.GetRecordString()));
            Console.WriteLine(smdr.Record.TrimEnd());

            m_cs.ProcessNewRecord(record);
        }

        #endregion

        #region Init Methods

        public virtual void PreInit()
        { }
        public virtual void PostInit()
        { }

        /// <summary>
        /// Static, and each call returns a new instance, so tests can change it without affecting
        /// one another.
        /// </summary>
        public static LicenseInformation CreateLicense()
        {
            LicenseInformation license = new LicenseInformation();
            license.IsLicensedForCCNetworkLicense = true; //update to enterprise so we can get the CC stats
            license.TotalCCPremiumEmployeeLicenses = 200; //so we can calculate erlangs
            license.TotalVoiceMediaServerLicenses = 10; //We need licensed, else we get below breakeven

            return license;
        }

        protected void AddMedia(MediaObjectLinker linker)
        {
            mgr.Medias.Add(linker.PKey, linker);
            // The indexer replaces any linker already stored under the same MediaID.
            mediasById[linker.MediaID] = linker;
        }

        #endregion

        #region Setup and Logging

        protected virtual void PreDBLoad()
        {
        }

        protected void SetupConsoleLogging(Level loggingLevel)
        {
            Logger.Detailed.AddLoggerMedium(new ConsoleLogger());
            Logger.Detailed.LoggingLevel = loggingLevel;  
        }


        #endregion

        #region Agent COS

        protected void Set24Hour(MediaServer mediaServer, bool is24Hour)
        {
            // A missing server fails the assertion here rather than throwing later.
            Assert.IsNotNull(mediaServer);

            mediaServer.Is24HourEnabled = is24Hour;
        }

        protected void AddAgentCOSOption(string agentDialable, string agentName, Guid employee, Guid site, Guid node, Guid cos, Guid cor)
        {
            // The new row is not in the table until it is added at the end of this method.
            DSYourSite.tblConfig_AgentRow tblAgent = jaltaRen.BAL.DataAnalysis.Devices.Global.YoursiteDS.tblConfig_Agent.NewtblConfig_AgentRow();

            tblAgent.Pkey = Guid.NewGuid();
            // The master agent key points to the row's own key.
            tblAgent.FKMasterAgent = tblAgent.Pkey;
            tblAgent.FirstName = agentName;
            tblAgent.LastName = agentName;
            tblAgent.Last_Modified = DateTime.Now;
            tblAgent.Reporting = agentDialable;
            tblAgent.Auto_Programmed = true;
            tblAgent.FKEmployee = employee;
            tblAgent.FKSite = site;
            tblAgent.FKNode = node;
            tblAgent.ExistsOnPBX = true;
            tblAgent.isActive = true;
            tblAgent.CreatedOn = DateTime.Now;
            tblAgent.CreatedBy = "";
            tblAgent.ModifiedOn = DateTime.Now;
            tblAgent.ModifiedBy = "";
            tblAgent.IsRealTime = true;
            tblAgent.IsEnabledForMitai = true;
            tblAgent.IsHotDesking = true;
            tblAgent.FKCOS = cos;
            tblAgent.FKCOR = cor;
            // Added for Last Modified By ClientId
            tblAgent.ModifiedByClientId = Guid.Empty;
            // Added for External Hot Desking.
            tblAgent.IsExternalHotDeskUserEnabled = false;

            jaltaRen.BAL.DataAnalysis.Devices.Global.YoursiteDS.tblConfig_Agent.AddtblConfig_AgentRow(tblAgent);
        }
        #endregion
    }
}
