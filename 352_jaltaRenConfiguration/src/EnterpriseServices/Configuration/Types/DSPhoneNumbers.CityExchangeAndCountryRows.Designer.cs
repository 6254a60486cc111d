#pragma warning disable 1591

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Types {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class DSPhoneNumbers : global::System.Data.DataSet {
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class tblConfig_CityExchangeRow : global::System.Data.DataRow {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool HideInReports {
                get {
                    return ((bool)(this[this.tabletblConfig_CityExchange.HideInReportsColumn]));
                }
                set {
                    this[this.tabletblConfig_CityExchange.HideInReportsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_CityExchange.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_CityExchange.CreatedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_CityExchange.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_CityExchange\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_CityExchange.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_CityExchange.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_CityExchange.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_CityExchange.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_CityExchange\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_CityExchange.ModifiedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_CityExchange.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_CityExchange\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_CityExchange.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_CityExchange.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_CityExchange\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_CityExchange.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_AreaCityCodeRow tblConfig_AreaCityCodeRow {
                get {
                    return ((tblConfig_AreaCityCodeRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_AreaCityCode_tblConfig_CityExchange_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_AreaCityCode_tblConfig_CityExchange_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKAreaCodeNull() {
                return this.IsNull(this.tabletblConfig_CityExchange.FKAreaCodeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKAreaCodeNull() {
                this[this.tabletblConfig_CityExchange.FKAreaCodeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNameNull() {
                return this.IsNull(this.tabletblConfig_CityExchange.NameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetNameNull() {
                this[this.tabletblConfig_CityExchange.NameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsContactNameNull() {
                return this.IsNull(this.tabletblConfig_CityExchange.ContactNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetContactNameNull() {
                this[this.tabletblConfig_CityExchange.ContactNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_CityExchange.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_CityExchange.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_CityExchange.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_CityExchange.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_CityExchange.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_CityExchange.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_CityExchange.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_CityExchange.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblConfig_CountryRow : global::System.Data.DataRow {
            
            private tblConfig_CountryDataTable tabletblConfig_Country;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_CountryRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_Country = ((tblConfig_CountryDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_Country.PkeyColumn]));
                }
                set {
                    this[this.tabletblConfig_Country.PkeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_Country.NameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Name\' in table \'tblConfig_Country\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Country.NameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CountryCode {
                get {
                    return ((string)(this[this.tabletblConfig_Country.CountryCodeColumn]));
                }
                set {
                    this[this.tabletblConfig_Country.CountryCodeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKRegion {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_Country.FKRegionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKRegion\' in table \'tblConfig_Country\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Country.FKRegionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_Country.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_Country.CreatedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_Country.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_Country\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Country.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_Country.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_Country.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_Country.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_Country\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Country.ModifiedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_Country.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_Country\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Country.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_Country.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_Country\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Country.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_RegionRow tblConfig_RegionRow {
                get {
                    return ((tblConfig_RegionRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_Region_tblConfig_Country_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_Region_tblConfig_Country_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNameNull() {
                return this.IsNull(this.tabletblConfig_Country.NameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetNameNull() {
                this[this.tabletblConfig_Country.NameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKRegionNull() {
                return this.IsNull(this.tabletblConfig_Country.FKRegionColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKRegionNull() {
                this[this.tabletblConfig_Country.FKRegionColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_Country.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_Country.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_Country.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_Country.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_Country.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_Country.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_Country.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_Country.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_AreaCityCodeRow[] GettblConfig_AreaCityCodeRows() {
                if ((this.Table.ChildRelations["tblConfig_Country_tblConfig_AreaCityCode_fk_constraint"] == null)) {
                    return new tblConfig_AreaCityCodeRow[0];
                }
                else {
                    return ((tblConfig_AreaCityCodeRow[])(this.GetChildRows(this.Table.ChildRelations["tblConfig_Country_tblConfig_AreaCityCode_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_CountryPrefixRow[] GettblConfig_CountryPrefixRows() {
                if ((this.Table.ChildRelations["tblConfig_Country_tblConfig_CountryPrefix_fk_constraint"] == null)) {
                    return new tblConfig_CountryPrefixRow[0];
                }
                else {
                    return ((tblConfig_CountryPrefixRow[])(this.GetChildRows(this.Table.ChildRelations["tblConfig_Country_tblConfig_CountryPrefix_fk_constraint"])));
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblConfig_CountryPrefixRow : global::System.Data.DataRow {
            
            private tblConfig_CountryPrefixDataTable tabletblConfig_CountryPrefix;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_CountryPrefixRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_CountryPrefix = ((tblConfig_CountryPrefixDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Pkey {
                get {
                    return ((int)(this[this.tabletblConfig_CountryPrefix.PkeyColumn]));
                }
                set {
                    this[this.tabletblConfig_CountryPrefix.PkeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKCountry {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_CountryPrefix.FKCountryColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKCountry\' in table \'tblConfig_CountryPrefix\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_CountryPrefix.FKCountryColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Prefix {
                get {
                    return ((string)(this[this.tabletblConfig_CountryPrefix.PrefixColumn]));
                }
                set {
                    this[this.tabletblConfig_CountryPrefix.PrefixColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNational {
                get {
                    return ((bool)(this[this.tabletblConfig_CountryPrefix.IsNationalColumn]));
                }
                set {
                    this[this.tabletblConfig_CountryPrefix.IsNationalColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_CountryPrefix.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_CountryPrefix.CreatedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_CountryPrefix.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_CountryPrefix\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_CountryPrefix.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_CountryPrefix.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_CountryPrefix.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_CountryPrefix.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_CountryPrefix\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_CountryPrefix.ModifiedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_CountryPrefix.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_CountryPrefix\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_CountryPrefix.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_CountryPrefix.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_CountryPrefix\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_CountryPrefix.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_CountryRow tblConfig_CountryRow {
                get {
                    return ((tblConfig_CountryRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_Country_tblConfig_CountryPrefix_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_Country_tblConfig_CountryPrefix_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKCountryNull() {
                return this.IsNull(this.tabletblConfig_CountryPrefix.FKCountryColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKCountryNull() {
                this[this.tabletblConfig_CountryPrefix.FKCountryColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_CountryPrefix.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_CountryPrefix.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_CountryPrefix.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_CountryPrefix.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_CountryPrefix.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_CountryPrefix.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_CountryPrefix.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_CountryPrefix.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class tblConfig_DeleteTrackingRow : global::System.Data.DataRow {
            
            private tblConfig_DeleteTrackingDataTable tabletblConfig_DeleteTracking;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_DeleteTrackingRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_DeleteTracking = ((tblConfig_DeleteTrackingDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_DeleteTracking.PkeyColumn]));
                }
                set {
                    this[this.tabletblConfig_DeleteTracking.PkeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Tablename {
                get {
                    return ((string)(this[this.tabletblConfig_DeleteTracking.TablenameColumn]));
                }
                set {
                    this[this.tabletblConfig_DeleteTracking.TablenameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid DeletedRecordId1 {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_DeleteTracking.DeletedRecordId1Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DeletedRecordId1\' in table \'tblConfig_DeleteTracking\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_DeleteTracking.DeletedRecordId1Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid DeletedRecordId2 {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_DeleteTracking.DeletedRecordId2Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DeletedRecordId2\' in table \'tblConfig_DeleteTracking\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_DeleteTracking.DeletedRecordId2Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid DeletedRecordId3 {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_DeleteTracking.DeletedRecordId3Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DeletedRecordId3\' in table \'tblConfig_DeleteTracking\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_DeleteTracking.DeletedRecordId3Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int DeletedRecordIdTypeInt1 {
                get {
                    try {
                        return ((int)(this[this.tabletblConfig_DeleteTracking.DeletedRecordIdTypeInt1Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DeletedRecordIdTypeInt1\' in table \'tblConfig_DeleteTracking\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_DeleteTracking.DeletedRecordIdTypeInt1Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int DeletedRecordIdTypeInt2 {
                get {
                    try {
                        return ((int)(this[this.tabletblConfig_DeleteTracking.DeletedRecordIdTypeInt2Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DeletedRecordIdTypeInt2\' in table \'tblConfig_DeleteTracking\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_DeleteTracking.DeletedRecordIdTypeInt2Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int DeletedRecordIdTypeInt3 {
                get {
                    try {
                        return ((int)(this[this.tabletblConfig_DeleteTracking.DeletedRecordIdTypeInt3Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DeletedRecordIdTypeInt3\' in table \'tblConfig_DeleteTracking\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_DeleteTracking.DeletedRecordIdTypeInt3Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime DeletedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_DeleteTracking.DeletedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_DeleteTracking.DeletedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid DeletedByClientId {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_DeleteTracking.DeletedByClientIdColumn]));
                }
                set {
                    this[this.tabletblConfig_DeleteTracking.DeletedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_DeleteTracking.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_DeleteTracking.CreatedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_DeleteTracking.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_DeleteTracking\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_DeleteTracking.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_DeleteTracking.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_DeleteTracking.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_DeleteTracking.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_DeleteTracking\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_DeleteTracking.ModifiedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_DeleteTracking.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_DeleteTracking\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_DeleteTracking.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_DeleteTracking.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_DeleteTracking\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_DeleteTracking.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDeletedRecordId1Null() {
                return this.IsNull(this.tabletblConfig_DeleteTracking.DeletedRecordId1Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDeletedRecordId1Null() {
                this[this.tabletblConfig_DeleteTracking.DeletedRecordId1Column] = global::System.Convert.DBNull;
            }
        }
    }
}

#pragma warning restore 1591
