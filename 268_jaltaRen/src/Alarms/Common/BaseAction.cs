/*
 * Abstract base for alarm actions. It keeps the two flags Alarm checks before performing or
 * undoing an action and leaves the work, the setup, serialization and copying to subclasses. Both
 * flags start false, so a new action runs and is undone only when the alarm allows undoing.
 */
using System;
using System.Collections;
using System.Runtime.Serialization;

namespace jaltaRen.Alarms.Common
{
    public abstract class BaseAction : IAction, ISerializable, ICloneable
    {
        #region Members
        protected bool m_bDisabled;
        protected bool m_bAlwaysUnperform;
        #endregion

        #region Constructors
        public BaseAction()
        {
            m_bDisabled = false;
            m_bAlwaysUnperform = false;         // don't call Unperform() if the owning condition is unevaluated, unless this is true
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// When true, Alarm skips this action both when performing and when undoing.
        /// </summary>
        public virtual bool Disabled
        {
            get { return m_bDisabled; }
            set { m_bDisabled = value; }
        }

        public virtual bool AlwaysUnperform
        {
            get { return this.m_bAlwaysUnperform; }
            set { this.m_bAlwaysUnperform = value; }
        }
        #endregion


        #region IAction Members
        public abstract void Perform();
        public abstract void Perform(object actionTarget);
        public abstract void Unperform();
        public abstract void Unperform(object actionTarget);
        public abstract void Initialize(System.Collections.Hashtable actionTargets);
        #endregion

        #region ISerializable Members
        /// <summary>
        /// Subclasses decide what to persist, since the two flags are not written here.
        /// </summary>
        public abstract void GetObjectData(SerializationInfo info, StreamingContext context);
        #endregion

        #region ICloneable Members
        /// <summary>
        /// Creates a deep copy of an existing action 
        /// </summary>
        /// <returns>A copy of the existing action</returns>
        public abstract object Clone();
        #endregion
    }
}
