using System;
using System.Collections.Generic;
using System.Collections;
using jaltaRen.BAL.DataAnalysis.Interfaces;

namespace jaltaRen.BAL.DataAnalysis.Stream
{
    /// <summary>
    /// Parser related event arguments class.
    /// </summary>
    public class ParserEventArgs : EventArgs
    {
        #region Members

        /// <summary>
        /// Media Server.
        /// </summary>
        public string MediaServer { get; protected set; }

        /// <summary>
        /// Parser object.
        /// </summary>
        public IParser Parser { get; protected set; }

        /// <summary>
        /// Parser buffer.
        /// </summary>
        public IEnumerator ParserBuffer { get; protected set; }
        
        #endregion

        #region Constructor and destructor

        /// <summary>
        /// Parameterized constructor method.
        /// </summary>
        /// <param name="mediaServer">Media Server.</param>
        /// <param name="parser">Parser object.</param>
        public ParserEventArgs(string mediaServer, IParser parser)
        {
            // ParserBuffer stays null with this constructor; handlers must check it before
            // enumerating.
            MediaServer = mediaServer;
            Parser = parser;
        }
            
        /// <summary>
        /// Parameterized constructor method.
        /// </summary>
        /// <param name="mediaServer">Media Server.</param>
        /// <param name="parser">Parser object.</param>
        /// <param name="parserBuffer">Parser buffer.</param>
        public ParserEventArgs(string mediaServer, IParser parser, IEnumerator parserBuffer)
        {
            MediaServer = mediaServer;
            Parser = parser;
            // The enumerator is stored as given, so it shares its position with whoever created
            // it.
            ParserBuffer = parserBuffer;
        }
        #endregion
    }
}
