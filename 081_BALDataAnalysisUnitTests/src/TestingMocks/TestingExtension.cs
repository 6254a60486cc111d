/*
 * VoiceExtn subclass that records crediting for tests. CreditDevice appends each record, plus its
 * parser when it is an ISMDRRecord or IACDRecord, to lists exposed for assertions, and always
 * returns true. The constructor marks the extension valid and gives it a fresh PKey, passing
 * Guid.Empty, nulls, ID "1" and name "name" to the base.
 */
using System;
using System.Collections.Generic;

using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics.Extension;
using jaltaRen.BAL.DataAnalysis.Statistics;

using jaltaRen.BAL.DataAnalysis.Interfaces;

namespace BAL.DataAnalysis.UnitTests.TestingMocks
{
    public class TestingExtension : VoiceExtn
    {
        private readonly List<IRecord> recordsCredited = new List<IRecord>();
        private readonly List<IParser> parsersCredited = new List<IParser>();

        public TestingExtension()
            : base( Guid.Empty, null, "1", "name", null )
        {
            IsValid = true;
            PKey = Guid.NewGuid();
        }

        public override bool CreditDevice( IRecord record )
        {
            RecordsCredited.Add( record );
            if( record is ISMDRRecord )
                parsersCredited.Add( ( ( ISMDRRecord )record ).Parser );
            else if( record is IACDRecord )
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
