/*
 * An alarm pairs an ordered list of conditions with an ordered list of actions. EvaluateAndPerform
 * checks the conditions and, when all of them pass, performs every enabled action. When they fail,
 * it undoes the actions, limited to actions marked AlwaysUnperform when unperforming is not
 * allowed. Initialize hands the conditions and actions the targets they need, while the other
 * overloads pass targets on each call. The triggered flag is the only state kept between calls,
 * and it is neither serialized nor cloned. AlarmCollection is a typed list of alarms that refills
 * its inner list once deserialization has finished.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Runtime.Serialization;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Security;

namespace jaltaRen.Alarms.Common
{

    #region "-- Alarm --"
    /// <summary>
    /// Persisted through GetObjectData and the SerializationInfo constructor, so only the
    /// conditions, the actions and the name are stored.
    /// </summary>
    [Serializable]
    public class Alarm: ISerializable, ICloneable
    {
        #region Constants
        /// <summary>
        /// Keys under which GetObjectData writes and the serialization constructor reads the three
        /// persisted fields; changing a value stops existing serialized alarms from loading that
        /// field.
        /// </summary>
        protected const string ALARM_CONDITIONS = "AlarmConditions";
        protected const string ALARM_ACTIONS = "AlarmActions";
        protected const string ALARM_NAME = "AlarmName";
        #endregion

        #region Members
        /// <summary>
        /// Conditions and actions are kept in insertion order, and every evaluation, perform and
        /// unperform loop walks them in that order.
        /// </summary>
        protected ArrayList m_conditions;
        protected ArrayList m_actions;
        /// <summary>
        /// Set after an evaluation whose conditions all passed and cleared by a later failing one;
        /// it starts false and is not persisted or cloned.
        /// </summary>
        protected bool m_isTriggered;
        protected string m_strAlarmName;
        #endregion

        #region Constructors

        /// <summary>
        /// An empty alarm: with no conditions EvaluateConditions returns true, so every evaluation
        /// performs the actions.
        /// </summary>
        public Alarm() : this(new Condition[0], new IAction[0])
        {
        }

        public Alarm(Condition[] conditions, IAction[] actions) : this(conditions, actions, null)
        {
        }

        /// <summary>
        /// The arrays are copied into new lists, so later changes to the caller's arrays do not
        /// reach the alarm; a null array makes the ArrayList constructor throw.
        /// </summary>
        public Alarm(Condition[] conditions, IAction[] actions, string aAlarmName)
        {
            m_conditions = new ArrayList(conditions);
            m_actions = new ArrayList(actions);
            m_strAlarmName = aAlarmName;
        }

        public Alarm(SerializationInfo serializationInfo, StreamingContext context)
        {
			m_conditions = serializationInfo.GetValue(ALARM_CONDITIONS, typeof(ArrayList)) as ArrayList;
			m_actions = serializationInfo.GetValue(ALARM_ACTIONS, typeof(ArrayList)) as ArrayList;

            // A stream without the name entry makes GetString throw, and the catch falls back to
            // an empty name rather than null.
            try
            {
                m_strAlarmName = serializationInfo.GetString(ALARM_NAME);
            }
            catch
            {
                m_strAlarmName = String.Empty;
            }
        }
        #endregion

        #region Public properties
        /// <summary>
        /// Returns a fresh array copy, so changing it leaves the alarm's list untouched; use
        /// AddCondition and RemoveCondition to change the alarm.
        /// </summary>
        public virtual Condition[] Conditions
        {
            get
            {
                Condition[] conditions = new Condition[m_conditions.Count];
                m_conditions.CopyTo(conditions);
                return conditions; 
            }
        }
        
        public virtual IAction[] Actions
        {
            get
            { 
                IAction[] actions = new IAction[m_actions.Count];
                m_actions.CopyTo(actions);
                return actions;
            }
        }

        public virtual string AlarmName
        {
            get { return m_strAlarmName; }
            set {m_strAlarmName = value;}
        }
        #endregion

        #region Initialization
        /// <summary>
        /// Gives each condition the object and delegate it reads values through, and each action
        /// the table of targets it may act on.
        /// </summary>
        public void Initialize(object conditionTarget, System.Collections.Hashtable actionTargets, GetPropertyValueDelegate getPropertyValueDelegate)
        {
            foreach (Condition condition in m_conditions)
            {
                condition.Initialize(conditionTarget, getPropertyValueDelegate);
            }

            foreach (IAction action in this.m_actions)
            {
                action.Initialize(actionTargets);
            }
        }
        #endregion

        #region Condition methods
        public virtual void AddCondition(Condition condition)
        {
            m_conditions.Add(condition);
        }

        /// <summary>
        /// ArrayList.Remove drops only the first equal entry and does nothing when none matches.
        /// </summary>
        public virtual void RemoveCondition(Condition condition)
        {
            m_conditions.Remove(condition);
        }
        #endregion

        #region Action methods
        public virtual void AddAction(IAction action)
        {
            m_actions.Add(action);
        }

        public virtual void RemoveAction(IAction action)
        {
            m_actions.Remove(action);
        }
        #endregion

        #region Evaluate and Perform
        public virtual bool EvaluateAndPerform()
        {
            return this.EvaluateAndPerform(true);
        }

        /// <summary>
        /// Example: conditions pass on one call, so the actions are performed and the flag is set;
        /// they fail on the next call, so UnperformActions runs once and the flag clears; a third
        /// failing call does nothing.
        /// </summary>
        public virtual bool EvaluateAndPerform(bool allowUnperform)
        {
            bool bAlarmStatus = false;
            try
            {
                //Evaludate all the conditions
                bAlarmStatus = this.EvaluateConditions();
                if (bAlarmStatus == true)
                {
                    //Perform the actions if any of the conditions are true;
                    this.PerformActions();
                    //Mark the alrm condition as active...
                    m_isTriggered = true;
                }
                else
                {
                    //Unperform if the alarm is untriggered...
                    if (m_isTriggered == true)
                           
                    {
                        this.UnperformActions(allowUnperform);
                        m_isTriggered = false;
                    }
                    
                }
            }
            catch (Exception e)
            {
                // Exceptions are logged and swallowed. The return value is whatever bAlarmStatus
                // held at that point, so a throw inside PerformActions returns true while
                // m_isTriggered keeps its old value.
                Logger.Log(Level.Error, "Alarm::EvaluateAndPerform() - Alarm failed to trigger/untrigger properly due to unhandled exception: {0} {1}", e.Message, e.StackTrace);
            }

            return bAlarmStatus;              
        }

        public virtual bool EvaluateAndPerform(object conditionTarget, object actionTarget)
        {
            return this.EvaluateAndPerform(conditionTarget, actionTarget, true);
        }

        /// <summary>
        /// Unlike the overload without targets, a failing evaluation here unperforms on every call,
        /// whether or not the alarm was triggered before.
        /// </summary>
        public virtual bool EvaluateAndPerform(object conditionTarget, object actionTarget, bool allowUnperform)
        {
            bool bAlarmStatus = false;
            try
            {
                //Evaludate all the conditions
                bAlarmStatus = this.EvaluateConditions(conditionTarget);
                if (bAlarmStatus == true)
                {
                    //Perform the actions if any of the conditions are true;
                    this.PerformActions(actionTarget);
                    //Mark the alrm condition as active...
                    m_isTriggered = true;
                }
                else
                {
                    this.UnperformActions(actionTarget, allowUnperform);
                    m_isTriggered = false;
                        
                }
            }
            catch (Exception e)
            {
                Logger.Log(Level.Error, "Alarm::EvaluateAndPerform() - Alarm failed to trigger/untrigger properly due to unhandled exception: {0} {1}", e.Message, e.StackTrace);
            }

            return bAlarmStatus;
        }

        /// <summary>
        /// All conditions must pass: the loop stops at the first false, so later conditions are not
        /// evaluated, and an empty list yields true.
        /// </summary>
        public virtual bool EvaluateConditions()
        {
            bool bEvalutaion = true;
            foreach (Condition condition in this.m_conditions)
            {
                bEvalutaion = condition.Evaluate();
                if (bEvalutaion == false)
                    break;
            }
            return bEvalutaion;
        }

        public virtual bool EvaluateConditions(object conditionTarget)
        {
            bool bEvalutaion = true;
            foreach (Condition condition in this.m_conditions)
            {
                bEvalutaion = condition.Evaluate(conditionTarget);
                if (bEvalutaion == false)
                    break;
            }
            return bEvalutaion;
        }

        /// <summary>
        /// Disabled actions are skipped; the others run in list order.
        /// </summary>
        public virtual void PerformActions()
        {
            foreach (IAction action in this.m_actions)
            {
                if (action.Disabled == false)
                    action.Perform();
            }
        }

        public virtual void PerformActions(object actionTarget)
        {
            foreach (IAction action in this.m_actions)
            {
                if (action.Disabled == false)
                    action.Perform(actionTarget);
            }
        }

        public virtual void UnperformActions()
        {
            this.UnperformActions(true);
        }

        /// <summary>
        /// An enabled action is undone when allowUnperform is true or its AlwaysUnperform is set.
        /// For example, with allowUnperform false and two enabled actions, only one of them marked
        /// AlwaysUnperform, just that one is undone.
        /// </summary>
        public virtual void UnperformActions(bool allowUnperform)
        {
            foreach (IAction action in this.m_actions)
            {
                if (action.Disabled == false)
                {
                    if (allowUnperform || action.AlwaysUnperform)
                    {
                        action.Unperform();
                    }
                }
            }
        }

        public virtual void UnperformActions(object actionTarget)
        {
            this.UnperformActions(actionTarget, true);
        }

        public virtual void UnperformActions(object actionTarget, bool allowUnperform)
        {
            foreach (IAction action in this.m_actions)
            {
                if (action.Disabled == false)
                {
                    if (allowUnperform || action.AlwaysUnperform)
                    {
                        action.Unperform(actionTarget);
                    }
                }
            }
        }
        #endregion

        #region Serialize/Deserialize
        /// <summary>
        /// Stores the lists themselves, so every condition and action must be serializable as well;
        /// m_isTriggered is left out, so a restored alarm starts untriggered.
        /// </summary>
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue(ALARM_CONDITIONS, m_conditions);
            info.AddValue(ALARM_ACTIONS, m_actions);
            info.AddValue(ALARM_NAME, m_strAlarmName);
        }
        #endregion


        #region ICloneable Members

        /// <summary>
        /// Creates a deep copy of an existing Alarm object
        /// </summary>
        /// <returns>A copy of the existing Alarm object</returns>
        public object Clone()
        {
            // Create a deep copy of the conditions to add to the copy
            Condition[] conditionsCopy = new Condition[this.m_conditions.Count];
            // Each entry is copied through its own Clone, so the new alarm holds distinct
            // condition and action objects as long as each Clone returns a new one.
            for (int index = 0; index < this.m_conditions.Count; index++)
            {
                Condition originalCondition = (Condition)this.m_conditions[index];
                Condition copiedCondition = originalCondition.Clone() as Condition;
                conditionsCopy[index] = copiedCondition;
            }

            // Create a deep copy of the actions to add to the copy
            IAction[] actionsCopy = new IAction[this.m_actions.Count];
            for (int index = 0; index < this.m_actions.Count; index++)
            {
                IAction originalAction = (IAction)this.m_actions[index];
                IAction copiedAction = originalAction.Clone() as IAction;
                actionsCopy[index] = copiedAction;
            }

            // The copy starts untriggered, because only the conditions, the actions and the name
            // are passed on.
            Alarm alarmCopy = new Alarm(conditionsCopy, actionsCopy, this.AlarmName);
            return alarmCopy;
        }

        #endregion
    }
    #endregion

    #region "- AlarmCollection -"
    /// <summary>
    /// Only the inner list is written; on reading, its elements are held aside and moved into the
    /// collection after the whole graph is rebuilt.
    /// </summary>
    [Serializable]
    public class AlarmCollection : System.Collections.CollectionBase, ISerializable, IDeserializationCallback
    {
        const string INNER_LIST = "innerList";
        System.Collections.ArrayList m_tempList;

        public AlarmCollection()
        {
        }

        /// <summary>
        /// The elements may not be fully deserialized yet when this runs, so they are kept in
        /// m_tempList until OnDeserialization moves them into InnerList.
        /// </summary>
        public AlarmCollection(SerializationInfo si, StreamingContext context)
        {
            m_tempList = si.GetValue(INNER_LIST, typeof(System.Collections.ArrayList)) as System.Collections.ArrayList; 
        }

        public void CopyTo(System.Array array, int index)
        {
            this.InnerList.CopyTo(array, index);
        }
        
        /// <summary>
        /// The getter uses as, so an entry that is not an Alarm reads as null.
        /// </summary>
        public Alarm this[int index]
        {
            get { return this.InnerList[index] as Alarm; }
            set { this.InnerList[index] = value; }
        }
        
        public void Insert(int index, Alarm value)
        {
            this.InnerList.Insert(index, value);
        }
        
        public void Remove(Alarm value)
        {
            this.InnerList.Remove(value);
        }

        public bool Contains(Alarm value)
        {
            return this.InnerList.Contains(value);
        }
        
        public int IndexOf(Alarm value)
        {
            return InnerList.IndexOf(value);
        }
        
        /// <summary>
        /// Returns the index at which the alarm was added.
        /// </summary>
        public int Add(Alarm value)
        {
            return this.InnerList.Add(value);
        }
        
        #region ISerializable Implementation
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue(INNER_LIST, this.InnerList);
        }
        
        /// <summary>
        /// Runs after deserialization has completed and appends each held alarm in its stored
        /// order.
        /// </summary>
        public void OnDeserialization(object sender)
        {
            foreach (Alarm alarm in m_tempList)
            {
                InnerList.Add(alarm);
            }
        }
        #endregion
    }
    #endregion
}
