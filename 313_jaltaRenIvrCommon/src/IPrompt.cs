/*
 * Contract for a named prompt; ConvertMembers turns it into recordings for a call record, and
 * CopyTo fills a copy through a ref parameter.
 */
using System;
using System.Collections.Generic;

namespace jaltaRen.Ivr.Common
{
    public interface IPrompt
    {
        Guid       ID { get; }
        string     Name { get; set; }
        string     Description { get; set; }
        object     Sync { get; }

        List<IPromptMemberRecording> ConvertMembers( CallRecord callrecord );

        void       CopyTo( ref IPrompt promptCopy );
    }
}
