/*
 * Device-shaped class with no base class or interface that records what is credited to it. The
 * IRecord overload of CreditDevice appends the record, and for an ISMDRRecord or IACDRecord also
 * its parser, to two lists that tests read back. The constructor sets IsValid and a new PKey, and
 * the other properties are plain storage holding their default values. Load, Flush, AuditDevice,
 * the date-change methods, MakeKey, GetMediaID and the Call overload throw
 * NotImplementedException.
 */
using System;
using System.Collections.Generic;
using Csla;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Sequencer;
using jaltaRen.BAL;

namespace BAL.DataAnalysis.UnitTests.TestingMocks
{
    public class TestingDevice
    {
        private readonly List<IRecord> recordsCredited = new List<IRecord>();
        private readonly List<IParser> parsersCredited = new List<IParser>();

        public TestingDevice()
        {
            IsValid = true;
            PKey = Guid.NewGuid();
        }

        public bool Load()
        {
            throw new NotImplementedException();
        }

        public bool Flush()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Virtual, so a test subclass can change how crediting behaves; it returns true in every
        /// case. A record that is neither an ISMDRRecord nor an IACDRecord is added to
        /// RecordsCredited only, so the two lists can differ in length.
        /// </summary>
        public virtual bool CreditDevice( IRecord record )
        {
            RecordsCredited.Add( record );
            if ( record is ISMDRRecord )
                parsersCredited.Add( ( ( ISMDRRecord )record ).Parser );
            else if ( record is IACDRecord )
                parsersCredited.Add( ( ( IACDRecord )record ).Parser );
            return true;
        }

        public bool CreditDevice( Call call )
        {
            throw new NotImplementedException();
        }

        public void AuditDevice()
        {
            throw new NotImplementedException();
        }

        public void ACDDateChanged()
        {
            throw new NotImplementedException();
        }

        public void SMDRDateChanged()
        {
            throw new NotImplementedException();
        }

        public void ResetStats()
        {
            throw new NotImplementedException();
        }

        public string MakeKey()
        {
            throw new NotImplementedException();
        }

        public string GetMediaID()
        {
            throw new NotImplementedException();
        }

        public DeviceTypes Type
        { get; set; }

        public bool IsValid
        { get; set; }

        public bool IsCreatedFromStream
        { get; set; }

        public MediaServer MediaServer
        { get; set; }

        public string ID
        { get; set; }

        public string Name
        { get; set; }

        public Guid PKey
        { get; set; }

        public bool IsHistorical
        { get { throw new NotImplementedException(); } }

        public StatisticMgr DeviceManager
        { get; set; }

        public StatisticMgr StatisticManager
        { get; set; }

        /// <summary>
        /// Returns the same list instance on every read, so a test can inspect or clear it, and
        /// later credits append to that same list.
        /// </summary>
        public List<IRecord> RecordsCredited
        {
            get { return recordsCredited; }
        }

        public List<IParser> ParsersCredited
        {
            get { return parsersCredited; }
        }
    }
}
