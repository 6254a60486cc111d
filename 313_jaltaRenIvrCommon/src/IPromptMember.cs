/*
 * Base contract for a prompt part, with a language, a prompt type and a name; CopyTo copies it.
 */
using System;
using jaltaRen.Lookup;

namespace jaltaRen.Ivr.Common
{
    public interface IPromptMember
    {
        Guid       ID { get; }
        Languages  Language { get; set; }
        PromptTypes PromptType { get; }
        String     Name { get; set; }

        void       CopyTo( ref IPromptMember promptCopy );
    }
}
