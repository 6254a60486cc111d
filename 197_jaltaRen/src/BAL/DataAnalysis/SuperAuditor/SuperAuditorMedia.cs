/*
 * Holds one media node's ID and type and, at construction, builds the record parsers that suit
 * that type. Callers read them through PrimaryParser, which returns the SMDR-side parser, and
 * SecondaryParser, which returns the ACD-side parser. No setters are shown, so the parsers stay
 * fixed after the constructor runs.
 */
using System;
using jaltaRen.BAL.DataAnalysis.Stream;
using jaltaRen.BAL.DataAnalysis.Engine;
using jaltaRen.BAL.DataAnalysis.Interfaces;

namespace jaltaRen.BAL.DataAnalysis.SuperAuditor
{
    public class SuperAuditorMedia
    {
        private Guid m_PKey;
        private string m_MediaID;
        private NodeTypes m_MediaType;
        private IParser m_ACDParser;
        private IParser m_SMDRParser;

        #region MediaType
        /// <summary>
        /// Media ID
        /// </summary>
        public string MediaID
        {
            get
            {
                return m_MediaID;

            }
        }
       #endregion

        #region MediaType
        /// <summary>
        /// Type of supported typeMedia
        /// </summary>
        public NodeTypes MediaType
        {
            get
            {
                return m_MediaType;
            }
        }
 
       #endregion

        #region PrimaryParser
        /// <summary>
        /// Primary PPrser
        /// </summary>
        public IParser PrimaryParser
        {
            get
            {
                // Primary maps to the SMDR field and Secondary to the ACD field, so a caller
                // wanting ACD records must use SecondaryParser.
                return m_SMDRParser;
            }
        }
        #endregion

        #region AssisParser
        /// <summary>
        /// Assis Parser
        /// </summary>
        public IParser SecondaryParser
        {
            get
            {
                return m_ACDParser;
            }
        }
 
        #endregion

        /// <summary>
        /// Branches are tested in order and the first match wins, so a type accepted by both
        /// helpers gets the SX200 parsers.
        /// </summary>
        public SuperAuditorMedia(Guid pkey, string mediaID, NodeTypes nodeType)
        {
            m_PKey = pkey;
            m_MediaID = mediaID;
            m_MediaType = nodeType;

            // Node types that match no branch get no parsers, and both properties return null. The
            // ALVOTO types get only a primary parser.
            if (MediaTypeHelper.IsMediaAcceptingSX200Stream(nodeType))
            {
                m_ACDParser = new SX200ACDParser();
                // The SMDR parsers are given the year at the time this object is built, not a year
                // taken from the records.
                m_SMDRParser = new SX200SMDRParser(DateTime.Now.Year);
            }
            else if (MediaTypeHelper.IsMediaAcceptingSX2KStream(nodeType))
            {
                m_ACDParser = new SX2KACDParser();
                m_SMDRParser = new SX2KSMDRParser(DateTime.Now.Year);
            }
            else if (NodeTypes.PFMCCEMEA == nodeType)
            {
                // Each ALVOTO node type passes its own fixed code string to the same parser class.
                m_SMDRParser = new ALVOTOParser("PFEM1");
            }
            else if (NodeTypes.PFMCCOTHER == nodeType)
            {
                m_SMDRParser = new ALVOTOParser("PFOM1");
            }
            else if (NodeTypes.PFMCCCHINA == nodeType)
            {
                m_SMDRParser = new ALVOTOParser("PFCH1");
            }
            else if (NodeTypes.PFMCCSMB == nodeType)
            {
                m_SMDRParser = new ALVOTOParser("PFSM1");
            }
            else if (NodeTypes.MXeSOASPCSTA == nodeType)
            {
                // Reached only when neither helper accepts the type; it then gets the same SX2K
                // parser pair as the helper branch.
                m_ACDParser = new SX2KACDParser();
                m_SMDRParser = new SX2KSMDRParser(DateTime.Now.Year);
            }
        }
    }
}
