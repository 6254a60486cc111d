/*
 * Links one named output to a call variable, with the variable's Guid ID kept as text in Mapping.
 * GetMappedCallVariable finds that variable in the shared LookUpManager.CallVariableAll
 * collection. SetMappedCallVariable uses it to store a value in the variable's Data and then calls
 * Save. When Mapping is not a Guid or no variable matches, the lookup returns null and the write
 * does nothing.
 */
using System;
using System.ComponentModel;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Framework.Common.Logging;
using System.Linq;

namespace jaltaRen.Ivr.Workflow.Activities
{
    [Serializable]
    public class ExecutionOutputMapping : INotifyPropertyChanged, ICloneable
    {
        private string m_OutputID;
        /// <summary>
        /// Output node to map to call variables
        /// </summary>
        public virtual string Output
        {
            get { return m_OutputID; }
            set
            {
                m_OutputID = value;
                NotifyPropertyChanged("Output");
            }
        }

        /// <summary>
        /// Call variable id to put the output node data to
        /// </summary>
        private string m_Mapping;
        public virtual string Mapping
        {
            get { return m_Mapping; }
            set
            {
                m_Mapping = value;
                NotifyPropertyChanged("Mapping");
            }
        }

        /// <summary>
        /// Raises PropertyChanged
        /// </summary>
        /// <param name="info"></param>
        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged(string info)
        {
            if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(info));
        }


        public ExecutionOutputMapping(string output, string mapping)
        {
            m_OutputID = output;
            m_Mapping = mapping;
        }

        public ExecutionOutputMapping(string output)
            : this(output, string.Empty)
        {
        }

        /// <summary>
        /// Leaves Output and Mapping null, so GetMappedCallVariable returns null until Mapping is
        /// set.
        /// </summary>
        public ExecutionOutputMapping()
        {
        }

        #region Methods

        public virtual CallVariable GetMappedCallVariable()
        {
            Guid lookupID;
            // A null, empty or non-Guid Mapping fails to parse here and goes straight to the null
            // return.
            if (Guid.TryParse(this.m_Mapping, out lookupID))
            {
                // Any is checked first because First throws when nothing matches. The collection
                // is read once for each of the two calls.
                if (LookUpManager.CallVariableAll.Any<CallVariable>(cv => cv.ID.Equals(lookupID)))
                {
                    CallVariableCollection cvColl = LookUpManager.CallVariableAll;
                    return cvColl.First<CallVariable>(cv => cv.ID.Equals(lookupID));
                }
            }
            return null;
        }

        public virtual void SetMappedCallVariable(object value)
        {
            var callVariable = GetMappedCallVariable();
            // An unmapped or unknown variable is skipped without any error, so callers cannot tell
            // a skipped write from a saved one.
            if (callVariable != null)
            {
                callVariable.Data = value;
                callVariable.Save();
            }
        }

        #endregion

        public object Clone()
        {
            // The copy does not carry the original's PropertyChanged subscribers.
            var clone = new ExecutionOutputMapping(m_OutputID, m_Mapping);
            return clone;
        }
    }
}
