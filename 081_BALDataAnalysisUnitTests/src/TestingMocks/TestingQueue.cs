/*
 * Queue subclass that records crediting for tests; the constructor sets its type to ACDQueue,
 * marks it valid and gives it a fresh PKey. CreditDevice stores each record, and the parser of an
 * ISMDRRecord or IACDRecord, in lists the test inspects, and always returns true.
 */
using System;
using System.Collections.Generic;
using Csla;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Devices;

namespace BAL.DataAnalysis.UnitTests.TestingMocks
{
    public class TestingQueue : Queue
    {
        private readonly List<IRecord> recordsCredited = new List<IRecord>();
        private readonly List<IParser> parsersCredited = new List<IParser>();

        public TestingQueue()
            : base( Guid.Empty, null, "1", "name", null )
        {
            Type = jaltaRen.BAL.DeviceTypes.ACDQueue;
            IsValid = true;
            base.PKey = Guid.NewGuid();
        }

        /// <summary>
        /// ISMDRRecord is checked first, so a record implementing both interfaces contributes only
        /// that parser, and a record implementing neither contributes none.
        /// </summary>
        public override bool CreditDevice( IRecord record )
        {
            RecordsCredited.Add( record );
            if ( record is ISMDRRecord )
                parsersCredited.Add( ( ( ISMDRRecord )record ).Parser );
            else if ( record is IACDRecord )
                parsersCredited.Add( ( ( IACDRecord )record ).Parser );
            return true;
        }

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
