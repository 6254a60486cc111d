namespace jaltaRen.Application.Data.Configuration {
    using System;
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class ApplicationData : global::System.Data.DataSet {
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class tblConfig_EmployeeRow : global::System.Data.DataRow {
            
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
            public System.Guid Country {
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
            public System.Guid CreatedByClientId {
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
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_Employee.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_Employee\' is DBNull.", e);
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
                        throw new global::System.Data.StrongTypingException("The value for column \'AssociatedIdentity\' in table \'tblConfig_Employee\' is DBNull.", e);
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
            public System.Guid FKWorkLoad {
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
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSuffixNull() {
                return this.IsNull(this.tabletblConfig_Employee.SuffixColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSuffixNull() {
                this[this.tabletblConfig_Employee.SuffixColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSubscriberPlanIDNull() {
                return this.IsNull(this.tabletblConfig_Employee.SubscriberPlanIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSubscriberPlanIDNull() {
                this[this.tabletblConfig_Employee.SubscriberPlanIDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNickNameNull() {
                return this.IsNull(this.tabletblConfig_Employee.NickNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetNickNameNull() {
                this[this.tabletblConfig_Employee.NickNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSupervisorIDNull() {
                return this.IsNull(this.tabletblConfig_Employee.SupervisorIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSupervisorIDNull() {
                this[this.tabletblConfig_Employee.SupervisorIDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_Employee.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_Employee.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_Employee.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_Employee.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPhoneNull() {
                return this.IsNull(this.tabletblConfig_Employee.PhoneColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPhoneNull() {
                this[this.tabletblConfig_Employee.PhoneColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsStreetAddressNull() {
                return this.IsNull(this.tabletblConfig_Employee.StreetAddressColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetStreetAddressNull() {
                this[this.tabletblConfig_Employee.StreetAddressColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsZipPostalNull() {
                return this.IsNull(this.tabletblConfig_Employee.ZipPostalColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetZipPostalNull() {
                this[this.tabletblConfig_Employee.ZipPostalColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPagerNull() {
                return this.IsNull(this.tabletblConfig_Employee.PagerColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPagerNull() {
                this[this.tabletblConfig_Employee.PagerColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsStateProvinceNull() {
                return this.IsNull(this.tabletblConfig_Employee.StateProvinceColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetStateProvinceNull() {
                this[this.tabletblConfig_Employee.StateProvinceColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCityNull() {
                return this.IsNull(this.tabletblConfig_Employee.CityColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCityNull() {
                this[this.tabletblConfig_Employee.CityColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCountryNull() {
                return this.IsNull(this.tabletblConfig_Employee.CountryColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCountryNull() {
                this[this.tabletblConfig_Employee.CountryColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsBirthDateNull() {
                return this.IsNull(this.tabletblConfig_Employee.BirthDateColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetBirthDateNull() {
                this[this.tabletblConfig_Employee.BirthDateColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFaxNull() {
                return this.IsNull(this.tabletblConfig_Employee.FaxColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFaxNull() {
                this[this.tabletblConfig_Employee.FaxColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsBusinessPhoneNull() {
                return this.IsNull(this.tabletblConfig_Employee.BusinessPhoneColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetBusinessPhoneNull() {
                this[this.tabletblConfig_Employee.BusinessPhoneColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsECNameNull() {
                return this.IsNull(this.tabletblConfig_Employee.ECNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetECNameNull() {
                this[this.tabletblConfig_Employee.ECNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsECRelationshipNull() {
                return this.IsNull(this.tabletblConfig_Employee.ECRelationshipColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetECRelationshipNull() {
                this[this.tabletblConfig_Employee.ECRelationshipColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsECPhoneNull() {
                return this.IsNull(this.tabletblConfig_Employee.ECPhoneColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetECPhoneNull() {
                this[this.tabletblConfig_Employee.ECPhoneColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_Employee.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_Employee.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_Employee.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_Employee.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAssociatedIdentityNull() {
                return this.IsNull(this.tabletblConfig_Employee.AssociatedIdentityColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAssociatedIdentityNull() {
                this[this.tabletblConfig_Employee.AssociatedIdentityColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKWorkLoadNull() {
                return this.IsNull(this.tabletblConfig_Employee.FKWorkLoadColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKWorkLoadNull() {
                this[this.tabletblConfig_Employee.FKWorkLoadColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPhotoUrlNull() {
                return this.IsNull(this.tabletblConfig_Employee.PhotoUrlColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPhotoUrlNull() {
                this[this.tabletblConfig_Employee.PhotoUrlColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSipAddressNull() {
                return this.IsNull(this.tabletblConfig_Employee.SipAddressColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSipAddressNull() {
                this[this.tabletblConfig_Employee.SipAddressColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLineURINull() {
                return this.IsNull(this.tabletblConfig_Employee.LineURIColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLineURINull() {
                this[this.tabletblConfig_Employee.LineURIColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCloudlinkIdNull() {
                return this.IsNull(this.tabletblConfig_Employee.CloudlinkIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCloudlinkIdNull() {
                this[this.tabletblConfig_Employee.CloudlinkIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_AlarmStatusRow[] GettblConfig_AlarmStatusRows() {
                if ((this.Table.ChildRelations["tblConfig_Employee_tblConfig_AlarmStatus_fk_constraint"] == null)) {
                    return new tblConfig_AlarmStatusRow[0];
                }
                else {
                    return ((tblConfig_AlarmStatusRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_Employee_tblConfig_AlarmStatus_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_AlarmSharingRow[] GettblConfig_AlarmSharingRows() {
                if ((this.Table.ChildRelations["tblConfig_Employee_tblConfig_AlarmSharing_fk_constraint"] == null)) {
                    return new tblConfig_AlarmSharingRow[0];
                }
                else {
                    return ((tblConfig_AlarmSharingRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_Employee_tblConfig_AlarmSharing_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_AlarmConfigRow[] GettblConfig_AlarmConfigRows() {
                if ((this.Table.ChildRelations["tblConfig_Employee_tblConfig_AlarmConfig_fk_constraint"] == null)) {
                    return new tblConfig_AlarmConfigRow[0];
                }
                else {
                    return ((tblConfig_AlarmConfigRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_Employee_tblConfig_AlarmConfig_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_AgentPreannounceRow[] GettblConfig_AgentPreannounceRows() {
                if ((this.Table.ChildRelations["tblConfig_Employee_tblConfig_AgentPreannounce_fk_constraint"] == null)) {
                    return new tblConfig_AgentPreannounceRow[0];
                }
                else {
                    return ((tblConfig_AgentPreannounceRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_Employee_tblConfig_AgentPreannounce_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblCCS_ScheduleEmployeeRelationRow[] GettblCCS_ScheduleEmployeeRelationRows() {
                if ((this.Table.ChildRelations["tblConfig_Employee_tblCCS_ScheduleEmployeeRelation_fk_constraint"] == null)) {
                    return new tblCCS_ScheduleEmployeeRelationRow[0];
                }
                else {
                    return ((tblCCS_ScheduleEmployeeRelationRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_Employee_tblCCS_ScheduleEmployeeRelation_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblCCS_EmployeePayrollRow[] GettblCCS_EmployeePayrollRows() {
                if ((this.Table.ChildRelations["tblConfig_Employee_tblCCS_EmployeePayroll_fk_constraint"] == null)) {
                    return new tblCCS_EmployeePayrollRow[0];
                }
                else {
                    return ((tblCCS_EmployeePayrollRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_Employee_tblCCS_EmployeePayroll_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblCCS_EmployeeSchedulingProfileRow[] GettblCCS_EmployeeSchedulingProfileRows() {
                if ((this.Table.ChildRelations["tblConfig_Employee_tblCCS_EmployeeSchedulingProfile_fk_constraint"] == null)) {
                    return new tblCCS_EmployeeSchedulingProfileRow[0];
                }
                else {
                    return ((tblCCS_EmployeeSchedulingProfileRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_Employee_tblCCS_EmployeeSchedulingProfile_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_ContactGroupMembersRow[] GettblConfig_ContactGroupMembersRows() {
                if ((this.Table.ChildRelations["tblConfig_Employee_tblConfig_ContactGroupMembers_fk_constraint"] == null)) {
                    return new tblConfig_ContactGroupMembersRow[0];
                }
                else {
                    return ((tblConfig_ContactGroupMembersRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_Employee_tblConfig_ContactGroupMembers_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_EmployeeGroupMembersRow[] GettblConfig_EmployeeGroupMembersRows() {
                if ((this.Table.ChildRelations["tblConfig_Employee_tblConfig_EmployeeGroupMembers_fk_constraint"] == null)) {
                    return new tblConfig_EmployeeGroupMembersRow[0];
                }
                else {
                    return ((tblConfig_EmployeeGroupMembersRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_Employee_tblConfig_EmployeeGroupMembers_fk_constraint"])));
                }
            }
        }
    }
}
