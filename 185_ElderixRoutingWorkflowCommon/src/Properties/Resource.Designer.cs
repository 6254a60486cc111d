namespace Elderix.Routing.Workflow.Common.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Resource {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resource() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Elderix.Routing.Workflow.Common.Properties.Resource", typeof(Resource).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string CallLeg_Agent {
            get {
                return ResourceManager.GetString("CallLeg_Agent", resourceCulture);
            }
        }
        
        public static string CallLeg_Both {
            get {
                return ResourceManager.GetString("CallLeg_Both", resourceCulture);
            }
        }
        
        public static string CallLeg_Caller {
            get {
                return ResourceManager.GetString("CallLeg_Caller", resourceCulture);
            }
        }
        
        public static string CategoryType_Chat {
            get {
                return ResourceManager.GetString("CategoryType_Chat", resourceCulture);
            }
        }
        
        public static string CategoryType_Custom {
            get {
                return ResourceManager.GetString("CategoryType_Custom", resourceCulture);
            }
        }
        
        public static string CategoryType_Email {
            get {
                return ResourceManager.GetString("CategoryType_Email", resourceCulture);
            }
        }
        
        public static string CategoryType_Inqueue {
            get {
                return ResourceManager.GetString("CategoryType_Inqueue", resourceCulture);
            }
        }
        
        public static string CategoryType_OpenMedia {
            get {
                return ResourceManager.GetString("CategoryType_OpenMedia", resourceCulture);
            }
        }
        
        public static string CategoryType_Sms {
            get {
                return ResourceManager.GetString("CategoryType_Sms", resourceCulture);
            }
        }
        
        public static string CategoryType_System {
            get {
                return ResourceManager.GetString("CategoryType_System", resourceCulture);
            }
        }
        
        public static string CategoryType_Voice {
            get {
                return ResourceManager.GetString("CategoryType_Voice", resourceCulture);
            }
        }
        
        public static string CurrencyFormatType_DollarsAndCents {
            get {
                return ResourceManager.GetString("CurrencyFormatType_DollarsAndCents", resourceCulture);
            }
        }
        
        public static string CurrencyFormatType_DollarsOnly {
            get {
                return ResourceManager.GetString("CurrencyFormatType_DollarsOnly", resourceCulture);
            }
        }
        
        public static string DateFormatType_DDMM {
            get {
                return ResourceManager.GetString("DateFormatType_DDMM", resourceCulture);
            }
        }
        
        public static string DateFormatType_DDMMNoYear {
            get {
                return ResourceManager.GetString("DateFormatType_DDMMNoYear", resourceCulture);
            }
        }
        
        public static string DateFormatType_DDMMYY {
            get {
                return ResourceManager.GetString("DateFormatType_DDMMYY", resourceCulture);
            }
        }
        
        public static string DateFormatType_MMDD {
            get {
                return ResourceManager.GetString("DateFormatType_MMDD", resourceCulture);
            }
        }
        
        public static string DateFormatType_MMDDNoYear {
            get {
                return ResourceManager.GetString("DateFormatType_MMDDNoYear", resourceCulture);
            }
        }
        
        public static string DateFormatType_MMDDYY {
            get {
                return ResourceManager.GetString("DateFormatType_MMDDYY", resourceCulture);
            }
        }
        
        public static string DateFormatType_None {
            get {
                return ResourceManager.GetString("DateFormatType_None", resourceCulture);
            }
        }
        
        public static string eDigitNoDefault_EIGHT {
            get {
                return ResourceManager.GetString("eDigitNoDefault_EIGHT", resourceCulture);
            }
        }
        
        public static string eDigitNoDefault_FIVE {
            get {
                return ResourceManager.GetString("eDigitNoDefault_FIVE", resourceCulture);
            }
        }
        
        public static string eDigitNoDefault_FOUR {
            get {
                return ResourceManager.GetString("eDigitNoDefault_FOUR", resourceCulture);
            }
        }
        
        public static string eDigitNoDefault_NINE {
            get {
                return ResourceManager.GetString("eDigitNoDefault_NINE", resourceCulture);
            }
        }
        
        public static string eDigitNoDefault_ONE {
            get {
                return ResourceManager.GetString("eDigitNoDefault_ONE", resourceCulture);
            }
        }
        
        public static string eDigitNoDefault_POUND {
            get {
                return ResourceManager.GetString("eDigitNoDefault_POUND", resourceCulture);
            }
        }
        
        public static string eDigitNoDefault_SEVEN {
            get {
                return ResourceManager.GetString("eDigitNoDefault_SEVEN", resourceCulture);
            }
        }
        
        public static string eDigitNoDefault_SIX {
            get {
                return ResourceManager.GetString("eDigitNoDefault_SIX", resourceCulture);
            }
        }
        
        public static string eDigitNoDefault_STAR {
            get {
                return ResourceManager.GetString("eDigitNoDefault_STAR", resourceCulture);
            }
        }
        
        public static string eDigitNoDefault_THREE {
            get {
                return ResourceManager.GetString("eDigitNoDefault_THREE", resourceCulture);
            }
        }
        
        public static string eDigitNoDefault_TWO {
            get {
                return ResourceManager.GetString("eDigitNoDefault_TWO", resourceCulture);
            }
        }
        
        public static string eDigitNoDefault_ZERO {
            get {
                return ResourceManager.GetString("eDigitNoDefault_ZERO", resourceCulture);
            }
        }
        
        public static string EmailFormatType_Html {
            get {
                return ResourceManager.GetString("EmailFormatType_Html", resourceCulture);
            }
        }
        
        public static string EmailFormatType_Text {
            get {
                return ResourceManager.GetString("EmailFormatType_Text", resourceCulture);
            }
        }
        
        public static string EmailPriorityType_High {
            get {
                return ResourceManager.GetString("EmailPriorityType_High", resourceCulture);
            }
        }
        
        public static string EmailPriorityType_Low {
            get {
                return ResourceManager.GetString("EmailPriorityType_Low", resourceCulture);
            }
        }
        
        public static string EmailPriorityType_Normal {
            get {
                return ResourceManager.GetString("EmailPriorityType_Normal", resourceCulture);
            }
        }
        
        public static string EmergencyModeEnabled_No {
            get {
                return ResourceManager.GetString("EmergencyModeEnabled_No", resourceCulture);
            }
        }
        
        public static string EmergencyModeEnabled_Yes {
            get {
                return ResourceManager.GetString("EmergencyModeEnabled_Yes", resourceCulture);
            }
        }
        
        public static string ePrimeLineState_DIALING {
            get {
                return ResourceManager.GetString("ePrimeLineState_DIALING", resourceCulture);
            }
        }
        
        public static string ePrimeLineState_HOLDING {
            get {
                return ResourceManager.GetString("ePrimeLineState_HOLDING", resourceCulture);
            }
        }
        
        public static string ePrimeLineState_IDLE {
            get {
                return ResourceManager.GetString("ePrimeLineState_IDLE", resourceCulture);
            }
        }
        
        public static string ePrimeLineState_RINGING {
            get {
                return ResourceManager.GetString("ePrimeLineState_RINGING", resourceCulture);
            }
        }
        
        public static string ePrimeLineState_TALKING {
            get {
                return ResourceManager.GetString("ePrimeLineState_TALKING", resourceCulture);
            }
        }
        
        public static string ePrimeLineState_UNKNOWN {
            get {
                return ResourceManager.GetString("ePrimeLineState_UNKNOWN", resourceCulture);
            }
        }
        
        public static string eSetDeviceModeOfOperationType_Any {
            get {
                return ResourceManager.GetString("eSetDeviceModeOfOperationType_Any", resourceCulture);
            }
        }
        
        public static string eSetDeviceModeOfOperationType_Extension {
            get {
                return ResourceManager.GetString("eSetDeviceModeOfOperationType_Extension", resourceCulture);
            }
        }
        
        public static string eSetDeviceModeOfOperationType_HuntGroup {
            get {
                return ResourceManager.GetString("eSetDeviceModeOfOperationType_HuntGroup", resourceCulture);
            }
        }
        
        public static string eSetDeviceModeOfOperationType_Node {
            get {
                return ResourceManager.GetString("eSetDeviceModeOfOperationType_Node", resourceCulture);
            }
        }
        
        public static string EuroFormatType_EurosAndCents {
            get {
                return ResourceManager.GetString("EuroFormatType_EurosAndCents", resourceCulture);
            }
        }
        
        public static string EuroFormatType_EurosOnly {
            get {
                return ResourceManager.GetString("EuroFormatType_EurosOnly", resourceCulture);
            }
        }
        
        public static string HoldTypes_HOLD {
            get {
                return ResourceManager.GetString("HoldTypes_HOLD", resourceCulture);
            }
        }
        
        public static string HoldTypes_HOLD_CANCEL {
            get {
                return ResourceManager.GetString("HoldTypes_HOLD_CANCEL", resourceCulture);
            }
        }
        
        public static string HoldTypes_HOLD_SWAP {
            get {
                return ResourceManager.GetString("HoldTypes_HOLD_SWAP", resourceCulture);
            }
        }
        
        public static string PortState_Emergency {
            get {
                return ResourceManager.GetString("PortState_Emergency", resourceCulture);
            }
        }
        
        public static string PortState_Normal {
            get {
                return ResourceManager.GetString("PortState_Normal", resourceCulture);
            }
        }
        
        public static string PoundFormatType_PoundsAndCents {
            get {
                return ResourceManager.GetString("PoundFormatType_PoundsAndCents", resourceCulture);
            }
        }
        
        public static string PoundFormatType_PoundsOnly {
            get {
                return ResourceManager.GetString("PoundFormatType_PoundsOnly", resourceCulture);
            }
        }
        
        public static string Prompt_DisplayText {
            get {
                return ResourceManager.GetString("Prompt_DisplayText", resourceCulture);
            }
        }
        
        public static string PromptCategory_Callback {
            get {
                return ResourceManager.GetString("PromptCategory_Callback", resourceCulture);
            }
        }
        
        public static string PromptCategory_Custom {
            get {
                return ResourceManager.GetString("PromptCategory_Custom", resourceCulture);
            }
        }
        
        public static string PromptCategory_Management {
            get {
                return ResourceManager.GetString("PromptCategory_Management", resourceCulture);
            }
        }
        
        public static string PromptCategory_Samples {
            get {
                return ResourceManager.GetString("PromptCategory_Samples", resourceCulture);
            }
        }
        
        public static string PromptCategory_System {
            get {
                return ResourceManager.GetString("PromptCategory_System", resourceCulture);
            }
        }
        
        public static string PromptCategory_UPiQ {
            get {
                return ResourceManager.GetString("PromptCategory_UPiQ", resourceCulture);
            }
        }
        
        public static string QueueBranch_DefaultText {
            get {
                return ResourceManager.GetString("QueueBranch_DefaultText", resourceCulture);
            }
        }
        
        public static string RuleOperators_And {
            get {
                return ResourceManager.GetString("RuleOperators_And", resourceCulture);
            }
        }
        
        public static string RuleOperators_Or {
            get {
                return ResourceManager.GetString("RuleOperators_Or", resourceCulture);
            }
        }
        
        public static string RuleTypes_Ani {
            get {
                return ResourceManager.GetString("RuleTypes_Ani", resourceCulture);
            }
        }
        
        public static string RuleTypes_Dnis {
            get {
                return ResourceManager.GetString("RuleTypes_Dnis", resourceCulture);
            }
        }
        
        public static string RuleTypes_Emergency {
            get {
                return ResourceManager.GetString("RuleTypes_Emergency", resourceCulture);
            }
        }
        
        public static string RuleTypes_HuntGroup {
            get {
                return ResourceManager.GetString("RuleTypes_HuntGroup", resourceCulture);
            }
        }
        
        public static string RuleTypes_Queue {
            get {
                return ResourceManager.GetString("RuleTypes_Queue", resourceCulture);
            }
        }
        
        public static string RuleTypes_Redirect {
            get {
                return ResourceManager.GetString("RuleTypes_Redirect", resourceCulture);
            }
        }
        
        public static string RuleTypes_Schedule {
            get {
                return ResourceManager.GetString("RuleTypes_Schedule", resourceCulture);
            }
        }
        
        public static string ScheduleBranch_DefaultText {
            get {
                return ResourceManager.GetString("ScheduleBranch_DefaultText", resourceCulture);
            }
        }
        
        public static string Text_BroadcastTo {
            get {
                return ResourceManager.GetString("Text_BroadcastTo", resourceCulture);
            }
        }
        
        public static string Text_StopEvaluatingAtFirstMatch {
            get {
                return ResourceManager.GetString("Text_StopEvaluatingAtFirstMatch", resourceCulture);
            }
        }
        
        public static string TimeFormatType_AMPM {
            get {
                return ResourceManager.GetString("TimeFormatType_AMPM", resourceCulture);
            }
        }
        
        public static string TimeFormatType_Military {
            get {
                return ResourceManager.GetString("TimeFormatType_Military", resourceCulture);
            }
        }
        
        public static string TimeFormatType_None {
            get {
                return ResourceManager.GetString("TimeFormatType_None", resourceCulture);
            }
        }
        
        public static string TransferTypes_Blind {
            get {
                return ResourceManager.GetString("TransferTypes_Blind", resourceCulture);
            }
        }
        
        public static string TransferTypes_Supervised {
            get {
                return ResourceManager.GetString("TransferTypes_Supervised", resourceCulture);
            }
        }
        
        public static string VariableMaskType_FullMask {
            get {
                return ResourceManager.GetString("VariableMaskType_FullMask", resourceCulture);
            }
        }
        
        public static string VariableMaskType_MaskAllExceptFirstX {
            get {
                return ResourceManager.GetString("VariableMaskType_MaskAllExceptFirstX", resourceCulture);
            }
        }
        
        public static string VariableMaskType_MaskAllExceptLastX {
            get {
                return ResourceManager.GetString("VariableMaskType_MaskAllExceptLastX", resourceCulture);
            }
        }
        
        public static string VariableMaskType_NoMask {
            get {
                return ResourceManager.GetString("VariableMaskType_NoMask", resourceCulture);
            }
        }
        
        public static string VariableType_Boolean {
            get {
                return ResourceManager.GetString("VariableType_Boolean", resourceCulture);
            }
        }
        
        public static string VariableType_Currency_Dollars {
            get {
                return ResourceManager.GetString("VariableType_Currency_Dollars", resourceCulture);
            }
        }
        
        public static string VariableType_Currency_Euros {
            get {
                return ResourceManager.GetString("VariableType_Currency_Euros", resourceCulture);
            }
        }
        
        public static string VariableType_Currency_Pounds {
            get {
                return ResourceManager.GetString("VariableType_Currency_Pounds", resourceCulture);
            }
        }
        
        public static string VariableType_DateTime {
            get {
                return ResourceManager.GetString("VariableType_DateTime", resourceCulture);
            }
        }
        
        public static string VariableType_Digits {
            get {
                return ResourceManager.GetString("VariableType_Digits", resourceCulture);
            }
        }
        
        public static string VariableType_DN {
            get {
                return ResourceManager.GetString("VariableType_DN", resourceCulture);
            }
        }
        
        public static string VariableType_Duration {
            get {
                return ResourceManager.GetString("VariableType_Duration", resourceCulture);
            }
        }
        
        public static string VariableType_HuntGroup {
            get {
                return ResourceManager.GetString("VariableType_HuntGroup", resourceCulture);
            }
        }
        
        public static string VariableType_Number {
            get {
                return ResourceManager.GetString("VariableType_Number", resourceCulture);
            }
        }
        
        public static string VariableType_PromptEntity {
            get {
                return ResourceManager.GetString("VariableType_PromptEntity", resourceCulture);
            }
        }
        
        public static string VariableType_PromptRecording {
            get {
                return ResourceManager.GetString("VariableType_PromptRecording", resourceCulture);
            }
        }
        
        public static string VariableType_Queue {
            get {
                return ResourceManager.GetString("VariableType_Queue", resourceCulture);
            }
        }
        
        public static string VariableType_Subroutine {
            get {
                return ResourceManager.GetString("VariableType_Subroutine", resourceCulture);
            }
        }
        
        public static string VariableType_Unspecified {
            get {
                return ResourceManager.GetString("VariableType_Unspecified", resourceCulture);
            }
        }
    }
}
