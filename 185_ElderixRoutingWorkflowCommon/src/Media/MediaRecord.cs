/*
 * Keeps the variables of one contact (voice, chat, SMS, email or open media) keyed by ID, and lets
 * workflow code read, write, convert and clear them. A screen-pop event fires when a flagged
 * variable's value changes. Most reads and writes run under one private lock. Name lookups first
 * map known system variable names to fixed IDs, then fall back to a case-insensitive name search
 * for user variables. Reading queue-statistic variables first asks the realtime provider to
 * refresh the record, and reading the email body or SMS message first reloads it from the message
 * index controller by GlobalCallId. After JSON deserialization both providers must be set again,
 * and HookEvent must be called before dictionary replace notifications raise screen pops.
 */
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using Elderix.Routing.Workflow.Common.Realtime;
using Elderix.Routing.Workflow.Common.Variable;
using Elderix.Routing.Workflow.Common.Telephony;
using Newtonsoft.Json;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using jaltaRen.Common;
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using jaltaRen.MCC.Server.Common.Models;

namespace Elderix.Routing.Workflow.Common.Media
{
    /// <summary>
    /// Each instance owns its own Variables dictionary and activity hit counts. The providers it is
    /// given are held by reference and passed on unchanged to clones.
    /// </summary>
    [Serializable]
    public class MediaRecord : IMediaRecord, ICloneable
    {
        /// <summary>
        /// May be null, for example after the parameterless constructor or deserialization.
        /// Realtime refreshes then log an error and leave the queue-statistic variables as they
        /// are.
        /// </summary>
        private IRealtimeProvider mRealtimeProvider;
        /// <summary>
        /// When null, ShouldUpdateBody and ShouldUpdateMessage return false, so body and message
        /// variables are read as stored, with no reload.
        /// </summary>
        private IMessageIndexController mMessageIndexController;

        public MediaRecord()
            : this(null, null)
        {
        }

        /// <summary>
        /// Serializes access to Variables. The lock is a reentrant monitor, so nested GetInsideLock
        /// and ActInsideLock calls on the same thread do not block. One such chain is
        /// UpdateVariableData, then SetAndValidateData, then OnCallVariableChange, then
        /// GetVariableData.
        /// </summary>
        private readonly object mDataLock = new object();
        /// <summary>
        /// Per-activity counters. They are not copied by Clone or the record-copy constructor, so a
        /// clone starts with every count at 0.
        /// </summary>
        private ConcurrentDictionary<Guid, int> AcivityHitCountDictionary = new ConcurrentDictionary<Guid, int>();

        public MediaRecord(IRealtimeProvider realtimeProvider, IMessageIndexController messageIndexController)
        {
            SendScreenpopData = true;
            mRealtimeProvider = realtimeProvider;
            mMessageIndexController = messageIndexController;
            Variables = new ObservableDictionary<Guid, LittleCallVariable>();
            AcivityHitCountDictionary = new ConcurrentDictionary<Guid, int>();
        }

        /// <summary>
        /// Seeds variables after the base constructor has set up the providers and an empty
        /// dictionary. If the seed has duplicate IDs, the first one is kept.
        /// </summary>
        public MediaRecord(IRealtimeProvider realtimeProvider, IMessageIndexController messageIndexController, IEnumerable<LittleCallVariable> variables) : this(realtimeProvider, messageIndexController)
        {
            // Prime the collection with a seed of variables
            InitializeVariables(variables);
            AcivityHitCountDictionary = new ConcurrentDictionary<Guid, int>();
        }

        /// <summary>
        /// The other record's variable instances are stored as they are, so both records share
        /// them. The four workflow and subroutine variables are then replaced with the results of
        /// their Clone calls. Their IDs were already added by InitializeVariables, so each
        /// UpdateVariableData call replaces the entry rather than adding one. GetVariable on the
        /// source record can also trigger that record's realtime refresh.
        /// </summary>
        public MediaRecord(IRealtimeProvider realtimeProvider, IMessageIndexController messageIndexController, IMediaRecord mediaRecord)
        {
            SendScreenpopData = true;
            mRealtimeProvider = realtimeProvider;
            mMessageIndexController = messageIndexController;
            Variables = new ObservableDictionary<Guid, LittleCallVariable>();
            AcivityHitCountDictionary = new ConcurrentDictionary<Guid, int>();
            InitializeVariables(mediaRecord.Variables.Values);

            // [MCC-40274]: Force Send Workflow Id, WorkflowName and WorkflowType to CTI Client, as data is lost on transfer, and these variables aren't sent to the call manager
            var workflowId = mediaRecord.GetVariable("<<WorkflowId>>");
            // A null result means the source record has no such variable, and nothing is replaced.
            if (workflowId != null) { var workflowIdVariable = workflowId.Clone(); UpdateVariableData(workflowIdVariable); }

            var workflowName = mediaRecord.GetVariable("<<WorkflowName>>");
            if (workflowName != null) { var workflowNameVariable = workflowName.Clone(); UpdateVariableData(workflowNameVariable); }

            var workflowType = mediaRecord.GetVariable("<<WorkflowType>>");
            if (workflowType != null) { var workflowTypeVariable = workflowType.Clone(); UpdateVariableData(workflowTypeVariable); }

            // [MCC-40274]: Force Send Subroutine Name to CTI Client, as data is lost on Transitioning from WM to Agent (local root variable).
            var subroutineName = mediaRecord.GetVariable("<<SubroutineName>>");
            if (subroutineName != null) { var subroutineNameVariable = subroutineName.Clone(); UpdateVariableData(subroutineNameVariable); }
        }

        /// <summary>
        /// Static, so every subscriber receives changes from every MediaRecord. The sender argument
        /// identifies the record.
        /// </summary>
        public static event EventHandler<ScreenPopEventArgs> CallVariablePropertyChange;

        /// <summary>
        /// Returns the GlobalCallId variable instance itself, or null when the record has none. The
        /// getter goes through GetVariable, so it takes the data lock while resolving.
        /// </summary>
        public object SyncLock => GetVariable("<<GlobalCallId>>");

        public bool SendScreenpopData { get; set; }
        public ObservableDictionary<Guid, LittleCallVariable> Variables { get; set; }
        public Token LogToken { get; set; }

        /// <summary>
        /// Dereferences the realtime provider directly. It needs a provider set through the
        /// constructor or SetRealtimeProvider.
        /// </summary>
        [JsonIgnore]
        public object EntityCache => GetRealtimeProvider().EntityCache;

        /// <summary>
        ///     Get value from MediaRecord if Activity Id is set. Otherwise give default value.
        /// </summary>
        /// <param name="activityId">activity id to save</param>
        /// <returns>Return default value if no value is assign for activity Id or retuns the value assign for activity Id</returns>
        public int GetActivityHitCountData(Guid activityId)
        {
            // TryGetValue resets the out value to 0 on a miss, so an unknown activity yields 0.
            int value = 0; // if data not found for a particular activity id send 0
            AcivityHitCountDictionary.TryGetValue(activityId, out value);
            return value;
        }

        /// <summary>
        ///     Update value for Activity if Activity Id is set.
        /// </summary>
        /// <param name="activityId">activity id to save</param>
        /// <param name="data">data to save</param>
        /// <returns>Update value of value assign for activity Id or Set value if no value is assign form Activity Id</returns>
        public int AddUpdateActivityHitCountData(Guid activityId, int data)
        {
            // Overwrites rather than adds. Calling it with (id, 3) twice leaves 3, not 6, so
            // callers must read the current count and pass the incremented value themselves. It
            // returns the value now stored.
            return AcivityHitCountDictionary.AddOrUpdate(activityId, data, (activity, olddata) => { return data; });
        }

        /// <summary>
        /// Only the keys matter; the null values are never read. A read of any of these names
        /// through the GetVariable or GetVariableData paths first asks the realtime provider to
        /// refresh conversation statistics.
        /// </summary>
        private static readonly IDictionary<string, string> mRealTimeVariables = new Dictionary<string, string>
        {
            {"<<UpiqExpectedWaitTime>>", null},
            {"<<UpiqPosition>>", null},
            {"<<DurationInQueue>>", null},
            {"<<DurationInSystem>>", null},
            {"<<PositionInQueue>>", null},
            {"<<InqueuePriority>>", null},
            {"<<ServiceLevelCountDown>>", null},
            {"<<TimeOfferedToQueue>>", null},
            {"<<TimeOfferedToSystem>>", null},
            {"<<TransferCount>>", null},
            {"<<LastExpectedWaitTimeReported>>", null}
        };

        /// <summary>
        ///     Used to resolve a RealtimeProvider for this particular MediaRecord.
        ///     It's always best to have a RealtimeProvider
        /// </summary>
        /// <returns></returns>
        public IRealtimeProvider GetRealtimeProvider()
        {
            return mRealtimeProvider;
        }

        /// <summary>
        ///     To be used after deserialization of the Media Record
        /// </summary>
        /// <param name="realtimeProvider"></param>
        public void SetRealtimeProvider(IRealtimeProvider realtimeProvider)
        {
            mRealtimeProvider = realtimeProvider;
        }

        /// <summary>
        ///     Used to resolve a MessageIndexController for this particular MediaRecord.
        ///     It's always best to have a MessageIndexController
        /// </summary>
        /// <returns></returns>
        public IMessageIndexController GetMessageIndexController()
        {
            return mMessageIndexController;
        }

        /// <summary>
        ///     To be used after deserialization of the Media Record
        /// </summary>
        /// <param name="messageIndexController"></param>
        public void SetMessageIndexController(IMessageIndexController messageIndexController)
        {
            mMessageIndexController = messageIndexController;
        }

        /// <summary>
        /// Must be called for replace notifications from Variables to reach OnCallVariableChange.
        /// Call UnhookEvent with the same record to detach the same handler.
        /// </summary>
        public void HookEvent()
        {
            Variables.CollectionChanged += VariableCollectionChanged;
        }

        public void UnhookEvent()
        {
            Variables.CollectionChanged -= VariableCollectionChanged;
        }

        /// <summary>
        /// Adds each non-null variable whose ID is not yet present, keeping the incoming instance
        /// rather than a copy. Variables with an empty ID are dropped by UpdateVariableData. Any
        /// exception is logged and swallowed, so the seeding can stop part way.
        /// </summary>
        public void InitializeVariables(IEnumerable<LittleCallVariable> variables)
        {
            ActInsideLock(() =>
            {
                try
                {
                    // Takes one snapshot, so the source sequence is enumerated once.
                    var variablesList = variables.ToList();
                    int variableCount = variablesList.Count();
                    for (int i = 0; i < variableCount; i++)
                    {
                        LittleCallVariable var = variablesList.ElementAtOrDefault(i);
                        if ((var != null) && (!Variables.ContainsKey(var.ID)))
                        {
                            UpdateVariableData(var);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log(this, ex);
                }
            });
        }

        public void RemoveVariable(Guid variableId)
        {
            GetInsideLock(() => Variables.Remove(variableId));
        }

        /// <summary>
        /// Matching is case-sensitive and on Name only. The case-insensitive lookup in
        /// GetVariableByName is not used here.
        /// </summary>
        public void RemoveVariable(string name)
        {
            ActInsideLock(() =>
            {
                var variableId = Guid.Empty;
                var variable = Variables.FirstOrDefault(c => c.Value.Name == name);
                variableId = variable.Key;
                Variables.Remove(variableId);
            });
        }

        /// <summary>
        /// Clears each variable's data but keeps every entry, so IDs, names and formatting settings
        /// survive.
        /// </summary>
        public void Clear()
        {
            ActInsideLock(() =>
            {
                Variables.Values.ForEach(variable =>
                    {
                        variable.ClearData();
                    });
            });
        }

        /// <summary>
        /// Looks the name up first, so an existing system or user variable with that name is
        /// returned and nothing is created. A new variable is a Runtime-category entry keyed by its
        /// own ID.
        /// </summary>
        public LittleCallVariable CreateOrGetRuntimeVariable(string variableName)
        {
            return GetInsideLock(() =>
            {
                var runtimeVariable = GetVariableByName(variableName);
                if (runtimeVariable == null)
                {
                    runtimeVariable = new LittleCallVariable { Name = variableName, CategoryType = CategoryType.Runtime };
                    Variables.Add(runtimeVariable.ID, runtimeVariable);
                    return runtimeVariable;
                }
                return runtimeVariable;
            });
        }

        /// <summary>
        /// Same as the overload above, but a new variable takes the caller's ID. An existing
        /// variable found by name is returned with its own ID, even if that differs from the one
        /// passed.
        /// </summary>
        public LittleCallVariable CreateOrGetRuntimeVariable(string variableName, Guid id)
        {
            return GetInsideLock(() =>
            {
                var runtimeVariable = GetVariableByName(variableName);
                if (runtimeVariable == null)
                {
                    runtimeVariable = new LittleCallVariable { Name = variableName, CategoryType = CategoryType.Runtime, ID = id };
                    Variables.Add(runtimeVariable.ID, runtimeVariable);
                    return runtimeVariable;
                }
                return runtimeVariable;
            });
        }

        public T GetVariableData<T>(string tag)
        {
            return GetVariableData(tag, default(T));
        }

        /// <summary>
        /// Refreshes realtime stats and reloads the body or message before reading, so the value
        /// returned reflects them. Conversion runs when Data is set or the default is null. With a
        /// non-null default and null Data the default is returned, so
        /// GetVariableData("&lt;&lt;Unknown&gt;&gt;", "none") yields "none". An unknown tag skips
        /// every refresh and also returns the default.
        /// </summary>
        public T GetVariableData<T>(string tag, T defaultValue)
        {
            return GetInsideLock(() =>
            {
                T data = defaultValue;
                LittleCallVariable callVariable = GetVariableByName(tag);
                if (callVariable != null)
                {
                    UpdateConversationStats(tag);

                    if (ShouldUpdateBody(callVariable.ID))
                    {
                        UpdateBodyFromMessageIndexController();
                    }
                    else if (ShouldUpdateMessage(callVariable.ID))
                    {
                        UpdateMessageFromMessageIndexController();
                    }

                    if (callVariable.Data != null || (defaultValue == null))
                    {
                        data = ConvertDataType<T>(callVariable.Data);
                    }
                }
                return data;
            });
        }

        /// <summary>
        /// Lookup is by ID only. It refreshes realtime stats but never reloads body or message
        /// text. A missing ID returns default(T).
        /// </summary>
        public T GetVariableData<T>(Guid variableId)
        {
            return GetInsideLock(() =>
            {
                var data = default(T);
                LittleCallVariable callVariable;

                if (Variables.TryGetValue(variableId, out callVariable))
                {
                    UpdateConversationStats(callVariable.Name);

                    data = ConvertDataType<T>(callVariable.Data);
                }
                return data;
            });
        }

        /// <summary>
        /// Throws if the variable passed is null, because its ID is read before the lock is taken.
        /// </summary>
        public T GetVariableData<T>(LittleCallVariable callVariable)
        {
            return GetVariableData<T>(callVariable.ID);
        }

        /// <summary>
        /// Set skipRealtimeUpdate to true when calling from code that must not trigger provider
        /// refreshes. It skips the body/message reload and the conversation statistics call, and
        /// just returns the stored instance.
        /// </summary>
        public LittleCallVariable GetVariable(Guid variableId, bool skipRealtimeUpdate = false)
        {
            return GetInsideLock(() =>
            {
                LittleCallVariable littleCallVariable = null;
                if (Variables.ContainsKey(variableId))
                {
                    if (!skipRealtimeUpdate)
                    {
                        if (ShouldUpdateBody(variableId))
                        {
                            UpdateBodyFromMessageIndexController();
                        }
                        else if (ShouldUpdateMessage(variableId))
                        {
                            UpdateMessageFromMessageIndexController();
                        }
                    }

                    littleCallVariable = Variables[variableId];

                    if (!skipRealtimeUpdate)
                    {
                        UpdateConversationStats(littleCallVariable.Name);
                    }
                }
                return littleCallVariable;
            });
        }

        /// <summary>
        /// Resolves the name through the system mappings, then a case-insensitive name search.
        /// Statistics are refreshed before the body or message reload, which is the reverse of the
        /// Guid overload.
        /// </summary>
        public LittleCallVariable GetVariable(string variableName)
        {
            return GetInsideLock(() =>
            {
                LittleCallVariable littleCallVariable = null;
                LittleCallVariable variableDefinition = GetVariableByName(variableName);
                if (variableDefinition != null)
                {
                    littleCallVariable = variableDefinition;

                    UpdateConversationStats(littleCallVariable.Name);

                    if (ShouldUpdateBody(variableDefinition.ID))
                    {
                        UpdateBodyFromMessageIndexController();
                    }
                    else if (ShouldUpdateMessage(variableDefinition.ID))
                    {
                        UpdateMessageFromMessageIndexController();
                    }
                }
                return littleCallVariable;
            });
        }

        /// <summary>
        /// Matches on the ID of the variable passed only, and ignores its name and data. It
        /// refreshes statistics but never reloads body or message text.
        /// </summary>
        public LittleCallVariable GetVariable(LittleCallVariable comparisonVariable)
        {
            return GetInsideLock(() =>
            {
                LittleCallVariable littleCallVariable = null;
                if (Variables.ContainsKey(comparisonVariable.ID))
                {
                    littleCallVariable = Variables[comparisonVariable.ID];

                    UpdateConversationStats(littleCallVariable.Name);
                }
                return littleCallVariable;
            });
        }

        /// <summary>
        /// Conversion rules are applied in order. Null gives default(T), and a value already of
        /// type T is returned as is. A Guid converts to its string form when T is string. A string
        /// converts to a Guid when T is Guid, with unparsable text giving Guid.Empty. Enums are
        /// parsed case-insensitively from the value's text. A string converts to a TimeSpan, for
        /// example "01:30:00"; unparsable text gives default. Anything else goes through
        /// Convert.ChangeType, so "5" becomes 5 for int. Any exception is logged and default(T)
        /// returned.
        /// </summary>
        public T ConvertDataType<T>(object value)
        {
            var returnValue = default(T);

            try
            {
                if (value == null)
                {
                    return returnValue;
                }

                var targetType = typeof(T);

                // Check if the value is assignable to targetType. If so just cast it.
                // This is important for Enum values, which may not live in the 
                // targetType assembly domain.
                if (value is T)
                {
                    return (T)value;
                }

                // Checked before the general branches because Convert.ChangeType does not turn a
                // Guid into a string.
                if ((value is Guid) && (targetType == typeof(string))) // Ticket id generation for reporting we need them as string. 
                {
                    value = value.ToString(); ;
                    returnValue = (T)value;
                }
                else if ((value is string) && (targetType == typeof(Guid)))
                {
                    Guid guid;
                    if (Guid.TryParse(value.ToString(), out guid))
                        returnValue = (T)(object)guid;
                    else
                        returnValue = (T)(object)Guid.Empty;
                }
                else if (targetType.IsEnum)
                {
                    // Enum.Parse also accepts a numeric string such as "2" and maps it to that
                    // underlying value.
                    returnValue = (T)Enum.Parse(targetType, value.ToString(), true);
                }
                else if (targetType == typeof(TimeSpan) && value is string) // [MCC-40319] - Parse string data to timespan value
                {
                    TimeSpan timespan;
                    if (TimeSpan.TryParse(value.ToString(), out timespan))
                    {
                        returnValue = (T)(object)timespan;
                    }
                }
                else
                {
                    returnValue = (T)Convert.ChangeType(value, targetType);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
            }

            return returnValue;
        }

        /// <summary>
        /// Formatting overrides apply only when the name maps to a system variable ID that is
        /// present. The data update still goes through the name-based overload, so user variables
        /// get the data but not the formats. Null data returns true with only the formats changed.
        /// </summary>
        public bool UpdateVariableData(string variableName, object data, VariableType overrideVariableType, DateFormatType dateFormat, TimeFormatType timeFormat, CurrencyFormatType currencyFormat, VariableMaskType maskType, int numberOfCharactersToShow)
        {
            return GetInsideLock(() =>
            {
                // Get Call Variable ID by name
                var variableId = GetSystemVariableId(variableName);

                // Get Variable Definition
                LittleCallVariable variable;
                if (Variables.TryGetValue(variableId, out variable))
                {
                    variable.VariableType = overrideVariableType;
                    variable.DateFormatType = dateFormat;
                    variable.TimeFormatType = timeFormat;
                    variable.FormatCurrencyType = currencyFormat;
                    variable.MaskType = maskType;
                    variable.NumberOfCharacterToShow = numberOfCharactersToShow;
                }

                return UpdateVariableData(variableName, data, false);
            });
        }

        /// <summary>
        /// Stores the given instance under its ID, adding it or replacing a previous entry. Nothing
        /// is validated and no change detection runs. A null variable or an empty ID is ignored.
        /// </summary>
        public void UpdateVariableData(LittleCallVariable callVariable)
        {
            if ((callVariable != null) && (callVariable.ID != Guid.Empty))
            {
                ActInsideLock(() =>
                {
                    Variables[callVariable.ID] = callVariable;
                });
            }
        }

        /// <summary>
        /// Set a Variable's Value
        /// </summary>
        /// <param name="callVariableId">The variable ID</param>
        /// <param name="data">The value to set the variableId to</param>
        /// <param name="callVariable"> The value used to store the variable if none is found</param>
        /// <param name="forceSend">Send Regardless of var change</param>
        /// <returns>True if successful</returns>
        public bool UpdateVariableData(Guid callVariableId, object data, LittleCallVariable callVariable = null, bool forceSend = false)
        {
            // An empty ID is rejected before the lock is taken, and nothing is stored.
            if (callVariableId == Guid.Empty)
            {
                return false;
            }

            return GetInsideLock(() =>
            {
                LittleCallVariable variableToUpdate;

                // Find the call variable
                if (!Variables.TryGetValue(callVariableId, out variableToUpdate))
                {
                    // This might happen because we're adding a new variable type
                    if (callVariable == null)
                    {
                        string dataString = "[Unknown]";
                        try
                        {
                            dataString = JsonConvert.SerializeObject(data);
                        }
                        catch (Exception exception)
                        {
                            Logger.Log(this, exception);
                        }

                        Logger.Log(Level.Warn, "Could not find variable id {0} to assign {1}. Is this variable in tblConfig_VWVariables?", callVariableId, dataString);
                        return false;
                    }
                    // The template gets the new data before SetAndValidateData runs. The change
                    // check below then compares the data with itself, so a newly added variable
                    // raises a screen pop only when forceSend is true.
                    callVariable.Data = data;
                    variableToUpdate = callVariable;
                    Variables.Add(callVariableId, variableToUpdate);
                }
                LittleCallVariable updatedCallVariable;

                // SetAndValidateData edits the stored instance in place. Assigning it back below
                // writes the same reference into the dictionary under its ID.
                if (SetAndValidateData(variableToUpdate, data, out updatedCallVariable, forceSend))
                {
                    // Set Operation is successful hence assigning data back
                    Variables[callVariableId] = updatedCallVariable;

                    return true;
                }

                return false;
            });
        }

        /// <summary>
        /// Raises a screen pop for every variable flagged SendToScreenPop, whether or not it
        /// changed. OnCallVariableChange still drops them all when SendScreenpopData is false.
        /// </summary>
        public void ForceSendScreenPopData()
        {
            // This reads Variables while holding the lock.
            ActInsideLock(() => Variables.Values.Where(v => v.SendToScreenPop).ForEach(OnCallVariableChange));
        }

        /// <summary>
        /// Decimal data is valid when its text parses as a double, so "12.5" passes and "abc"
        /// fails. Guid data accepts any string without parsing it. Every other type passes whenever
        /// Convert.ToString returns non-null.
        /// </summary>
        public static bool ValidateData(object data, DataType dataType)
        {
            switch (dataType)
            {
                case DataType.Decimal:
                    double decimalValue;
                    return double.TryParse(data.ToString(), out decimalValue);

                case DataType.Guid:
                    return (data is Guid) || (data is string);

                default:
                    return Convert.ToString(data) != null;
            }
        }

        /// <summary>
        /// Works only for names found in the system mappings. A user-defined name resolves to
        /// Guid.Empty, and the Guid overload then returns false without storing anything.
        /// </summary>
        public bool UpdateVariableData(string variableName, object data, VariableType overrideVariableType)
        {
            return GetInsideLock(() =>
            {
                // Get Call Variable ID by name
                var variableId = GetSystemVariableId(variableName);

                // Get Variable Definition
                LittleCallVariable variable;
                if (Variables.TryGetValue(variableId, out variable))
                {
                    variable.VariableType = overrideVariableType;
                }

                return UpdateVariableData(variableId, data); //This updates the variable data
            });
        }

        /// <summary>
        /// Null data returns true and changes nothing. The name is trimmed before lookup. A system
        /// variable present by ID takes the Guid path. Any other existing variable found by name,
        /// case-insensitive, is updated in place through SetAndValidateData. A name not found is
        /// logged and returns false.
        /// </summary>
        public bool UpdateVariableData(string variableName, object data, bool forceSend = false)
        {
            if (data == null)
            {
                return true;
            }

            variableName = variableName.Trim();

            // Resolved outside the lock because it reads only the static mapping tables.
            var callVariableId = GetSystemVariableId(variableName);

            return GetInsideLock(() =>
            {
                LittleCallVariable variable;

                // Get Variable Definition
                if (Variables.TryGetValue(callVariableId, out variable))
                {
                    return UpdateVariableData(callVariableId, data, variable, forceSend);
                }

                var callVariable = GetVariableByName(variableName);
                if (callVariable != null)
                {
                    LittleCallVariable updatedCallVariable;

                    return SetAndValidateData(callVariable, data, out updatedCallVariable, forceSend);
                }

                Logger.Log(Level.Warn, "Could not find variable {0}", variableName);
                return false;
            });
        }

        public void ClearVariableData(LittleCallVariable callVariable)
        {
            ClearVariableData(callVariable.ID);
        }

        public void ClearVariableData(Guid callVariableId)
        {
            ActInsideLock(() =>
            {
                LittleCallVariable variable;
                // Get Variable Definition
                if (Variables.TryGetValue(callVariableId, out variable))
                {
                    variable.ClearData();
                }
            });
        }

        /// <summary>
        /// GetVariable resolves by name and can first run the realtime refresh or the body/message
        /// reload; the data is then cleared.
        /// </summary>
        public void ClearVariableData(string variableName)
        {
            ActInsideLock(() =>
            {
                LittleCallVariable callVariable = GetVariable(variableName);
                if (callVariable != null)
                {
                    callVariable.ClearData();
                }
            });
        }

        /// <summary>
        /// Builds one "Name:MaskedData | " segment per variable with data, for example
        /// "&lt;&lt;Ani&gt;&gt;:5551234 | ". Email body and chat transcript values are left out
        /// unless the matching flag is set. On an exception the partial output is discarded and
        /// replaced with a failure message.
        /// </summary>
        public string ToDetailedStringInfo(bool includeEmailBody = false, bool includeChatTranscript = false)
        {
            var callInfoDetails = new StringBuilder();

            try
            {
                // With data
                foreach (var variable in Variables)
                {
                    if (variable.Value != null && variable.Value.Data != null)
                    {
                        if (variable.Value.Name != "<<Body>>" || includeEmailBody) //Include Email Body if required
                        {
                            if (variable.Value.Name != "<<Transcript>>" || includeChatTranscript) //Include Chat Transcript if required
                            {
                                callInfoDetails.Append(string.Format("{0}:{1} | ", variable.Value.Name, variable.Value.MaskedData));
                            }
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                callInfoDetails.Clear(); // This is needed just in case some of the data got logged before failing
                callInfoDetails.Append(string.Format("Callinfo details UNKNOWN because of a failure to serialize the message. {0}", ex));
            }

            return callInfoDetails.ToString();
        }

        /// <summary>
        /// Serializes a clone, so the variables are snapshotted under the lock first.
        /// </summary>
        public string ToJson()
        {
            return JsonConvert.SerializeObject(Clone());
        }

        /// <summary>
        /// Json.NET builds the record with the parameterless constructor, so both providers are
        /// null. Call SetRealtimeProvider and SetMessageIndexController, and HookEvent if screen
        /// pops are wanted, before using the result.
        /// </summary>
        public static MediaRecord FromJson(string jsonData)
        {
            return JsonConvert.DeserializeObject<MediaRecord>(jsonData);
        }

        /// <summary>
        /// Finds tokens of the form &lt;&lt; plus one character, then word characters, then
        /// &gt;&gt;, and replaces every occurrence with the variable's string data. "Hi
        /// &lt;&lt;Name&gt;&gt;!" with Name "Ann" becomes "Hi Ann!". A token with no matching
        /// variable gets null data, and string.Replace with null removes it. Null or empty input
        /// returns an empty string.
        /// </summary>
        public string UpdateMessageWithVariableSubstitution(string message)
        {
            if (string.IsNullOrEmpty(message))
                return string.Empty;

            var updatedMessage = message;
            var variables = Regex.Matches(updatedMessage, @"<<.\w*>>").Cast<object>().Select(item => item.ToString());
            foreach (var variable in variables)
            {
                updatedMessage = updatedMessage.Replace(variable, GetVariableData<string>(variable));
            }
            return updatedMessage;
        }

        public static IEnumerable<string> RemoveDisplayNamesFromEmailAddresses(string addresses, char[] delimiter)
        {
            string[] adds = addresses.Split(delimiter, StringSplitOptions.RemoveEmptyEntries);
            var cleanEmailList = new List<string>();

            adds.ForEach(address =>
            {
                string cleanedEmail = address.Trim();

                int index = cleanedEmail.IndexOf(' ');
                if (index >= 0)
                {
                    cleanedEmail = cleanedEmail.Remove(index);
                }

                cleanEmailList.Add(cleanedEmail.Trim());
            });
            return cleanEmailList;
        }

        public static string RemoveDuplicateDestinationQueueEmails(List<string> addresses)
        {
            var cleanEmailList = new List<string>();
            var destinationQueuesEmail = new StringBuilder();
            addresses.ForEach(address =>
            {
                if (!cleanEmailList.Contains(address, StringComparer.CurrentCultureIgnoreCase))
                {
                    cleanEmailList.Add(address);
                    destinationQueuesEmail.Append(address + ";");
                }
            });
            return destinationQueuesEmail.ToString().TrimEnd(';');
        }

        /// <summary>
        /// Joins the cleaned addresses with commas, whatever delimiter the input used.
        /// </summary>
        public static string RemoveDisplayNamesFromEmailAddressesAsString(string addresses, char[] delimiter)
        {
            var addressList = RemoveDisplayNamesFromEmailAddresses(addresses, delimiter);
            return addressList == null ? string.Empty : string.Join(",", addressList);
        }

        /// <summary>
        /// The copy shares this record's providers and starts with SendScreenpopData true. It has
        /// no activity hit counts, no LogToken and no event hook. Each variable is stored as the
        /// result of its Clone call. If building the copy fails, an empty record with the same
        /// providers is returned instead.
        /// </summary>
        public object Clone()
        {
            try
            {
                var mediaRecord = new MediaRecord(mRealtimeProvider, mMessageIndexController);
                List<LittleCallVariable> variables = new List<LittleCallVariable>();
                try
                {
                    ActInsideLock(() =>
                    {
                        variables = Variables.Values.ToList();
                    });
                }
                catch (Exception ex)
                {
                    // The snapshot is attempted once more. If that also throws, the outer handler
                    // returns an empty record.
                    Logger.Log(this, Level.Warn, "Error while performing ToList() on the Media record Variables. Retrying to perform same action.");
                    Logger.Log(this, ex);
                    ActInsideLock(() =>
                    {
                        variables = Variables.Values.ToList();
                    });
                }

                int variableCount = variables.Count();
                for (int i = 0; i < variableCount; i++)
                {
                    LittleCallVariable variable = variables.ElementAtOrDefault(i);
                    if (variable == null) continue;
                    if (!mediaRecord.Variables.ContainsKey(variable.ID))
                    {
                        mediaRecord.UpdateVariableData(variable.Clone());
                    }
                }
                return mediaRecord;
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Warn, "Error while performing Clone method on the Media record");
                Logger.Log(this, ex);
                return new MediaRecord(mRealtimeProvider, mMessageIndexController);
            }
        }

        /// <summary>
        /// Copies only variables whose IDs already exist in this record; others in the source are
        /// ignored. Each matching entry is replaced by the source's instance, so both records then
        /// share it. The enumeration of the source runs outside this record's lock.
        /// </summary>
        public void Copy(IMediaRecord mediaRecord)
        {
            foreach (var newVariable in mediaRecord.Variables.Values)
            {
                //Only copy to existing defined variables
                try
                {
                    if (Variables.ContainsKey(newVariable.ID))
                    {
                        UpdateVariableData(newVariable);
                    }
                }
                catch (Exception)
                {
                    Logger.Log(Level.Error, "Unable to copy variable: {0} - {1} to new mediarecord. Ignoring variable", newVariable.ID, newVariable.Name);
                }
            }
        }

        /// <summary>
        /// Runtime variables are keyed by bare names, so "&lt;&lt;QueueTime&gt;&gt;" becomes
        /// "QueueTime" before lookup. SendScreenpopData is switched to forceClientDetailUpdate for
        /// the duration of the write and restored in finally, even on exceptions. The same flag
        /// forces the event even when the value is unchanged. A null value leaves the data
        /// untouched, but the display name and screen-pop flag are still set.
        /// </summary>
        public void UpdateAndForceSendRuntimeVariable<T>(string variableName, string displayName, T value, bool updateOnlyIfExists = true, bool forceClientDetailUpdate = true)
        {
            var previousScreenPopValue = SendScreenpopData;
            try
            {
                variableName = variableName.Replace("<<", "").Replace(">>", "");
                displayName = displayName.Replace("<<", "").Replace(">>", "");

                // Check to see if the variable exists first
                if (updateOnlyIfExists && (GetVariable(variableName) == null))
                {
                    return;
                }
                var queueTime = CreateOrGetRuntimeVariable(variableName);
                queueTime.DisplayName = displayName;
                queueTime.SendToScreenPop = forceClientDetailUpdate;
                SendScreenpopData = forceClientDetailUpdate;
                UpdateVariableData(queueTime.Name, value, forceClientDetailUpdate);
            }
            finally
            {
                SendScreenpopData = previousScreenPopValue;
            }
        }

        /// <summary>
        /// Handles only Replace notifications with at least one new item, and uses the first one.
        /// Adds and removes raise no screen pop.
        /// </summary>
        private void VariableCollectionChanged(object sender, NotifyCollectionChangedEventArgs args)
        {
            if (args.Action == NotifyCollectionChangedAction.Replace && args.NewItems.Count > 0)
            {
                OnCallVariableChange(((KeyValuePair<Guid, LittleCallVariable>)args.NewItems[0]).Value);
            }
        }

        /// <summary>
        /// Needs both the variable's own SendToScreenPop flag and the record-wide
        /// SendScreenpopData. When the variable's name has a stream-type mapping, a first event
        /// carries that stream type and the raw masked data. A second event always follows,
        /// carrying the display name and the currency-prefixed value. The handlers run on the
        /// calling thread, and on the update paths that is while the data lock is held.
        /// </summary>
        private void OnCallVariableChange(LittleCallVariable littleCallVariable)
        {
            Logger.Log(this, Level.Debug, "OnCallVariableChange - ScreenPopEnabled {0} - DisplayName [{1}] Value [{2}]",
                littleCallVariable.SendToScreenPop, littleCallVariable.DisplayName, littleCallVariable.MaskedData);

            if (littleCallVariable.SendToScreenPop && SendScreenpopData)
            {
                var actionType = GetScreenPopDialable();
                var mediaId = GetVariableData<Guid>("<<MediaId>>");
                var nodeId = GetVariableData<int>("<<NodeId>>");
                var globalCallId = GetVariableData<string>("<<GlobalCallId>>");
                var callReceivedTime = GetVariableData<DateTime>("<<CallReceivedTime>>");
                string screenPopFormattedValue = GetScreenPopValue(littleCallVariable);

                if (SystemVariableConstants.CallVariableToMediaRecordStreamTypeMapping.ContainsKey(littleCallVariable.Name))
                {
                    EventsHelper.Fire(CallVariablePropertyChange, this, new ScreenPopEventArgs(
                        actionType,
                        mediaId,
                        nodeId,
                        globalCallId,
                        callReceivedTime,
                        SystemVariableConstants.CallVariableToMediaRecordStreamTypeMapping[littleCallVariable.Name],
                        littleCallVariable.MaskedData ?? string.Empty));
                }

                EventsHelper.Fire(CallVariablePropertyChange, this, new ScreenPopEventArgs(
                    actionType,
                    mediaId,
                    nodeId,
                    globalCallId,
                    callReceivedTime,
                    littleCallVariable.DisplayName,
                    littleCallVariable.MaskedData == null ? string.Empty : screenPopFormattedValue));
            }
        }

        /// <summary>
        /// Falls back in order from PortDN to QueueReporting to TicketId, taking the first that is
        /// not empty. It may return null or empty when none is set.
        /// </summary>
        private string GetScreenPopDialable()
        {
            // Agent Call - PortDN
            var result = GetVariableData<string>("<<PortDN>>");
            if (string.IsNullOrEmpty(result))
            {
                // In Queue Call - QueueReporting
                result = GetVariableData<string>("<<QueueReporting>>");
            }

            if (string.IsNullOrEmpty(result))
            {
                // Open Media Call - TicketId
                result = GetVariableData<string>("<<TicketId>>");
            }

            return result;
        }

        /// <summary>
        /// Prefixes a symbol for the three currency types, so Currency_Dollars with MaskedData
        /// "12.50" gives "$12.50". Other types return MaskedData unchanged, because concatenating a
        /// null prefix adds nothing.
        /// </summary>
        private static string GetScreenPopValue(LittleCallVariable littleCallVariable)
        {
            string currencySymbol = null;
            switch (littleCallVariable.VariableType)
            {
                case VariableType.Currency_Dollars:
                    currencySymbol = "$";
                    break;
                case VariableType.Currency_Euros:
                    currencySymbol = "EUR";
                    break;
                case VariableType.Currency_Pounds:
                    currencySymbol = "GBP";
                    break;
            }

            return currencySymbol + littleCallVariable.MaskedData;
        }

        /// <summary>
        /// Compares text forms, so 5 and "5" count as unchanged. A change from null to an empty
        /// string is not a change either, but a change from a value to null is. If ToString throws,
        /// the result counts as a change.
        /// </summary>
        private static bool HasVariableDataChanged(LittleCallVariable variableToUpdate, object data)
        {
            var retval = false;
            try
            {
                if (data == null)
                {
                    retval = variableToUpdate.Data != null;
                }
                else
                {
                    if (variableToUpdate.Data != null)
                    {
                        if (data.ToString() != variableToUpdate.Data.ToString())
                        {
                            retval = true;
                        }
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(data.ToString()))
                        {
                            retval = true;
                        }
                    }
                }
            }
            catch
            {
                retval = true;
            }
            return retval;
        }

        private static bool IsRealtimeVariable(string variableName)
        {
            return mRealTimeVariables.ContainsKey(variableName);
        }

        /// <summary>
        /// GlobalCallId is not in the realtime list, so reading it here does not trigger another
        /// statistics refresh.
        /// </summary>
        private void GetRealtimeConversationStatistics()
        {
            if (mRealtimeProvider == null || mRealtimeProvider.ProviderManager == null || !mRealtimeProvider.ProviderManager.IsConnected)
            {
                Logger.Log(Level.Error, "{0} - Realtime Provider is not initialized - not updating Realtime variables!", this);
                return;
            }

            var globalCallId = GetVariableData<string>("<<GlobalCallId>>");

            // The provider receives this record and is expected to write the statistics into it.
            mRealtimeProvider.UpdateMediaRecordConversationStats(globalCallId, this);
        }

        /// <summary>
        /// Validates against the existing variable's DataType. The change check runs before the new
        /// data is assigned, so it compares old against new. On success the same instance is
        /// returned, modified in place. On failure the out value is null and the stored data is
        /// left alone.
        /// </summary>
        private bool SetAndValidateData(LittleCallVariable oldCallVariable, object data, out LittleCallVariable updatedCallVariable, bool forceSend = false)
        {
            if (ValidateData(data, oldCallVariable.DataType))
            {
                updatedCallVariable = oldCallVariable;

                var hasVariableDataChanged = HasVariableDataChanged(updatedCallVariable, data);

                updatedCallVariable.Data = data;

                if (hasVariableDataChanged || forceSend)
                {
                    OnCallVariableChange(updatedCallVariable);
                }

                return true;
            }

            updatedCallVariable = null;

            return false;
        }

        /// <summary>
        /// Searches the seven mapping tables in this fixed order, and the first match wins. User
        /// variables and unknown names give Guid.Empty, which callers treat as "not a system
        /// variable".
        /// </summary>
        private static Guid GetSystemVariableId(string variableName)
        {
            var id = Guid.Empty;

            if (!SystemVariableConstants.CallVariableMapping.TryGetValue(variableName, out id) &&
                !VoiceVariableConstants.CallVariableMapping.TryGetValue(variableName, out id) &&
                !ChatVariableConstants.CallVariableMapping.TryGetValue(variableName, out id) &&
                !SmsVariableConstants.CallVariableMapping.TryGetValue(variableName, out id) &&
                !EmailVariableConstants.CallVariableMapping.TryGetValue(variableName, out id) &&
                !InqueueVariableConstants.CallVariableMapping.TryGetValue(variableName, out id) &&
                !OpenMediaVariableConstants.CallVariableMapping.TryGetValue(variableName, out id)
                )
            {
                // Don't look user variables or TypedData
                return Guid.Empty;
            }

            return id;
        }

        private LittleCallVariable GetVariableByName(string variableName)
        {
            if (variableName == null)
            {
                return null;
            }
            var id = GetSystemVariableId(variableName);

            LittleCallVariable callVariable;
            // A system name whose ID is absent from this record falls through to the name search
            // below, rather than returning null straight away.
            if (id != Guid.Empty)
            {
                if (Variables.TryGetValue(id, out callVariable))
                {
                    return callVariable;
                }
            }

            // The variable may be a user-defined variable
            return Variables.FirstOrDefault(variable1 => string.Equals(variable1.Value.Name, variableName, StringComparison.OrdinalIgnoreCase)).Value;
        }

        private void UpdateConversationStats(string variableName)
        {
            if (IsRealtimeVariable(variableName))
            {
                GetRealtimeConversationStatistics();
            }
        }

        /// <summary>
        /// Every public accessor that locks goes through this helper or ActInsideLock, so they all
        /// share mDataLock.
        /// </summary>
        private T GetInsideLock<T>(Func<T> action)
        {
            lock (mDataLock)
            {
                return action();
            }
        }

        private void ActInsideLock(Action action)
        {
            lock (mDataLock)
            {
                action();
            }
        }

        /// <summary>
        /// Matches only the ID of the email &lt;&lt;Body&gt;&gt; variable, and only when a message
        /// index controller is set.
        /// </summary>
        private bool ShouldUpdateBody(Guid variableId)
        {
            return (mMessageIndexController != null) && (variableId == EmailVariableConstants.CallVariableMapping["<<Body>>"]);
        }

        private bool ShouldUpdateMessage(Guid variableId)
        {
            return (mMessageIndexController != null) && (variableId == SmsVariableConstants.CallVariableMapping["<<Message>>"]);
        }

        /// <summary>
        /// Writes through the Guid-based update. The variable must already exist, and a differing
        /// body raises the usual screen-pop change.
        /// </summary>
        private void UpdateBodyFromMessageIndexController()
        {
            var globalCallId = GetVariableData<string>("<<GlobalCallId>>");
            var body = mMessageIndexController.Read(globalCallId, PropertyName.Body);
            this.UpdateVariableData(EmailVariableConstants.CallVariableMapping["<<Body>>"], body, null, false);
        }

        /// <summary>
        /// Reads the property requested below for the record's GlobalCallId and stores it in the
        /// SMS &lt;&lt;Message&gt;&gt; variable through the Guid-based update.
        /// </summary>
        private void UpdateMessageFromMessageIndexController()
        {
            var globalCallId = GetVariableData<string>("<<GlobalCallId>>");
            var body = mMessageIndexController.Read(globalCallId, PropertyName.Body);
            this.UpdateVariableData(SmsVariableConstants.CallVariableMapping["<<Message>>"], body, null, false);
        }
    }
}
