/*
 * A prompt part that converts into recordings for a given call record and has a settable
 * text-to-speech provider.
 */
using System.Collections.Generic;

namespace jaltaRen.Ivr.Common
{
    public interface IPromptMemberDynamic : IPromptMember
    {
        ITextToSpeechProvider TextToSpeechProvider { get; set; }
        List<IPromptMemberRecording> ConvertToRecordings( CallRecord callRecord );
        
    }
}
