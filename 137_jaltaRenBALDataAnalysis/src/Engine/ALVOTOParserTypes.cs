namespace jaltaRen.BAL.DataAnalysis.Engine
{
    public class ALVOTOParserTypes
    {
        #region Constructors
        public ALVOTOParserTypes()
        {}
        #endregion

        #region Public Members
        /// <summary>
        /// CCS defined Email parser type
        /// </summary>
        public const string EMAIL = "PFEM1";
        /// <summary>
        /// CCS defined OpenMedia parser type
        /// </summary>
        public const string OPENMEDIA = "PFOM1";
        /// <summary>
        /// CCS defined Chat parser type
        /// </summary>
        public const string CHAT = "PFCH1";
        /// <summary>
        /// CCS defined SMS parser type
        /// </summary>
        public const string SMS = "PFSM1";
        #endregion
    }
}
