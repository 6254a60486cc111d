/*
 * Sends raw SMDR text to a simulated voice node, optionally letting the node's own stream analyse
 * it first. The constructor takes the object linker from the given StreamSimulator. SendRecord
 * looks the node up by numeric ID, injects the text into its primary ManualStream when analyze is
 * set, appends CRLF if it is missing, and returns the result of SimMediaMgr's primary injection.
 * The SX2K and SX200 properties expose record-type simulators created once per instance.
 */
using System;

using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Stream;
using jaltaRen.BAL.DataAnalysis.Engine;
using jaltaRen.BAL.DataAnalysis.ObjectLinker;
using jaltaRen.BAL.DataAnalysis.Simulation;

namespace jaltaRen.BAL.DataAnalysis
{
    //Class to expose easy functions for setting up SMDR event data.
    public class SMDREvents
    {
        protected StreamSimulator m_streamSimulator;
        protected ObjectLinkerMgr m_ObjectLinker;
        protected SX2KRecordTypeSimulator m_SX2K;
        protected SX200RecordTypeSimulator m_SX200;

        public SMDREvents(StreamSimulator simulator)
        {
            m_streamSimulator = simulator;
            m_ObjectLinker = simulator.ObjLinkerMgr;
            m_SX2K = new SX2KRecordTypeSimulator();
            m_SX200 = new SX200RecordTypeSimulator();
        }

        public SX2KRecordTypeSimulator SX2K { get { return m_SX2K; } }
        public SX200RecordTypeSimulator SX200 { get { return m_SX200; } }

        /// <summary>Send an SMDR record to a given server. Wrapper function for the below Injection call.</summary>
        /// <param name="mediaServer">The voice node to which this record belongs.</param>
        /// <param name="record">Raw SMDR record.</param>
        public bool SendRecord(int mediaServer, string record) { return SendRecord(mediaServer, record, true); }

       /// <summary>
       /// Returns false without injecting when the node is unknown or the record is empty; the
       /// analysis injection happens before CRLF is appended, so the stream sees the text as given.
       /// </summary>
       public bool SendRecord(int mediaServer, string record, bool analyze)
        {
            bool IsSuccess = false;
            MediaObjectLinker Server = m_ObjectLinker.GetMediaByID(mediaServer);
            if (Server != null && record != string.Empty)
            {
                if (analyze) { (Server.PrimaryStream as ManualStream).InjectRecord(record, -1); }
                if (!record.EndsWith("\r\n")) { record = record + "\r\n"; }
                IsSuccess = SimMediaMgr.GetIntance().InjectPrimary(mediaServer, record);
            }
            return IsSuccess;
        }

        private void test(int mediaServer)
        {
            MediaObjectLinker stream = m_ObjectLinker.GetMediaByID(mediaServer);
            if (stream != null)
            {
                SX2KSMDRSimulationStream_Regular record = new SX2KSMDRSimulationStream_Regular(stream.MediaID, stream.PrimaryParser as ISMDRParser);
            }
        }

    } //ends the SMDREvents class
}
