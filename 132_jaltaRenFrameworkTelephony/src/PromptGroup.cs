/*
 * Holds an ordered list of prompts with a name, a Guid ID and a delay value. Plain file names are
 * wrapped as PromptStatic items, and ContainsDynamicItems reports whether any PromptDynamic item
 * is present.
 */
using System;
using System.Collections.Generic;

namespace jaltaRen.Framework.Telephony
{
    [Serializable]
    public class PromptGroup
    {
        private string m_name;
        private Guid m_ID;
        private int m_delay;
        private List<IPrompt> m_Prompts;

        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        public Guid ID
        {
            get { return m_ID; }
            set { m_ID = value; }
        }

        public int Delay
        {
            get { return m_delay; }
            set { m_delay = value; }
        }

        public IPrompt[] Prompts
        {
            // Returns a copy, so changing the returned array does not change the group.
            get { return m_Prompts.ToArray(); }
            set
            {
                // An empty array clears the list, but a non-empty one is appended to the current
                // prompts instead of replacing them. For example, assigning 3 prompts to a group
                // of 2 leaves 5.
                if (value.Length == 0)
                {
                    m_Prompts.Clear();
                    return;
                }
                m_Prompts.AddRange(value);
            }

        }

        public PromptGroup()
        {
            m_Prompts = new List<IPrompt>();
        }

        /// <summary>
        /// The shorter constructors chain to the full ones, defaulting the ID to Guid.Empty and the
        /// delay to 0.
        /// </summary>
        public PromptGroup(List<string> filenames) : this(filenames, 0) { }
        public PromptGroup(List<string> filenames, int delay) : this(Guid.Empty, filenames, delay) { }

        public PromptGroup(Guid promptGroupId, List<string> filenames) : this(promptGroupId, filenames, 0) { }
        public PromptGroup(Guid promptGroupId, List<string> filenames, int delay)
        {
            m_ID = promptGroupId;
            m_delay = delay;
            m_Prompts = new List<IPrompt>();
            // Each file name becomes one PromptStatic, in list order.
            foreach (string filename in filenames)
                m_Prompts.Add(new PromptStatic(filename));
        }

        public PromptGroup(List<IPrompt> prompts) : this(prompts, 0) { }
        public PromptGroup(Guid promptGroupId, List<IPrompt> prompts) : this(promptGroupId, prompts, 0) { }
        public PromptGroup(List<IPrompt> prompts, int delay) : this(Guid.Empty, prompts, delay) { }
        public PromptGroup(Guid promptGroupId, List<IPrompt> prompts, int delay)
        {
            m_ID = promptGroupId;
            m_delay = delay;
            m_Prompts = new List<IPrompt>();
            m_Prompts.AddRange(prompts);
        }

        public override string ToString()
        {
            // No constructor sets the name, so an unnamed group formats as "PromptGroup [(n)]".
            return String.Format("PromptGroup [{0}({1})]", m_name, m_Prompts.Count);
        }
        public bool ContainsDynamicItems()
        {
            bool l_ContainsDynamicItems = false;
            // Walks the copy made by the Prompts getter and stops at the first PromptDynamic
            // found.
            foreach (IPrompt prompt in this.Prompts)
                if (prompt is PromptDynamic)
                {
                    l_ContainsDynamicItems = true;
                    break;
                }
            return l_ContainsDynamicItems;
        }


    }

}
