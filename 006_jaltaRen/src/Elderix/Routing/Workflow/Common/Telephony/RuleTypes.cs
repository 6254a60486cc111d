using System.ComponentModel;

namespace Elderix.Routing.Workflow.Common.Telephony
{
    // COMMENT: User defined enums on the types of rules used by contact center management
    [TypeConverter(typeof(jaltaRen.Framework.ContactCenterManagement.Util.LocalizedEnumConverter))]    
    public enum RuleTypes
    {
        /// <summary>
        /// Display text comes through the localized converter on the type, so renaming a member can
        /// change what users see.
        /// </summary>
        Dnis,
        Ani,
        Redirect,
        Schedule,
        Queue,
        Emergency,
        HuntGroup,
        // rule types of the routing rules
        NotSet,
        TimeBased,
        ShiftBased,
        NumAgentsAvailableGroup,
        NumAgentsAvailableSite,
        CallDirection,
        OnNetwork,
        CalledNumberRegularExpression,
        RegularExpressionEmail,
        CallVariableData,
        ANIII = 17,
        COS = 18,
        EmergencyModeEnabled = 19,
        Hunt = 20,
    }
}
