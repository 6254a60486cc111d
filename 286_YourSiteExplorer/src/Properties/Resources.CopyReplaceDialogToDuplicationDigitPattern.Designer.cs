namespace YourSiteExplorer.Properties {
    public partial class Resources {

        public static string CopyReplaceDialogCallTypeLargeHeaderText {
            get {
                return ResourceManager.GetString("CopyReplaceDialogCallTypeLargeHeaderText", resourceCulture);
            }
        }
        
        public static string CopyReplaceDialogCallTypeSmallHeaderText {
            get {
                return ResourceManager.GetString("CopyReplaceDialogCallTypeSmallHeaderText", resourceCulture);
            }
        }
        
        public static string CopyReplaceDialogCarrierRateCopyAndReplaceAllInstructions {
            get {
                return ResourceManager.GetString("CopyReplaceDialogCarrierRateCopyAndReplaceAllInstructions", resourceCulture);
            }
        }
        
        public static string CopyReplaceDialogCarrierRateCopyAndReplaceInstructions {
            get {
                return ResourceManager.GetString("CopyReplaceDialogCarrierRateCopyAndReplaceInstructions", resourceCulture);
            }
        }

        public static string CopyReplaceDialogCarrierRateDoNotCopyInstructions {
            get {
                return ResourceManager.GetString("CopyReplaceDialogCarrierRateDoNotCopyInstructions", resourceCulture);
            }
        }
        
        public static string CopyReplaceDialogCarrierRateLargeHeaderText {
            get {
                return ResourceManager.GetString("CopyReplaceDialogCarrierRateLargeHeaderText", resourceCulture);
            }
        }
        
        public static string CopyReplaceDialogCarrierRateSmallHeaderText {
            get {
                return ResourceManager.GetString("CopyReplaceDialogCarrierRateSmallHeaderText", resourceCulture);
            }
        }

        public static string COR {
            get {
                return ResourceManager.GetString("COR", resourceCulture);
            }
        }
        
        public static string CORGroup {
            get {
                return ResourceManager.GetString("CORGroup", resourceCulture);
            }
        }
        
        public static string CORs {
            get {
                return ResourceManager.GetString("CORs", resourceCulture);
            }
        }
        
        public static string COS {
            get {
                return ResourceManager.GetString("COS", resourceCulture);
            }
        }
        
        public static string COSs {
            get {
                return ResourceManager.GetString("COSs", resourceCulture);
            }
        }
        
        public static string CostBoundaryCostSurcharge {
            get {
                return ResourceManager.GetString("CostBoundaryCostSurcharge", resourceCulture);
            }
        }
        
        public static string CostBoundaryDuration {
            get {
                return ResourceManager.GetString("CostBoundaryDuration", resourceCulture);
            }
        }
        
        public static string CostBoundaryPercentSurcharge {
            get {
                return ResourceManager.GetString("CostBoundaryPercentSurcharge", resourceCulture);
            }
        }
        
        public static string CostBoundarySeconds {
            get {
                return ResourceManager.GetString("CostBoundarySeconds", resourceCulture);
            }
        }
        
        public static string CostCeiling {
            get {
                return ResourceManager.GetString("CostCeiling", resourceCulture);
            }
        }
        
        public static string CostedExtension {
            get {
                return ResourceManager.GetString("CostedExtension", resourceCulture);
            }
        }
        
        public static string CostInterval {
            get {
                return ResourceManager.GetString("CostInterval", resourceCulture);
            }
        }
        
        public static string CostPerMinute {
            get {
                return ResourceManager.GetString("CostPerMinute", resourceCulture);
            }
        }
        
        public static string CostThresholdToolTip {
            get {
                return ResourceManager.GetString("CostThresholdToolTip", resourceCulture);
            }
        }
        
        public static string CostWholeMinutes {
            get {
                return ResourceManager.GetString("CostWholeMinutes", resourceCulture);
            }
        }
        
        public static string Count {
            get {
                return ResourceManager.GetString("Count", resourceCulture);
            }
        }
        
        public static string Country {
            get {
                return ResourceManager.GetString("Country", resourceCulture);
            }
        }
        
        public static string CountryCode {
            get {
                return ResourceManager.GetString("CountryCode", resourceCulture);
            }
        }
        
        public static string CountryName {
            get {
                return ResourceManager.GetString("CountryName", resourceCulture);
            }
        }
        
        public static string Created {
            get {
                return ResourceManager.GetString("Created", resourceCulture);
            }
        }
        
        public static string CreatedBy {
            get {
                return ResourceManager.GetString("CreatedBy", resourceCulture);
            }
        }
        
        public static string CreatedColumn {
            get {
                return ResourceManager.GetString("CreatedColumn", resourceCulture);
            }
        }
        
        public static string CreateEmployeesWithNewAgents {
            get {
                return ResourceManager.GetString("CreateEmployeesWithNewAgents", resourceCulture);
            }
        }
        
        public static string CreateEmployeesWithNewAgentsTooltip {
            get {
                return ResourceManager.GetString("CreateEmployeesWithNewAgentsTooltip", resourceCulture);
            }
        }
        
        public static string CreateEmployeesWithNewExtensions {
            get {
                return ResourceManager.GetString("CreateEmployeesWithNewExtensions", resourceCulture);
            }
        }
        
        public static string CreateEmployeesWithNewExtensionsTooltip {
            get {
                return ResourceManager.GetString("CreateEmployeesWithNewExtensionsTooltip", resourceCulture);
            }
        }
        
        public static string CreateExtForEachEmp {
            get {
                return ResourceManager.GetString("CreateExtForEachEmp", resourceCulture);
            }
        }
        
        public static string Creating {
            get {
                return ResourceManager.GetString("Creating", resourceCulture);
            }
        }
        
        public static string CreatingCallRates {
            get {
                return ResourceManager.GetString("CreatingCallRates", resourceCulture);
            }
        }
        
        public static string CreatingCarrierPlans {
            get {
                return ResourceManager.GetString("CreatingCarrierPlans", resourceCulture);
            }
        }
        
        public static string CreatingCarrierRates {
            get {
                return ResourceManager.GetString("CreatingCarrierRates", resourceCulture);
            }
        }
        
        public static string CreatingChargeBands {
            get {
                return ResourceManager.GetString("CreatingChargeBands", resourceCulture);
            }
        }
        
        public static string CreatingGUI {
            get {
                return ResourceManager.GetString("CreatingGUI", resourceCulture);
            }
        }
        
        public static string CreatingTimeSlots {
            get {
                return ResourceManager.GetString("CreatingTimeSlots", resourceCulture);
            }
        }
        
        public static string CriticalThresholdInterval {
            get {
                return ResourceManager.GetString("CriticalThresholdInterval", resourceCulture);
            }
        }
        
        public static string CriticalThresholdValue {
            get {
                return ResourceManager.GetString("CriticalThresholdValue", resourceCulture);
            }
        }
        
        public static string CRMOperationDelete {
            get {
                return ResourceManager.GetString("CRMOperationDelete", resourceCulture);
            }
        }
        
        public static string CRMOperationInsertUpdate {
            get {
                return ResourceManager.GetString("CRMOperationInsertUpdate", resourceCulture);
            }
        }
        
        public static string CRMOperationRead {
            get {
                return ResourceManager.GetString("CRMOperationRead", resourceCulture);
            }
        }
        
        public static string CrmService {
            get {
                return ResourceManager.GetString("CrmService", resourceCulture);
            }
        }
        
        public static string CSVEmployeeReporting {
            get {
                return ResourceManager.GetString("CSVEmployeeReporting", resourceCulture);
            }
        }
        
        public static string CSVMemberReporting1 {
            get {
                return ResourceManager.GetString("CSVMemberReporting1", resourceCulture);
            }
        }
        
        public static string CSVMemberReporting2 {
            get {
                return ResourceManager.GetString("CSVMemberReporting2", resourceCulture);
            }
        }
        
        public static string CSVMemberReporting3 {
            get {
                return ResourceManager.GetString("CSVMemberReporting3", resourceCulture);
            }
        }
        
        public static string CSVMemberReporting4 {
            get {
                return ResourceManager.GetString("CSVMemberReporting4", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap cubes {
            get {
                object obj = ResourceManager.GetObject("cubes", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string Custom {
            get {
                return ResourceManager.GetString("Custom", resourceCulture);
            }
        }
        
        public static string CustomEllipsis {
            get {
                return ResourceManager.GetString("CustomEllipsis", resourceCulture);
            }
        }
        
        public static string Cut {
            get {
                return ResourceManager.GetString("Cut", resourceCulture);
            }
        }
        
        public static string DailyTimeWorked {
            get {
                return ResourceManager.GetString("DailyTimeWorked", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap data_connection {
            get {
                object obj = ResourceManager.GetObject("data_connection", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap data_into {
            get {
                object obj = ResourceManager.GetObject("data_into", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap data_ok {
            get {
                object obj = ResourceManager.GetObject("data_ok", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap data_ok1 {
            get {
                object obj = ResourceManager.GetObject("data_ok1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap data_refresh {
            get {
                object obj = ResourceManager.GetObject("data_refresh", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap data_replace {
            get {
                object obj = ResourceManager.GetObject("data_replace", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap data_sync {
            get {
                object obj = ResourceManager.GetObject("data_sync", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string DataAlarmTimeoutMinutes {
            get {
                return ResourceManager.GetString("DataAlarmTimeoutMinutes", resourceCulture);
            }
        }
        
        public static string Database {
            get {
                return ResourceManager.GetString("Database", resourceCulture);
            }
        }
        
        public static string DatabaseLookup_Text {
            get {
                return ResourceManager.GetString("DatabaseLookup_Text", resourceCulture);
            }
        }
        
        public static string Databases {
            get {
                return ResourceManager.GetString("Databases", resourceCulture);
            }
        }
        
        public static string DatabaseType {
            get {
                return ResourceManager.GetString("DatabaseType", resourceCulture);
            }
        }
        
        public static string DatabaseWrite_Text {
            get {
                return ResourceManager.GetString("DatabaseWrite_Text", resourceCulture);
            }
        }
        
        public static string DataCollectionEnterpriseManagerHeading {
            get {
                return ResourceManager.GetString("DataCollectionEnterpriseManagerHeading", resourceCulture);
            }
        }
        
        public static string DataCollectionSimulationHeader {
            get {
                return ResourceManager.GetString("DataCollectionSimulationHeader", resourceCulture);
            }
        }
        
        public static string DataCollectionTCPHeading {
            get {
                return ResourceManager.GetString("DataCollectionTCPHeading", resourceCulture);
            }
        }
        
        public static string DataLink {
            get {
                return ResourceManager.GetString("DataLink", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap datalink32 {
            get {
                object obj = ResourceManager.GetObject("datalink32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string DataProvider_Description {
            get {
                return ResourceManager.GetString("DataProvider_Description", resourceCulture);
            }
        }
        
        public static string DataProvider_Text {
            get {
                return ResourceManager.GetString("DataProvider_Text", resourceCulture);
            }
        }
        
        public static string DataProviders {
            get {
                return ResourceManager.GetString("DataProviders", resourceCulture);
            }
        }
        
        public static string DataSourcePath {
            get {
                return ResourceManager.GetString("DataSourcePath", resourceCulture);
            }
        }
        
        public static string DataType {
            get {
                return ResourceManager.GetString("DataType", resourceCulture);
            }
        }
        
        public static string DataType_Text {
            get {
                return ResourceManager.GetString("DataType_Text", resourceCulture);
            }
        }
        
        public static string Date {
            get {
                return ResourceManager.GetString("Date", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap date_time_16x16 {
            get {
                object obj = ResourceManager.GetObject("date_time_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap date_time_32x32 {
            get {
                object obj = ResourceManager.GetObject("date_time_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static string DateAndTime {
            get {
                return ResourceManager.GetString("DateAndTime", resourceCulture);
            }
        }
        
        public static string DateHired {
            get {
                return ResourceManager.GetString("DateHired", resourceCulture);
            }
        }
        
        public static string DateOfBirth {
            get {
                return ResourceManager.GetString("DateOfBirth", resourceCulture);
            }
        }
        
        public static string Day {
            get {
                return ResourceManager.GetString("Day", resourceCulture);
            }
        }
        
        public static string DayOfYear {
            get {
                return ResourceManager.GetString("DayOfYear", resourceCulture);
            }
        }
        
        public static string DaysOfWeek {
            get {
                return ResourceManager.GetString("DaysOfWeek", resourceCulture);
            }
        }
        
        public static string DecisionType {
            get {
                return ResourceManager.GetString("DecisionType", resourceCulture);
            }
        }
        
        public static string Default {
            get {
                return ResourceManager.GetString("Default", resourceCulture);
            }
        }
        
        public static string DefaultInboundCallTypeName {
            get {
                return ResourceManager.GetString("DefaultInboundCallTypeName", resourceCulture);
            }
        }
        
        public static string DefaultInboundCarrierRateName {
            get {
                return ResourceManager.GetString("DefaultInboundCarrierRateName", resourceCulture);
            }
        }
        
        public static string DefaultInternalCallTypeName {
            get {
                return ResourceManager.GetString("DefaultInternalCallTypeName", resourceCulture);
            }
        }
        
        public static string DefaultInternalCarrierRateName {
            get {
                return ResourceManager.GetString("DefaultInternalCarrierRateName", resourceCulture);
            }
        }
        
        public static string DefaultOutboundCallTypeName {
            get {
                return ResourceManager.GetString("DefaultOutboundCallTypeName", resourceCulture);
            }
        }
        
        public static string DefaultOutboundCarrierRateName {
            get {
                return ResourceManager.GetString("DefaultOutboundCarrierRateName", resourceCulture);
            }
        }
        
        public static string DefaultPlan {
            get {
                return ResourceManager.GetString("DefaultPlan", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap defaultPluginImage {
            get {
                object obj = ResourceManager.GetObject("defaultPluginImage", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string DefaultQueue {
            get {
                return ResourceManager.GetString("DefaultQueue", resourceCulture);
            }
        }
        
        public static string DefaultQueueSchedule {
            get {
                return ResourceManager.GetString("DefaultQueueSchedule", resourceCulture);
            }
        }
        
        public static string Defaults {
            get {
                return ResourceManager.GetString("Defaults", resourceCulture);
            }
        }
        
        public static string DefaultType {
            get {
                return ResourceManager.GetString("DefaultType", resourceCulture);
            }
        }
        
        public static string DefaultWorkLoadDeleteCaption {
            get {
                return ResourceManager.GetString("DefaultWorkLoadDeleteCaption", resourceCulture);
            }
        }
        
        public static string DefaultWorkLoadDeleteMessage {
            get {
                return ResourceManager.GetString("DefaultWorkLoadDeleteMessage", resourceCulture);
            }
        }
        
        public static string Delete {
            get {
                return ResourceManager.GetString("Delete", resourceCulture);
            }
        }

        public static System.Drawing.Bitmap Delete_image {
            get {
                object obj = ResourceManager.GetObject("Delete_image", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap delete1 {
            get {
                object obj = ResourceManager.GetObject("delete1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string DeleteAllPermanently {
            get {
                return ResourceManager.GetString("DeleteAllPermanently", resourceCulture);
            }
        }
        
        public static string DeleteCarrierPlan {
            get {
                return ResourceManager.GetString("DeleteCarrierPlan", resourceCulture);
            }
        }
        
        public static string DeleteDigitPattenCaption {
            get {
                return ResourceManager.GetString("DeleteDigitPattenCaption", resourceCulture);
            }
        }
        
        public static string DeleteDigitPattenText {
            get {
                return ResourceManager.GetString("DeleteDigitPattenText", resourceCulture);
            }
        }
        
        public static string DeleteDigitPattern {
            get {
                return ResourceManager.GetString("DeleteDigitPattern", resourceCulture);
            }
        }
        
        public static string DeleteDNIS {
            get {
                return ResourceManager.GetString("DeleteDNIS", resourceCulture);
            }
        }
        
        public static string DeleteGatewayMediaServerServerWarning {
            get {
                return ResourceManager.GetString("DeleteGatewayMediaServerServerWarning", resourceCulture);
            }
        }
        
        public static string DeleteItem_Text {
            get {
                return ResourceManager.GetString("DeleteItem_Text", resourceCulture);
            }
        }
        
        public static string DeletePermanently {
            get {
                return ResourceManager.GetString("DeletePermanently", resourceCulture);
            }
        }
        
        public static string DeleteRecordsConfirmationDescription {
            get {
                return ResourceManager.GetString("DeleteRecordsConfirmationDescription", resourceCulture);
            }
        }
        
        public static string DeleteRecordsTitle {
            get {
                return ResourceManager.GetString("DeleteRecordsTitle", resourceCulture);
            }
        }
        
        public static string DeleteSmtpServerWarning {
            get {
                return ResourceManager.GetString("DeleteSmtpServerWarning", resourceCulture);
            }
        }
        
        public static string DeleteSSMLFile {
            get {
                return ResourceManager.GetString("DeleteSSMLFile", resourceCulture);
            }
        }
        
        public static string DeleteVariableText {
            get {
                return ResourceManager.GetString("DeleteVariableText", resourceCulture);
            }
        }
        
        public static string DeleteWarningAssociatedMembers {
            get {
                return ResourceManager.GetString("DeleteWarningAssociatedMembers", resourceCulture);
            }
        }
        
        public static string DeleteWaveFilesCaption {
            get {
                return ResourceManager.GetString("DeleteWaveFilesCaption", resourceCulture);
            }
        }
        
        public static string DeleteWaveFilesText {
            get {
                return ResourceManager.GetString("DeleteWaveFilesText", resourceCulture);
            }
        }
        
        public static string Description {
            get {
                return ResourceManager.GetString("Description", resourceCulture);
            }
        }
        
        public static string Deselected {
            get {
                return ResourceManager.GetString("Deselected", resourceCulture);
            }
        }
        
        public static string DetailsTab {
            get {
                return ResourceManager.GetString("DetailsTab", resourceCulture);
            }
        }
        
        public static string DetectedNotSameAsRecommended {
            get {
                return ResourceManager.GetString("DetectedNotSameAsRecommended", resourceCulture);
            }
        }
        
        public static string DeviceEditorStatusLabel {
            get {
                return ResourceManager.GetString("DeviceEditorStatusLabel", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap devices16x16 {
            get {
                object obj = ResourceManager.GetObject("devices16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap devices24x24 {
            get {
                object obj = ResourceManager.GetObject("devices24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string DeviceType {
            get {
                return ResourceManager.GetString("DeviceType", resourceCulture);
            }
        }
        
        public static string Dialable {
            get {
                return ResourceManager.GetString("Dialable", resourceCulture);
            }
        }
        
        public static string DialableAgentID {
            get {
                return ResourceManager.GetString("DialableAgentID", resourceCulture);
            }
        }
        
        public static string DialableNumber {
            get {
                return ResourceManager.GetString("DialableNumber", resourceCulture);
            }
        }
        
        public static string DialingNumber {
            get {
                return ResourceManager.GetString("DialingNumber", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap dialpad {
            get {
                object obj = ResourceManager.GetObject("dialpad", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string DigitPattern {
            get {
                return ResourceManager.GetString("DigitPattern", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap DigitPattern16x16 {
            get {
                object obj = ResourceManager.GetObject("DigitPattern16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap DigitPattern24x24 {
            get {
                object obj = ResourceManager.GetObject("DigitPattern24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string DigitPatternColumn {
            get {
                return ResourceManager.GetString("DigitPatternColumn", resourceCulture);
            }
        }
        
        public static string DigitPatternDescription {
            get {
                return ResourceManager.GetString("DigitPatternDescription", resourceCulture);
            }
        }
        
        public static string Digits {
            get {
                return ResourceManager.GetString("Digits", resourceCulture);
            }
        }
        
        public static string DigitsDialed {
            get {
                return ResourceManager.GetString("DigitsDialed", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap DirectedLink {
            get {
                object obj = ResourceManager.GetObject("DirectedLink", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string DirectionColumn {
            get {
                return ResourceManager.GetString("DirectionColumn", resourceCulture);
            }
        }
        
        public static string Directory_LookUp {
            get {
                return ResourceManager.GetString("Directory_LookUp", resourceCulture);
            }
        }
        
        public static string Disable {
            get {
                return ResourceManager.GetString("Disable", resourceCulture);
            }
        }
        
        public static string disabled {
            get {
                return ResourceManager.GetString("disabled", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap disabledTrackingCheck {
            get {
                object obj = ResourceManager.GetObject("disabledTrackingCheck", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string DiscardChangesConfirmationDescription {
            get {
                return ResourceManager.GetString("DiscardChangesConfirmationDescription", resourceCulture);
            }
        }
        
        public static string DiscardChangesTitle {
            get {
                return ResourceManager.GetString("DiscardChangesTitle", resourceCulture);
            }
        }
        
        public static string DisconnectFromCloudlink {
            get {
                return ResourceManager.GetString("DisconnectFromCloudlink", resourceCulture);
            }
        }
        
        public static string DisplayAccountCodesInCategories {
            get {
                return ResourceManager.GetString("DisplayAccountCodesInCategories", resourceCulture);
            }
        }
        
        public static string DisplayName {
            get {
                return ResourceManager.GetString("DisplayName", resourceCulture);
            }
        }
        
        public static string Division {
            get {
                return ResourceManager.GetString("Division", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap Division16x16 {
            get {
                object obj = ResourceManager.GetObject("Division16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Division24x24 {
            get {
                object obj = ResourceManager.GetObject("Division24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string Dlg_MSCW_Inbound_Failure {
            get {
                return ResourceManager.GetString("Dlg_MSCW_Inbound_Failure", resourceCulture);
            }
        }
        
        public static string Dlg_MSCW_Inbound_Failure_Link {
            get {
                return ResourceManager.GetString("Dlg_MSCW_Inbound_Failure_Link", resourceCulture);
            }
        }
        
        public static string Dlg_MSCW_Inbound_InitFailure {
            get {
                return ResourceManager.GetString("Dlg_MSCW_Inbound_InitFailure", resourceCulture);
            }
        }
        
        public static string Dlg_MSCW_Inbound_Step1 {
            get {
                return ResourceManager.GetString("Dlg_MSCW_Inbound_Step1", resourceCulture);
            }
        }
        
        public static string Dlg_MSCW_Inbound_Step2 {
            get {
                return ResourceManager.GetString("Dlg_MSCW_Inbound_Step2", resourceCulture);
            }
        }
        
        public static string Dlg_MSCW_Inbound_Step3 {
            get {
                return ResourceManager.GetString("Dlg_MSCW_Inbound_Step3", resourceCulture);
            }
        }
        
        public static string Dlg_MSCW_Inbound_Step3_Question {
            get {
                return ResourceManager.GetString("Dlg_MSCW_Inbound_Step3_Question", resourceCulture);
            }
        }
        
        public static string Dlg_MSCW_Inbound_Success {
            get {
                return ResourceManager.GetString("Dlg_MSCW_Inbound_Success", resourceCulture);
            }
        }
        
        public static string Dlg_MSCW_InboundTitle {
            get {
                return ResourceManager.GetString("Dlg_MSCW_InboundTitle", resourceCulture);
            }
        }
        
        public static string Dlg_MSCW_MsgBx_InboundTestError {
            get {
                return ResourceManager.GetString("Dlg_MSCW_MsgBx_InboundTestError", resourceCulture);
            }
        }
        
        public static string Dlg_MSCW_MsgBx_InboundTestError_Title {
            get {
                return ResourceManager.GetString("Dlg_MSCW_MsgBx_InboundTestError_Title", resourceCulture);
            }
        }
        
        public static string Dlg_MSCW_MsgBx_OutboundTestError {
            get {
                return ResourceManager.GetString("Dlg_MSCW_MsgBx_OutboundTestError", resourceCulture);
            }
        }
        
        public static string Dlg_MSCW_MsgBx_OutboundTestError_Title {
            get {
                return ResourceManager.GetString("Dlg_MSCW_MsgBx_OutboundTestError_Title", resourceCulture);
            }
        }
        
        public static string Dlg_MSCW_MsgBx_SkipTest {
            get {
                return ResourceManager.GetString("Dlg_MSCW_MsgBx_SkipTest", resourceCulture);
            }
        }
        
        public static string Dlg_MSCW_MsgBx_SkipTest_Title {
            get {
                return ResourceManager.GetString("Dlg_MSCW_MsgBx_SkipTest_Title", resourceCulture);
            }
        }
        
        public static string Dlg_MSCW_Outbound_Failure {
            get {
                return ResourceManager.GetString("Dlg_MSCW_Outbound_Failure", resourceCulture);
            }
        }
        
        public static string Dlg_MSCW_Outbound_Failure_Link {
            get {
                return ResourceManager.GetString("Dlg_MSCW_Outbound_Failure_Link", resourceCulture);
            }
        }
        
        public static string Dlg_MSCW_Outbound_Step1 {
            get {
                return ResourceManager.GetString("Dlg_MSCW_Outbound_Step1", resourceCulture);
            }
        }
        
        public static string Dlg_MSCW_Outbound_Step2 {
            get {
                return ResourceManager.GetString("Dlg_MSCW_Outbound_Step2", resourceCulture);
            }
        }
        
        public static string Dlg_MSCW_Outbound_Step3 {
            get {
                return ResourceManager.GetString("Dlg_MSCW_Outbound_Step3", resourceCulture);
            }
        }
        
        public static string Dlg_MSCW_Outbound_Step3_Question {
            get {
                return ResourceManager.GetString("Dlg_MSCW_Outbound_Step3_Question", resourceCulture);
            }
        }
        
        public static string Dlg_MSCW_Outbound_Success {
            get {
                return ResourceManager.GetString("Dlg_MSCW_Outbound_Success", resourceCulture);
            }
        }
        
        public static string Dlg_MSCW_OutboundTitle {
            get {
                return ResourceManager.GetString("Dlg_MSCW_OutboundTitle", resourceCulture);
            }
        }
        
        public static string Dlg_MSCW_Routing_Step1 {
            get {
                return ResourceManager.GetString("Dlg_MSCW_Routing_Step1", resourceCulture);
            }
        }
        
        public static string Dlg_MSCW_RoutingTitle {
            get {
                return ResourceManager.GetString("Dlg_MSCW_RoutingTitle", resourceCulture);
            }
        }
        
        public static string Dlg_MSCW_RunTest {
            get {
                return ResourceManager.GetString("Dlg_MSCW_RunTest", resourceCulture);
            }
        }
        
        public static string Dlg_MSCW_Title {
            get {
                return ResourceManager.GetString("Dlg_MSCW_Title", resourceCulture);
            }
        }
        
        public static string DNDReasonCode {
            get {
                return ResourceManager.GetString("DNDReasonCode", resourceCulture);
            }
        }
        
        public static string DNDReasonCodes {
            get {
                return ResourceManager.GetString("DNDReasonCodes", resourceCulture);
            }
        }
        
        public static string DNIS {
            get {
                return ResourceManager.GetString("DNIS", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap dnis16x16 {
            get {
                object obj = ResourceManager.GetObject("dnis16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap dnis24x24 {
            get {
                object obj = ResourceManager.GetObject("dnis24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap dnis32x32 {
            get {
                object obj = ResourceManager.GetObject("dnis32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string DNISCarrierPlanRate {
            get {
                return ResourceManager.GetString("DNISCarrierPlanRate", resourceCulture);
            }
        }
        
        public static string DNISGroup {
            get {
                return ResourceManager.GetString("DNISGroup", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap dnisGroup24x24 {
            get {
                object obj = ResourceManager.GetObject("dnisGroup24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string DNISGroups {
            get {
                return ResourceManager.GetString("DNISGroups", resourceCulture);
            }
        }
        
        public static string DNISNumber_Label {
            get {
                return ResourceManager.GetString("DNISNumber_Label", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap document_plain {
            get {
                object obj = ResourceManager.GetObject("document_plain", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string Documentation {
            get {
                return ResourceManager.GetString("Documentation", resourceCulture);
            }
        }
        
        public static string Domain {
            get {
                return ResourceManager.GetString("Domain", resourceCulture);
            }
        }
        
        public static string DoNotCostCalls {
            get {
                return ResourceManager.GetString("DoNotCostCalls", resourceCulture);
            }
        }
        
        public static string DontReportThisErrorCommand {
            get {
                return ResourceManager.GetString("DontReportThisErrorCommand", resourceCulture);
            }
        }
        
        public static string DriverType {
            get {
                return ResourceManager.GetString("DriverType", resourceCulture);
            }
        }
        
        public static string DuplicateCallVariableName_Caption {
            get {
                return ResourceManager.GetString("DuplicateCallVariableName_Caption", resourceCulture);
            }
        }
        
        public static string DuplicateCallVariableName_Text {
            get {
                return ResourceManager.GetString("DuplicateCallVariableName_Text", resourceCulture);
            }
        }
        
        public static string DuplicateEntryDescription {
            get {
                return ResourceManager.GetString("DuplicateEntryDescription", resourceCulture);
            }
        }
        
        public static string DuplicateEntryDescriptionTitle {
            get {
                return ResourceManager.GetString("DuplicateEntryDescriptionTitle", resourceCulture);
            }
        }
        
        public static string DuplicationDigitPatternCaption {
            get {
                return ResourceManager.GetString("DuplicationDigitPatternCaption", resourceCulture);
            }
        }
    }
}
