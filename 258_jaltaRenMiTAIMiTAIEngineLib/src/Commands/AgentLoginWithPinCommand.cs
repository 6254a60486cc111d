/*
 * Offers the hotdesking user login under an agent-with-PIN name and adds no behaviour of its own.
 */
using System;
using System.Xml.Serialization;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Interfaces.MiTAI;

namespace jaltaRen.MiTAI.MiTAIEngineLib.Commands
{
    public class AgentLoginWithPinCommand : HotdeskingUserLoginCommand
    {
        /// <summary>
        /// Passes every argument, including the PIN, unchanged to HotdeskingUserLoginCommand.
        /// </summary>
        public AgentLoginWithPinCommand(Delegate completionCallback, Guid clientCommandTag,
            MitaiDevice hotdeskingUser, string extensionDN, string pin, MiTAIEngine engine)
            : base(completionCallback, clientCommandTag, hotdeskingUser, extensionDN, pin,
                engine)
        {
        }
    }
}
