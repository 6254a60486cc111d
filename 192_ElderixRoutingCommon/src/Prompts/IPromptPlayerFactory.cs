/*
 * Declares creation of the prompt helper, player, recorder and swapper; all but the swapper are
 * built for a media record and language. The swapper takes an IPromptHelper, so a helper from
 * PromptHelper is needed first.
 */
using Elderix.Routing.Common.Configuration;
using Elderix.Routing.Workflow.Common.Media;
using Elderix.Routing.Workflow.Common.Realtime;
using Elderix.Routing.Workflow.Common.TextToSpeech;
using jaltaRen.Lookup;

namespace Elderix.Routing.Common.Prompts
{
    public interface IPromptPlayerFactory
    {
        IPromptHelper PromptHelper(IMediaRecord mediaRecord, Languages language, ITextToSpeechProvider textToSpeechProvider, IRealtimeProvider realtimeProvider, IConfigProvider configProvider);
        IPromptPlayer PromptPlayer(IMediaRecord mediaRecord, Languages language, IAlarmProvider alarmProvider);
        PromptRecorder PromptRecorder(IMediaRecord mediaRecord, Languages language);
        PromptSwapper PromptSwapper(IPromptHelper promptHelper);
    }
}
