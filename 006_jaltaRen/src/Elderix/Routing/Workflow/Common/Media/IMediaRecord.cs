/*
 * Contract for a per-interaction record that holds LittleCallVariable entries keyed by Guid in an
 * observable dictionary. Callers read, write, clear and remove entries by variable object, by Guid
 * id or by name. Typed reads go through a generic T, and one overload takes a fallback value. The
 * record also exposes a SyncLock object, event hook and unhook calls, message text substitution,
 * JSON and string dumps, and per-activity hit counters.
 */
using Elderix.Routing.Workflow.Common.Telephony;
using Elderix.Routing.Workflow.Common.Variable;
using System;
using System.Collections.Generic;

namespace Elderix.Routing.Workflow.Common.Media
{
    /// <summary>
    /// Extends ICloneable, so every implementation must provide Clone(), which returns object and
    /// needs a cast back to IMediaRecord.
    /// </summary>
    public interface IMediaRecord : ICloneable
    {
        void Clear();
        void ClearVariableData(LittleCallVariable callVariable);
        void ClearVariableData(Guid callVariableId);
        void ClearVariableData(string variableName);
        LittleCallVariable GetVariable(LittleCallVariable comparisonVariable);
        LittleCallVariable GetVariable(Guid variableId, bool skipRealtimeUpdate = false);
        LittleCallVariable GetVariable(string variableName);

        T GetVariableData<T>(LittleCallVariable callVariable);
        T GetVariableData<T>(Guid variableId);
        T GetVariableData<T>(string tag);
        T GetVariableData<T>(string tag, T defaultValue);
        void HookEvent();
        void InitializeVariables(IEnumerable<LittleCallVariable> variables);
        void RemoveVariable(Guid variableId);
        void RemoveVariable(string name);
        string ToDetailedStringInfo(bool includeEmailBody = false, bool includeChatTranscript = false);
        /// <summary>
        /// Redeclaring ToString on an interface adds nothing beyond object.ToString, which every
        /// implementing class already has.
        /// </summary>
        string ToString();
        void UnhookEvent();
        void UpdateVariableData(LittleCallVariable callVariable);
        /// <summary>
        /// Optional parameter defaults are compiled into each call site, so changing them here
        /// takes effect only in callers that are rebuilt.
        /// </summary>
        bool UpdateVariableData(Guid callVariableId, object data, LittleCallVariable callVariable = null, bool forceSend = false);
        bool UpdateVariableData(string variableName, object data, bool forceSend = false);
        bool UpdateVariableData(string variableName, object data, VariableType overrideVariableType);
        bool UpdateVariableData(string variableName, object data, VariableType overrideVariableType, DateFormatType dateFormat,
            TimeFormatType timeFormat, CurrencyFormatType currencyFormat, VariableMaskType maskType, int numberOfCharactersToShow);

        string UpdateMessageWithVariableSubstitution(string message);


        LittleCallVariable CreateOrGetRuntimeVariable(string variableName);
        LittleCallVariable CreateOrGetRuntimeVariable(string variableName, Guid id);
        string ToJson();

        /// <summary>
        /// The key is a Guid, matching the Guid overloads of GetVariable, ClearVariableData and
        /// RemoveVariable; the name-based lookups are separate overloads.
        /// </summary>
        jaltaRen.Framework.Common.Collections.ObservableDictionary<Guid, LittleCallVariable> Variables { get; }
        Object SyncLock { get; }
        bool SendScreenpopData { get; set; }
        object EntityCache { get; }

        // Running total statistics
        void ForceSendScreenPopData();
        void UpdateAndForceSendRuntimeVariable<T>(string variableName, string displayName, T value, bool updateOnlyIfExists = true, bool forceClientDetailUpdate = true);

        int AddUpdateActivityHitCountData(Guid activityId, int data);
        int GetActivityHitCountData(Guid activityId);
    }
}
