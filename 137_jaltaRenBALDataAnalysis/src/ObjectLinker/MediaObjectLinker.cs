/*
 * Binds one configured media node to the parser pair, manual input streams and state machine that
 * match its node type, and exposes them to the manager that wires streams to state machines. The
 * constructor picks the implementations. SX200 types get SX200 ACD and SMDR parsers, with the
 * clock format taken from site configuration when it is supplied. SX2K types and the reversed
 * SX200 server get SX2K parsers, while the MCC email, open media, chat and SMS types get one
 * ALVOTO parser and no ACD parser. AuditParserTime keeps the SMDR parser's year in step with the
 * state machine's ACD time, or the wall clock, across a December/January boundary.
 */
using System;
using jaltaRen.BAL.DataAnalysis.Engine;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Stream;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;

namespace jaltaRen.BAL.DataAnalysis.ObjectLinker
{
	public class MediaObjectLinker : IReplayMedia
	{
		#region Constants
#pragma warning disable 414
		private const String OrandaHeader = "ORANDA - DEBUG";
#pragma warning restore 414
		#endregion

		#region Attributes

		private Guid              m_PKey;
		private String            m_MediaID;
		private NodeTypes         m_MediaType;
		private IStream           m_ACDStream;
		private IStream           m_SMDRStream;
		private IParser           m_ACDParser;
		private IParser           m_SMDRParser;
		private IMediaStateMachine			m_StateMachine;
		private StatisticMgr	m_StatisticMgr;
    /// <summary>
    /// The manager sets this after licence counting; while it is false, the manager attaches no
    /// streams to this linker's state machine.
    /// </summary>
    private bool m_bLicensed = false;

		#endregion

		#region Accessor

		public Guid PKey
		{
			get {
				return m_PKey;
			}
		}

		public String MediaID
		{
			get {
				return m_MediaID;
			}
		}

		/// <summary>
		/// Returns the type of attached Media SX200 SX2000 ...
		/// </summary>
		public NodeTypes MediaType
		{
			get {
				return m_MediaType;
			}
		}

		/// <summary>
		/// Primary is the SMDR side and secondary is the ACD side; for MCC node types the secondary
		/// stream is built over a null parser.
		/// </summary>
		public IStream PrimaryStream
		{
			get {
				return m_SMDRStream;
			}
		}

		public IStream SecondaryStream
		{
			get {
				return m_ACDStream;
			}
		}

		public IParser PrimaryParser
		{
			get {
				return m_SMDRParser;
			}
		}

		public IParser SecondaryParser
		{
			get {
				return m_ACDParser;
			}
		}

		public IMediaStateMachine StateMachine
		{
			get {
				return m_StateMachine;
			}
		}

    public Boolean Licensed 
    {
        get
        {
          return this.m_bLicensed;
        }
        set
        {
          this.m_bLicensed = value;
        }
    }

    #endregion

    #region Constructor

    /// <summary>
    /// Without site configuration, SX200 SMDR parsers keep their default clock format.
    /// </summary>
    public MediaObjectLinker(Guid pkey, String mediaID, NodeTypes nodeType, StatisticMgr statisticMgr, ICallSequencer sequencer)
        : this(pkey, mediaID, nodeType, statisticMgr, sequencer, null)
    {

    }

    public MediaObjectLinker(Guid pkey, String mediaID, NodeTypes nodeType, StatisticMgr statisticMgr, ICallSequencer sequencer, DSYourSite yoursite)
		{
			m_PKey	           = pkey;
			m_MediaID              = mediaID;
			m_MediaType            = nodeType;
			m_StatisticMgr	   = statisticMgr;

            if( MediaTypeHelper.IsMediaAcceptingSX200Stream( nodeType ) )
			{
                m_ACDParser		 = new SX200ACDParser();
                // SMDR parsers start from the current year, and AuditParserTime corrects that year
                // later.
                m_SMDRParser		 = new SX200SMDRParser( System.DateTime.Now.Year );

                // The SX200 attribute row for this node is preferred, and the SX200RT row is read
                // only when there is not exactly one SX200 row; zero or several matches in both
                // tables leave the parser default.
                if (yoursite != null)
                {

                    // The DataTable filter matches rows whose FKNode equals this node's key in
                    // Guid string form.
                    string sRowFilter = string.Format("FKNode = '{0}'", pkey);
                    // If the cast gives null, the null check below treats it as no matching row.
                    var sx200Att = yoursite.tblEnterpriseConfig_Node_Attributes_SX200.Select(sRowFilter) as DSYourSite.tblEnterpriseConfig_Node_Attributes_SX200Row[];

                    if (sx200Att != null && sx200Att.Length == 1)
                    {
                        (m_SMDRParser as SX200SMDRParser).Is24HourClockFormat = sx200Att[0].Is24HourClockFormat;
                    }
                    else
                    {
                        var sx200RTAtt = yoursite.tblEnterpriseConfig_Node_Attributes_SX200RT.Select(sRowFilter) as DSYourSite.tblEnterpriseConfig_Node_Attributes_SX200RTRow[];
                        if (sx200RTAtt != null && sx200RTAtt.Length == 1)
                        {
                            (m_SMDRParser as SX200SMDRParser).Is24HourClockFormat = sx200RTAtt[0].Is24HourClockFormat;
                        }
                    }
                }

                // Every state machine receives the statistics manager and sequencer that the
                // manager shares across all linkers.
                m_StateMachine	 = new SX200StateMachine( m_MediaID, statisticMgr, sequencer );
			}
			else if( MediaTypeHelper.IsMediaAcceptingSX2KStream( nodeType ) )
			{
                m_ACDParser		 = new SX2KACDParser();
                m_SMDRParser		 = new SX2KSMDRParser( System.DateTime.Now.Year );
                m_StateMachine	 = new SX2KStateMachine( m_MediaID, statisticMgr, sequencer );
			}
			else if( jaltaRen.BAL.NodeTypes.MCCEmail == nodeType )
			{
                // Email, open media, chat and SMS nodes differ only in the code string passed to
                // the ALVOTO parser.
                m_SMDRParser		 = new ALVOTOParser( "PFEM1" );
                m_StateMachine	 = new ALVOTOStateMachine( m_MediaID, statisticMgr, sequencer );
			}
			else if( jaltaRen.BAL.NodeTypes.MCCOpenMedia == nodeType )
			{
				m_SMDRParser		 = new ALVOTOParser( "PFOM1" );
                m_StateMachine	 = new ALVOTOStateMachine( m_MediaID, statisticMgr, sequencer );
			}
			else if (jaltaRen.BAL.NodeTypes.MCCWebChat == nodeType)
			{
				m_SMDRParser		 = new ALVOTOParser( "PFCH1" );
                m_StateMachine	 = new ALVOTOStateMachine( m_MediaID, statisticMgr, sequencer );
			}
			else if (jaltaRen.BAL.NodeTypes.MCCSms == nodeType)
			{
                m_SMDRParser = new ALVOTOParser("PFSM1");
                m_StateMachine	 = new ALVOTOStateMachine( m_MediaID, statisticMgr, sequencer );
			}
			else if( NodeTypes.SX200ReversedMediaServer == nodeType )
			{
                // The reversed SX200 server is served by the SX2K parsers and state machine, not
                // the SX200 ones.
                m_SMDRParser		 = new SX2KSMDRParser( System.DateTime.Now.Year );
                m_ACDParser		 = new SX2KACDParser();
                m_StateMachine = new SX2KStateMachine(m_MediaID, statisticMgr, sequencer);
            }

            // Both streams are created for every node type, even when their parser is null; a node
            // type that matches no branch leaves both parsers and the state machine null.
            m_ACDStream      = new ManualStream( m_MediaID, m_ACDParser );
			m_SMDRStream	 = new ManualStream( m_MediaID, m_SMDRParser );
		}

		#endregion

    public void AuditParserTime()
		{
			// Only voice media are audited, and only once the SMDR parser has read a record, that
			// is, once RecordTime is no longer MinValue.
			if( MediaTypeHelper.IsVoiceMedia( m_MediaType ) )
			{
				ISMDRParser parser = m_SMDRParser as ISMDRParser;

				if( null != parser && parser.RecordTime != DateTime.MinValue )
				{
          DateTime acdTime = ( null != StateMachine ) ? StateMachine.ACDTime : DateTime.MinValue;
          // The reference time is the state machine's ACD time; it falls back to the wall clock
          // when there is no state machine or the ACD time is still in year 1.
          DateTime theTime = ( DateTime.MinValue.Year == acdTime.Year ) ? DateTime.Now : acdTime; 

                    
					// Only a December/January pair shifts the year. With reference year Y, a
					// December record read in a January reference gets Y-1, and a January record
					// read in a December reference gets Y+1. Any other month pair takes Y.
					int year = ( ( 12 == parser.RecordTime.Month && 1 == theTime.Date.Month ) ||
								 (  1 == parser.RecordTime.Month && 12 == theTime.Date.Month ) ) 
								? (( 12 == parser.RecordTime.Month ) ? ( theTime.Year - 1) : ( theTime.Year + 1 ))
								: theTime.Year;

					// The parser year is written only when it differs from the computed year.
					if( parser.Year != year )
					{
						parser.Year = year;
					}
				}
			}
		}
    }
}
