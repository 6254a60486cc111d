/*
 * A serializable IPrompt that names one file together with an integer ID. The value -1 marks an ID
 * that was not given.
 */
using System;

namespace jaltaRen.Framework.Telephony
{
    [Serializable]
    public class PromptStatic : IPrompt
    {
        #region Properties

        private int m_ID;
        /// <summary>
        /// Returns or sets the ID of this prompt item
        /// </summary>
        public int ID
        {
            get { return m_ID; }
            set { m_ID = value; }
        }

        private string m_filename = string.Empty;
        public string Filename
        {
            get { return m_filename; }
            set { m_filename = value; }
        }

        #endregion Properties

        #region Constructor

        /// <summary>
        /// The parameterless and filename-only constructors both leave ID at -1. Filename stays an
        /// empty string unless a constructor or the setter assigns it.
        /// </summary>
        public PromptStatic()
        {
            m_ID = -1;
        }
        /// <summary>
        /// Chains to the two-argument constructor with ID -1.
        /// </summary>
        public PromptStatic(string filename)
            : this(-1, filename)
        {

        }
        public PromptStatic(int id, string filename)
        {
            m_ID = id;
            m_filename = filename;
        }
        #endregion Constructor

        #region Overrides

        /// <summary>
        /// The filename is passed through StringHelper.StripPath and then wrapped as
        /// StaticItem[...], so the ID never appears in the text.
        /// </summary>
        public override string ToString()
        {
            return "StaticItem[" + jaltaRen.IQFramework.StringHelper.StripPath(m_filename) + "]";
        }
        #endregion Overrides
    }
}
