/*
 * Keeps the state of one phone call: a set of named call variables keyed by Guid, plus telephony
 * fields such as IDs, node, port and language. Properties like Ani and CallID do not store values
 * themselves; they read a variable by name and write through a name-to-Guid mapping, so they only
 * hold data once InitializeVariables has loaded the matching variables. Every read and write of
 * the dictionary happens under m_dataLock. Validated writes raise the static
 * CallVariablePropertyChange event through OnCallVariableChange, and HookEvent adds a second route
 * that fires on dictionary Replace notifications.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using jaltaRen.Common;
using jaltaRen.Lookup;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.ExtensionMethods;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.Ivr.Common
{
    [Serializable]
    public class CallRecord : ICallInfo
    {
        #region Publicly Exposed Helper Properties

        /// <summary>
        /// Reads match the variable by name, ignoring case, while writes go through
        /// UpdateVariableData(string, object), which changes a variable only if its Guid is already
        /// in the dictionary. Setting this before InitializeVariables changes nothing, and the
        /// getter then returns null.
        /// </summary>
        public string Ani
        {
            get { return GetVariableData<string>("<<ANI>>"); }
            set { UpdateVariableData("<<ANI>>", value); }
        }

        public string Dnis
        {
            get { return GetVariableData<string>("<<DNIS>>"); }
            set { UpdateVariableData("<<DNIS>>", value); }
        }

        public string Redirection
        {
            get { return GetVariableData<string>("<<Redirect>>"); }
            set { UpdateVariableData("<<Redirect>>", value); }
        }

        public string HuntGroup
        {
            get { return GetVariableData<string>("<<HuntGroup>>"); }
            set { UpdateVariableData("<<HuntGroup>>", value); }
        }

        public string CallerName
        {
            get { return GetVariableData<string>("<<CallerName>>"); }
            set { UpdateVariableData("<<CallerName>>", value); }
        }

        #endregion

        public Languages ActiveLanguage { get; set; }
        public Languages DefaultLanguage { get; protected set; }
        public long CallID
        {
            // The value is stored as text in the variable. Convert.ToInt64 returns 0 for a null
            // string, so a record with no CallID variable reads as 0. A stored "123" reads as 123.
            get { return Convert.ToInt64(GetVariableData<string>("<<CallID>>")); }
            set { UpdateVariableData("<<CallID>>", value.ToString()); }
        }
        public DateTime CallInitiatedAt { get; set; }//call info initialized time
        [DefaultValue(false)]
        public Boolean RecordingInMemory { get; set; }

        public String GlobalCallId { get; set; }
        public String PrimaryGlobalCallId { get; set; }
        public String SecondaryGlobalCallId { get; set; }
        public eLineState PhoneState { get; set; }
        public String PhoneDisplay { get; set; }
        public String ExecutingCallflowName { get; set; }
        public String DN { get; set; }
        public String DialedDigits { get; set; }

        public Int32 NodeID { get; set; }
        public String PortDN { get; set; }
        public jaltaRen.Framework.Common.Logging.Token LoggingPortToken { get; set; }

        /// <summary>
        /// Guards m_variables. Methods in this class call each other while holding it, for example
        /// the name-based UpdateVariableData calling the Guid-based one. This works because C# lock
        /// is reentrant for the thread that already holds it.
        /// </summary>
        private readonly Object m_dataLock = new Object();
        private readonly ObservableDictionary<Guid, ICallVariable> m_variables
            = new ObservableDictionary<Guid, ICallVariable>();

        // Static Events
        public static event EventHandler<ScreenPopEventArgs> CallVariablePropertyChange;
        /// <summary>
        /// Defaults both the active and the default language to English_UnitedStates.
        /// </summary>
        public CallRecord()
            : this(Languages.English_UnitedStates)
        {
        }

        public CallRecord(Languages defaultLanguage)
        {
            DefaultLanguage = defaultLanguage;
            ActiveLanguage = DefaultLanguage;
        }

        /// <summary>
        /// Attaching is not guarded, so calling this twice adds the handler twice and each Replace
        /// notification is then handled twice. Pair each call with UnhookEvent.
        /// </summary>
        public void HookEvent()
        {
            m_variables.CollectionChanged += VariableCollectionChanged;
        }
        public void UnhookEvent()
        {
            m_variables.CollectionChanged -= VariableCollectionChanged;
        }

        /// <summary>
        /// Adds only variables whose ID is not yet present, so variables already loaded keep their
        /// current data and object. Null entries and entries with Guid.Empty are dropped inside
        /// UpdateVariableData(ICallVariable).
        /// </summary>
        public void InitializeVariables(List<ICallVariable> variables)
        {
            lock (m_dataLock)
            {
            foreach (var callVariable in variables)
            {
                if (! m_variables.ContainsKey(callVariable.ID))
                {
                    UpdateVariableData(callVariable);
                }
            }
            }

        }

        /// <summary>
        /// Besides removing the entry, this resets ActiveLanguage to DefaultLanguage whichever
        /// variable was removed.
        /// </summary>
        public void RemoveVariable(Guid variableId)
        {
            lock (m_dataLock)
            {
                m_variables.Remove(variableId);
            }
            ActiveLanguage = DefaultLanguage;
        }

        /// <summary>
        /// Empties each variable's data but keeps the variables in the dictionary, so the
        /// name-based properties still work afterwards. CallID = 0 is written through the variable
        /// store as the text "0". NodeID goes to -1.
        /// </summary>
        public void Clear()
        {
            lock (m_dataLock)
            {
                foreach (var variable in m_variables.Values)
                {
                    variable.ClearData();
                }
            }

            ActiveLanguage = DefaultLanguage;
            GlobalCallId = null;
            CallID = 0;
            NodeID = -1;
            PortDN = string.Empty;
        }


        /// <summary>
        /// Finds the first variable whose name matches the tag, ignoring case, and converts its
        /// casted data to T with the private overload. If nothing matches, or the conversion fails,
        /// the result is default(T), for example null for string or 0 for long.
        /// </summary>
        public T GetVariableData<T>(string tag)
        {
            T retValue = default(T);
            lock (m_dataLock)
            {
                var matchedVariables = m_variables.Where(variable => variable.Value.Name.ToLower() == tag.ToLower());
                if (matchedVariables.Any()) retValue = GetVariableData<T>(matchedVariables.First().Value.GetCastedData());
            }
            return retValue;
        }

        public T GetVariableData<T>(Guid variableId)
        {
            T retValue = default(T);
            lock (m_dataLock)
            {
                var matchedVariables = m_variables.Where(variable => variable.Value.ID == variableId);
                if (matchedVariables.Any()) retValue = GetVariableData<T>(matchedVariables.First().Value.GetCastedData());
            }
            return retValue;
        }

        /// <summary>
        /// Matching uses callVariable.Equals against each stored variable, not the ID. The result
        /// therefore depends on how the variable type defines equality.
        /// </summary>
        public T GetVariableData<T>(ICallVariable callVariable)
        {
            T retValue = default(T);
            lock (m_dataLock)
            {
                var matchedVariables = m_variables.Where(variable => callVariable.Equals(variable.Value));
                if (matchedVariables.Any()) retValue = GetVariableData<T>(matchedVariables.First().Value.GetCastedData());
            }
            return retValue;
        }

        public ICallVariable GetVariable(Guid variableId)
        {
            ICallVariable returnVariable = null;
            lock (m_dataLock)
            {
                if (m_variables.ContainsKey(variableId))
                {
                    returnVariable = m_variables[variableId];
                }
            }
            return returnVariable;
        }

        /// <summary>
        /// The name match ignores case. If several variables share a name, the first one in
        /// dictionary enumeration order is returned.
        /// </summary>
        public ICallVariable GetVariable(string variableName)
        {
            ICallVariable returnVariable = null;
            lock (m_dataLock)
            {
                var matchedVariables = m_variables.Where(variable => variable.Value.Name.ToLower() == variableName.ToLower());
                if (matchedVariables.Any()) returnVariable = matchedVariables.ElementAt(0).Value;
            }
            return returnVariable;
        }

        public ICallVariable GetVariable(ICallVariable comparisonVariable)
        {
            ICallVariable returnVariable = null;
            lock (m_dataLock)
            {
                if (m_variables.ContainsKey(comparisonVariable.ID))
                {
                    returnVariable = m_variables[comparisonVariable.ID];
                }
            }
            return returnVariable;
        }

        /// <summary>
        /// Converts with Convert.ChangeType. The string "42" with T = long gives 42L. The string
        /// "abc" throws, the message is logged at Error level, and default(T) (0) is returned.
        /// Callers cannot tell a failed conversion from a stored default.
        /// </summary>
        private T GetVariableData<T>(Object value)
        {
            T rValue = default(T);
            try
            {
                
                rValue = (T)Convert.ChangeType(value, typeof(T));
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, ex.Message);
            }
            return rValue;
        }

        /// <summary>
        /// Reading the properties can throw, for example the CallID conversion of non-numeric text.
        /// Any exception is caught and turned into a fallback message, so this never throws to the
        /// logger that called it.
        /// </summary>
        public string ToDetailedStringInfo()
        {
            string detailInfo = "";
            try
            {
                detailInfo = string.Format("Ani:{0},CallID:{1},CallerName:{2},DN:{3},DialedDigits:{4},Dnis:{5},ExecutingCallflowName:{6},GlobalCallId:{7},HuntGroup:{8},PrimaryGlobalCallId:{9},Redirection:{10},SecondaryGlobalCallId:{11}", Ani, CallID, CallerName, DN, DialedDigits, Dnis, 
                    ExecutingCallflowName, GlobalCallId, HuntGroup, PrimaryGlobalCallId, Redirection, SecondaryGlobalCallId);
            }
            catch (Exception ex)
            {
                detailInfo = string.Format("Callinfo details UNKOWN because of a failure to serialize the message. {0}",ex.ToString());
            }
            return detailInfo;
        }
   

        /// <summary>
        /// Stores the given object under its ID, replacing any existing entry. No validation runs
        /// and no change event is raised from here; only a Replace notification, if hooked, would
        /// report it.
        /// </summary>
        public void UpdateVariableData(ICallVariable callVariable)
        {
            lock (m_dataLock)
            {
                if (callVariable != null && callVariable.ID != Guid.Empty)
                {
                    m_variables[callVariable.ID] = callVariable;
                    m_variables[callVariable.ID].Description = callVariable.Description;
                    m_variables[callVariable.ID].DateFormatType = callVariable.DateFormatType;
                    m_variables[callVariable.ID].TimeFormatType = callVariable.TimeFormatType;
                    m_variables[callVariable.ID].FormatCurrencyType = callVariable.FormatCurrencyType;
                }

            }
        }
        
        /// <summary>
        /// Updates only variables already in the dictionary; an unknown ID or Guid.Empty is
        /// ignored. Data is checked against the variable's DataType first, and invalid data leaves
        /// the variable unchanged.
        /// </summary>
        public void UpdateVariableData(Guid callVariableId, object data)
        {
            if (callVariableId != Guid.Empty)
            {
                lock (m_dataLock)
                {
                    if (m_variables.ContainsKey(callVariableId))
                    {
                        ICallVariable updatedCallVariable;
                        if (SetAndValidateData(m_variables[callVariableId], data, out updatedCallVariable))
                        {
                            // Writing the "<<Language>>" variable also switches ActiveLanguage. A
                            // value that converts to Languages.None falls back to
                            // English_UnitedStates.
                            if (m_variables[callVariableId].Name == "<<Language>>")
                            {
                                ActiveLanguage = jaltaRen.Framework.Common.ExtensionMethods.ExtensionMethods.ConvertToEnum<Languages>(data); 

                                if (ActiveLanguage == Languages.None)
                                {
                                    ActiveLanguage = Languages.English_UnitedStates;
                                }
                            }
                            m_variables[callVariableId] = updatedCallVariable;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Modifies the existing variable object in place, setting Data and the update time. It
        /// then raises the change event before the caller stores the variable back in the
        /// dictionary.
        /// </summary>
        private bool SetAndValidateData(ICallVariable oldCallVariable, object data, out ICallVariable updatedCallVariable)
        {
            if (ValidateData(data, oldCallVariable.DataType))
            {
                updatedCallVariable = oldCallVariable;
                updatedCallVariable.Data = data;
                updatedCallVariable.DataLastUpdated = DateTime.Now;

                OnCallVariableChange(new KeyValuePair<Guid, ICallVariable>(oldCallVariable.ID, updatedCallVariable));

                return true;
            }
            updatedCallVariable = null;
            return false;
        }

        /// <summary>
        /// Rules by type: null is always rejected. Lookup accepts only a Guid or a string, so an
        /// int 5 fails. Integer accepts anything whose text parses as a double, so "3.5" passes and
        /// "abc" fails. All other types accept any non-null value.
        /// </summary>
        public static bool ValidateData(object data, DataType dataType)
        {
            if (data == null)
            {
                Logger.Log(Level.Error, "Variable was NULL and could not validated");
                return false;
            }

            switch (dataType)
            {
                case DataType.Lookup:
                    return (data is Guid) || (data is string);

                case DataType.Integer:
                    double result;
                    return Double.TryParse(data.ToString(), out result);

                default:
                    {
                        return (Convert.ToString(data) != null);
                    }
            }
        }

        /// <summary>
        /// Changes the variable's type and format settings first, then sets the data. The settings
        /// therefore apply even if validation later rejects the data. The name must map to a Guid
        /// in CallVariableMapping.
        /// </summary>
        public void UpdateVariableData(string variableName, object data, VariableType overrideVariableType,
                                       DateFormatType dateFormat, TimeFormatType timeFormat,
                                       CurrencyFormatType currencyFormat)
        {
            lock (m_dataLock)
            {
                var variableId = SystemVariableConstants.CallVariableMapping[variableName];
                if (m_variables.ContainsKey(variableId))
                {
                    m_variables[variableId].VariableType = overrideVariableType;
                    m_variables[variableId].DateFormatType = dateFormat;
                    m_variables[variableId].TimeFormatType = timeFormat;
                    m_variables[variableId].FormatCurrencyType = currencyFormat;
                }
                UpdateVariableData(variableName, data);
            }
        }
        /// <summary>
        /// Turns the name into a Guid through SystemVariableConstants.CallVariableMapping and then
        /// delegates, so all checks and events come from the Guid overload.
        /// </summary>
        public void UpdateVariableData(string variableName, object data)
        {
            lock (m_dataLock)
            {
                UpdateVariableData(SystemVariableConstants.CallVariableMapping[variableName], data);
            }
        }

        /// <summary>
        /// Merges another call's info into this record. Most fields are copied only when the source
        /// has a value, so existing values survive empty input. Ani and CallerName are the
        /// exception: an empty source value blanks them. A null callinfo does nothing.
        /// </summary>
        public void UpdateVariableData(ICallInfo callinfo)
        {
            if (callinfo == null) return;

            #region Update Telephony Related Variables
            if (!string.IsNullOrEmpty(callinfo.PortDN))
            {
                this.PortDN = callinfo.PortDN;
            }
            // Only positive node IDs are copied, so a source of 0 or -1 keeps the current NodeID.
            if (callinfo.NodeID > 0)
            {
                this.NodeID = callinfo.NodeID;
            }
            if (this.CallID >= 0)
            {
                this.CallID = callinfo.CallID;
            }
            // Excludes DateTime.MinValue, the default of an unset DateTime, so an uninitialized
            // source time does not overwrite this record's time.
            if (callinfo.CallInitiatedAt > DateTime.MinValue && callinfo.CallInitiatedAt < DateTime.MaxValue)
            {
                this.CallInitiatedAt = callinfo.CallInitiatedAt;
            }
            if (!string.IsNullOrEmpty(callinfo.GlobalCallId))
            {
                this.GlobalCallId = callinfo.GlobalCallId;
            }
            if (!string.IsNullOrEmpty(callinfo.PrimaryGlobalCallId))
            {
                this.PrimaryGlobalCallId = callinfo.PrimaryGlobalCallId;
            }
            if (!string.IsNullOrEmpty(callinfo.SecondaryGlobalCallId))
            {
                this.SecondaryGlobalCallId = callinfo.SecondaryGlobalCallId;
            }
            if (!string.IsNullOrEmpty(callinfo.Ani))
            {
                this.Ani = callinfo.Ani;
            }
            else {
                this.Ani = string.Empty;
            }
            if (!string.IsNullOrEmpty(callinfo.Dnis))
            {
                this.Dnis = callinfo.Dnis;
            }
            if (!string.IsNullOrEmpty(callinfo.Redirection))
            {
                this.Redirection = callinfo.Redirection;
            }
            if (!string.IsNullOrEmpty(callinfo.CallerName))
            {
                this.CallerName = callinfo.CallerName;
            }
            else
            {
                this.CallerName = string.Empty;
            }
            if (!string.IsNullOrEmpty(callinfo.HuntGroup))
            {
                this.HuntGroup = callinfo.HuntGroup;
            }
            #endregion

            #region Update Execution Related Variables
            // Besides setting the field, this writes the time into the call variables.
            // <<CallReceivedTime>> and <<Now>> get the DateTime. <<Today>> gets the date as a
            // short date string, which depends on the current culture.
            if (callinfo.CallInitiatedAt > DateTime.MinValue && callinfo.CallInitiatedAt < DateTime.MaxValue)
            {
                this.CallInitiatedAt = callinfo.CallInitiatedAt;
                this.UpdateVariableData("<<CallReceivedTime>>", this.CallInitiatedAt);
                this.UpdateVariableData("<<Now>>", this.CallInitiatedAt);
                this.UpdateVariableData("<<Today>>", this.CallInitiatedAt.Date.ToShortDateString());
            }
            // Also writes the ID into the <<GlobalCallId>> variable, so handlers subscribed to
            // variable changes see it.
            if (!string.IsNullOrEmpty(callinfo.GlobalCallId))
            {
                this.GlobalCallId = callinfo.GlobalCallId;
                this.UpdateVariableData("<<GlobalCallId>>", this.GlobalCallId);
            }
            if (!string.IsNullOrEmpty(callinfo.PrimaryGlobalCallId))
            {
                this.PrimaryGlobalCallId = callinfo.PrimaryGlobalCallId;
            }
            if (!string.IsNullOrEmpty(callinfo.SecondaryGlobalCallId))
            {
                this.SecondaryGlobalCallId = callinfo.SecondaryGlobalCallId;
            }
            if (!string.IsNullOrEmpty(callinfo.DN))
            {
                this.DN = callinfo.DN;
            }
            if (!string.IsNullOrEmpty(callinfo.DialedDigits))
            {
                this.DialedDigits = callinfo.DialedDigits;
            }
            #endregion
            
        }

        public void ClearVariableData(ICallVariable callVariable)
        {
            ClearVariableData(callVariable.ID);
        }

        /// <summary>
        /// Only clears data on a variable that is present. The variable itself stays registered.
        /// </summary>
        public void ClearVariableData(Guid callVariableId)
        {
            lock (m_dataLock)
            {
                if (m_variables.ContainsKey(callVariableId))
                {
                    m_variables[callVariableId].ClearData();
                }
            }
        }

        /// <summary>
        /// GetVariable takes m_dataLock again while this method already holds it; the reentrant
        /// lock allows that.
        /// </summary>
        public void ClearVariableData(string variableName)
        {
            lock (m_dataLock)
            {
                var variable = GetVariable(variableName);
                if (variable != null)
                {
                    variable.ClearData();
                }
            }
        }

        /// <summary>
        /// Acts only on Replace notifications that carry a new item. The item is cast to
        /// KeyValuePair&lt;Guid, ICallVariable&gt;, the pair the dictionary holds.
        /// </summary>
        private void VariableCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Replace && e.NewItems.Count > 0)
            {
                var changedItem = (KeyValuePair<Guid, ICallVariable>)e.NewItems[0];
                OnCallVariableChange(changedItem);
            }
        }

        /// <summary>
        /// Formats the display value: currency types get a prefix, so 12.5 with Currency_Dollars
        /// becomes "$12.5" and with Currency_Euros "EUR12.5".
        /// </summary>
        private void OnCallVariableChange(KeyValuePair<Guid, ICallVariable> changedCallVariableItem)
        {
            
            string changedCallVariableData = string.Empty;
            if (changedCallVariableItem.Value != null && changedCallVariableItem.Value.Data != null)
            {
                changedCallVariableData = changedCallVariableItem.Value.Data.ToString();
                if (changedCallVariableItem.Value.VariableType == VariableType.Currency_Dollars)
                {
                    changedCallVariableData = "$" + changedCallVariableItem.Value.Data;
                }
                else if (changedCallVariableItem.Value.VariableType == VariableType.Currency_Euros)
                {
                    changedCallVariableData = "EUR" + changedCallVariableItem.Value.Data;
                }
                else if (changedCallVariableItem.Value.VariableType == VariableType.Currency_Pounds)
                {
                    changedCallVariableData = "GBP" + changedCallVariableItem.Value.Data;
                }
            }
            // Variables listed in CallVariableToCallInfoStreamTypeMapping produce an extra event.
            // It carries the mapped stream type name and the raw, unprefixed data.
            if (SystemVariableConstants.CallVariableToCallInfoStreamTypeMapping.ContainsKey(changedCallVariableItem.Value.Name))
            {
                CallVariablePropertyChange.Fire(this, new ScreenPopEventArgs(PortDN,NodeID ,CallID,GlobalCallId,CallInitiatedAt, SystemVariableConstants.CallVariableToCallInfoStreamTypeMapping[changedCallVariableItem.Value.Name].ToString(), changedCallVariableItem.Value.Data == null ? string.Empty : changedCallVariableItem.Value.Data.ToString()));
            }

            // Raised for every change, using the display name and the formatted value, with the
            // record's current port, node, call and global IDs attached.
            CallVariablePropertyChange.Fire(this, new ScreenPopEventArgs(PortDN, NodeID, CallID, GlobalCallId, CallInitiatedAt,changedCallVariableItem.Value == null ? string.Empty : changedCallVariableItem.Value.DisplayName, changedCallVariableItem.Value.Data == null ? string.Empty : changedCallVariableData));

        }

    }
}
