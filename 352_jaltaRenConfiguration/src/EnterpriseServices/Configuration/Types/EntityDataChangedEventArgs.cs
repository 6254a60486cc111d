/*
 * Carries a batch of EntityDataChange records together with who made them, when, and a sync stamp,
 * and optionally a filter expression. IsMatch parses that filter and evaluates it against each
 * change. It reports whether anything passes, and it narrows the stored list to the passing
 * changes as a side effect.
 */
namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Types {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.Serialization;
    using global::jaltaRen.Framework.Common.WCF;
    using global::jaltaRen.Configuration.EnterpriseServices.Client.Communications;
    
    
    /// <summary>
    /// Derives from ReceivedEventArgs and also exposes IsMatch and FilterExpression for
    /// IFilteredEventArgs.
    /// </summary>
    [global::System.SerializableAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute()]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(EntityDataChange))]
    public class EntityDataChangedEventArgs : ReceivedEventArgs, IFilteredEventArgs  {
        
        private List<EntityDataChange> m_changeList;

        private string m_filterExpression;

        private object mTag;

        /// <summary>
        /// Leaves ChangeList and FilterExpression null. IsMatch then returns true without touching
        /// the list.
        /// </summary>
        public EntityDataChangedEventArgs() {
        }

        /// <summary>
        /// The caller's list object is stored by reference, so later changes to it, including the
        /// narrowing done by IsMatch, are seen by both sides.
        /// </summary>
        public EntityDataChangedEventArgs(string lastModifedBy, DateTime lastModifed, Guid aSyncStamp, List<EntityDataChange> changes) {
            this.LastModifiedBy = lastModifedBy;
            this.m_changeList = changes;
            this.LastModified = lastModifed;
            this.SyncStamp = aSyncStamp;
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public List<EntityDataChange> ChangeList {
            get {
                return this.m_changeList;
            }
            set {
                this.m_changeList = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string LastModifiedBy {
            get;
            set;
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.DateTime LastModified {
            get;
            set;
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Guid SyncStamp {
            get;
            set;
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public object Tag {
            get {
                return this.mTag;
            }
            set {
                WcfUtils.AssertWcfSerializable(value, "The object assigned to the Tag property is not serializable");
                this.mTag = value;
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public String FilterExpression {
            get {
                return this.m_filterExpression;
            }
            set {
                this.m_filterExpression = value;
            }
        }

        /// <summary>
        /// Excluded from serialization because it is computed. Reading it is not side-effect free:
        /// with three changes and a filter matching one, ChangeList becomes that single change and
        /// the result is true. If nothing matches, the list stays as it was and the result is
        /// false. A filter that fails to parse also gives false, and a second read filters the
        /// already narrowed list.
        /// </summary>
        [global::System.Runtime.Serialization.IgnoreDataMemberAttribute()]
        public bool IsMatch {
            get {
                bool isMatch = false;
                if (string.IsNullOrEmpty(this.m_filterExpression)) {
                    isMatch = true;
                } else {
                    global::jaltaRen.Configuration.EnterpriseServices.Client.FilterExpression fe;
                    if (global::jaltaRen.Configuration.EnterpriseServices.Client.FilterExpression.TryParse(this.m_filterExpression, out fe)) {
                        // ToList materializes the matches once, so Evaluate runs a single time per
                        // change.
                        List<EntityDataChange> filteredChanges = this.m_changeList.Where(change => fe.Evaluate(change)).ToList();
                        if (filteredChanges.Count > 0) {
                            this.m_changeList = filteredChanges;
                            isMatch = true;
                        }
                    }
                }
                return isMatch;
            }
        }
    }
}
