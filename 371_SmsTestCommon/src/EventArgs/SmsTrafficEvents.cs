/*
 * Event argument types that carry progress while messages are loaded and while they are validated.
 * Each records the total count, the current position and a conversation identifier, and the
 * validating form also names the kind of validation. All properties can still be changed after
 * construction.
 */
using EA = System;

namespace Sms.TestCommon.EventArgs
{
    public class LoadingMessagesProgressEvent : EA.EventArgs
    {
        public int TotalMessages { get; set; }
        public int CurrentMessage { get; set; }
        public string Conversation { get; set; }

        public LoadingMessagesProgressEvent(int totalMessages, int currentMessage, string conversation)
        {
            TotalMessages = totalMessages;
            CurrentMessage = currentMessage;
            Conversation = conversation;
        }
    }

    public class ValidatingMessagesProgressEvent : EA.EventArgs
    {
        public int TotalMessages { get; set; }
        public int CurrentMessage { get; set; }
        public string Conversation { get; set; }
        public string ValidationType { get; set; }

        /// <summary>
        /// Takes the validation type first, before the counts, which is a different order from the
        /// loading form's constructor.
        /// </summary>
        public ValidatingMessagesProgressEvent(string validationType, int totalMessages, int currentMessage, string conversation)
        {
            ValidationType = validationType;
            TotalMessages = totalMessages;
            CurrentMessage = currentMessage;
            Conversation = conversation;
        }
    }
}
