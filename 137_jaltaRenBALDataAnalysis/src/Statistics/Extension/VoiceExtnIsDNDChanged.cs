/*
 * Handler signature carrying VoiceExtnIsDNDChangedEventArgs for extension DND changes.
 */
using jaltaRen.BAL.DataAnalysis.Statistics.EventArguments;

namespace jaltaRen.BAL.DataAnalysis.Statistics.Extension
{
    public delegate void VoiceExtnIsDNDChanged(object sender, VoiceExtnIsDNDChangedEventArgs e);
}
