using System;
using jaltaRen.Common;

namespace jaltaRen.Framework.Telephony
{
    /// <summary>
    /// This the abstract class for a dynamic prompt for the prompt list.
    /// </summary>
    [Serializable()]
    public abstract class PromptDynamic: IPrompt
    {
        /// <summary>
        /// The text-to-speech provider is not set by the constructor and stays null until it is
        /// assigned.
        /// </summary>
        private ITextToSpeechProvider m_ttsProvider;
        #region IPrompt Members
        public int ID
        {
            get { return m_ID; }
            set { m_ID = value; }
        }
        /// <summary>
        /// An ID of -1 means no ID has been assigned.
        /// </summary>
        private int m_ID = -1;

        public ITextToSpeechProvider TextToSpeechProvider
        {
            get { return m_ttsProvider; }
            set { m_ttsProvider = value; }
        }


        #endregion

        public PromptDynamic( int ID)
        {
            this.ID = ID;
        }
    }
}
