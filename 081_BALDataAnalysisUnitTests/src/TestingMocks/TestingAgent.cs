/*
 * Agent subclass that lets tests see what gets credited to an agent. CreditDevice stores each
 * record, plus the parser behind it when it is an ISMDRRecord or IACDRecord, in two lists a test
 * can inspect afterwards. The constructor marks the instance as a valid ACDAgent with a fresh
 * primary key. GetOverridingState returns whatever the test put in OverridingState, and the DND,
 * MKB, login and logout members throw NotImplementedException.
 */
using System;
using System.Collections.Generic;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.Extension;

namespace BAL.DataAnalysis.UnitTests.TestingMocks
{
    public class TestingAgent : Agent
    {
        private readonly List<IRecord> recordsCredited = new List<IRecord>();
        private readonly List<IParser> parsersCredited = new List<IParser>();

        /// <summary>
        /// Passes Guid.Empty, null for the second and last arguments, and the fixed ID "1" and name
        /// "name" to the base. The new PKey set afterwards keeps two instances distinguishable.
        /// </summary>
        public TestingAgent()
            : base( Guid.Empty, null, "1", "name", null )
        {
            Type = jaltaRen.BAL.DeviceTypes.ACDAgent;
            IsValid = true;
            PKey = Guid.NewGuid();
        }

        public override DNDCode DNDCode
        {
            get { throw new NotImplementedException(); }
        }

        public override LineInfo GetOverridingLine()
        {
            throw new NotImplementedException();
        }

        public override DateTime DNDStart
        {
            get { throw new NotImplementedException(); }
        }

        public override DateTime MKBStart
        {
            get { throw new NotImplementedException(); }
        }

        /// <summary>
        /// Returns true in every case. The record is added to RecordsCredited first, and then at
        /// most one parser is added. ISMDRRecord is tested before IACDRecord, so a record
        /// implementing both contributes only its ISMDRRecord parser. A record implementing neither
        /// adds nothing to ParsersCredited, so the two lists can differ in length.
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

        public override AgentStates GetOverridingState()
        {
            return OverridingState;
        }

        public AgentStates OverridingState
        { get; set; }

        public bool IsPFWorkTimer
        { get; set; }

        public override MKBCode MKBCode
        {
            get { throw new NotImplementedException(); }
        }

        public override MediaServer ActiveMedia
        { get; set; }

        public override void LogOut( DateTime time )
        {
            throw new NotImplementedException();
        }

        public override bool IsLoggedIn( DateTime time )
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Returns null, so code under test sees no linked call for this agent.
        /// </summary>
        public override ConvMetadata GetCurrentLinkedCall()
        {
            return null;
        }

        public bool IsOverloaded
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {
                throw new NotImplementedException();
            }
        }
    }
}
