/*
 * Handler signature carrying ClassificationCodeEnteredArgs from the statistics event arguments
 * namespace.
 */
using jaltaRen.BAL.DataAnalysis.Statistics.EventArguments;

namespace jaltaRen.BAL.DataAnalysis.Statistics.Extension
{
    public delegate void ClassificationCodeEntered(object sender, ClassificationCodeEnteredArgs args);
}
