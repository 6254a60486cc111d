namespace jaltaRen.Framework.ContactCenterManagement.LookupEx {
    internal partial class de_DE {
        
        internal static string _908 {
            get {
                return ResourceManager.GetString("908", resourceCulture);
            }
        }
        
        internal static string _909 {
            get {
                return ResourceManager.GetString("909", resourceCulture);
            }
        }
        
        internal static string _91 {
            get {
                return ResourceManager.GetString("91", resourceCulture);
            }
        }
        
        internal static string _910 {
            get {
                return ResourceManager.GetString("910", resourceCulture);
            }
        }
        
        internal static string _911 {
            get {
                return ResourceManager.GetString("911", resourceCulture);
            }
        }
        
        internal static string _912 {
            get {
                return ResourceManager.GetString("912", resourceCulture);
            }
        }
        
        internal static string _913 {
            get {
                return ResourceManager.GetString("913", resourceCulture);
            }
        }
        
        internal static string _914 {
            get {
                return ResourceManager.GetString("914", resourceCulture);
            }
        }
        
        internal static string _915 {
            get {
                return ResourceManager.GetString("915", resourceCulture);
            }
        }
        
        internal static string _916 {
            get {
                return ResourceManager.GetString("916", resourceCulture);
            }
        }
        
        internal static string _917 {
            get {
                return ResourceManager.GetString("917", resourceCulture);
            }
        }
        
        internal static string _918 {
            get {
                return ResourceManager.GetString("918", resourceCulture);
            }
        }
        
        internal static string _919 {
            get {
                return ResourceManager.GetString("919", resourceCulture);
            }
        }
        
        internal static string _92 {
            get {
                return ResourceManager.GetString("92", resourceCulture);
            }
        }
        
        internal static string _920 {
            get {
                return ResourceManager.GetString("920", resourceCulture);
            }
        }
        
        internal static string _921 {
            get {
                return ResourceManager.GetString("921", resourceCulture);
            }
        }
        
        internal static string _922 {
            get {
                return ResourceManager.GetString("922", resourceCulture);
            }
        }
        
        internal static string _923 {
            get {
                return ResourceManager.GetString("923", resourceCulture);
            }
        }
        
        internal static string _924 {
            get {
                return ResourceManager.GetString("924", resourceCulture);
            }
        }
        
        internal static string _925 {
            get {
                return ResourceManager.GetString("925", resourceCulture);
            }
        }
        
        internal static string _926 {
            get {
                return ResourceManager.GetString("926", resourceCulture);
            }
        }
        
        internal static string _927 {
            get {
                return ResourceManager.GetString("927", resourceCulture);
            }
        }
        
        internal static string _928 {
            get {
                return ResourceManager.GetString("928", resourceCulture);
            }
        }
        
        internal static string _929 {
            get {
                return ResourceManager.GetString("929", resourceCulture);
            }
        }
        
        internal static string _93 {
            get {
                return ResourceManager.GetString("93", resourceCulture);
            }
        }
        
        internal static string _930 {
            get {
                return ResourceManager.GetString("930", resourceCulture);
            }
        }
        
        internal static string _931 {
            get {
                return ResourceManager.GetString("931", resourceCulture);
            }
        }
        
        internal static string _932 {
            get {
                return ResourceManager.GetString("932", resourceCulture);
            }
        }
        
        internal static string _933 {
            get {
                return ResourceManager.GetString("933", resourceCulture);
            }
        }
        
        internal static string _934 {
            get {
                return ResourceManager.GetString("934", resourceCulture);
            }
        }
        
        internal static string _935 {
            get {
                return ResourceManager.GetString("935", resourceCulture);
            }
        }
        
        internal static string _936 {
            get {
                return ResourceManager.GetString("936", resourceCulture);
            }
        }
        
        internal static string _937 {
            get {
                return ResourceManager.GetString("937", resourceCulture);
            }
        }
        
        internal static string _938 {
            get {
                return ResourceManager.GetString("938", resourceCulture);
            }
        }
        
        internal static string _939 {
            get {
                return ResourceManager.GetString("939", resourceCulture);
            }
        }
        
        internal static string _94 {
            get {
                return ResourceManager.GetString("94", resourceCulture);
            }
        }
        
        internal static string _940 {
            get {
                return ResourceManager.GetString("940", resourceCulture);
            }
        }
        
        internal static string _941 {
            get {
                return ResourceManager.GetString("941", resourceCulture);
            }
        }
        
        internal static string _942 {
            get {
                return ResourceManager.GetString("942", resourceCulture);
            }
        }
        
        internal static string _943 {
            get {
                return ResourceManager.GetString("943", resourceCulture);
            }
        }
        
        internal static string _944 {
            get {
                return ResourceManager.GetString("944", resourceCulture);
            }
        }
        
        internal static string _945 {
            get {
                return ResourceManager.GetString("945", resourceCulture);
            }
        }
        
        internal static string _946 {
            get {
                return ResourceManager.GetString("946", resourceCulture);
            }
        }
        
        internal static string _947 {
            get {
                return ResourceManager.GetString("947", resourceCulture);
            }
        }
        
        internal static string _948 {
            get {
                return ResourceManager.GetString("948", resourceCulture);
            }
        }
        
        internal static string _949 {
            get {
                return ResourceManager.GetString("949", resourceCulture);
            }
        }
        
        internal static string _95 {
            get {
                return ResourceManager.GetString("95", resourceCulture);
            }
        }
        
        internal static string _950 {
            get {
                return ResourceManager.GetString("950", resourceCulture);
            }
        }
        
        internal static string _951 {
            get {
                return ResourceManager.GetString("951", resourceCulture);
            }
        }
        
        internal static string _952 {
            get {
                return ResourceManager.GetString("952", resourceCulture);
            }
        }
        
        internal static string _953 {
            get {
                return ResourceManager.GetString("953", resourceCulture);
            }
        }
        
        internal static string _954 {
            get {
                return ResourceManager.GetString("954", resourceCulture);
            }
        }
        
        internal static string _955 {
            get {
                return ResourceManager.GetString("955", resourceCulture);
            }
        }
        
        internal static string _956 {
            get {
                return ResourceManager.GetString("956", resourceCulture);
            }
        }
        
        internal static string _957 {
            get {
                return ResourceManager.GetString("957", resourceCulture);
            }
        }
        
        internal static string _958 {
            get {
                return ResourceManager.GetString("958", resourceCulture);
            }
        }
        
        internal static string _959 {
            get {
                return ResourceManager.GetString("959", resourceCulture);
            }
        }
        
        internal static string _96 {
            get {
                return ResourceManager.GetString("96", resourceCulture);
            }
        }
        
        internal static string _960 {
            get {
                return ResourceManager.GetString("960", resourceCulture);
            }
        }
        
        internal static string _961 {
            get {
                return ResourceManager.GetString("961", resourceCulture);
            }
        }
        
        internal static string _962 {
            get {
                return ResourceManager.GetString("962", resourceCulture);
            }
        }
        
        internal static string _963 {
            get {
                return ResourceManager.GetString("963", resourceCulture);
            }
        }
        
        internal static string _964 {
            get {
                return ResourceManager.GetString("964", resourceCulture);
            }
        }
        
        internal static string _965 {
            get {
                return ResourceManager.GetString("965", resourceCulture);
            }
        }
        
        internal static string _966 {
            get {
                return ResourceManager.GetString("966", resourceCulture);
            }
        }
        
        internal static string _967 {
            get {
                return ResourceManager.GetString("967", resourceCulture);
            }
        }
        
        internal static string _968 {
            get {
                return ResourceManager.GetString("968", resourceCulture);
            }
        }
        
        internal static string _969 {
            get {
                return ResourceManager.GetString("969", resourceCulture);
            }
        }
        
        internal static string _97 {
            get {
                return ResourceManager.GetString("97", resourceCulture);
            }
        }
        
        internal static string _970 {
            get {
                return ResourceManager.GetString("970", resourceCulture);
            }
        }
        
        internal static string _971 {
            get {
                return ResourceManager.GetString("971", resourceCulture);
            }
        }
        
        internal static string _972 {
            get {
                return ResourceManager.GetString("972", resourceCulture);
            }
        }
        
        internal static string _973 {
            get {
                return ResourceManager.GetString("973", resourceCulture);
            }
        }
        
        internal static string _974 {
            get {
                return ResourceManager.GetString("974", resourceCulture);
            }
        }
        
        internal static string _975 {
            get {
                return ResourceManager.GetString("975", resourceCulture);
            }
        }
        
        internal static string _976 {
            get {
                return ResourceManager.GetString("976", resourceCulture);
            }
        }
        
        internal static string _977 {
            get {
                return ResourceManager.GetString("977", resourceCulture);
            }
        }
        
        internal static string _978 {
            get {
                return ResourceManager.GetString("978", resourceCulture);
            }
        }
        
        internal static string _979 {
            get {
                return ResourceManager.GetString("979", resourceCulture);
            }
        }
        
        internal static string _98 {
            get {
                return ResourceManager.GetString("98", resourceCulture);
            }
        }
        
        internal static string _980 {
            get {
                return ResourceManager.GetString("980", resourceCulture);
            }
        }
        
        internal static string _981 {
            get {
                return ResourceManager.GetString("981", resourceCulture);
            }
        }
        
        internal static string _982 {
            get {
                return ResourceManager.GetString("982", resourceCulture);
            }
        }
        
        internal static string _983 {
            get {
                return ResourceManager.GetString("983", resourceCulture);
            }
        }
        
        internal static string _984 {
            get {
                return ResourceManager.GetString("984", resourceCulture);
            }
        }
        
        internal static string _985 {
            get {
                return ResourceManager.GetString("985", resourceCulture);
            }
        }
        
        internal static string _986 {
            get {
                return ResourceManager.GetString("986", resourceCulture);
            }
        }
        
        internal static string _987 {
            get {
                return ResourceManager.GetString("987", resourceCulture);
            }
        }
        
        internal static string _988 {
            get {
                return ResourceManager.GetString("988", resourceCulture);
            }
        }
        
        internal static string _989 {
            get {
                return ResourceManager.GetString("989", resourceCulture);
            }
        }
        
        internal static string _99 {
            get {
                return ResourceManager.GetString("99", resourceCulture);
            }
        }
        
        internal static string _990 {
            get {
                return ResourceManager.GetString("990", resourceCulture);
            }
        }
        
        internal static string _991 {
            get {
                return ResourceManager.GetString("991", resourceCulture);
            }
        }
        
        internal static string _992 {
            get {
                return ResourceManager.GetString("992", resourceCulture);
            }
        }
        
        internal static string _993 {
            get {
                return ResourceManager.GetString("993", resourceCulture);
            }
        }
        
        internal static string _994 {
            get {
                return ResourceManager.GetString("994", resourceCulture);
            }
        }
        
        internal static string _995 {
            get {
                return ResourceManager.GetString("995", resourceCulture);
            }
        }
        
        internal static string _996 {
            get {
                return ResourceManager.GetString("996", resourceCulture);
            }
        }
        
        internal static string _997 {
            get {
                return ResourceManager.GetString("997", resourceCulture);
            }
        }
        
        internal static string _998 {
            get {
                return ResourceManager.GetString("998", resourceCulture);
            }
        }
        
        internal static string _9987 {
            get {
                return ResourceManager.GetString("9987", resourceCulture);
            }
        }
        
        internal static string _999 {
            get {
                return ResourceManager.GetString("999", resourceCulture);
            }
        }
        
        internal static string Abandon {
            get {
                return ResourceManager.GetString("Abandon", resourceCulture);
            }
        }
        
        internal static string AccountCodeByCode {
            get {
                return ResourceManager.GetString("AccountCodeByCode", resourceCulture);
            }
        }
        
        internal static string AccountCodeGroupByCode {
            get {
                return ResourceManager.GetString("AccountCodeGroupByCode", resourceCulture);
            }
        }
        
        internal static string AccountCodeGroups {
            get {
                return ResourceManager.GetString("AccountCodeGroups", resourceCulture);
            }
        }
        
        internal static string AccountCodeInterval {
            get {
                return ResourceManager.GetString("AccountCodeInterval", resourceCulture);
            }
        }
        
        internal static string AccountCodeTrace {
            get {
                return ResourceManager.GetString("AccountCodeTrace", resourceCulture);
            }
        }
        
        internal static string ACDCodesDuration {
            get {
                return ResourceManager.GetString("ACDCodesDuration", resourceCulture);
            }
        }
        
        internal static string ACDCodesEntered {
            get {
                return ResourceManager.GetString("ACDCodesEntered", resourceCulture);
            }
        }
        
        internal static string AcdJob {
            get {
                return ResourceManager.GetString("AcdJob", resourceCulture);
            }
        }
        
        internal static string ACDTalk {
            get {
                return ResourceManager.GetString("ACDTalk", resourceCulture);
            }
        }
        
        internal static string ActualEvent {
            get {
                return ResourceManager.GetString("ActualEvent", resourceCulture);
            }
        }
        
        internal static string ActualShiftDuration {
            get {
                return ResourceManager.GetString("ActualShiftDuration", resourceCulture);
            }
        }
        
        internal static string AdheringToSchedule {
            get {
                return ResourceManager.GetString("AdheringToSchedule", resourceCulture);
            }
        }
        
        internal static string AgentByCallbackQueue {
            get {
                return ResourceManager.GetString("AgentByCallbackQueue", resourceCulture);
            }
        }
        
        internal static string AgentByReasonCode {
            get {
                return ResourceManager.GetString("AgentByReasonCode", resourceCulture);
            }
        }
        
        internal static string AgentChatPerformanceByAccountCode {
            get {
                return ResourceManager.GetString("AgentChatPerformanceByAccountCode", resourceCulture);
            }
        }
        
        internal static string AgentEfficiency {
            get {
                return ResourceManager.GetString("AgentEfficiency", resourceCulture);
            }
        }
        
        internal static string AgentGroupByAgentByReason {
            get {
                return ResourceManager.GetString("AgentGroupByAgentByReason", resourceCulture);
            }
        }
        
        internal static string AgentGroupByCallbackQueue {
            get {
                return ResourceManager.GetString("AgentGroupByCallbackQueue", resourceCulture);
            }
        }
        
        internal static string AgentGroupByReasonCode {
            get {
                return ResourceManager.GetString("AgentGroupByReasonCode", resourceCulture);
            }
        }
        
        internal static string AgentGroupChatPerformanceByAccountCode {
            get {
                return ResourceManager.GetString("AgentGroupChatPerformanceByAccountCode", resourceCulture);
            }
        }
        
        internal static string AgentGroupPerformanceByAccountCodeEmail {
            get {
                return ResourceManager.GetString("AgentGroupPerformanceByAccountCodeEmail", resourceCulture);
            }
        }
        
        internal static string AgentGroupPerformanceByAccountCodeFax {
            get {
                return ResourceManager.GetString("AgentGroupPerformanceByAccountCodeFax", resourceCulture);
            }
        }
        
        internal static string AgentGroupPerformanceByAccountCodeVoice {
            get {
                return ResourceManager.GetString("AgentGroupPerformanceByAccountCodeVoice", resourceCulture);
            }
        }
        
        internal static string AgentPerformanceByAccountCodeEmail {
            get {
                return ResourceManager.GetString("AgentPerformanceByAccountCodeEmail", resourceCulture);
            }
        }
        
        internal static string AgentPerformanceByAccountCodeFax {
            get {
                return ResourceManager.GetString("AgentPerformanceByAccountCodeFax", resourceCulture);
            }
        }
        
        internal static string AgentPerformanceByAccountCodeVoice {
            get {
                return ResourceManager.GetString("AgentPerformanceByAccountCodeVoice", resourceCulture);
            }
        }
        
        internal static string AgentReasonCodeTrace {
            get {
                return ResourceManager.GetString("AgentReasonCodeTrace", resourceCulture);
            }
        }
        
        internal static string AgentsRequired {
            get {
                return ResourceManager.GetString("AgentsRequired", resourceCulture);
            }
        }
        
        internal static string AgentStateByQueueByTime {
            get {
                return ResourceManager.GetString("AgentStateByQueueByTime", resourceCulture);
            }
        }
        
        internal static string AllExtnDivisions {
            get {
                return ResourceManager.GetString("AllExtnDivisions", resourceCulture);
            }
        }
        
        internal static string AnibyAni {
            get {
                return ResourceManager.GetString("AnibyAni", resourceCulture);
            }
        }
        
        internal static string AniInterval {
            get {
                return ResourceManager.GetString("AniInterval", resourceCulture);
            }
        }
        
        internal static string AnswerACD {
            get {
                return ResourceManager.GetString("AnswerACD", resourceCulture);
            }
        }
        
        internal static string AtWork {
            get {
                return ResourceManager.GetString("AtWork", resourceCulture);
            }
        }
        
        internal static string AvailChangeRequestDayOfWeek {
            get {
                return ResourceManager.GetString("AvailChangeRequestDayOfWeek", resourceCulture);
            }
        }
        
        internal static string AvailChangeRequestimeOfDayStart {
            get {
                return ResourceManager.GetString("AvailChangeRequestimeOfDayStart", resourceCulture);
            }
        }
        
        internal static string AvailChangeRequestTimeOfDayEnd {
            get {
                return ResourceManager.GetString("AvailChangeRequestTimeOfDayEnd", resourceCulture);
            }
        }
        
        internal static string AvgACDCodesDuration {
            get {
                return ResourceManager.GetString("AvgACDCodesDuration", resourceCulture);
            }
        }
        
        internal static string AvgACDTalk {
            get {
                return ResourceManager.GetString("AvgACDTalk", resourceCulture);
            }
        }
        
        internal static string AvgCarrierCost {
            get {
                return ResourceManager.GetString("AvgCarrierCost", resourceCulture);
            }
        }
        
        internal static string AvgCostMM_Textbox {
            get {
                return ResourceManager.GetString("AvgCostMM_Textbox", resourceCulture);
            }
        }
        
        internal static string AvgDurationMM_Textbox {
            get {
                return ResourceManager.GetString("AvgDurationMM_Textbox", resourceCulture);
            }
        }
        
        internal static string AvgInDuration {
            get {
                return ResourceManager.GetString("AvgInDuration", resourceCulture);
            }
        }
        
        internal static string AvgInternalDuration {
            get {
                return ResourceManager.GetString("AvgInternalDuration", resourceCulture);
            }
        }
        
        internal static string AvgNonACDCodesDuration {
            get {
                return ResourceManager.GetString("AvgNonACDCodesDuration", resourceCulture);
            }
        }
        
        internal static string AvgNonACDTalk {
            get {
                return ResourceManager.GetString("AvgNonACDTalk", resourceCulture);
            }
        }
        
        internal static string AvgOutCodesDuration {
            get {
                return ResourceManager.GetString("AvgOutCodesDuration", resourceCulture);
            }
        }
        
        internal static string AvgOutDuration {
            get {
                return ResourceManager.GetString("AvgOutDuration", resourceCulture);
            }
        }
        
        internal static string AvgOutgoingDuration {
            get {
                return ResourceManager.GetString("AvgOutgoingDuration", resourceCulture);
            }
        }
        
        internal static string AvgOutTalk {
            get {
                return ResourceManager.GetString("AvgOutTalk", resourceCulture);
            }
        }
        
        internal static string AvgSubscriberCost {
            get {
                return ResourceManager.GetString("AvgSubscriberCost", resourceCulture);
            }
        }
        
        internal static string AvgTalkTime {
            get {
                return ResourceManager.GetString("AvgTalkTime", resourceCulture);
            }
        }
        
        internal static string AvgTimeToAbn {
            get {
                return ResourceManager.GetString("AvgTimeToAbn", resourceCulture);
            }
        }
        
        internal static string AvgTimeToAns {
            get {
                return ResourceManager.GetString("AvgTimeToAns", resourceCulture);
            }
        }
        
        internal static string AvgTotalDuration {
            get {
                return ResourceManager.GetString("AvgTotalDuration", resourceCulture);
            }
        }
        
        internal static string B_EventShiftType {
            get {
                return ResourceManager.GetString("B_EventShiftType", resourceCulture);
            }
        }
        
        internal static string BidEndTime {
            get {
                return ResourceManager.GetString("BidEndTime", resourceCulture);
            }
        }
        
        internal static string BidStartTime {
            get {
                return ResourceManager.GetString("BidStartTime", resourceCulture);
            }
        }
        
        internal static string BlankString {
            get {
                return ResourceManager.GetString("BlankString", resourceCulture);
            }
        }
        
        internal static string BranchByCondition {
            get {
                return ResourceManager.GetString("BranchByCondition", resourceCulture);
            }
        }
        
        internal static string Break {
            get {
                return ResourceManager.GetString("Break", resourceCulture);
            }
        }
        
        internal static string BreakDuration_Field {
            get {
                return ResourceManager.GetString("BreakDuration_Field", resourceCulture);
            }
        }
        
        internal static string ByPercentage {
            get {
                return ResourceManager.GetString("ByPercentage", resourceCulture);
            }
        }
        
        internal static string ByValue {
            get {
                return ResourceManager.GetString("ByValue", resourceCulture);
            }
        }
        
        internal static string CallbackMonitor {
            get {
                return ResourceManager.GetString("CallbackMonitor", resourceCulture);
            }
        }
        
        internal static string CallbackQueueByAgent {
            get {
                return ResourceManager.GetString("CallbackQueueByAgent", resourceCulture);
            }
        }
        
        internal static string CallbackQueueByPeriod {
            get {
                return ResourceManager.GetString("CallbackQueueByPeriod", resourceCulture);
            }
        }
        
        internal static string CallbackQueueGroupByAgent {
            get {
                return ResourceManager.GetString("CallbackQueueGroupByAgent", resourceCulture);
            }
        }
        
        internal static string CallbackQueueGroupByPeriod {
            get {
                return ResourceManager.GetString("CallbackQueueGroupByPeriod", resourceCulture);
            }
        }
        
        internal static string CallbackQueueGroupByQueue {
            get {
                return ResourceManager.GetString("CallbackQueueGroupByQueue", resourceCulture);
            }
        }
        
        internal static string CallCount {
            get {
                return ResourceManager.GetString("CallCount", resourceCulture);
            }
        }
        
        internal static string CallDirection {
            get {
                return ResourceManager.GetString("CallDirection", resourceCulture);
            }
        }
        
        internal static string CalledParty {
            get {
                return ResourceManager.GetString("CalledParty", resourceCulture);
            }
        }
        
        internal static string CallerIDLabel {
            get {
                return ResourceManager.GetString("CallerIDLabel", resourceCulture);
            }
        }
        
        internal static string Callflow {
            get {
                return ResourceManager.GetString("Callflow", resourceCulture);
            }
        }
        
        internal static string CallingParty {
            get {
                return ResourceManager.GetString("CallingParty", resourceCulture);
            }
        }
        
        internal static string CallRate {
            get {
                return ResourceManager.GetString("CallRate", resourceCulture);
            }
        }
        
        internal static string CallsOffered {
            get {
                return ResourceManager.GetString("CallsOffered", resourceCulture);
            }
        }
        
        internal static string CallStartTime {
            get {
                return ResourceManager.GetString("CallStartTime", resourceCulture);
            }
        }
        
        internal static string CallType {
            get {
                return ResourceManager.GetString("CallType", resourceCulture);
            }
        }
        
        internal static string CallTypeMM_Textbox {
            get {
                return ResourceManager.GetString("CallTypeMM_Textbox", resourceCulture);
            }
        }
        
        internal static string CarrierCost {
            get {
                return ResourceManager.GetString("CarrierCost", resourceCulture);
            }
        }
        
        internal static string CarrierDivisionByEmployeeGroupSummary {
            get {
                return ResourceManager.GetString("CarrierDivisionByEmployeeGroupSummary", resourceCulture);
            }
        }
        
        internal static string CarrierDivisionSummary {
            get {
                return ResourceManager.GetString("CarrierDivisionSummary", resourceCulture);
            }
        }
        
        internal static string chinesesimp {
            get {
                return ResourceManager.GetString("chinesesimp", resourceCulture);
            }
        }
        
        internal static string ClassificationCodes {
            get {
                return ResourceManager.GetString("ClassificationCodes", resourceCulture);
            }
        }
        
        internal static string Code {
            get {
                return ResourceManager.GetString("Code", resourceCulture);
            }
        }
        
        internal static string Comment_Textbox {
            get {
                return ResourceManager.GetString("Comment_Textbox", resourceCulture);
            }
        }
        
        internal static string ConditionByBranch {
            get {
                return ResourceManager.GetString("ConditionByBranch", resourceCulture);
            }
        }
        
        internal static string ConditionByCondition {
            get {
                return ResourceManager.GetString("ConditionByCondition", resourceCulture);
            }
        }
        
        internal static string Cost {
            get {
                return ResourceManager.GetString("Cost", resourceCulture);
            }
        }
        
        internal static string CostMM_Textbox {
            get {
                return ResourceManager.GetString("CostMM_Textbox", resourceCulture);
            }
        }
        
        internal static string CountMM_Textbox {
            get {
                return ResourceManager.GetString("CountMM_Textbox", resourceCulture);
            }
        }
        
        internal static string CoverageName {
            get {
                return ResourceManager.GetString("CoverageName", resourceCulture);
            }
        }
        
        internal static string CurrentAvailByDayOfWeek {
            get {
                return ResourceManager.GetString("CurrentAvailByDayOfWeek", resourceCulture);
            }
        }
        
        internal static string CurrentAvailTimeOfDayEnd {
            get {
                return ResourceManager.GetString("CurrentAvailTimeOfDayEnd", resourceCulture);
            }
        }
        
        internal static string CurrentAvailTimeOfDayStart {
            get {
                return ResourceManager.GetString("CurrentAvailTimeOfDayStart", resourceCulture);
            }
        }
        
        internal static string CustomAlredDivBillingByEmpGroupWithOptions {
            get {
                return ResourceManager.GetString("CustomAlredDivBillingByEmpGroupWithOptions", resourceCulture);
            }
        }
        
        internal static string Date_Textbox {
            get {
                return ResourceManager.GetString("Date_Textbox", resourceCulture);
            }
        }
        
        internal static string Day_Textbox {
            get {
                return ResourceManager.GetString("Day_Textbox", resourceCulture);
            }
        }
        
        internal static string DetailedSchedulebyEmployeeWithTotals {
            get {
                return ResourceManager.GetString("DetailedSchedulebyEmployeeWithTotals", resourceCulture);
            }
        }
        
        internal static string Devicetype {
            get {
                return ResourceManager.GetString("Devicetype", resourceCulture);
            }
        }
        
        internal static string DirectionLabel {
            get {
                return ResourceManager.GetString("DirectionLabel", resourceCulture);
            }
        }
        
        internal static string DivisionActivitySummary {
            get {
                return ResourceManager.GetString("DivisionActivitySummary", resourceCulture);
            }
        }
        
        internal static string DivisionByMember {
            get {
                return ResourceManager.GetString("DivisionByMember", resourceCulture);
            }
        }
        
        internal static string DivisionName {
            get {
                return ResourceManager.GetString("DivisionName", resourceCulture);
            }
        }
        
        internal static string DND {
            get {
                return ResourceManager.GetString("DND", resourceCulture);
            }
        }
        
        internal static string DNDReasonCodes {
            get {
                return ResourceManager.GetString("DNDReasonCodes", resourceCulture);
            }
        }
        
        internal static string DNISAccountingInterval {
            get {
                return ResourceManager.GetString("DNISAccountingInterval", resourceCulture);
            }
        }
        
        internal static string DNISAccountingIntervalbyCallType {
            get {
                return ResourceManager.GetString("DNISAccountingIntervalbyCallType", resourceCulture);
            }
        }
        
        internal static string DNISAccountingSummary {
            get {
                return ResourceManager.GetString("DNISAccountingSummary", resourceCulture);
            }
        }
        
        internal static string DNISAccountingTrace {
            get {
                return ResourceManager.GetString("DNISAccountingTrace", resourceCulture);
            }
        }
        
        internal static string DNISGroupAccountingbyDNIS {
            get {
                return ResourceManager.GetString("DNISGroupAccountingbyDNIS", resourceCulture);
            }
        }
        
        internal static string DNISGroupAccountingbyDNISbyCallType {
            get {
                return ResourceManager.GetString("DNISGroupAccountingbyDNISbyCallType", resourceCulture);
            }
        }
        
        internal static string DNISGroupAccountingInterval {
            get {
                return ResourceManager.GetString("DNISGroupAccountingInterval", resourceCulture);
            }
        }
        
        internal static string DNISGroupAccountingSummary {
            get {
                return ResourceManager.GetString("DNISGroupAccountingSummary", resourceCulture);
            }
        }
        
        internal static string DNISGroupAccountingTrace {
            get {
                return ResourceManager.GetString("DNISGroupAccountingTrace", resourceCulture);
            }
        }
        
        internal static string Duration {
            get {
                return ResourceManager.GetString("Duration", resourceCulture);
            }
        }
        
        internal static string DurationLabel {
            get {
                return ResourceManager.GetString("DurationLabel", resourceCulture);
            }
        }
        
        internal static string DurationMM_Textbox {
            get {
                return ResourceManager.GetString("DurationMM_Textbox", resourceCulture);
            }
        }
        
        internal static string EffectiveDate {
            get {
                return ResourceManager.GetString("EffectiveDate", resourceCulture);
            }
        }
        
        internal static string EmpDivBillingByEmpGroup {
            get {
                return ResourceManager.GetString("EmpDivBillingByEmpGroup", resourceCulture);
            }
        }
        
        internal static string EmpGroupAccountWithSubTotals {
            get {
                return ResourceManager.GetString("EmpGroupAccountWithSubTotals", resourceCulture);
            }
        }
        
        internal static string EmpGroupDetailedByExtn {
            get {
                return ResourceManager.GetString("EmpGroupDetailedByExtn", resourceCulture);
            }
        }
        
        internal static string EmpGroupName {
            get {
                return ResourceManager.GetString("EmpGroupName", resourceCulture);
            }
        }
        
        internal static string EmpIntervalCallType {
            get {
                return ResourceManager.GetString("EmpIntervalCallType", resourceCulture);
            }
        }
        
        internal static string EmployeeAdherenceTrace {
            get {
                return ResourceManager.GetString("EmployeeAdherenceTrace", resourceCulture);
            }
        }
        
        internal static string EmployeeBillingServiceCharges {
            get {
                return ResourceManager.GetString("EmployeeBillingServiceCharges", resourceCulture);
            }
        }
        
        internal static string EmployeeByAccountCode {
            get {
                return ResourceManager.GetString("EmployeeByAccountCode", resourceCulture);
            }
        }
        
        internal static string EmployeeByExtension {
            get {
                return ResourceManager.GetString("EmployeeByExtension", resourceCulture);
            }
        }
        
        internal static string EmployeeByReasonCode {
            get {
                return ResourceManager.GetString("EmployeeByReasonCode", resourceCulture);
            }
        }
        
        internal static string EmployeeCarrierSubscriberComparison {
            get {
                return ResourceManager.GetString("EmployeeCarrierSubscriberComparison", resourceCulture);
            }
        }
        
        internal static string EmployeeComparison {
            get {
                return ResourceManager.GetString("EmployeeComparison", resourceCulture);
            }
        }
        
        internal static string EmployeeDivision {
            get {
                return ResourceManager.GetString("EmployeeDivision", resourceCulture);
            }
        }
        
        internal static string EmployeeGroupAccountingByExtension {
            get {
                return ResourceManager.GetString("EmployeeGroupAccountingByExtension", resourceCulture);
            }
        }
        
        internal static string EmployeeGroupAdherenceByEmployeeDayOfMonth {
            get {
                return ResourceManager.GetString("EmployeeGroupAdherenceByEmployeeDayOfMonth", resourceCulture);
            }
        }
        
        internal static string EmployeeGroupAdherenceByPeriod {
            get {
                return ResourceManager.GetString("EmployeeGroupAdherenceByPeriod", resourceCulture);
            }
        }
        
        internal static string EmployeeGroupBillingByEmpByCallType {
            get {
                return ResourceManager.GetString("EmployeeGroupBillingByEmpByCallType", resourceCulture);
            }
        }
        
        internal static string EmployeeGroupBillingByExtension {
            get {
                return ResourceManager.GetString("EmployeeGroupBillingByExtension", resourceCulture);
            }
        }
        
        internal static string EmployeeGroupByAccountCode {
            get {
                return ResourceManager.GetString("EmployeeGroupByAccountCode", resourceCulture);
            }
        }
        
        internal static string EmployeeGroupByEmpByCallType {
            get {
                return ResourceManager.GetString("EmployeeGroupByEmpByCallType", resourceCulture);
            }
        }
        
        internal static string EmployeeGroupByEmployee {
            get {
                return ResourceManager.GetString("EmployeeGroupByEmployee", resourceCulture);
            }
        }
        
        internal static string EmployeeGroupByExtension {
            get {
                return ResourceManager.GetString("EmployeeGroupByExtension", resourceCulture);
            }
        }
        
        internal static string EmployeeGroupByInterval {
            get {
                return ResourceManager.GetString("EmployeeGroupByInterval", resourceCulture);
            }
        }
    }
}
