/*
 * Prompt part for a recording: a file name, a full path, a sound buffer and a length given as a
 * string.
 */
using jaltaRen.Framework.Common;
using jaltaRen.Lookup;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.Ivr.Common
{
    public interface IPromptMemberRecording : IPromptMember
    {
        string     Filename { get; set; }

        string     GetFullPath();

        byte[]     SoundBuffer { get; set; }

        string     Length { get; }
    }
}
