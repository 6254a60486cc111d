/*
 * Writes raw exchange records to a file per day. When the MCC parser of this node's media is
 * available and parses the record, the file day comes from the record's own time instead of
 * today's date. At midnight it first pushes a system date change event to the node, then runs the
 * base midnight work.
 */
using System;
using System.IO;
using jaltaRen.BAL;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.BAL.DataAnalysis.Engine;
using jaltaRen.BAL.DataAnalysis.ObjectLinker;
using jaltaRen.RTStream;
using jaltaRen.Services.EnterpriseServer.MCC;
using jaltaRen.BAL.DataAnalysis;

namespace jaltaRen.Services.EnterpriseServer
{
    #region Exchange File Support

    public class ExchangeFiler : SmdrRecordFiler
    {
        public ExchangeFiler(SmdrNode node, CPFBALStateMachineWrapper balStateMachine)
            : base(node, balStateMachine)
        {
            InitMCCParser();
        }

        public override bool IsParseable
        {
            get { return m_mccParser != null && m_mccParser.IsParsedSuccessfully; }
        }

        public override bool FileRecord(string record)
        {
            bool ret = false;
            try
            {
                // Falls back to today's date when there is no parser or the record fails to parse;
                // otherwise the parsed RecordTime picks the file day.
                var now = DateTime.Today;

                // InitMCCParser leaves the parser null when the object linker or the media is
                // missing, so the lookup is retried on each record until it succeeds.
                if (m_mccParser == null)
                {
                    InitMCCParser();
                }

                if (m_mccParser != null)
                {
                    m_mccParser.Parse(record);
                    if (m_mccParser.IsParsedSuccessfully)
                    {
                        now = m_mccParser.RecordTime;
                    }
                }
                
                InitWriter(now.Year, now.Month, now.Day);
                // A record that already ends in CRLF is written as is, so it does not get a second
                // line break from WriteLine.
                lock (m_currentWriter)
                {
                    if (record.EndsWith("\r\n"))
                    {
                        m_currentWriter.Write(record);
                    }
                    else
                    {
                        m_currentWriter.WriteLine(record);
                    }
                }
                ret = true;
            }
            catch (IOException e)
            {
                // An IOException raises the filing alarm, closes the writer while ignoring close
                // errors, and drops it.
                m_node.UpdateAlarms(AlarmTypes.DataFilingIOError, true);
                Logger.Log(Level.Error, "{0} {1}", e.Message, e.StackTrace);
                if (m_currentWriter != null)
                {
                    try
                    {
                        m_currentWriter.Close();
                    }
                    catch (IOException)
                    {
                    }
                }
                m_currentWriter = null;
            }
            catch (Exception e)
            {
                Logger.Log(Level.Error, "{0} {1}", e.Message, e.StackTrace);
            }
            finally
            {
                m_stats.Update(record, true, Utility.Now);
            }
            return ret;
        }

        protected void InitMCCParser()
        {
            // Sets the parser only when none is set yet and the media's primary parser is an
            // ALVOTOParser; otherwise m_mccParser stays null.
            if (m_mccParser == null && mBalStateMachine.ObjectLinkerMgr != null)
            {
                MediaObjectLinker m = mBalStateMachine.ObjectLinkerMgr.GetMediaByID(m_node.Id);
                if (m != null)
                {
                    m_mccParser = m.PrimaryParser as ALVOTOParser;
                }
            }
        }
        #region Day Switching

        //Will happen "one tick before midnight"
        //ONLY sends the sys change.
        public override void ProcessAtMidnight()
        {
            // The date change event spans from one second before now to now, and it is sent before
            // the base midnight processing.
            m_node.OnNewRecordReceived(StreamTypes.MCC, MCCEventGenerator.GetMCCEventGenerator(this.NodeId).MakeEventServerSysDateChange(Utility.Now.AddSeconds(-1), Utility.Now));

            base.ProcessAtMidnight();

        }
        #endregion

        #region Fields
        protected ALVOTOParser m_mccParser;
        #endregion
    }

    #endregion
}
