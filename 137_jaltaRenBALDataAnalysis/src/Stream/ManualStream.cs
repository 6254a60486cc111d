using System;
using jaltaRen.BAL.DataAnalysis.Interfaces;

namespace jaltaRen.BAL.DataAnalysis.Stream
{
    /// <summary>
    /// Feeds records to a parser one at a time on demand, instead of reading them from a live
    /// source.
    /// </summary>
    public class ManualStream : IStream
    {


        /// <summary>
        /// Holds the value of the year of the data being parsed.
        /// </summary>
        /// <remarks>
        /// espeical useful if the parse is parsing records that were written in a 
        /// different year then what is stored on the server.
        /// </remarks>
        public int Year
        {
            get
            {
                return m_iYear;
            }
            set
            {
                m_iYear = value;
            }
        }



        public event RecordReceived OnRecordReceived;
        string m_Media = "";
        IParser m_Parser;
        int m_iYear;
        #region Constructor and destructor

        public ManualStream(string media,  IParser parser)
            : this(DateTime.Now.Year, media,parser)
        {

        }
        public ManualStream(int year,string media, IParser parser)
        {
            // Year starts as the year the caller passes; the two-argument constructor passes
            // the current year.
            this.Year = year;
            m_Media=media;

            m_Parser = parser;
        }
        #endregion

        #region Public Members and Methods





        /// <summary>
        /// Generic Method to inject record
        /// </summary>
        /// <remarks>
        /// read the media type information to the process the data to the
        /// correct media object.
        /// </remarks>
        public IParser InjectRecord(string record, int nodeID = -1)
        {
            IParser parser = null;

            //a new parse object will be created every time that the data is injected
            //clone the current configured object to  allow for propties to be set 
            //on the object after it is configured.
            parser = m_Parser.Clone() as IParser;
            if (parser != null)
            {
                # region parse and fire event
               
                // Only the ALVOTO parser receives the node ID; other parsers parse without one, and
                // the default of -1 reaches it unchanged when no node is given.
                if(parser is jaltaRen.BAL.DataAnalysis.Engine.ALVOTOParser)
                {
                    parser.SetNodeID(nodeID);

                }
                ((IParser)parser).Parse(record);
                #endregion parse and fire event
            }

            #region Fire Event
            // The event fires even when the clone was not an IParser; handlers then get a null
            // Parser in the arguments.
            if (this.OnRecordReceived != null)
            {
                OnRecordReceived(this, new ParserEventArgs(m_Media, parser));
            }

            #endregion

            return parser;
        }
        #endregion
    }
}
