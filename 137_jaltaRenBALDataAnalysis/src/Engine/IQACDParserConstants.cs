/*
 * Holds two public constant bounds, 13 and 29, for IQ ACD record size.
 */
using jaltaRen.BAL.DataAnalysis.Interfaces;

namespace jaltaRen.BAL.DataAnalysis.Engine
{
    public class IQACDParserConstants
    {
        public const int MAX_IQ_ACD_RECORD_SIZE = 29;
        public const int MIN_IQ_ACD_RECORD_SIZE = 13;

        public IQACDParserConstants()
        {
        }
	
    }
}
