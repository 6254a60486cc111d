using System;
using System.Data;
using System.Linq;
using jaltaRen.Lookup;

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Types {
    public partial class DSYourSite : global::System.Data.DataSet {
        public partial class tblConfig_COSRow : global::System.Data.DataRow {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool VoiceMailPort {
                get {
                    return ((bool)(this[this.tabletblConfig_COS.VoiceMailPortColumn]));
                }
                set {
                    this[this.tabletblConfig_COS.VoiceMailPortColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int MessageLengthTimerSeconds {
                get {
                    return ((int)(this[this.tabletblConfig_COS.MessageLengthTimerSecondsColumn]));
                }
                set {
                    this[this.tabletblConfig_COS.MessageLengthTimerSecondsColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ExpectedOffHookTimerSeconds {
                get {
                    return ((int)(this[this.tabletblConfig_COS.ExpectedOffHookTimerSecondsColumn]));
                }
                set {
                    this[this.tabletblConfig_COS.ExpectedOffHookTimerSecondsColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool ExternalHotDeskUserAnswerConfirmation {
                get {
                    return ((bool)(this[this.tabletblConfig_COS.ExternalHotDeskUserAnswerConfirmationColumn]));
                }
                set {
                    this[this.tabletblConfig_COS.ExternalHotDeskUserAnswerConfirmationColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int WorkTimerSeconds {
                get {
                    return ((int)(this[this.tabletblConfig_COS.WorkTimerSecondsColumn]));
                }
                set {
                    this[this.tabletblConfig_COS.WorkTimerSecondsColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_NodeRow tblEnterpriseConfig_NodeRow {
                get {
                    return ((tblEnterpriseConfig_NodeRow)(this.GetParentRow(this.Table.ParentRelations["tblEnterpriseConfig_Node_tblConfig_COS_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblEnterpriseConfig_Node_tblConfig_COS_fk_constraint"]);
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCommentNull() {
                return this.IsNull(this.tabletblConfig_COS.CommentColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCommentNull() {
                this[this.tabletblConfig_COS.CommentColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_COS.CreatedByColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_COS.CreatedByColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_COS.ModifiedByColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_COS.ModifiedByColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_COS.CreatedByClientIdColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_COS.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_COS.ModifiedByClientIdColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_COS.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_AgentRow[] GettblConfig_AgentRows() {
                if ((this.Table.ChildRelations["tblConfig_COS_tblConfig_Agent_fk_constraint"] == null)) {
                    return new tblConfig_AgentRow[0];
                }
                else {
                    return ((tblConfig_AgentRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_COS_tblConfig_Agent_fk_constraint"])));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_ExtensionRow[] GettblConfig_ExtensionRows() {
                if ((this.Table.ChildRelations["tblConfig_COS_tblConfig_Extension_fk_constraint"] == null)) {
                    return new tblConfig_ExtensionRow[0];
                }
                else {
                    return ((tblConfig_ExtensionRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_COS_tblConfig_Extension_fk_constraint"])));
                }
            }
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class tblConfig_EmployeeRow : global::System.Data.DataRow {
            private tblConfig_EmployeeDataTable tabletblConfig_Employee;

            public bool IsRealTime => HasLicenseForVoice || HasLicenseForMCC;
            
            public string GetAssociatedIdentity() {
                return IsAssociatedIdentityNull() ? null : AssociatedIdentity;
            }
            
            public string GetName() {
                return FirstName + " " + LastName;
            }

            public string GetLineUri() {
                return IsLineURINull() ? null : LineURI;
            }
            
            public string GetSipAddress() {
                var oAgentAgents = ((DSYourSite)Table.DataSet).tblConfig_Agent;
                var address = string.Empty;

                var agentAssignments = Framework.Common.Data.DataSetUtil
                 .Select(oAgentAgents,
                     new[] { new Framework.Common.Collections.Pair<DataColumn, object>(oAgentAgents.FKEmployeeColumn, Pkey), new Framework.Common.Collections.Pair<DataColumn, object>(oAgentAgents.IsOffboardVoiceColumn, true) })
                     .Cast<tblConfig_AgentRow>();

                foreach (var assignment in agentAssignments) {
                    var node = assignment.tblEnterpriseConfig_NodeRow;
                    if (node.NodeType != NodeTypes.Server_CiscoUnmanaged)
                        continue;
                    var h = node.IPAddress.Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries).FirstOrDefault();
                    if (string.IsNullOrEmpty(h) || IsLineURINull()) {
                        break;
                    }
                    address = string.Format("sip:{0}@{1}", LineURI.ToLower().Replace("tel:", ""), h.Trim()); // Could parse the LineUri, but we need the port.
                    break;
                }

                return address;
            }
            
            
            public tblConfig_Attributes_User_EmployeeRow GetUserRow() {
                return GettblConfig_Attributes_User_EmployeeRows().FirstOrDefault();
            }
            
            public tblConfig_Attributes_User_EmployeeRow CreateUserRow() {
                return CreateUserRow(((DSYourSite) this.Table.DataSet).tblEnterpriseConfig_Site.First().Pkey);
            }

            public tblConfig_Attributes_User_EmployeeRow CreateUserRow(Guid siteId) {
                var tblUserEmployees = ((DSYourSite) Table.DataSet).tblConfig_Attributes_User_Employee;
                var user = tblUserEmployees.NewtblConfig_Attributes_User_EmployeeRow();
                user.Pkey = Guid.NewGuid();
                user.FKEmployee = Pkey;

                // Need a default login name in order to externalize login from other components;
                // the password is random, so none logs in with it until one is set.
                user.LoginUserName = Reporting;
                user.Password = Guid.NewGuid().ToString();

                // We need a subscriber to get started.
                user.FKRealtimeSite = siteId;
                tblUserEmployees.AddtblConfig_Attributes_User_EmployeeRow(user);

                return user;
            }

            public tblConfig_AgentRow CreateAgent(Guid mediaServerId) {
                var agent = ((DSYourSite) Table.DataSet).CreateAgent(GetName(), Reporting, mediaServerId);
                agent.FKEmployee = Pkey;
                return agent;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_EmployeeRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_Employee = ((tblConfig_EmployeeDataTable)(this.Table));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_Employee.PkeyColumn]));
                }
                set {
                    this[this.tabletblConfig_Employee.PkeyColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FirstName {
                get {
                    return ((string)(this[this.tabletblConfig_Employee.FirstNameColumn]));
                }
                set {
                    this[this.tabletblConfig_Employee.FirstNameColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LastName {
                get {
                    return ((string)(this[this.tabletblConfig_Employee.LastNameColumn]));
                }
                set {
                    this[this.tabletblConfig_Employee.LastNameColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string MiddleName {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_Employee.MiddleNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MiddleName\' in table \'tblConfig_Employee\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Employee.MiddleNameColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Suffix {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_Employee.SuffixColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Suffix\' in table \'tblConfig_Employee\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Employee.SuffixColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Reporting {
                get {
                    return ((string)(this[this.tabletblConfig_Employee.ReportingColumn]));
                }
                set {
                    this[this.tabletblConfig_Employee.ReportingColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime Active_Date {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_Employee.Active_DateColumn]));
                }
                set {
                    this[this.tabletblConfig_Employee.Active_DateColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Auto_Programmed {
                get {
                    return ((bool)(this[this.tabletblConfig_Employee.Auto_ProgrammedColumn]));
                }
                set {
                    this[this.tabletblConfig_Employee.Auto_ProgrammedColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime Last_Modified {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_Employee.Last_ModifiedColumn]));
                }
                set {
                    this[this.tabletblConfig_Employee.Last_ModifiedColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string EmailAddress {
                get {
                    return ((string)(this[this.tabletblConfig_Employee.EmailAddressColumn]));
                }
                set {
                    this[this.tabletblConfig_Employee.EmailAddressColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsScheduled {
                get {
                    return ((bool)(this[this.tabletblConfig_Employee.IsScheduledColumn]));
                }
                set {
                    this[this.tabletblConfig_Employee.IsScheduledColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSupervisor {
                get {
                    return ((bool)(this[this.tabletblConfig_Employee.IsSupervisorColumn]));
                }
                set {
                    this[this.tabletblConfig_Employee.IsSupervisorColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid SubscriberPlanID {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_Employee.SubscriberPlanIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SubscriberPlanID\' in table \'tblConfig_Employee\' is DBNull." +
                                "", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Employee.SubscriberPlanIDColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string NickName {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_Employee.NickNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'NickName\' in table \'tblConfig_Employee\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Employee.NickNameColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid SupervisorID {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_Employee.SupervisorIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SupervisorID\' in table \'tblConfig_Employee\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Employee.SupervisorIDColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsActive {
                get {
                    return ((bool)(this[this.tabletblConfig_Employee.IsActiveColumn]));
                }
                set {
                    this[this.tabletblConfig_Employee.IsActiveColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_Employee.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_Employee.CreatedOnColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_Employee.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_Employee\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Employee.CreatedByColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_Employee.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_Employee.ModifiedOnColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_Employee.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_Employee\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Employee.ModifiedByColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Phone {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_Employee.PhoneColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Phone\' in table \'tblConfig_Employee\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Employee.PhoneColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string StreetAddress {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_Employee.StreetAddressColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'StreetAddress\' in table \'tblConfig_Employee\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Employee.StreetAddressColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ZipPostal {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_Employee.ZipPostalColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ZipPostal\' in table \'tblConfig_Employee\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Employee.ZipPostalColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Pager {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_Employee.PagerColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Pager\' in table \'tblConfig_Employee\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Employee.PagerColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string StateProvince {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_Employee.StateProvinceColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'StateProvince\' in table \'tblConfig_Employee\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Employee.StateProvinceColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string City {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_Employee.CityColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'City\' in table \'tblConfig_Employee\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Employee.CityColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid Country {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_Employee.CountryColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Country\' in table \'tblConfig_Employee\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Employee.CountryColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime BirthDate {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tabletblConfig_Employee.BirthDateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'BirthDate\' in table \'tblConfig_Employee\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Employee.BirthDateColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Fax {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_Employee.FaxColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Fax\' in table \'tblConfig_Employee\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Employee.FaxColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string BusinessPhone {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_Employee.BusinessPhoneColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'BusinessPhone\' in table \'tblConfig_Employee\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Employee.BusinessPhoneColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ECName {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_Employee.ECNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ECName\' in table \'tblConfig_Employee\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Employee.ECNameColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ECRelationship {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_Employee.ECRelationshipColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ECRelationship\' in table \'tblConfig_Employee\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Employee.ECRelationshipColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ECPhone {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_Employee.ECPhoneColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ECPhone\' in table \'tblConfig_Employee\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Employee.ECPhoneColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_Employee.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_Employee\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Employee.CreatedByClientIdColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_Employee.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_Employee\' is DBNull." +
                                "", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Employee.ModifiedByClientIdColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string AssociatedIdentity {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_Employee.AssociatedIdentityColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AssociatedIdentity\' in table \'tblConfig_Employee\' is DBNull" +
                                ".", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Employee.AssociatedIdentityColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool ExistsInAD {
                get {
                    return ((bool)(this[this.tabletblConfig_Employee.ExistsInADColumn]));
                }
                set {
                    this[this.tabletblConfig_Employee.ExistsInADColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int TelephonyEndPointType {
                get {
                    return ((int)(this[this.tabletblConfig_Employee.TelephonyEndPointTypeColumn]));
                }
                set {
                    this[this.tabletblConfig_Employee.TelephonyEndPointTypeColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int SupervisorLicenseType {
                get {
                    return ((int)(this[this.tabletblConfig_Employee.SupervisorLicenseTypeColumn]));
                }
                set {
                    this[this.tabletblConfig_Employee.SupervisorLicenseTypeColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid FKWorkLoad {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_Employee.FKWorkLoadColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKWorkLoad\' in table \'tblConfig_Employee\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Employee.FKWorkLoadColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool HasLicenseForMCC {
                get {
                    return ((bool)(this[this.tabletblConfig_Employee.HasLicenseForMCCColumn]));
                }
                set {
                    this[this.tabletblConfig_Employee.HasLicenseForMCCColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool HasLicenseForVoice {
                get {
                    return ((bool)(this[this.tabletblConfig_Employee.HasLicenseForVoiceColumn]));
                }
                set {
                    this[this.tabletblConfig_Employee.HasLicenseForVoiceColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool HasLicenseForScreenPop {
                get {
                    return ((bool)(this[this.tabletblConfig_Employee.HasLicenseForScreenPopColumn]));
                }
                set {
                    this[this.tabletblConfig_Employee.HasLicenseForScreenPopColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PhotoUrl {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_Employee.PhotoUrlColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PhotoUrl\' in table \'tblConfig_Employee\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Employee.PhotoUrlColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SipAddress {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_Employee.SipAddressColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SipAddress\' in table \'tblConfig_Employee\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Employee.SipAddressColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LineURI {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_Employee.LineURIColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LineURI\' in table \'tblConfig_Employee\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Employee.LineURIColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CloudlinkId {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_Employee.CloudlinkIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CloudlinkId\' in table \'tblConfig_Employee\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Employee.CloudlinkIdColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMaySeeAllQueuesEnabled {
                get {
                    return ((bool)(this[this.tabletblConfig_Employee.IsMaySeeAllQueuesEnabledColumn]));
                }
                set {
                    this[this.tabletblConfig_Employee.IsMaySeeAllQueuesEnabledColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool CloudLinkChatEnabled {
                get {
                    return ((bool)(this[this.tabletblConfig_Employee.CloudLinkChatEnabledColumn]));
                }
                set {
                    this[this.tabletblConfig_Employee.CloudLinkChatEnabledColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_WorkLoadRow tblConfig_WorkLoadRow {
                get {
                    return ((tblConfig_WorkLoadRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_WorkLoad_tblConfig_Employee_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_WorkLoad_tblConfig_Employee_fk_constraint"]);
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_EmployeeRow tblConfig_EmployeeRowParent {
                get {
                    return ((tblConfig_EmployeeRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_Employee_tblConfig_Employee_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_Employee_tblConfig_Employee_fk_constraint"]);
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMiddleNameNull() {
                return this.IsNull(this.tabletblConfig_Employee.MiddleNameColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMiddleNameNull() {
                this[this.tabletblConfig_Employee.MiddleNameColumn] = global::System.Convert.DBNull;
            }
        }
    }
}
