// The typed tables, rows and row events of DSEmployee that none of its pieces holds, and the DataSet members they lack:
// each table's columns and types are those its rows and relations read (else the database table's, as the data adapters of 006 name them).
namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Types {
    using System;
    using System.Data;

    public partial class DSEmployee {
        public partial class tblConfig_Attributes_6150_EmployeeDataTable : DSYourSite.DSYourSiteTable<tblConfig_Attributes_6150_EmployeeRow> {
            public tblConfig_Attributes_6150_EmployeeDataTable() : base("tblConfig_Attributes_6150_Employee", "FKEmployee", typeof(System.Guid), "Pkey", typeof(System.Guid), "BackOfficeURL", typeof(string), "DeviceIsOk", typeof(bool), "DeviceLastTested", typeof(System.DateTime), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid)) { }
            internal tblConfig_Attributes_6150_EmployeeDataTable(DataTable table) : base(table) { }
            public DataColumn FKEmployeeColumn => Columns["FKEmployee"];
            public DataColumn PkeyColumn => Columns["Pkey"];
            public DataColumn BackOfficeURLColumn => Columns["BackOfficeURL"];
            public DataColumn DeviceIsOkColumn => Columns["DeviceIsOk"];
            public DataColumn DeviceLastTestedColumn => Columns["DeviceLastTested"];
            public DataColumn CreatedOnColumn => Columns["CreatedOn"];
            public DataColumn CreatedByColumn => Columns["CreatedBy"];
            public DataColumn ModifiedOnColumn => Columns["ModifiedOn"];
            public DataColumn ModifiedByColumn => Columns["ModifiedBy"];
            public DataColumn CreatedByClientIdColumn => Columns["CreatedByClientId"];
            public DataColumn ModifiedByClientIdColumn => Columns["ModifiedByClientId"];
            public tblConfig_Attributes_6150_EmployeeRow NewtblConfig_Attributes_6150_EmployeeRow() => (tblConfig_Attributes_6150_EmployeeRow)NewRow();
            public void AddtblConfig_Attributes_6150_EmployeeRow(tblConfig_Attributes_6150_EmployeeRow row) => Rows.Add(row);
            public void RemovetblConfig_Attributes_6150_EmployeeRow(tblConfig_Attributes_6150_EmployeeRow row) => Rows.Remove(row);
            public tblConfig_Attributes_6150_EmployeeRow FindByPkey(System.Guid Pkey) => (tblConfig_Attributes_6150_EmployeeRow)Rows.Find(Pkey);
        }
        public partial class tblConfig_Attributes_6150_EmployeeRow : DataRow {
            private tblConfig_Attributes_6150_EmployeeDataTable tabletblConfig_Attributes_6150_Employee;
            internal tblConfig_Attributes_6150_EmployeeRow(DataRowBuilder rb) : base(rb) { this.tabletblConfig_Attributes_6150_Employee = (tblConfig_Attributes_6150_EmployeeDataTable)this.Table; }
            public System.Guid FKEmployee { get => (System.Guid)this[this.tabletblConfig_Attributes_6150_Employee.FKEmployeeColumn]; set => this[this.tabletblConfig_Attributes_6150_Employee.FKEmployeeColumn] = value; }
            public bool IsFKEmployeeNull() => this.IsNull(this.tabletblConfig_Attributes_6150_Employee.FKEmployeeColumn);
            public void SetFKEmployeeNull() => this[this.tabletblConfig_Attributes_6150_Employee.FKEmployeeColumn] = Convert.DBNull;
            public System.Guid Pkey { get => (System.Guid)this[this.tabletblConfig_Attributes_6150_Employee.PkeyColumn]; set => this[this.tabletblConfig_Attributes_6150_Employee.PkeyColumn] = value; }
            public bool IsPkeyNull() => this.IsNull(this.tabletblConfig_Attributes_6150_Employee.PkeyColumn);
            public void SetPkeyNull() => this[this.tabletblConfig_Attributes_6150_Employee.PkeyColumn] = Convert.DBNull;
            public string BackOfficeURL { get => (string)this[this.tabletblConfig_Attributes_6150_Employee.BackOfficeURLColumn]; set => this[this.tabletblConfig_Attributes_6150_Employee.BackOfficeURLColumn] = value; }
            public bool IsBackOfficeURLNull() => this.IsNull(this.tabletblConfig_Attributes_6150_Employee.BackOfficeURLColumn);
            public void SetBackOfficeURLNull() => this[this.tabletblConfig_Attributes_6150_Employee.BackOfficeURLColumn] = Convert.DBNull;
            public bool DeviceIsOk { get => (bool)this[this.tabletblConfig_Attributes_6150_Employee.DeviceIsOkColumn]; set => this[this.tabletblConfig_Attributes_6150_Employee.DeviceIsOkColumn] = value; }
            public bool IsDeviceIsOkNull() => this.IsNull(this.tabletblConfig_Attributes_6150_Employee.DeviceIsOkColumn);
            public void SetDeviceIsOkNull() => this[this.tabletblConfig_Attributes_6150_Employee.DeviceIsOkColumn] = Convert.DBNull;
            public System.DateTime DeviceLastTested { get => (System.DateTime)this[this.tabletblConfig_Attributes_6150_Employee.DeviceLastTestedColumn]; set => this[this.tabletblConfig_Attributes_6150_Employee.DeviceLastTestedColumn] = value; }
            public bool IsDeviceLastTestedNull() => this.IsNull(this.tabletblConfig_Attributes_6150_Employee.DeviceLastTestedColumn);
            public void SetDeviceLastTestedNull() => this[this.tabletblConfig_Attributes_6150_Employee.DeviceLastTestedColumn] = Convert.DBNull;
            public System.DateTime CreatedOn { get => (System.DateTime)this[this.tabletblConfig_Attributes_6150_Employee.CreatedOnColumn]; set => this[this.tabletblConfig_Attributes_6150_Employee.CreatedOnColumn] = value; }
            public bool IsCreatedOnNull() => this.IsNull(this.tabletblConfig_Attributes_6150_Employee.CreatedOnColumn);
            public void SetCreatedOnNull() => this[this.tabletblConfig_Attributes_6150_Employee.CreatedOnColumn] = Convert.DBNull;
            public string CreatedBy { get => (string)this[this.tabletblConfig_Attributes_6150_Employee.CreatedByColumn]; set => this[this.tabletblConfig_Attributes_6150_Employee.CreatedByColumn] = value; }
            public bool IsCreatedByNull() => this.IsNull(this.tabletblConfig_Attributes_6150_Employee.CreatedByColumn);
            public void SetCreatedByNull() => this[this.tabletblConfig_Attributes_6150_Employee.CreatedByColumn] = Convert.DBNull;
            public System.DateTime ModifiedOn { get => (System.DateTime)this[this.tabletblConfig_Attributes_6150_Employee.ModifiedOnColumn]; set => this[this.tabletblConfig_Attributes_6150_Employee.ModifiedOnColumn] = value; }
            public bool IsModifiedOnNull() => this.IsNull(this.tabletblConfig_Attributes_6150_Employee.ModifiedOnColumn);
            public void SetModifiedOnNull() => this[this.tabletblConfig_Attributes_6150_Employee.ModifiedOnColumn] = Convert.DBNull;
            public string ModifiedBy { get => (string)this[this.tabletblConfig_Attributes_6150_Employee.ModifiedByColumn]; set => this[this.tabletblConfig_Attributes_6150_Employee.ModifiedByColumn] = value; }
            public bool IsModifiedByNull() => this.IsNull(this.tabletblConfig_Attributes_6150_Employee.ModifiedByColumn);
            public void SetModifiedByNull() => this[this.tabletblConfig_Attributes_6150_Employee.ModifiedByColumn] = Convert.DBNull;
            public System.Guid CreatedByClientId { get => (System.Guid)this[this.tabletblConfig_Attributes_6150_Employee.CreatedByClientIdColumn]; set => this[this.tabletblConfig_Attributes_6150_Employee.CreatedByClientIdColumn] = value; }
            public bool IsCreatedByClientIdNull() => this.IsNull(this.tabletblConfig_Attributes_6150_Employee.CreatedByClientIdColumn);
            public void SetCreatedByClientIdNull() => this[this.tabletblConfig_Attributes_6150_Employee.CreatedByClientIdColumn] = Convert.DBNull;
            public System.Guid ModifiedByClientId { get => (System.Guid)this[this.tabletblConfig_Attributes_6150_Employee.ModifiedByClientIdColumn]; set => this[this.tabletblConfig_Attributes_6150_Employee.ModifiedByClientIdColumn] = value; }
            public bool IsModifiedByClientIdNull() => this.IsNull(this.tabletblConfig_Attributes_6150_Employee.ModifiedByClientIdColumn);
            public void SetModifiedByClientIdNull() => this[this.tabletblConfig_Attributes_6150_Employee.ModifiedByClientIdColumn] = Convert.DBNull;
            public tblConfig_EmployeeRow tblConfig_EmployeeRow { get => (tblConfig_EmployeeRow)this.GetParentRow(this.Table.ParentRelations["tblConfig_Employee_tblConfig_Attributes_6150_Employee_fk_constraint"]); set => this.SetParentRow(value, this.Table.ParentRelations["tblConfig_Employee_tblConfig_Attributes_6150_Employee_fk_constraint"]); }
        }
        public partial class tblConfig_Attributes_User_EmployeeDataTable : DSYourSite.DSYourSiteTable<tblConfig_Attributes_User_EmployeeRow> {
            public tblConfig_Attributes_User_EmployeeDataTable() : base("tblConfig_Attributes_User_Employee", "FKEmployee", typeof(System.Guid), "Pkey", typeof(System.Guid), "LoginUserName", typeof(string), "Password", typeof(string), "Created", typeof(System.DateTime), "LastLogin", typeof(System.DateTime), "FKRealtimeSite", typeof(System.Guid), "FKSecurityRole", typeof(System.Guid), "MailServer", typeof(string), "PreferredPrinter", typeof(string), "PrintLocally", typeof(bool), "UseEmpEmailForReportDistribution", typeof(int), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid), "TemporaryPasswordCreated", typeof(System.DateTime), "ForceChangePassword", typeof(bool), "FailedLoginAttemptCount", typeof(int)) { }
            internal tblConfig_Attributes_User_EmployeeDataTable(DataTable table) : base(table) { }
            public DataColumn FKEmployeeColumn => Columns["FKEmployee"];
            public DataColumn PkeyColumn => Columns["Pkey"];
            public DataColumn LoginUserNameColumn => Columns["LoginUserName"];
            public DataColumn PasswordColumn => Columns["Password"];
            public DataColumn CreatedColumn => Columns["Created"];
            public DataColumn LastLoginColumn => Columns["LastLogin"];
            public DataColumn FKRealtimeSiteColumn => Columns["FKRealtimeSite"];
            public DataColumn FKSecurityRoleColumn => Columns["FKSecurityRole"];
            public DataColumn MailServerColumn => Columns["MailServer"];
            public DataColumn PreferredPrinterColumn => Columns["PreferredPrinter"];
            public DataColumn PrintLocallyColumn => Columns["PrintLocally"];
            public DataColumn UseEmpEmailForReportDistributionColumn => Columns["UseEmpEmailForReportDistribution"];
            public DataColumn CreatedOnColumn => Columns["CreatedOn"];
            public DataColumn CreatedByColumn => Columns["CreatedBy"];
            public DataColumn ModifiedOnColumn => Columns["ModifiedOn"];
            public DataColumn ModifiedByColumn => Columns["ModifiedBy"];
            public DataColumn CreatedByClientIdColumn => Columns["CreatedByClientId"];
            public DataColumn ModifiedByClientIdColumn => Columns["ModifiedByClientId"];
            public DataColumn TemporaryPasswordCreatedColumn => Columns["TemporaryPasswordCreated"];
            public DataColumn ForceChangePasswordColumn => Columns["ForceChangePassword"];
            public DataColumn FailedLoginAttemptCountColumn => Columns["FailedLoginAttemptCount"];
            public tblConfig_Attributes_User_EmployeeRow NewtblConfig_Attributes_User_EmployeeRow() => (tblConfig_Attributes_User_EmployeeRow)NewRow();
            public void AddtblConfig_Attributes_User_EmployeeRow(tblConfig_Attributes_User_EmployeeRow row) => Rows.Add(row);
            public void RemovetblConfig_Attributes_User_EmployeeRow(tblConfig_Attributes_User_EmployeeRow row) => Rows.Remove(row);
            public tblConfig_Attributes_User_EmployeeRow FindByPkey(System.Guid Pkey) => (tblConfig_Attributes_User_EmployeeRow)Rows.Find(Pkey);
        }
        public partial class tblConfig_Attributes_User_EmployeeRow : DataRow {
            private tblConfig_Attributes_User_EmployeeDataTable tabletblConfig_Attributes_User_Employee;
            internal tblConfig_Attributes_User_EmployeeRow(DataRowBuilder rb) : base(rb) { this.tabletblConfig_Attributes_User_Employee = (tblConfig_Attributes_User_EmployeeDataTable)this.Table; }
            public System.Guid FKEmployee { get => (System.Guid)this[this.tabletblConfig_Attributes_User_Employee.FKEmployeeColumn]; set => this[this.tabletblConfig_Attributes_User_Employee.FKEmployeeColumn] = value; }
            public bool IsFKEmployeeNull() => this.IsNull(this.tabletblConfig_Attributes_User_Employee.FKEmployeeColumn);
            public void SetFKEmployeeNull() => this[this.tabletblConfig_Attributes_User_Employee.FKEmployeeColumn] = Convert.DBNull;
            public System.Guid Pkey { get => (System.Guid)this[this.tabletblConfig_Attributes_User_Employee.PkeyColumn]; set => this[this.tabletblConfig_Attributes_User_Employee.PkeyColumn] = value; }
            public bool IsPkeyNull() => this.IsNull(this.tabletblConfig_Attributes_User_Employee.PkeyColumn);
            public void SetPkeyNull() => this[this.tabletblConfig_Attributes_User_Employee.PkeyColumn] = Convert.DBNull;
            public string LoginUserName { get => (string)this[this.tabletblConfig_Attributes_User_Employee.LoginUserNameColumn]; set => this[this.tabletblConfig_Attributes_User_Employee.LoginUserNameColumn] = value; }
            public bool IsLoginUserNameNull() => this.IsNull(this.tabletblConfig_Attributes_User_Employee.LoginUserNameColumn);
            public void SetLoginUserNameNull() => this[this.tabletblConfig_Attributes_User_Employee.LoginUserNameColumn] = Convert.DBNull;
            public string Password { get => (string)this[this.tabletblConfig_Attributes_User_Employee.PasswordColumn]; set => this[this.tabletblConfig_Attributes_User_Employee.PasswordColumn] = value; }
            public bool IsPasswordNull() => this.IsNull(this.tabletblConfig_Attributes_User_Employee.PasswordColumn);
            public void SetPasswordNull() => this[this.tabletblConfig_Attributes_User_Employee.PasswordColumn] = Convert.DBNull;
            public System.DateTime Created { get => (System.DateTime)this[this.tabletblConfig_Attributes_User_Employee.CreatedColumn]; set => this[this.tabletblConfig_Attributes_User_Employee.CreatedColumn] = value; }
            public bool IsCreatedNull() => this.IsNull(this.tabletblConfig_Attributes_User_Employee.CreatedColumn);
            public void SetCreatedNull() => this[this.tabletblConfig_Attributes_User_Employee.CreatedColumn] = Convert.DBNull;
            public System.DateTime LastLogin { get => (System.DateTime)this[this.tabletblConfig_Attributes_User_Employee.LastLoginColumn]; set => this[this.tabletblConfig_Attributes_User_Employee.LastLoginColumn] = value; }
            public bool IsLastLoginNull() => this.IsNull(this.tabletblConfig_Attributes_User_Employee.LastLoginColumn);
            public void SetLastLoginNull() => this[this.tabletblConfig_Attributes_User_Employee.LastLoginColumn] = Convert.DBNull;
            public System.Guid FKRealtimeSite { get => (System.Guid)this[this.tabletblConfig_Attributes_User_Employee.FKRealtimeSiteColumn]; set => this[this.tabletblConfig_Attributes_User_Employee.FKRealtimeSiteColumn] = value; }
            public bool IsFKRealtimeSiteNull() => this.IsNull(this.tabletblConfig_Attributes_User_Employee.FKRealtimeSiteColumn);
            public void SetFKRealtimeSiteNull() => this[this.tabletblConfig_Attributes_User_Employee.FKRealtimeSiteColumn] = Convert.DBNull;
            public System.Guid FKSecurityRole { get => (System.Guid)this[this.tabletblConfig_Attributes_User_Employee.FKSecurityRoleColumn]; set => this[this.tabletblConfig_Attributes_User_Employee.FKSecurityRoleColumn] = value; }
            public bool IsFKSecurityRoleNull() => this.IsNull(this.tabletblConfig_Attributes_User_Employee.FKSecurityRoleColumn);
            public void SetFKSecurityRoleNull() => this[this.tabletblConfig_Attributes_User_Employee.FKSecurityRoleColumn] = Convert.DBNull;
            public string MailServer { get => (string)this[this.tabletblConfig_Attributes_User_Employee.MailServerColumn]; set => this[this.tabletblConfig_Attributes_User_Employee.MailServerColumn] = value; }
            public bool IsMailServerNull() => this.IsNull(this.tabletblConfig_Attributes_User_Employee.MailServerColumn);
            public void SetMailServerNull() => this[this.tabletblConfig_Attributes_User_Employee.MailServerColumn] = Convert.DBNull;
            public string PreferredPrinter { get => (string)this[this.tabletblConfig_Attributes_User_Employee.PreferredPrinterColumn]; set => this[this.tabletblConfig_Attributes_User_Employee.PreferredPrinterColumn] = value; }
            public bool IsPreferredPrinterNull() => this.IsNull(this.tabletblConfig_Attributes_User_Employee.PreferredPrinterColumn);
            public void SetPreferredPrinterNull() => this[this.tabletblConfig_Attributes_User_Employee.PreferredPrinterColumn] = Convert.DBNull;
            public bool PrintLocally { get => (bool)this[this.tabletblConfig_Attributes_User_Employee.PrintLocallyColumn]; set => this[this.tabletblConfig_Attributes_User_Employee.PrintLocallyColumn] = value; }
            public bool IsPrintLocallyNull() => this.IsNull(this.tabletblConfig_Attributes_User_Employee.PrintLocallyColumn);
            public void SetPrintLocallyNull() => this[this.tabletblConfig_Attributes_User_Employee.PrintLocallyColumn] = Convert.DBNull;
            public int UseEmpEmailForReportDistribution { get => (int)this[this.tabletblConfig_Attributes_User_Employee.UseEmpEmailForReportDistributionColumn]; set => this[this.tabletblConfig_Attributes_User_Employee.UseEmpEmailForReportDistributionColumn] = value; }
            public bool IsUseEmpEmailForReportDistributionNull() => this.IsNull(this.tabletblConfig_Attributes_User_Employee.UseEmpEmailForReportDistributionColumn);
            public void SetUseEmpEmailForReportDistributionNull() => this[this.tabletblConfig_Attributes_User_Employee.UseEmpEmailForReportDistributionColumn] = Convert.DBNull;
            public System.DateTime CreatedOn { get => (System.DateTime)this[this.tabletblConfig_Attributes_User_Employee.CreatedOnColumn]; set => this[this.tabletblConfig_Attributes_User_Employee.CreatedOnColumn] = value; }
            public bool IsCreatedOnNull() => this.IsNull(this.tabletblConfig_Attributes_User_Employee.CreatedOnColumn);
            public void SetCreatedOnNull() => this[this.tabletblConfig_Attributes_User_Employee.CreatedOnColumn] = Convert.DBNull;
            public string CreatedBy { get => (string)this[this.tabletblConfig_Attributes_User_Employee.CreatedByColumn]; set => this[this.tabletblConfig_Attributes_User_Employee.CreatedByColumn] = value; }
            public bool IsCreatedByNull() => this.IsNull(this.tabletblConfig_Attributes_User_Employee.CreatedByColumn);
            public void SetCreatedByNull() => this[this.tabletblConfig_Attributes_User_Employee.CreatedByColumn] = Convert.DBNull;
            public System.DateTime ModifiedOn { get => (System.DateTime)this[this.tabletblConfig_Attributes_User_Employee.ModifiedOnColumn]; set => this[this.tabletblConfig_Attributes_User_Employee.ModifiedOnColumn] = value; }
            public bool IsModifiedOnNull() => this.IsNull(this.tabletblConfig_Attributes_User_Employee.ModifiedOnColumn);
            public void SetModifiedOnNull() => this[this.tabletblConfig_Attributes_User_Employee.ModifiedOnColumn] = Convert.DBNull;
            public string ModifiedBy { get => (string)this[this.tabletblConfig_Attributes_User_Employee.ModifiedByColumn]; set => this[this.tabletblConfig_Attributes_User_Employee.ModifiedByColumn] = value; }
            public bool IsModifiedByNull() => this.IsNull(this.tabletblConfig_Attributes_User_Employee.ModifiedByColumn);
            public void SetModifiedByNull() => this[this.tabletblConfig_Attributes_User_Employee.ModifiedByColumn] = Convert.DBNull;
            public System.Guid CreatedByClientId { get => (System.Guid)this[this.tabletblConfig_Attributes_User_Employee.CreatedByClientIdColumn]; set => this[this.tabletblConfig_Attributes_User_Employee.CreatedByClientIdColumn] = value; }
            public bool IsCreatedByClientIdNull() => this.IsNull(this.tabletblConfig_Attributes_User_Employee.CreatedByClientIdColumn);
            public void SetCreatedByClientIdNull() => this[this.tabletblConfig_Attributes_User_Employee.CreatedByClientIdColumn] = Convert.DBNull;
            public System.Guid ModifiedByClientId { get => (System.Guid)this[this.tabletblConfig_Attributes_User_Employee.ModifiedByClientIdColumn]; set => this[this.tabletblConfig_Attributes_User_Employee.ModifiedByClientIdColumn] = value; }
            public bool IsModifiedByClientIdNull() => this.IsNull(this.tabletblConfig_Attributes_User_Employee.ModifiedByClientIdColumn);
            public void SetModifiedByClientIdNull() => this[this.tabletblConfig_Attributes_User_Employee.ModifiedByClientIdColumn] = Convert.DBNull;
            public System.DateTime TemporaryPasswordCreated { get => (System.DateTime)this[this.tabletblConfig_Attributes_User_Employee.TemporaryPasswordCreatedColumn]; set => this[this.tabletblConfig_Attributes_User_Employee.TemporaryPasswordCreatedColumn] = value; }
            public bool IsTemporaryPasswordCreatedNull() => this.IsNull(this.tabletblConfig_Attributes_User_Employee.TemporaryPasswordCreatedColumn);
            public void SetTemporaryPasswordCreatedNull() => this[this.tabletblConfig_Attributes_User_Employee.TemporaryPasswordCreatedColumn] = Convert.DBNull;
            public bool ForceChangePassword { get => (bool)this[this.tabletblConfig_Attributes_User_Employee.ForceChangePasswordColumn]; set => this[this.tabletblConfig_Attributes_User_Employee.ForceChangePasswordColumn] = value; }
            public bool IsForceChangePasswordNull() => this.IsNull(this.tabletblConfig_Attributes_User_Employee.ForceChangePasswordColumn);
            public void SetForceChangePasswordNull() => this[this.tabletblConfig_Attributes_User_Employee.ForceChangePasswordColumn] = Convert.DBNull;
            public int FailedLoginAttemptCount { get => (int)this[this.tabletblConfig_Attributes_User_Employee.FailedLoginAttemptCountColumn]; set => this[this.tabletblConfig_Attributes_User_Employee.FailedLoginAttemptCountColumn] = value; }
            public bool IsFailedLoginAttemptCountNull() => this.IsNull(this.tabletblConfig_Attributes_User_Employee.FailedLoginAttemptCountColumn);
            public void SetFailedLoginAttemptCountNull() => this[this.tabletblConfig_Attributes_User_Employee.FailedLoginAttemptCountColumn] = Convert.DBNull;
            public tblConfig_EmployeeRow tblConfig_EmployeeRow { get => (tblConfig_EmployeeRow)this.GetParentRow(this.Table.ParentRelations["tblConfig_Employee_tblConfig_Attributes_User_Employee_fk_constraint"]); set => this.SetParentRow(value, this.Table.ParentRelations["tblConfig_Employee_tblConfig_Attributes_User_Employee_fk_constraint"]); }
        }
        public partial class tblConfig_Attributes_User_PreferencesDataTable : DSYourSite.DSYourSiteTable<tblConfig_Attributes_User_PreferencesRow> {
            public tblConfig_Attributes_User_PreferencesDataTable() : base("tblConfig_Attributes_User_Preferences", "FKUser", typeof(System.Guid), "Pkey", typeof(System.Guid), "FKLanguage", typeof(int), "ItemsToList", typeof(int), "HammerEmployeeAssociation", typeof(bool), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid)) { }
            internal tblConfig_Attributes_User_PreferencesDataTable(DataTable table) : base(table) { }
            public DataColumn FKUserColumn => Columns["FKUser"];
            public DataColumn PkeyColumn => Columns["Pkey"];
            public DataColumn FKLanguageColumn => Columns["FKLanguage"];
            public DataColumn ItemsToListColumn => Columns["ItemsToList"];
            public DataColumn HammerEmployeeAssociationColumn => Columns["HammerEmployeeAssociation"];
            public DataColumn CreatedOnColumn => Columns["CreatedOn"];
            public DataColumn CreatedByColumn => Columns["CreatedBy"];
            public DataColumn ModifiedOnColumn => Columns["ModifiedOn"];
            public DataColumn ModifiedByColumn => Columns["ModifiedBy"];
            public DataColumn CreatedByClientIdColumn => Columns["CreatedByClientId"];
            public DataColumn ModifiedByClientIdColumn => Columns["ModifiedByClientId"];
            public tblConfig_Attributes_User_PreferencesRow NewtblConfig_Attributes_User_PreferencesRow() => (tblConfig_Attributes_User_PreferencesRow)NewRow();
            public void AddtblConfig_Attributes_User_PreferencesRow(tblConfig_Attributes_User_PreferencesRow row) => Rows.Add(row);
            public void RemovetblConfig_Attributes_User_PreferencesRow(tblConfig_Attributes_User_PreferencesRow row) => Rows.Remove(row);
            public tblConfig_Attributes_User_PreferencesRow FindByPkey(System.Guid Pkey) => (tblConfig_Attributes_User_PreferencesRow)Rows.Find(Pkey);
        }
        public partial class tblConfig_Attributes_User_PreferencesRow : DataRow {
            private tblConfig_Attributes_User_PreferencesDataTable tabletblConfig_Attributes_User_Preferences;
            internal tblConfig_Attributes_User_PreferencesRow(DataRowBuilder rb) : base(rb) { this.tabletblConfig_Attributes_User_Preferences = (tblConfig_Attributes_User_PreferencesDataTable)this.Table; }
            public System.Guid FKUser { get => (System.Guid)this[this.tabletblConfig_Attributes_User_Preferences.FKUserColumn]; set => this[this.tabletblConfig_Attributes_User_Preferences.FKUserColumn] = value; }
            public bool IsFKUserNull() => this.IsNull(this.tabletblConfig_Attributes_User_Preferences.FKUserColumn);
            public void SetFKUserNull() => this[this.tabletblConfig_Attributes_User_Preferences.FKUserColumn] = Convert.DBNull;
            public System.Guid Pkey { get => (System.Guid)this[this.tabletblConfig_Attributes_User_Preferences.PkeyColumn]; set => this[this.tabletblConfig_Attributes_User_Preferences.PkeyColumn] = value; }
            public bool IsPkeyNull() => this.IsNull(this.tabletblConfig_Attributes_User_Preferences.PkeyColumn);
            public void SetPkeyNull() => this[this.tabletblConfig_Attributes_User_Preferences.PkeyColumn] = Convert.DBNull;
            public int FKLanguage { get => (int)this[this.tabletblConfig_Attributes_User_Preferences.FKLanguageColumn]; set => this[this.tabletblConfig_Attributes_User_Preferences.FKLanguageColumn] = value; }
            public bool IsFKLanguageNull() => this.IsNull(this.tabletblConfig_Attributes_User_Preferences.FKLanguageColumn);
            public void SetFKLanguageNull() => this[this.tabletblConfig_Attributes_User_Preferences.FKLanguageColumn] = Convert.DBNull;
            public int ItemsToList { get => (int)this[this.tabletblConfig_Attributes_User_Preferences.ItemsToListColumn]; set => this[this.tabletblConfig_Attributes_User_Preferences.ItemsToListColumn] = value; }
            public bool IsItemsToListNull() => this.IsNull(this.tabletblConfig_Attributes_User_Preferences.ItemsToListColumn);
            public void SetItemsToListNull() => this[this.tabletblConfig_Attributes_User_Preferences.ItemsToListColumn] = Convert.DBNull;
            public bool HammerEmployeeAssociation { get => (bool)this[this.tabletblConfig_Attributes_User_Preferences.HammerEmployeeAssociationColumn]; set => this[this.tabletblConfig_Attributes_User_Preferences.HammerEmployeeAssociationColumn] = value; }
            public bool IsHammerEmployeeAssociationNull() => this.IsNull(this.tabletblConfig_Attributes_User_Preferences.HammerEmployeeAssociationColumn);
            public void SetHammerEmployeeAssociationNull() => this[this.tabletblConfig_Attributes_User_Preferences.HammerEmployeeAssociationColumn] = Convert.DBNull;
            public System.DateTime CreatedOn { get => (System.DateTime)this[this.tabletblConfig_Attributes_User_Preferences.CreatedOnColumn]; set => this[this.tabletblConfig_Attributes_User_Preferences.CreatedOnColumn] = value; }
            public bool IsCreatedOnNull() => this.IsNull(this.tabletblConfig_Attributes_User_Preferences.CreatedOnColumn);
            public void SetCreatedOnNull() => this[this.tabletblConfig_Attributes_User_Preferences.CreatedOnColumn] = Convert.DBNull;
            public string CreatedBy { get => (string)this[this.tabletblConfig_Attributes_User_Preferences.CreatedByColumn]; set => this[this.tabletblConfig_Attributes_User_Preferences.CreatedByColumn] = value; }
            public bool IsCreatedByNull() => this.IsNull(this.tabletblConfig_Attributes_User_Preferences.CreatedByColumn);
            public void SetCreatedByNull() => this[this.tabletblConfig_Attributes_User_Preferences.CreatedByColumn] = Convert.DBNull;
            public System.DateTime ModifiedOn { get => (System.DateTime)this[this.tabletblConfig_Attributes_User_Preferences.ModifiedOnColumn]; set => this[this.tabletblConfig_Attributes_User_Preferences.ModifiedOnColumn] = value; }
            public bool IsModifiedOnNull() => this.IsNull(this.tabletblConfig_Attributes_User_Preferences.ModifiedOnColumn);
            public void SetModifiedOnNull() => this[this.tabletblConfig_Attributes_User_Preferences.ModifiedOnColumn] = Convert.DBNull;
            public string ModifiedBy { get => (string)this[this.tabletblConfig_Attributes_User_Preferences.ModifiedByColumn]; set => this[this.tabletblConfig_Attributes_User_Preferences.ModifiedByColumn] = value; }
            public bool IsModifiedByNull() => this.IsNull(this.tabletblConfig_Attributes_User_Preferences.ModifiedByColumn);
            public void SetModifiedByNull() => this[this.tabletblConfig_Attributes_User_Preferences.ModifiedByColumn] = Convert.DBNull;
            public System.Guid CreatedByClientId { get => (System.Guid)this[this.tabletblConfig_Attributes_User_Preferences.CreatedByClientIdColumn]; set => this[this.tabletblConfig_Attributes_User_Preferences.CreatedByClientIdColumn] = value; }
            public bool IsCreatedByClientIdNull() => this.IsNull(this.tabletblConfig_Attributes_User_Preferences.CreatedByClientIdColumn);
            public void SetCreatedByClientIdNull() => this[this.tabletblConfig_Attributes_User_Preferences.CreatedByClientIdColumn] = Convert.DBNull;
            public System.Guid ModifiedByClientId { get => (System.Guid)this[this.tabletblConfig_Attributes_User_Preferences.ModifiedByClientIdColumn]; set => this[this.tabletblConfig_Attributes_User_Preferences.ModifiedByClientIdColumn] = value; }
            public bool IsModifiedByClientIdNull() => this.IsNull(this.tabletblConfig_Attributes_User_Preferences.ModifiedByClientIdColumn);
            public void SetModifiedByClientIdNull() => this[this.tabletblConfig_Attributes_User_Preferences.ModifiedByClientIdColumn] = Convert.DBNull;
        }
        public partial class tblConfig_EmployeeDataTable : DSYourSite.DSYourSiteTable<tblConfig_EmployeeRow> {
            public tblConfig_EmployeeDataTable() : base("tblConfig_Employee", "Pkey", typeof(System.Guid), "FirstName", typeof(string), "LastName", typeof(string), "MiddleName", typeof(string), "Suffix", typeof(string), "Reporting", typeof(string), "Active_Date", typeof(System.DateTime), "Auto_Programmed", typeof(bool), "Last_Modified", typeof(System.DateTime), "EmailAddress", typeof(string), "IsScheduled", typeof(bool), "IsSupervisor", typeof(bool), "SubscriberPlanID", typeof(System.Guid), "NickName", typeof(string), "SupervisorID", typeof(System.Guid), "IsActive", typeof(bool), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "Phone", typeof(string), "StreetAddress", typeof(string), "ZipPostal", typeof(string), "Pager", typeof(string), "StateProvince", typeof(string), "City", typeof(string), "Country", typeof(System.Guid), "BirthDate", typeof(System.DateTime), "Fax", typeof(string), "BusinessPhone", typeof(string), "ECName", typeof(string), "ECRelationship", typeof(string), "ECPhone", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid), "AssociatedIdentity", typeof(string), "ExistsInAD", typeof(bool), "TelephonyEndPointType", typeof(int), "SupervisorLicenseType", typeof(int), "FKWorkLoad", typeof(System.Guid), "HasLicenseForMCC", typeof(bool), "HasLicenseForVoice", typeof(bool), "HasLicenseForScreenPop", typeof(bool), "PhotoUrl", typeof(string), "SipAddress", typeof(string), "LineURI", typeof(string), "CloudlinkId", typeof(string), "IsMaySeeAllQueuesEnabled", typeof(bool), "CloudLinkChatEnabled", typeof(bool)) { }
            internal tblConfig_EmployeeDataTable(DataTable table) : base(table) { }
            public DataColumn PkeyColumn => Columns["Pkey"];
            public DataColumn FirstNameColumn => Columns["FirstName"];
            public DataColumn LastNameColumn => Columns["LastName"];
            public DataColumn MiddleNameColumn => Columns["MiddleName"];
            public DataColumn SuffixColumn => Columns["Suffix"];
            public DataColumn ReportingColumn => Columns["Reporting"];
            public DataColumn Active_DateColumn => Columns["Active_Date"];
            public DataColumn Auto_ProgrammedColumn => Columns["Auto_Programmed"];
            public DataColumn Last_ModifiedColumn => Columns["Last_Modified"];
            public DataColumn EmailAddressColumn => Columns["EmailAddress"];
            public DataColumn IsScheduledColumn => Columns["IsScheduled"];
            public DataColumn IsSupervisorColumn => Columns["IsSupervisor"];
            public DataColumn SubscriberPlanIDColumn => Columns["SubscriberPlanID"];
            public DataColumn NickNameColumn => Columns["NickName"];
            public DataColumn SupervisorIDColumn => Columns["SupervisorID"];
            public DataColumn IsActiveColumn => Columns["IsActive"];
            public DataColumn CreatedOnColumn => Columns["CreatedOn"];
            public DataColumn CreatedByColumn => Columns["CreatedBy"];
            public DataColumn ModifiedOnColumn => Columns["ModifiedOn"];
            public DataColumn ModifiedByColumn => Columns["ModifiedBy"];
            public DataColumn PhoneColumn => Columns["Phone"];
            public DataColumn StreetAddressColumn => Columns["StreetAddress"];
            public DataColumn ZipPostalColumn => Columns["ZipPostal"];
            public DataColumn PagerColumn => Columns["Pager"];
            public DataColumn StateProvinceColumn => Columns["StateProvince"];
            public DataColumn CityColumn => Columns["City"];
            public DataColumn CountryColumn => Columns["Country"];
            public DataColumn BirthDateColumn => Columns["BirthDate"];
            public DataColumn FaxColumn => Columns["Fax"];
            public DataColumn BusinessPhoneColumn => Columns["BusinessPhone"];
            public DataColumn ECNameColumn => Columns["ECName"];
            public DataColumn ECRelationshipColumn => Columns["ECRelationship"];
            public DataColumn ECPhoneColumn => Columns["ECPhone"];
            public DataColumn CreatedByClientIdColumn => Columns["CreatedByClientId"];
            public DataColumn ModifiedByClientIdColumn => Columns["ModifiedByClientId"];
            public DataColumn AssociatedIdentityColumn => Columns["AssociatedIdentity"];
            public DataColumn ExistsInADColumn => Columns["ExistsInAD"];
            public DataColumn TelephonyEndPointTypeColumn => Columns["TelephonyEndPointType"];
            public DataColumn SupervisorLicenseTypeColumn => Columns["SupervisorLicenseType"];
            public DataColumn FKWorkLoadColumn => Columns["FKWorkLoad"];
            public DataColumn HasLicenseForMCCColumn => Columns["HasLicenseForMCC"];
            public DataColumn HasLicenseForVoiceColumn => Columns["HasLicenseForVoice"];
            public DataColumn HasLicenseForScreenPopColumn => Columns["HasLicenseForScreenPop"];
            public DataColumn PhotoUrlColumn => Columns["PhotoUrl"];
            public DataColumn SipAddressColumn => Columns["SipAddress"];
            public DataColumn LineURIColumn => Columns["LineURI"];
            public DataColumn CloudlinkIdColumn => Columns["CloudlinkId"];
            public DataColumn IsMaySeeAllQueuesEnabledColumn => Columns["IsMaySeeAllQueuesEnabled"];
            public DataColumn CloudLinkChatEnabledColumn => Columns["CloudLinkChatEnabled"];
            public tblConfig_EmployeeRow NewtblConfig_EmployeeRow() => (tblConfig_EmployeeRow)NewRow();
            public void AddtblConfig_EmployeeRow(tblConfig_EmployeeRow row) => Rows.Add(row);
            public void RemovetblConfig_EmployeeRow(tblConfig_EmployeeRow row) => Rows.Remove(row);
            internal tblConfig_EmployeeDataTable(bool initExpressions) : this() { }
            public tblConfig_EmployeeRow FindByPkey(System.Guid Pkey) => (tblConfig_EmployeeRow)Rows.Find(Pkey);
        }
        public partial class tblConfig_EmployeeRow : DataRow {
            private tblConfig_EmployeeDataTable tabletblConfig_Employee;
            internal tblConfig_EmployeeRow(DataRowBuilder rb) : base(rb) { this.tabletblConfig_Employee = (tblConfig_EmployeeDataTable)this.Table; }
            /// <summary>Whether the employee counts for realtime, read as DSAgent's row reads it: all but a wallboard licence.</summary>
            public bool isRealTime => !this.Table.Columns.Contains("LicenseType") || this.IsNull("LicenseType") || (DSAgent.LicenseTypes)Convert.ToInt32(this["LicenseType"]) != DSAgent.LicenseTypes.Wallboards;
            public System.Guid Pkey { get => (System.Guid)this[this.tabletblConfig_Employee.PkeyColumn]; set => this[this.tabletblConfig_Employee.PkeyColumn] = value; }
            public bool IsPkeyNull() => this.IsNull(this.tabletblConfig_Employee.PkeyColumn);
            public void SetPkeyNull() => this[this.tabletblConfig_Employee.PkeyColumn] = Convert.DBNull;
            public string FirstName { get => (string)this[this.tabletblConfig_Employee.FirstNameColumn]; set => this[this.tabletblConfig_Employee.FirstNameColumn] = value; }
            public bool IsFirstNameNull() => this.IsNull(this.tabletblConfig_Employee.FirstNameColumn);
            public void SetFirstNameNull() => this[this.tabletblConfig_Employee.FirstNameColumn] = Convert.DBNull;
            public string LastName { get => (string)this[this.tabletblConfig_Employee.LastNameColumn]; set => this[this.tabletblConfig_Employee.LastNameColumn] = value; }
            public bool IsLastNameNull() => this.IsNull(this.tabletblConfig_Employee.LastNameColumn);
            public void SetLastNameNull() => this[this.tabletblConfig_Employee.LastNameColumn] = Convert.DBNull;
            public string MiddleName { get => (string)this[this.tabletblConfig_Employee.MiddleNameColumn]; set => this[this.tabletblConfig_Employee.MiddleNameColumn] = value; }
            public bool IsMiddleNameNull() => this.IsNull(this.tabletblConfig_Employee.MiddleNameColumn);
            public void SetMiddleNameNull() => this[this.tabletblConfig_Employee.MiddleNameColumn] = Convert.DBNull;
            public string Suffix { get => (string)this[this.tabletblConfig_Employee.SuffixColumn]; set => this[this.tabletblConfig_Employee.SuffixColumn] = value; }
            public bool IsSuffixNull() => this.IsNull(this.tabletblConfig_Employee.SuffixColumn);
            public void SetSuffixNull() => this[this.tabletblConfig_Employee.SuffixColumn] = Convert.DBNull;
            public string Reporting { get => (string)this[this.tabletblConfig_Employee.ReportingColumn]; set => this[this.tabletblConfig_Employee.ReportingColumn] = value; }
            public bool IsReportingNull() => this.IsNull(this.tabletblConfig_Employee.ReportingColumn);
            public void SetReportingNull() => this[this.tabletblConfig_Employee.ReportingColumn] = Convert.DBNull;
            public System.DateTime Active_Date { get => (System.DateTime)this[this.tabletblConfig_Employee.Active_DateColumn]; set => this[this.tabletblConfig_Employee.Active_DateColumn] = value; }
            public bool IsActive_DateNull() => this.IsNull(this.tabletblConfig_Employee.Active_DateColumn);
            public void SetActive_DateNull() => this[this.tabletblConfig_Employee.Active_DateColumn] = Convert.DBNull;
            public bool Auto_Programmed { get => (bool)this[this.tabletblConfig_Employee.Auto_ProgrammedColumn]; set => this[this.tabletblConfig_Employee.Auto_ProgrammedColumn] = value; }
            public bool IsAuto_ProgrammedNull() => this.IsNull(this.tabletblConfig_Employee.Auto_ProgrammedColumn);
            public void SetAuto_ProgrammedNull() => this[this.tabletblConfig_Employee.Auto_ProgrammedColumn] = Convert.DBNull;
            public System.DateTime Last_Modified { get => (System.DateTime)this[this.tabletblConfig_Employee.Last_ModifiedColumn]; set => this[this.tabletblConfig_Employee.Last_ModifiedColumn] = value; }
            public bool IsLast_ModifiedNull() => this.IsNull(this.tabletblConfig_Employee.Last_ModifiedColumn);
            public void SetLast_ModifiedNull() => this[this.tabletblConfig_Employee.Last_ModifiedColumn] = Convert.DBNull;
            public string EmailAddress { get => (string)this[this.tabletblConfig_Employee.EmailAddressColumn]; set => this[this.tabletblConfig_Employee.EmailAddressColumn] = value; }
            public bool IsEmailAddressNull() => this.IsNull(this.tabletblConfig_Employee.EmailAddressColumn);
            public void SetEmailAddressNull() => this[this.tabletblConfig_Employee.EmailAddressColumn] = Convert.DBNull;
            public bool IsScheduled { get => (bool)this[this.tabletblConfig_Employee.IsScheduledColumn]; set => this[this.tabletblConfig_Employee.IsScheduledColumn] = value; }
            public bool IsIsScheduledNull() => this.IsNull(this.tabletblConfig_Employee.IsScheduledColumn);
            public void SetIsScheduledNull() => this[this.tabletblConfig_Employee.IsScheduledColumn] = Convert.DBNull;
            public bool IsSupervisor { get => (bool)this[this.tabletblConfig_Employee.IsSupervisorColumn]; set => this[this.tabletblConfig_Employee.IsSupervisorColumn] = value; }
            public bool IsIsSupervisorNull() => this.IsNull(this.tabletblConfig_Employee.IsSupervisorColumn);
            public void SetIsSupervisorNull() => this[this.tabletblConfig_Employee.IsSupervisorColumn] = Convert.DBNull;
            public System.Guid SubscriberPlanID { get => (System.Guid)this[this.tabletblConfig_Employee.SubscriberPlanIDColumn]; set => this[this.tabletblConfig_Employee.SubscriberPlanIDColumn] = value; }
            public bool IsSubscriberPlanIDNull() => this.IsNull(this.tabletblConfig_Employee.SubscriberPlanIDColumn);
            public void SetSubscriberPlanIDNull() => this[this.tabletblConfig_Employee.SubscriberPlanIDColumn] = Convert.DBNull;
            public string NickName { get => (string)this[this.tabletblConfig_Employee.NickNameColumn]; set => this[this.tabletblConfig_Employee.NickNameColumn] = value; }
            public bool IsNickNameNull() => this.IsNull(this.tabletblConfig_Employee.NickNameColumn);
            public void SetNickNameNull() => this[this.tabletblConfig_Employee.NickNameColumn] = Convert.DBNull;
            public System.Guid SupervisorID { get => (System.Guid)this[this.tabletblConfig_Employee.SupervisorIDColumn]; set => this[this.tabletblConfig_Employee.SupervisorIDColumn] = value; }
            public bool IsSupervisorIDNull() => this.IsNull(this.tabletblConfig_Employee.SupervisorIDColumn);
            public void SetSupervisorIDNull() => this[this.tabletblConfig_Employee.SupervisorIDColumn] = Convert.DBNull;
            public bool IsActive { get => (bool)this[this.tabletblConfig_Employee.IsActiveColumn]; set => this[this.tabletblConfig_Employee.IsActiveColumn] = value; }
            public bool IsIsActiveNull() => this.IsNull(this.tabletblConfig_Employee.IsActiveColumn);
            public void SetIsActiveNull() => this[this.tabletblConfig_Employee.IsActiveColumn] = Convert.DBNull;
            public System.DateTime CreatedOn { get => (System.DateTime)this[this.tabletblConfig_Employee.CreatedOnColumn]; set => this[this.tabletblConfig_Employee.CreatedOnColumn] = value; }
            public bool IsCreatedOnNull() => this.IsNull(this.tabletblConfig_Employee.CreatedOnColumn);
            public void SetCreatedOnNull() => this[this.tabletblConfig_Employee.CreatedOnColumn] = Convert.DBNull;
            public string CreatedBy { get => (string)this[this.tabletblConfig_Employee.CreatedByColumn]; set => this[this.tabletblConfig_Employee.CreatedByColumn] = value; }
            public bool IsCreatedByNull() => this.IsNull(this.tabletblConfig_Employee.CreatedByColumn);
            public void SetCreatedByNull() => this[this.tabletblConfig_Employee.CreatedByColumn] = Convert.DBNull;
            public System.DateTime ModifiedOn { get => (System.DateTime)this[this.tabletblConfig_Employee.ModifiedOnColumn]; set => this[this.tabletblConfig_Employee.ModifiedOnColumn] = value; }
            public bool IsModifiedOnNull() => this.IsNull(this.tabletblConfig_Employee.ModifiedOnColumn);
            public void SetModifiedOnNull() => this[this.tabletblConfig_Employee.ModifiedOnColumn] = Convert.DBNull;
            public string ModifiedBy { get => (string)this[this.tabletblConfig_Employee.ModifiedByColumn]; set => this[this.tabletblConfig_Employee.ModifiedByColumn] = value; }
            public bool IsModifiedByNull() => this.IsNull(this.tabletblConfig_Employee.ModifiedByColumn);
            public void SetModifiedByNull() => this[this.tabletblConfig_Employee.ModifiedByColumn] = Convert.DBNull;
            public string Phone { get => (string)this[this.tabletblConfig_Employee.PhoneColumn]; set => this[this.tabletblConfig_Employee.PhoneColumn] = value; }
            public bool IsPhoneNull() => this.IsNull(this.tabletblConfig_Employee.PhoneColumn);
            public void SetPhoneNull() => this[this.tabletblConfig_Employee.PhoneColumn] = Convert.DBNull;
            public string StreetAddress { get => (string)this[this.tabletblConfig_Employee.StreetAddressColumn]; set => this[this.tabletblConfig_Employee.StreetAddressColumn] = value; }
            public bool IsStreetAddressNull() => this.IsNull(this.tabletblConfig_Employee.StreetAddressColumn);
            public void SetStreetAddressNull() => this[this.tabletblConfig_Employee.StreetAddressColumn] = Convert.DBNull;
            public string ZipPostal { get => (string)this[this.tabletblConfig_Employee.ZipPostalColumn]; set => this[this.tabletblConfig_Employee.ZipPostalColumn] = value; }
            public bool IsZipPostalNull() => this.IsNull(this.tabletblConfig_Employee.ZipPostalColumn);
            public void SetZipPostalNull() => this[this.tabletblConfig_Employee.ZipPostalColumn] = Convert.DBNull;
            public string Pager { get => (string)this[this.tabletblConfig_Employee.PagerColumn]; set => this[this.tabletblConfig_Employee.PagerColumn] = value; }
            public bool IsPagerNull() => this.IsNull(this.tabletblConfig_Employee.PagerColumn);
            public void SetPagerNull() => this[this.tabletblConfig_Employee.PagerColumn] = Convert.DBNull;
            public string StateProvince { get => (string)this[this.tabletblConfig_Employee.StateProvinceColumn]; set => this[this.tabletblConfig_Employee.StateProvinceColumn] = value; }
            public bool IsStateProvinceNull() => this.IsNull(this.tabletblConfig_Employee.StateProvinceColumn);
            public void SetStateProvinceNull() => this[this.tabletblConfig_Employee.StateProvinceColumn] = Convert.DBNull;
            public string City { get => (string)this[this.tabletblConfig_Employee.CityColumn]; set => this[this.tabletblConfig_Employee.CityColumn] = value; }
            public bool IsCityNull() => this.IsNull(this.tabletblConfig_Employee.CityColumn);
            public void SetCityNull() => this[this.tabletblConfig_Employee.CityColumn] = Convert.DBNull;
            public System.Guid Country { get => (System.Guid)this[this.tabletblConfig_Employee.CountryColumn]; set => this[this.tabletblConfig_Employee.CountryColumn] = value; }
            public bool IsCountryNull() => this.IsNull(this.tabletblConfig_Employee.CountryColumn);
            public void SetCountryNull() => this[this.tabletblConfig_Employee.CountryColumn] = Convert.DBNull;
            public System.DateTime BirthDate { get => (System.DateTime)this[this.tabletblConfig_Employee.BirthDateColumn]; set => this[this.tabletblConfig_Employee.BirthDateColumn] = value; }
            public bool IsBirthDateNull() => this.IsNull(this.tabletblConfig_Employee.BirthDateColumn);
            public void SetBirthDateNull() => this[this.tabletblConfig_Employee.BirthDateColumn] = Convert.DBNull;
            public string Fax { get => (string)this[this.tabletblConfig_Employee.FaxColumn]; set => this[this.tabletblConfig_Employee.FaxColumn] = value; }
            public bool IsFaxNull() => this.IsNull(this.tabletblConfig_Employee.FaxColumn);
            public void SetFaxNull() => this[this.tabletblConfig_Employee.FaxColumn] = Convert.DBNull;
            public string BusinessPhone { get => (string)this[this.tabletblConfig_Employee.BusinessPhoneColumn]; set => this[this.tabletblConfig_Employee.BusinessPhoneColumn] = value; }
            public bool IsBusinessPhoneNull() => this.IsNull(this.tabletblConfig_Employee.BusinessPhoneColumn);
            public void SetBusinessPhoneNull() => this[this.tabletblConfig_Employee.BusinessPhoneColumn] = Convert.DBNull;
            public string ECName { get => (string)this[this.tabletblConfig_Employee.ECNameColumn]; set => this[this.tabletblConfig_Employee.ECNameColumn] = value; }
            public bool IsECNameNull() => this.IsNull(this.tabletblConfig_Employee.ECNameColumn);
            public void SetECNameNull() => this[this.tabletblConfig_Employee.ECNameColumn] = Convert.DBNull;
            public string ECRelationship { get => (string)this[this.tabletblConfig_Employee.ECRelationshipColumn]; set => this[this.tabletblConfig_Employee.ECRelationshipColumn] = value; }
            public bool IsECRelationshipNull() => this.IsNull(this.tabletblConfig_Employee.ECRelationshipColumn);
            public void SetECRelationshipNull() => this[this.tabletblConfig_Employee.ECRelationshipColumn] = Convert.DBNull;
            public string ECPhone { get => (string)this[this.tabletblConfig_Employee.ECPhoneColumn]; set => this[this.tabletblConfig_Employee.ECPhoneColumn] = value; }
            public bool IsECPhoneNull() => this.IsNull(this.tabletblConfig_Employee.ECPhoneColumn);
            public void SetECPhoneNull() => this[this.tabletblConfig_Employee.ECPhoneColumn] = Convert.DBNull;
            public System.Guid CreatedByClientId { get => (System.Guid)this[this.tabletblConfig_Employee.CreatedByClientIdColumn]; set => this[this.tabletblConfig_Employee.CreatedByClientIdColumn] = value; }
            public bool IsCreatedByClientIdNull() => this.IsNull(this.tabletblConfig_Employee.CreatedByClientIdColumn);
            public void SetCreatedByClientIdNull() => this[this.tabletblConfig_Employee.CreatedByClientIdColumn] = Convert.DBNull;
            public System.Guid ModifiedByClientId { get => (System.Guid)this[this.tabletblConfig_Employee.ModifiedByClientIdColumn]; set => this[this.tabletblConfig_Employee.ModifiedByClientIdColumn] = value; }
            public bool IsModifiedByClientIdNull() => this.IsNull(this.tabletblConfig_Employee.ModifiedByClientIdColumn);
            public void SetModifiedByClientIdNull() => this[this.tabletblConfig_Employee.ModifiedByClientIdColumn] = Convert.DBNull;
            public string AssociatedIdentity { get => (string)this[this.tabletblConfig_Employee.AssociatedIdentityColumn]; set => this[this.tabletblConfig_Employee.AssociatedIdentityColumn] = value; }
            public bool IsAssociatedIdentityNull() => this.IsNull(this.tabletblConfig_Employee.AssociatedIdentityColumn);
            public void SetAssociatedIdentityNull() => this[this.tabletblConfig_Employee.AssociatedIdentityColumn] = Convert.DBNull;
            public bool ExistsInAD { get => (bool)this[this.tabletblConfig_Employee.ExistsInADColumn]; set => this[this.tabletblConfig_Employee.ExistsInADColumn] = value; }
            public bool IsExistsInADNull() => this.IsNull(this.tabletblConfig_Employee.ExistsInADColumn);
            public void SetExistsInADNull() => this[this.tabletblConfig_Employee.ExistsInADColumn] = Convert.DBNull;
            public int TelephonyEndPointType { get => (int)this[this.tabletblConfig_Employee.TelephonyEndPointTypeColumn]; set => this[this.tabletblConfig_Employee.TelephonyEndPointTypeColumn] = value; }
            public bool IsTelephonyEndPointTypeNull() => this.IsNull(this.tabletblConfig_Employee.TelephonyEndPointTypeColumn);
            public void SetTelephonyEndPointTypeNull() => this[this.tabletblConfig_Employee.TelephonyEndPointTypeColumn] = Convert.DBNull;
            public int SupervisorLicenseType { get => (int)this[this.tabletblConfig_Employee.SupervisorLicenseTypeColumn]; set => this[this.tabletblConfig_Employee.SupervisorLicenseTypeColumn] = value; }
            public bool IsSupervisorLicenseTypeNull() => this.IsNull(this.tabletblConfig_Employee.SupervisorLicenseTypeColumn);
            public void SetSupervisorLicenseTypeNull() => this[this.tabletblConfig_Employee.SupervisorLicenseTypeColumn] = Convert.DBNull;
            public System.Guid FKWorkLoad { get => (System.Guid)this[this.tabletblConfig_Employee.FKWorkLoadColumn]; set => this[this.tabletblConfig_Employee.FKWorkLoadColumn] = value; }
            public bool IsFKWorkLoadNull() => this.IsNull(this.tabletblConfig_Employee.FKWorkLoadColumn);
            public void SetFKWorkLoadNull() => this[this.tabletblConfig_Employee.FKWorkLoadColumn] = Convert.DBNull;
            public bool HasLicenseForMCC { get => (bool)this[this.tabletblConfig_Employee.HasLicenseForMCCColumn]; set => this[this.tabletblConfig_Employee.HasLicenseForMCCColumn] = value; }
            public bool IsHasLicenseForMCCNull() => this.IsNull(this.tabletblConfig_Employee.HasLicenseForMCCColumn);
            public void SetHasLicenseForMCCNull() => this[this.tabletblConfig_Employee.HasLicenseForMCCColumn] = Convert.DBNull;
            public bool HasLicenseForVoice { get => (bool)this[this.tabletblConfig_Employee.HasLicenseForVoiceColumn]; set => this[this.tabletblConfig_Employee.HasLicenseForVoiceColumn] = value; }
            public bool IsHasLicenseForVoiceNull() => this.IsNull(this.tabletblConfig_Employee.HasLicenseForVoiceColumn);
            public void SetHasLicenseForVoiceNull() => this[this.tabletblConfig_Employee.HasLicenseForVoiceColumn] = Convert.DBNull;
            public bool HasLicenseForScreenPop { get => (bool)this[this.tabletblConfig_Employee.HasLicenseForScreenPopColumn]; set => this[this.tabletblConfig_Employee.HasLicenseForScreenPopColumn] = value; }
            public bool IsHasLicenseForScreenPopNull() => this.IsNull(this.tabletblConfig_Employee.HasLicenseForScreenPopColumn);
            public void SetHasLicenseForScreenPopNull() => this[this.tabletblConfig_Employee.HasLicenseForScreenPopColumn] = Convert.DBNull;
            public string PhotoUrl { get => (string)this[this.tabletblConfig_Employee.PhotoUrlColumn]; set => this[this.tabletblConfig_Employee.PhotoUrlColumn] = value; }
            public bool IsPhotoUrlNull() => this.IsNull(this.tabletblConfig_Employee.PhotoUrlColumn);
            public void SetPhotoUrlNull() => this[this.tabletblConfig_Employee.PhotoUrlColumn] = Convert.DBNull;
            public string SipAddress { get => (string)this[this.tabletblConfig_Employee.SipAddressColumn]; set => this[this.tabletblConfig_Employee.SipAddressColumn] = value; }
            public bool IsSipAddressNull() => this.IsNull(this.tabletblConfig_Employee.SipAddressColumn);
            public void SetSipAddressNull() => this[this.tabletblConfig_Employee.SipAddressColumn] = Convert.DBNull;
            public string LineURI { get => (string)this[this.tabletblConfig_Employee.LineURIColumn]; set => this[this.tabletblConfig_Employee.LineURIColumn] = value; }
            public bool IsLineURINull() => this.IsNull(this.tabletblConfig_Employee.LineURIColumn);
            public void SetLineURINull() => this[this.tabletblConfig_Employee.LineURIColumn] = Convert.DBNull;
            public string CloudlinkId { get => (string)this[this.tabletblConfig_Employee.CloudlinkIdColumn]; set => this[this.tabletblConfig_Employee.CloudlinkIdColumn] = value; }
            public bool IsCloudlinkIdNull() => this.IsNull(this.tabletblConfig_Employee.CloudlinkIdColumn);
            public void SetCloudlinkIdNull() => this[this.tabletblConfig_Employee.CloudlinkIdColumn] = Convert.DBNull;
            public bool IsMaySeeAllQueuesEnabled { get => (bool)this[this.tabletblConfig_Employee.IsMaySeeAllQueuesEnabledColumn]; set => this[this.tabletblConfig_Employee.IsMaySeeAllQueuesEnabledColumn] = value; }
            public bool IsIsMaySeeAllQueuesEnabledNull() => this.IsNull(this.tabletblConfig_Employee.IsMaySeeAllQueuesEnabledColumn);
            public void SetIsMaySeeAllQueuesEnabledNull() => this[this.tabletblConfig_Employee.IsMaySeeAllQueuesEnabledColumn] = Convert.DBNull;
            public bool CloudLinkChatEnabled { get => (bool)this[this.tabletblConfig_Employee.CloudLinkChatEnabledColumn]; set => this[this.tabletblConfig_Employee.CloudLinkChatEnabledColumn] = value; }
            public bool IsCloudLinkChatEnabledNull() => this.IsNull(this.tabletblConfig_Employee.CloudLinkChatEnabledColumn);
            public void SetCloudLinkChatEnabledNull() => this[this.tabletblConfig_Employee.CloudLinkChatEnabledColumn] = Convert.DBNull;
            public tblConfig_Attributes_6150_EmployeeRow[] GettblConfig_Attributes_6150_EmployeeRows() => (tblConfig_Attributes_6150_EmployeeRow[])this.GetChildRows(this.Table.ChildRelations["tblConfig_Employee_tblConfig_Attributes_6150_Employee_fk_constraint"]);
            public tblConfig_Attributes_User_EmployeeRow[] GettblConfig_Attributes_User_EmployeeRows() => (tblConfig_Attributes_User_EmployeeRow[])this.GetChildRows(this.Table.ChildRelations["tblConfig_Employee_tblConfig_Attributes_User_Employee_fk_constraint"]);
            public tblConfig_EmployeeExtensionMembersRow[] GettblConfig_EmployeeExtensionMembersRows() => (tblConfig_EmployeeExtensionMembersRow[])this.GetChildRows(this.Table.ChildRelations["tblConfig_Employee_tblConfig_EmployeeExtensionMembers_fk_constraint"]);
            public tblConfig_EmployeeGroupMembersRow[] GettblConfig_EmployeeGroupMembersRows() => (tblConfig_EmployeeGroupMembersRow[])this.GetChildRows(this.Table.ChildRelations["tblConfig_Employee_tblConfig_EmployeeGroupMembers_fk_constraint"]);
            public tblStateRow[] GettblStateRows() => (tblStateRow[])this.GetChildRows(this.Table.ChildRelations["tblConfig_EmployeetblState"]);
            public tblEmployeeAdherenceRow[] GettblEmployeeAdherenceRows() => (tblEmployeeAdherenceRow[])this.GetChildRows(this.Table.ChildRelations["FK_tblConfig_Employee_tblEmployeeAdherence"]);
        }
        public partial class tblConfig_EmployeeExtensionMembersDataTable : DSYourSite.DSYourSiteTable<tblConfig_EmployeeExtensionMembersRow> {
            public tblConfig_EmployeeExtensionMembersDataTable() : base("tblConfig_EmployeeExtensionMembers", "FKEmployee", typeof(System.Guid), "FKExtension", typeof(System.Guid), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid)) { }
            internal tblConfig_EmployeeExtensionMembersDataTable(DataTable table) : base(table) { }
            public DataColumn FKEmployeeColumn => Columns["FKEmployee"];
            public DataColumn FKExtensionColumn => Columns["FKExtension"];
            public DataColumn CreatedOnColumn => Columns["CreatedOn"];
            public DataColumn CreatedByColumn => Columns["CreatedBy"];
            public DataColumn ModifiedOnColumn => Columns["ModifiedOn"];
            public DataColumn ModifiedByColumn => Columns["ModifiedBy"];
            public DataColumn CreatedByClientIdColumn => Columns["CreatedByClientId"];
            public DataColumn ModifiedByClientIdColumn => Columns["ModifiedByClientId"];
            public tblConfig_EmployeeExtensionMembersRow NewtblConfig_EmployeeExtensionMembersRow() => (tblConfig_EmployeeExtensionMembersRow)NewRow();
            public void AddtblConfig_EmployeeExtensionMembersRow(tblConfig_EmployeeExtensionMembersRow row) => Rows.Add(row);
            public void RemovetblConfig_EmployeeExtensionMembersRow(tblConfig_EmployeeExtensionMembersRow row) => Rows.Remove(row);
        }
        public partial class tblConfig_EmployeeExtensionMembersRow : DataRow {
            private tblConfig_EmployeeExtensionMembersDataTable tabletblConfig_EmployeeExtensionMembers;
            internal tblConfig_EmployeeExtensionMembersRow(DataRowBuilder rb) : base(rb) { this.tabletblConfig_EmployeeExtensionMembers = (tblConfig_EmployeeExtensionMembersDataTable)this.Table; }
            public System.Guid FKEmployee { get => (System.Guid)this[this.tabletblConfig_EmployeeExtensionMembers.FKEmployeeColumn]; set => this[this.tabletblConfig_EmployeeExtensionMembers.FKEmployeeColumn] = value; }
            public bool IsFKEmployeeNull() => this.IsNull(this.tabletblConfig_EmployeeExtensionMembers.FKEmployeeColumn);
            public void SetFKEmployeeNull() => this[this.tabletblConfig_EmployeeExtensionMembers.FKEmployeeColumn] = Convert.DBNull;
            public System.Guid FKExtension { get => (System.Guid)this[this.tabletblConfig_EmployeeExtensionMembers.FKExtensionColumn]; set => this[this.tabletblConfig_EmployeeExtensionMembers.FKExtensionColumn] = value; }
            public bool IsFKExtensionNull() => this.IsNull(this.tabletblConfig_EmployeeExtensionMembers.FKExtensionColumn);
            public void SetFKExtensionNull() => this[this.tabletblConfig_EmployeeExtensionMembers.FKExtensionColumn] = Convert.DBNull;
            public System.DateTime CreatedOn { get => (System.DateTime)this[this.tabletblConfig_EmployeeExtensionMembers.CreatedOnColumn]; set => this[this.tabletblConfig_EmployeeExtensionMembers.CreatedOnColumn] = value; }
            public bool IsCreatedOnNull() => this.IsNull(this.tabletblConfig_EmployeeExtensionMembers.CreatedOnColumn);
            public void SetCreatedOnNull() => this[this.tabletblConfig_EmployeeExtensionMembers.CreatedOnColumn] = Convert.DBNull;
            public string CreatedBy { get => (string)this[this.tabletblConfig_EmployeeExtensionMembers.CreatedByColumn]; set => this[this.tabletblConfig_EmployeeExtensionMembers.CreatedByColumn] = value; }
            public bool IsCreatedByNull() => this.IsNull(this.tabletblConfig_EmployeeExtensionMembers.CreatedByColumn);
            public void SetCreatedByNull() => this[this.tabletblConfig_EmployeeExtensionMembers.CreatedByColumn] = Convert.DBNull;
            public System.DateTime ModifiedOn { get => (System.DateTime)this[this.tabletblConfig_EmployeeExtensionMembers.ModifiedOnColumn]; set => this[this.tabletblConfig_EmployeeExtensionMembers.ModifiedOnColumn] = value; }
            public bool IsModifiedOnNull() => this.IsNull(this.tabletblConfig_EmployeeExtensionMembers.ModifiedOnColumn);
            public void SetModifiedOnNull() => this[this.tabletblConfig_EmployeeExtensionMembers.ModifiedOnColumn] = Convert.DBNull;
            public string ModifiedBy { get => (string)this[this.tabletblConfig_EmployeeExtensionMembers.ModifiedByColumn]; set => this[this.tabletblConfig_EmployeeExtensionMembers.ModifiedByColumn] = value; }
            public bool IsModifiedByNull() => this.IsNull(this.tabletblConfig_EmployeeExtensionMembers.ModifiedByColumn);
            public void SetModifiedByNull() => this[this.tabletblConfig_EmployeeExtensionMembers.ModifiedByColumn] = Convert.DBNull;
            public System.Guid CreatedByClientId { get => (System.Guid)this[this.tabletblConfig_EmployeeExtensionMembers.CreatedByClientIdColumn]; set => this[this.tabletblConfig_EmployeeExtensionMembers.CreatedByClientIdColumn] = value; }
            public bool IsCreatedByClientIdNull() => this.IsNull(this.tabletblConfig_EmployeeExtensionMembers.CreatedByClientIdColumn);
            public void SetCreatedByClientIdNull() => this[this.tabletblConfig_EmployeeExtensionMembers.CreatedByClientIdColumn] = Convert.DBNull;
            public System.Guid ModifiedByClientId { get => (System.Guid)this[this.tabletblConfig_EmployeeExtensionMembers.ModifiedByClientIdColumn]; set => this[this.tabletblConfig_EmployeeExtensionMembers.ModifiedByClientIdColumn] = value; }
            public bool IsModifiedByClientIdNull() => this.IsNull(this.tabletblConfig_EmployeeExtensionMembers.ModifiedByClientIdColumn);
            public void SetModifiedByClientIdNull() => this[this.tabletblConfig_EmployeeExtensionMembers.ModifiedByClientIdColumn] = Convert.DBNull;
            public tblConfig_EmployeeRow tblConfig_EmployeeRow { get => (tblConfig_EmployeeRow)this.GetParentRow(this.Table.ParentRelations["tblConfig_Employee_tblConfig_EmployeeExtensionMembers_fk_constraint"]); set => this.SetParentRow(value, this.Table.ParentRelations["tblConfig_Employee_tblConfig_EmployeeExtensionMembers_fk_constraint"]); }
        }
        public partial class tblConfig_EmployeeGroupDataTable : DSYourSite.DSYourSiteTable<tblConfig_EmployeeGroupRow> {
            public tblConfig_EmployeeGroupDataTable() : base("tblConfig_EmployeeGroup", "Pkey", typeof(System.Guid), "Reporting", typeof(string), "Name", typeof(string), "Auto_Programmed", typeof(bool), "Last_Modified", typeof(System.DateTime), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid), "FKSite", typeof(System.Guid)) { }
            internal tblConfig_EmployeeGroupDataTable(DataTable table) : base(table) { }
            public DataColumn PkeyColumn => Columns["Pkey"];
            public DataColumn ReportingColumn => Columns["Reporting"];
            public DataColumn NameColumn => Columns["Name"];
            public DataColumn Auto_ProgrammedColumn => Columns["Auto_Programmed"];
            public DataColumn Last_ModifiedColumn => Columns["Last_Modified"];
            public DataColumn CreatedOnColumn => Columns["CreatedOn"];
            public DataColumn CreatedByColumn => Columns["CreatedBy"];
            public DataColumn ModifiedOnColumn => Columns["ModifiedOn"];
            public DataColumn ModifiedByColumn => Columns["ModifiedBy"];
            public DataColumn CreatedByClientIdColumn => Columns["CreatedByClientId"];
            public DataColumn ModifiedByClientIdColumn => Columns["ModifiedByClientId"];
            public DataColumn FKSiteColumn => Columns["FKSite"];
            public tblConfig_EmployeeGroupRow NewtblConfig_EmployeeGroupRow() => (tblConfig_EmployeeGroupRow)NewRow();
            public void AddtblConfig_EmployeeGroupRow(tblConfig_EmployeeGroupRow row) => Rows.Add(row);
            public void RemovetblConfig_EmployeeGroupRow(tblConfig_EmployeeGroupRow row) => Rows.Remove(row);
            public tblConfig_EmployeeGroupRow FindByPkey(System.Guid Pkey) => (tblConfig_EmployeeGroupRow)Rows.Find(Pkey);
        }
        public partial class tblConfig_EmployeeGroupRow : DataRow {
            private tblConfig_EmployeeGroupDataTable tabletblConfig_EmployeeGroup;
            internal tblConfig_EmployeeGroupRow(DataRowBuilder rb) : base(rb) { this.tabletblConfig_EmployeeGroup = (tblConfig_EmployeeGroupDataTable)this.Table; }
            public System.Guid Pkey { get => (System.Guid)this[this.tabletblConfig_EmployeeGroup.PkeyColumn]; set => this[this.tabletblConfig_EmployeeGroup.PkeyColumn] = value; }
            public bool IsPkeyNull() => this.IsNull(this.tabletblConfig_EmployeeGroup.PkeyColumn);
            public void SetPkeyNull() => this[this.tabletblConfig_EmployeeGroup.PkeyColumn] = Convert.DBNull;
            public string Reporting { get => (string)this[this.tabletblConfig_EmployeeGroup.ReportingColumn]; set => this[this.tabletblConfig_EmployeeGroup.ReportingColumn] = value; }
            public bool IsReportingNull() => this.IsNull(this.tabletblConfig_EmployeeGroup.ReportingColumn);
            public void SetReportingNull() => this[this.tabletblConfig_EmployeeGroup.ReportingColumn] = Convert.DBNull;
            public string Name { get => (string)this[this.tabletblConfig_EmployeeGroup.NameColumn]; set => this[this.tabletblConfig_EmployeeGroup.NameColumn] = value; }
            public bool IsNameNull() => this.IsNull(this.tabletblConfig_EmployeeGroup.NameColumn);
            public void SetNameNull() => this[this.tabletblConfig_EmployeeGroup.NameColumn] = Convert.DBNull;
            public bool Auto_Programmed { get => (bool)this[this.tabletblConfig_EmployeeGroup.Auto_ProgrammedColumn]; set => this[this.tabletblConfig_EmployeeGroup.Auto_ProgrammedColumn] = value; }
            public bool IsAuto_ProgrammedNull() => this.IsNull(this.tabletblConfig_EmployeeGroup.Auto_ProgrammedColumn);
            public void SetAuto_ProgrammedNull() => this[this.tabletblConfig_EmployeeGroup.Auto_ProgrammedColumn] = Convert.DBNull;
            public System.DateTime Last_Modified { get => (System.DateTime)this[this.tabletblConfig_EmployeeGroup.Last_ModifiedColumn]; set => this[this.tabletblConfig_EmployeeGroup.Last_ModifiedColumn] = value; }
            public bool IsLast_ModifiedNull() => this.IsNull(this.tabletblConfig_EmployeeGroup.Last_ModifiedColumn);
            public void SetLast_ModifiedNull() => this[this.tabletblConfig_EmployeeGroup.Last_ModifiedColumn] = Convert.DBNull;
            public System.DateTime CreatedOn { get => (System.DateTime)this[this.tabletblConfig_EmployeeGroup.CreatedOnColumn]; set => this[this.tabletblConfig_EmployeeGroup.CreatedOnColumn] = value; }
            public bool IsCreatedOnNull() => this.IsNull(this.tabletblConfig_EmployeeGroup.CreatedOnColumn);
            public void SetCreatedOnNull() => this[this.tabletblConfig_EmployeeGroup.CreatedOnColumn] = Convert.DBNull;
            public string CreatedBy { get => (string)this[this.tabletblConfig_EmployeeGroup.CreatedByColumn]; set => this[this.tabletblConfig_EmployeeGroup.CreatedByColumn] = value; }
            public bool IsCreatedByNull() => this.IsNull(this.tabletblConfig_EmployeeGroup.CreatedByColumn);
            public void SetCreatedByNull() => this[this.tabletblConfig_EmployeeGroup.CreatedByColumn] = Convert.DBNull;
            public System.DateTime ModifiedOn { get => (System.DateTime)this[this.tabletblConfig_EmployeeGroup.ModifiedOnColumn]; set => this[this.tabletblConfig_EmployeeGroup.ModifiedOnColumn] = value; }
            public bool IsModifiedOnNull() => this.IsNull(this.tabletblConfig_EmployeeGroup.ModifiedOnColumn);
            public void SetModifiedOnNull() => this[this.tabletblConfig_EmployeeGroup.ModifiedOnColumn] = Convert.DBNull;
            public string ModifiedBy { get => (string)this[this.tabletblConfig_EmployeeGroup.ModifiedByColumn]; set => this[this.tabletblConfig_EmployeeGroup.ModifiedByColumn] = value; }
            public bool IsModifiedByNull() => this.IsNull(this.tabletblConfig_EmployeeGroup.ModifiedByColumn);
            public void SetModifiedByNull() => this[this.tabletblConfig_EmployeeGroup.ModifiedByColumn] = Convert.DBNull;
            public System.Guid CreatedByClientId { get => (System.Guid)this[this.tabletblConfig_EmployeeGroup.CreatedByClientIdColumn]; set => this[this.tabletblConfig_EmployeeGroup.CreatedByClientIdColumn] = value; }
            public bool IsCreatedByClientIdNull() => this.IsNull(this.tabletblConfig_EmployeeGroup.CreatedByClientIdColumn);
            public void SetCreatedByClientIdNull() => this[this.tabletblConfig_EmployeeGroup.CreatedByClientIdColumn] = Convert.DBNull;
            public System.Guid ModifiedByClientId { get => (System.Guid)this[this.tabletblConfig_EmployeeGroup.ModifiedByClientIdColumn]; set => this[this.tabletblConfig_EmployeeGroup.ModifiedByClientIdColumn] = value; }
            public bool IsModifiedByClientIdNull() => this.IsNull(this.tabletblConfig_EmployeeGroup.ModifiedByClientIdColumn);
            public void SetModifiedByClientIdNull() => this[this.tabletblConfig_EmployeeGroup.ModifiedByClientIdColumn] = Convert.DBNull;
            public System.Guid FKSite { get => (System.Guid)this[this.tabletblConfig_EmployeeGroup.FKSiteColumn]; set => this[this.tabletblConfig_EmployeeGroup.FKSiteColumn] = value; }
            public bool IsFKSiteNull() => this.IsNull(this.tabletblConfig_EmployeeGroup.FKSiteColumn);
            public void SetFKSiteNull() => this[this.tabletblConfig_EmployeeGroup.FKSiteColumn] = Convert.DBNull;
            public tblConfig_EmployeeGroupMembersRow[] GettblConfig_EmployeeGroupMembersRows() => (tblConfig_EmployeeGroupMembersRow[])this.GetChildRows(this.Table.ChildRelations["FK_tblConfig_EmployeeGroup_tblConfig_EmployeeGroupMembers"]);
        }
        public partial class tblConfig_EmployeeGroupDivisionMembersDataTable : DSYourSite.DSYourSiteTable<tblConfig_EmployeeGroupDivisionMembersRow> {
            public tblConfig_EmployeeGroupDivisionMembersDataTable() : base("tblConfig_EmployeeGroupDivisionMembers", "FKEmployeeGroup", typeof(System.Guid), "FKDivision", typeof(System.Guid)) { }
            internal tblConfig_EmployeeGroupDivisionMembersDataTable(DataTable table) : base(table) { }
            public DataColumn FKEmployeeGroupColumn => Columns["FKEmployeeGroup"];
            public DataColumn FKDivisionColumn => Columns["FKDivision"];
            public tblConfig_EmployeeGroupDivisionMembersRow NewtblConfig_EmployeeGroupDivisionMembersRow() => (tblConfig_EmployeeGroupDivisionMembersRow)NewRow();
            public void AddtblConfig_EmployeeGroupDivisionMembersRow(tblConfig_EmployeeGroupDivisionMembersRow row) => Rows.Add(row);
            public void RemovetblConfig_EmployeeGroupDivisionMembersRow(tblConfig_EmployeeGroupDivisionMembersRow row) => Rows.Remove(row);
        }
        public partial class tblConfig_EmployeeGroupDivisionMembersRow : DataRow {
            private tblConfig_EmployeeGroupDivisionMembersDataTable tabletblConfig_EmployeeGroupDivisionMembers;
            internal tblConfig_EmployeeGroupDivisionMembersRow(DataRowBuilder rb) : base(rb) { this.tabletblConfig_EmployeeGroupDivisionMembers = (tblConfig_EmployeeGroupDivisionMembersDataTable)this.Table; }
            public System.Guid FKEmployeeGroup { get => (System.Guid)this[this.tabletblConfig_EmployeeGroupDivisionMembers.FKEmployeeGroupColumn]; set => this[this.tabletblConfig_EmployeeGroupDivisionMembers.FKEmployeeGroupColumn] = value; }
            public bool IsFKEmployeeGroupNull() => this.IsNull(this.tabletblConfig_EmployeeGroupDivisionMembers.FKEmployeeGroupColumn);
            public void SetFKEmployeeGroupNull() => this[this.tabletblConfig_EmployeeGroupDivisionMembers.FKEmployeeGroupColumn] = Convert.DBNull;
            public System.Guid FKDivision { get => (System.Guid)this[this.tabletblConfig_EmployeeGroupDivisionMembers.FKDivisionColumn]; set => this[this.tabletblConfig_EmployeeGroupDivisionMembers.FKDivisionColumn] = value; }
            public bool IsFKDivisionNull() => this.IsNull(this.tabletblConfig_EmployeeGroupDivisionMembers.FKDivisionColumn);
            public void SetFKDivisionNull() => this[this.tabletblConfig_EmployeeGroupDivisionMembers.FKDivisionColumn] = Convert.DBNull;
        }
        public partial class tblConfig_EmployeeGroupMembersDataTable : DSYourSite.DSYourSiteTable<tblConfig_EmployeeGroupMembersRow> {
            public tblConfig_EmployeeGroupMembersDataTable() : base("tblConfig_EmployeeGroupMembers", "FKEmployeeGroup", typeof(System.Guid), "FKEmployee", typeof(System.Guid), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid)) { }
            internal tblConfig_EmployeeGroupMembersDataTable(DataTable table) : base(table) { }
            public DataColumn FKEmployeeGroupColumn => Columns["FKEmployeeGroup"];
            public DataColumn FKEmployeeColumn => Columns["FKEmployee"];
            public DataColumn CreatedOnColumn => Columns["CreatedOn"];
            public DataColumn CreatedByColumn => Columns["CreatedBy"];
            public DataColumn ModifiedOnColumn => Columns["ModifiedOn"];
            public DataColumn ModifiedByColumn => Columns["ModifiedBy"];
            public DataColumn CreatedByClientIdColumn => Columns["CreatedByClientId"];
            public DataColumn ModifiedByClientIdColumn => Columns["ModifiedByClientId"];
            public tblConfig_EmployeeGroupMembersRow NewtblConfig_EmployeeGroupMembersRow() => (tblConfig_EmployeeGroupMembersRow)NewRow();
            public void AddtblConfig_EmployeeGroupMembersRow(tblConfig_EmployeeGroupMembersRow row) => Rows.Add(row);
            public void RemovetblConfig_EmployeeGroupMembersRow(tblConfig_EmployeeGroupMembersRow row) => Rows.Remove(row);
        }
        public partial class tblConfig_EmployeeGroupMembersRow : DataRow {
            private tblConfig_EmployeeGroupMembersDataTable tabletblConfig_EmployeeGroupMembers;
            internal tblConfig_EmployeeGroupMembersRow(DataRowBuilder rb) : base(rb) { this.tabletblConfig_EmployeeGroupMembers = (tblConfig_EmployeeGroupMembersDataTable)this.Table; }
            public System.Guid FKEmployeeGroup { get => (System.Guid)this[this.tabletblConfig_EmployeeGroupMembers.FKEmployeeGroupColumn]; set => this[this.tabletblConfig_EmployeeGroupMembers.FKEmployeeGroupColumn] = value; }
            public bool IsFKEmployeeGroupNull() => this.IsNull(this.tabletblConfig_EmployeeGroupMembers.FKEmployeeGroupColumn);
            public void SetFKEmployeeGroupNull() => this[this.tabletblConfig_EmployeeGroupMembers.FKEmployeeGroupColumn] = Convert.DBNull;
            public System.Guid FKEmployee { get => (System.Guid)this[this.tabletblConfig_EmployeeGroupMembers.FKEmployeeColumn]; set => this[this.tabletblConfig_EmployeeGroupMembers.FKEmployeeColumn] = value; }
            public bool IsFKEmployeeNull() => this.IsNull(this.tabletblConfig_EmployeeGroupMembers.FKEmployeeColumn);
            public void SetFKEmployeeNull() => this[this.tabletblConfig_EmployeeGroupMembers.FKEmployeeColumn] = Convert.DBNull;
            public System.DateTime CreatedOn { get => (System.DateTime)this[this.tabletblConfig_EmployeeGroupMembers.CreatedOnColumn]; set => this[this.tabletblConfig_EmployeeGroupMembers.CreatedOnColumn] = value; }
            public bool IsCreatedOnNull() => this.IsNull(this.tabletblConfig_EmployeeGroupMembers.CreatedOnColumn);
            public void SetCreatedOnNull() => this[this.tabletblConfig_EmployeeGroupMembers.CreatedOnColumn] = Convert.DBNull;
            public string CreatedBy { get => (string)this[this.tabletblConfig_EmployeeGroupMembers.CreatedByColumn]; set => this[this.tabletblConfig_EmployeeGroupMembers.CreatedByColumn] = value; }
            public bool IsCreatedByNull() => this.IsNull(this.tabletblConfig_EmployeeGroupMembers.CreatedByColumn);
            public void SetCreatedByNull() => this[this.tabletblConfig_EmployeeGroupMembers.CreatedByColumn] = Convert.DBNull;
            public System.DateTime ModifiedOn { get => (System.DateTime)this[this.tabletblConfig_EmployeeGroupMembers.ModifiedOnColumn]; set => this[this.tabletblConfig_EmployeeGroupMembers.ModifiedOnColumn] = value; }
            public bool IsModifiedOnNull() => this.IsNull(this.tabletblConfig_EmployeeGroupMembers.ModifiedOnColumn);
            public void SetModifiedOnNull() => this[this.tabletblConfig_EmployeeGroupMembers.ModifiedOnColumn] = Convert.DBNull;
            public string ModifiedBy { get => (string)this[this.tabletblConfig_EmployeeGroupMembers.ModifiedByColumn]; set => this[this.tabletblConfig_EmployeeGroupMembers.ModifiedByColumn] = value; }
            public bool IsModifiedByNull() => this.IsNull(this.tabletblConfig_EmployeeGroupMembers.ModifiedByColumn);
            public void SetModifiedByNull() => this[this.tabletblConfig_EmployeeGroupMembers.ModifiedByColumn] = Convert.DBNull;
            public System.Guid CreatedByClientId { get => (System.Guid)this[this.tabletblConfig_EmployeeGroupMembers.CreatedByClientIdColumn]; set => this[this.tabletblConfig_EmployeeGroupMembers.CreatedByClientIdColumn] = value; }
            public bool IsCreatedByClientIdNull() => this.IsNull(this.tabletblConfig_EmployeeGroupMembers.CreatedByClientIdColumn);
            public void SetCreatedByClientIdNull() => this[this.tabletblConfig_EmployeeGroupMembers.CreatedByClientIdColumn] = Convert.DBNull;
            public System.Guid ModifiedByClientId { get => (System.Guid)this[this.tabletblConfig_EmployeeGroupMembers.ModifiedByClientIdColumn]; set => this[this.tabletblConfig_EmployeeGroupMembers.ModifiedByClientIdColumn] = value; }
            public bool IsModifiedByClientIdNull() => this.IsNull(this.tabletblConfig_EmployeeGroupMembers.ModifiedByClientIdColumn);
            public void SetModifiedByClientIdNull() => this[this.tabletblConfig_EmployeeGroupMembers.ModifiedByClientIdColumn] = Convert.DBNull;
            public tblConfig_EmployeeGroupRow tblConfig_EmployeeGroupRow { get => (tblConfig_EmployeeGroupRow)this.GetParentRow(this.Table.ParentRelations["FK_tblConfig_EmployeeGroup_tblConfig_EmployeeGroupMembers"]); set => this.SetParentRow(value, this.Table.ParentRelations["FK_tblConfig_EmployeeGroup_tblConfig_EmployeeGroupMembers"]); }
            public tblConfig_EmployeeRow tblConfig_EmployeeRow { get => (tblConfig_EmployeeRow)this.GetParentRow(this.Table.ParentRelations["tblConfig_Employee_tblConfig_EmployeeGroupMembers_fk_constraint"]); set => this.SetParentRow(value, this.Table.ParentRelations["tblConfig_Employee_tblConfig_EmployeeGroupMembers_fk_constraint"]); }
        }
        public partial class tblStateDataTable : DSYourSite.DSYourSiteTable<tblStateRow> {
            public tblStateDataTable() : base("tblState", "Pkey", typeof(System.Guid)) { }
            internal tblStateDataTable(DataTable table) : base(table) { }
            public DataColumn PkeyColumn => Columns["Pkey"];
            public tblStateRow NewtblStateRow() => (tblStateRow)NewRow();
            public void AddtblStateRow(tblStateRow row) => Rows.Add(row);
            public void RemovetblStateRow(tblStateRow row) => Rows.Remove(row);
            public tblStateRow FindByPkey(System.Guid Pkey) => (tblStateRow)Rows.Find(Pkey);
        }
        public partial class tblStateRow : DataRow {
            private tblStateDataTable tabletblState;
            internal tblStateRow(DataRowBuilder rb) : base(rb) { this.tabletblState = (tblStateDataTable)this.Table; }
            public System.Guid Pkey { get => (System.Guid)this[this.tabletblState.PkeyColumn]; set => this[this.tabletblState.PkeyColumn] = value; }
            public bool IsPkeyNull() => this.IsNull(this.tabletblState.PkeyColumn);
            public void SetPkeyNull() => this[this.tabletblState.PkeyColumn] = Convert.DBNull;
            public tblConfig_EmployeeRow tblConfig_EmployeeRow { get => (tblConfig_EmployeeRow)this.GetParentRow(this.Table.ParentRelations["tblConfig_EmployeetblState"]); set => this.SetParentRow(value, this.Table.ParentRelations["tblConfig_EmployeetblState"]); }
        }
        public partial class tblEnterpriseConfig_NodeDataTable : DSYourSite.DSYourSiteTable<tblEnterpriseConfig_NodeRow> {
            public tblEnterpriseConfig_NodeDataTable() : base("tblEnterpriseConfig_Node", "Pkey", typeof(System.Guid), "NodeID", typeof(int), "Name", typeof(string), "LastModified", typeof(System.DateTime), "IPAddress", typeof(string), "IPPort", typeof(int), "FKAuditHoldingCallsAfterXXSecs", typeof(int), "FKAuditPrimeLineCallsAfterXXSecs", typeof(int), "FKAuditSecondaryLineCallsAfterXXSecs", typeof(int), "IgnoreAllAgentSecondaryLines", typeof(bool), "FKNodeType", typeof(int), "FKSite", typeof(System.Guid), "FKComputerName", typeof(System.Guid), "DateAssigned", typeof(System.DateTime), "CallCosting_DefaultCarrierPlanID", typeof(System.Guid), "BindToThisIPOnly", typeof(bool), "FKClusterName", typeof(System.Guid), "FKFailOver", typeof(System.Guid), "MediaServerController", typeof(int), "UserName", typeof(string), "Password", typeof(string), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "DefaultCOR", typeof(int), "PrefixDigits", typeof(string), "PostfixDigits", typeof(string), "FkCountry", typeof(System.Guid), "FkAreaCode", typeof(System.Guid), "MinimumDigits", typeof(int), "MaximumDigits", typeof(int), "IsLicensedForVoice", typeof(bool), "IsLicensedForCallAccounting", typeof(bool), "CallRecorderType", typeof(string), "AgentRingingStateTime", typeof(int), "OutboundDialingPrefix", typeof(string), "CallRecorderConnectionInfo", typeof(string), "SilentMonitor", typeof(string), "IsHistorical", typeof(bool), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid), "MisyncSkipSync", typeof(bool), "MisyncLastSyncTime", typeof(System.DateTime), "EnabledForAlarms", typeof(bool), "AllowAgentPreview", typeof(bool), "ReplyTemplateLocation", typeof(string), "DataAlarmTimeOutMinutes", typeof(int), "FKSchedule", typeof(System.Guid), "IsTraceReportingEnabled", typeof(bool), "Is24HourEnabled", typeof(bool), "MkbDndStartOnlyAfterCallIsOver", typeof(bool), "DoCreditNonAnsOutboundCalls", typeof(bool), "RingtoneAudioFile", typeof(string), "FKInboundRoutingWorkflow", typeof(System.Guid), "FKOutboundRoutingWorkflow", typeof(System.Guid), "SubnetMask", typeof(string), "FKAgentGreetingWorkflow", typeof(System.Guid), "MediaState", typeof(int), "FKMusicOnHoldPlaylist", typeof(System.Guid), "FKResponseRoutingWorkflow", typeof(System.Guid), "CloudlinkEnabled", typeof(bool), "EnableManualSummary", typeof(bool), "EnableMaintenanceSummary", typeof(bool)) { }
            internal tblEnterpriseConfig_NodeDataTable(DataTable table) : base(table) { }
            public DataColumn PkeyColumn => Columns["Pkey"];
            public DataColumn NodeIDColumn => Columns["NodeID"];
            public DataColumn NameColumn => Columns["Name"];
            public DataColumn LastModifiedColumn => Columns["LastModified"];
            public DataColumn IPAddressColumn => Columns["IPAddress"];
            public DataColumn IPPortColumn => Columns["IPPort"];
            public DataColumn FKAuditHoldingCallsAfterXXSecsColumn => Columns["FKAuditHoldingCallsAfterXXSecs"];
            public DataColumn FKAuditPrimeLineCallsAfterXXSecsColumn => Columns["FKAuditPrimeLineCallsAfterXXSecs"];
            public DataColumn FKAuditSecondaryLineCallsAfterXXSecsColumn => Columns["FKAuditSecondaryLineCallsAfterXXSecs"];
            public DataColumn IgnoreAllAgentSecondaryLinesColumn => Columns["IgnoreAllAgentSecondaryLines"];
            public DataColumn FKNodeTypeColumn => Columns["FKNodeType"];
            public DataColumn FKSiteColumn => Columns["FKSite"];
            public DataColumn FKComputerNameColumn => Columns["FKComputerName"];
            public DataColumn DateAssignedColumn => Columns["DateAssigned"];
            public DataColumn CallCosting_DefaultCarrierPlanIDColumn => Columns["CallCosting_DefaultCarrierPlanID"];
            public DataColumn BindToThisIPOnlyColumn => Columns["BindToThisIPOnly"];
            public DataColumn FKClusterNameColumn => Columns["FKClusterName"];
            public DataColumn FKFailOverColumn => Columns["FKFailOver"];
            public DataColumn MediaServerControllerColumn => Columns["MediaServerController"];
            public DataColumn UserNameColumn => Columns["UserName"];
            public DataColumn PasswordColumn => Columns["Password"];
            public DataColumn CreatedOnColumn => Columns["CreatedOn"];
            public DataColumn CreatedByColumn => Columns["CreatedBy"];
            public DataColumn ModifiedOnColumn => Columns["ModifiedOn"];
            public DataColumn ModifiedByColumn => Columns["ModifiedBy"];
            public DataColumn DefaultCORColumn => Columns["DefaultCOR"];
            public DataColumn PrefixDigitsColumn => Columns["PrefixDigits"];
            public DataColumn PostfixDigitsColumn => Columns["PostfixDigits"];
            public DataColumn FkCountryColumn => Columns["FkCountry"];
            public DataColumn FkAreaCodeColumn => Columns["FkAreaCode"];
            public DataColumn MinimumDigitsColumn => Columns["MinimumDigits"];
            public DataColumn MaximumDigitsColumn => Columns["MaximumDigits"];
            public DataColumn IsLicensedForVoiceColumn => Columns["IsLicensedForVoice"];
            public DataColumn IsLicensedForCallAccountingColumn => Columns["IsLicensedForCallAccounting"];
            public DataColumn CallRecorderTypeColumn => Columns["CallRecorderType"];
            public DataColumn AgentRingingStateTimeColumn => Columns["AgentRingingStateTime"];
            public DataColumn OutboundDialingPrefixColumn => Columns["OutboundDialingPrefix"];
            public DataColumn CallRecorderConnectionInfoColumn => Columns["CallRecorderConnectionInfo"];
            public DataColumn SilentMonitorColumn => Columns["SilentMonitor"];
            public DataColumn IsHistoricalColumn => Columns["IsHistorical"];
            public DataColumn CreatedByClientIdColumn => Columns["CreatedByClientId"];
            public DataColumn ModifiedByClientIdColumn => Columns["ModifiedByClientId"];
            public DataColumn MisyncSkipSyncColumn => Columns["MisyncSkipSync"];
            public DataColumn MisyncLastSyncTimeColumn => Columns["MisyncLastSyncTime"];
            public DataColumn EnabledForAlarmsColumn => Columns["EnabledForAlarms"];
            public DataColumn AllowAgentPreviewColumn => Columns["AllowAgentPreview"];
            public DataColumn ReplyTemplateLocationColumn => Columns["ReplyTemplateLocation"];
            public DataColumn DataAlarmTimeOutMinutesColumn => Columns["DataAlarmTimeOutMinutes"];
            public DataColumn FKScheduleColumn => Columns["FKSchedule"];
            public DataColumn IsTraceReportingEnabledColumn => Columns["IsTraceReportingEnabled"];
            public DataColumn Is24HourEnabledColumn => Columns["Is24HourEnabled"];
            public DataColumn MkbDndStartOnlyAfterCallIsOverColumn => Columns["MkbDndStartOnlyAfterCallIsOver"];
            public DataColumn DoCreditNonAnsOutboundCallsColumn => Columns["DoCreditNonAnsOutboundCalls"];
            public DataColumn RingtoneAudioFileColumn => Columns["RingtoneAudioFile"];
            public DataColumn FKInboundRoutingWorkflowColumn => Columns["FKInboundRoutingWorkflow"];
            public DataColumn FKOutboundRoutingWorkflowColumn => Columns["FKOutboundRoutingWorkflow"];
            public DataColumn SubnetMaskColumn => Columns["SubnetMask"];
            public DataColumn FKAgentGreetingWorkflowColumn => Columns["FKAgentGreetingWorkflow"];
            public DataColumn MediaStateColumn => Columns["MediaState"];
            public DataColumn FKMusicOnHoldPlaylistColumn => Columns["FKMusicOnHoldPlaylist"];
            public DataColumn FKResponseRoutingWorkflowColumn => Columns["FKResponseRoutingWorkflow"];
            public DataColumn CloudlinkEnabledColumn => Columns["CloudlinkEnabled"];
            public DataColumn EnableManualSummaryColumn => Columns["EnableManualSummary"];
            public DataColumn EnableMaintenanceSummaryColumn => Columns["EnableMaintenanceSummary"];
            public tblEnterpriseConfig_NodeRow NewtblEnterpriseConfig_NodeRow() => (tblEnterpriseConfig_NodeRow)NewRow();
            public void AddtblEnterpriseConfig_NodeRow(tblEnterpriseConfig_NodeRow row) => Rows.Add(row);
            public void RemovetblEnterpriseConfig_NodeRow(tblEnterpriseConfig_NodeRow row) => Rows.Remove(row);
            public tblEnterpriseConfig_NodeRow FindByPkey(System.Guid Pkey) => (tblEnterpriseConfig_NodeRow)Rows.Find(Pkey);
        }
        public partial class tblEnterpriseConfig_NodeRow : DataRow {
            private tblEnterpriseConfig_NodeDataTable tabletblEnterpriseConfig_Node;
            internal tblEnterpriseConfig_NodeRow(DataRowBuilder rb) : base(rb) { this.tabletblEnterpriseConfig_Node = (tblEnterpriseConfig_NodeDataTable)this.Table; }
            public System.Guid Pkey { get => (System.Guid)this[this.tabletblEnterpriseConfig_Node.PkeyColumn]; set => this[this.tabletblEnterpriseConfig_Node.PkeyColumn] = value; }
            public bool IsPkeyNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.PkeyColumn);
            public void SetPkeyNull() => this[this.tabletblEnterpriseConfig_Node.PkeyColumn] = Convert.DBNull;
            public int NodeID { get => (int)this[this.tabletblEnterpriseConfig_Node.NodeIDColumn]; set => this[this.tabletblEnterpriseConfig_Node.NodeIDColumn] = value; }
            public bool IsNodeIDNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.NodeIDColumn);
            public void SetNodeIDNull() => this[this.tabletblEnterpriseConfig_Node.NodeIDColumn] = Convert.DBNull;
            public string Name { get => (string)this[this.tabletblEnterpriseConfig_Node.NameColumn]; set => this[this.tabletblEnterpriseConfig_Node.NameColumn] = value; }
            public bool IsNameNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.NameColumn);
            public void SetNameNull() => this[this.tabletblEnterpriseConfig_Node.NameColumn] = Convert.DBNull;
            public System.DateTime LastModified { get => (System.DateTime)this[this.tabletblEnterpriseConfig_Node.LastModifiedColumn]; set => this[this.tabletblEnterpriseConfig_Node.LastModifiedColumn] = value; }
            public bool IsLastModifiedNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.LastModifiedColumn);
            public void SetLastModifiedNull() => this[this.tabletblEnterpriseConfig_Node.LastModifiedColumn] = Convert.DBNull;
            public string IPAddress { get => (string)this[this.tabletblEnterpriseConfig_Node.IPAddressColumn]; set => this[this.tabletblEnterpriseConfig_Node.IPAddressColumn] = value; }
            public bool IsIPAddressNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.IPAddressColumn);
            public void SetIPAddressNull() => this[this.tabletblEnterpriseConfig_Node.IPAddressColumn] = Convert.DBNull;
            public int IPPort { get => (int)this[this.tabletblEnterpriseConfig_Node.IPPortColumn]; set => this[this.tabletblEnterpriseConfig_Node.IPPortColumn] = value; }
            public bool IsIPPortNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.IPPortColumn);
            public void SetIPPortNull() => this[this.tabletblEnterpriseConfig_Node.IPPortColumn] = Convert.DBNull;
            public int FKAuditHoldingCallsAfterXXSecs { get => (int)this[this.tabletblEnterpriseConfig_Node.FKAuditHoldingCallsAfterXXSecsColumn]; set => this[this.tabletblEnterpriseConfig_Node.FKAuditHoldingCallsAfterXXSecsColumn] = value; }
            public bool IsFKAuditHoldingCallsAfterXXSecsNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.FKAuditHoldingCallsAfterXXSecsColumn);
            public void SetFKAuditHoldingCallsAfterXXSecsNull() => this[this.tabletblEnterpriseConfig_Node.FKAuditHoldingCallsAfterXXSecsColumn] = Convert.DBNull;
            public int FKAuditPrimeLineCallsAfterXXSecs { get => (int)this[this.tabletblEnterpriseConfig_Node.FKAuditPrimeLineCallsAfterXXSecsColumn]; set => this[this.tabletblEnterpriseConfig_Node.FKAuditPrimeLineCallsAfterXXSecsColumn] = value; }
            public bool IsFKAuditPrimeLineCallsAfterXXSecsNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.FKAuditPrimeLineCallsAfterXXSecsColumn);
            public void SetFKAuditPrimeLineCallsAfterXXSecsNull() => this[this.tabletblEnterpriseConfig_Node.FKAuditPrimeLineCallsAfterXXSecsColumn] = Convert.DBNull;
            public int FKAuditSecondaryLineCallsAfterXXSecs { get => (int)this[this.tabletblEnterpriseConfig_Node.FKAuditSecondaryLineCallsAfterXXSecsColumn]; set => this[this.tabletblEnterpriseConfig_Node.FKAuditSecondaryLineCallsAfterXXSecsColumn] = value; }
            public bool IsFKAuditSecondaryLineCallsAfterXXSecsNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.FKAuditSecondaryLineCallsAfterXXSecsColumn);
            public void SetFKAuditSecondaryLineCallsAfterXXSecsNull() => this[this.tabletblEnterpriseConfig_Node.FKAuditSecondaryLineCallsAfterXXSecsColumn] = Convert.DBNull;
            public bool IgnoreAllAgentSecondaryLines { get => (bool)this[this.tabletblEnterpriseConfig_Node.IgnoreAllAgentSecondaryLinesColumn]; set => this[this.tabletblEnterpriseConfig_Node.IgnoreAllAgentSecondaryLinesColumn] = value; }
            public bool IsIgnoreAllAgentSecondaryLinesNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.IgnoreAllAgentSecondaryLinesColumn);
            public void SetIgnoreAllAgentSecondaryLinesNull() => this[this.tabletblEnterpriseConfig_Node.IgnoreAllAgentSecondaryLinesColumn] = Convert.DBNull;
            public int FKNodeType { get => (int)this[this.tabletblEnterpriseConfig_Node.FKNodeTypeColumn]; set => this[this.tabletblEnterpriseConfig_Node.FKNodeTypeColumn] = value; }
            public bool IsFKNodeTypeNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.FKNodeTypeColumn);
            public void SetFKNodeTypeNull() => this[this.tabletblEnterpriseConfig_Node.FKNodeTypeColumn] = Convert.DBNull;
            public System.Guid FKSite { get => (System.Guid)this[this.tabletblEnterpriseConfig_Node.FKSiteColumn]; set => this[this.tabletblEnterpriseConfig_Node.FKSiteColumn] = value; }
            public bool IsFKSiteNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.FKSiteColumn);
            public void SetFKSiteNull() => this[this.tabletblEnterpriseConfig_Node.FKSiteColumn] = Convert.DBNull;
            public System.Guid FKComputerName { get => (System.Guid)this[this.tabletblEnterpriseConfig_Node.FKComputerNameColumn]; set => this[this.tabletblEnterpriseConfig_Node.FKComputerNameColumn] = value; }
            public bool IsFKComputerNameNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.FKComputerNameColumn);
            public void SetFKComputerNameNull() => this[this.tabletblEnterpriseConfig_Node.FKComputerNameColumn] = Convert.DBNull;
            public System.DateTime DateAssigned { get => (System.DateTime)this[this.tabletblEnterpriseConfig_Node.DateAssignedColumn]; set => this[this.tabletblEnterpriseConfig_Node.DateAssignedColumn] = value; }
            public bool IsDateAssignedNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.DateAssignedColumn);
            public void SetDateAssignedNull() => this[this.tabletblEnterpriseConfig_Node.DateAssignedColumn] = Convert.DBNull;
            public System.Guid CallCosting_DefaultCarrierPlanID { get => (System.Guid)this[this.tabletblEnterpriseConfig_Node.CallCosting_DefaultCarrierPlanIDColumn]; set => this[this.tabletblEnterpriseConfig_Node.CallCosting_DefaultCarrierPlanIDColumn] = value; }
            public bool IsCallCosting_DefaultCarrierPlanIDNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.CallCosting_DefaultCarrierPlanIDColumn);
            public void SetCallCosting_DefaultCarrierPlanIDNull() => this[this.tabletblEnterpriseConfig_Node.CallCosting_DefaultCarrierPlanIDColumn] = Convert.DBNull;
            public bool BindToThisIPOnly { get => (bool)this[this.tabletblEnterpriseConfig_Node.BindToThisIPOnlyColumn]; set => this[this.tabletblEnterpriseConfig_Node.BindToThisIPOnlyColumn] = value; }
            public bool IsBindToThisIPOnlyNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.BindToThisIPOnlyColumn);
            public void SetBindToThisIPOnlyNull() => this[this.tabletblEnterpriseConfig_Node.BindToThisIPOnlyColumn] = Convert.DBNull;
            public System.Guid FKClusterName { get => (System.Guid)this[this.tabletblEnterpriseConfig_Node.FKClusterNameColumn]; set => this[this.tabletblEnterpriseConfig_Node.FKClusterNameColumn] = value; }
            public bool IsFKClusterNameNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.FKClusterNameColumn);
            public void SetFKClusterNameNull() => this[this.tabletblEnterpriseConfig_Node.FKClusterNameColumn] = Convert.DBNull;
            public System.Guid FKFailOver { get => (System.Guid)this[this.tabletblEnterpriseConfig_Node.FKFailOverColumn]; set => this[this.tabletblEnterpriseConfig_Node.FKFailOverColumn] = value; }
            public bool IsFKFailOverNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.FKFailOverColumn);
            public void SetFKFailOverNull() => this[this.tabletblEnterpriseConfig_Node.FKFailOverColumn] = Convert.DBNull;
            public int MediaServerController { get => (int)this[this.tabletblEnterpriseConfig_Node.MediaServerControllerColumn]; set => this[this.tabletblEnterpriseConfig_Node.MediaServerControllerColumn] = value; }
            public bool IsMediaServerControllerNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.MediaServerControllerColumn);
            public void SetMediaServerControllerNull() => this[this.tabletblEnterpriseConfig_Node.MediaServerControllerColumn] = Convert.DBNull;
            public string UserName { get => (string)this[this.tabletblEnterpriseConfig_Node.UserNameColumn]; set => this[this.tabletblEnterpriseConfig_Node.UserNameColumn] = value; }
            public bool IsUserNameNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.UserNameColumn);
            public void SetUserNameNull() => this[this.tabletblEnterpriseConfig_Node.UserNameColumn] = Convert.DBNull;
            public string Password { get => (string)this[this.tabletblEnterpriseConfig_Node.PasswordColumn]; set => this[this.tabletblEnterpriseConfig_Node.PasswordColumn] = value; }
            public bool IsPasswordNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.PasswordColumn);
            public void SetPasswordNull() => this[this.tabletblEnterpriseConfig_Node.PasswordColumn] = Convert.DBNull;
            public System.DateTime CreatedOn { get => (System.DateTime)this[this.tabletblEnterpriseConfig_Node.CreatedOnColumn]; set => this[this.tabletblEnterpriseConfig_Node.CreatedOnColumn] = value; }
            public bool IsCreatedOnNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.CreatedOnColumn);
            public void SetCreatedOnNull() => this[this.tabletblEnterpriseConfig_Node.CreatedOnColumn] = Convert.DBNull;
            public string CreatedBy { get => (string)this[this.tabletblEnterpriseConfig_Node.CreatedByColumn]; set => this[this.tabletblEnterpriseConfig_Node.CreatedByColumn] = value; }
            public bool IsCreatedByNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.CreatedByColumn);
            public void SetCreatedByNull() => this[this.tabletblEnterpriseConfig_Node.CreatedByColumn] = Convert.DBNull;
            public System.DateTime ModifiedOn { get => (System.DateTime)this[this.tabletblEnterpriseConfig_Node.ModifiedOnColumn]; set => this[this.tabletblEnterpriseConfig_Node.ModifiedOnColumn] = value; }
            public bool IsModifiedOnNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.ModifiedOnColumn);
            public void SetModifiedOnNull() => this[this.tabletblEnterpriseConfig_Node.ModifiedOnColumn] = Convert.DBNull;
            public string ModifiedBy { get => (string)this[this.tabletblEnterpriseConfig_Node.ModifiedByColumn]; set => this[this.tabletblEnterpriseConfig_Node.ModifiedByColumn] = value; }
            public bool IsModifiedByNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.ModifiedByColumn);
            public void SetModifiedByNull() => this[this.tabletblEnterpriseConfig_Node.ModifiedByColumn] = Convert.DBNull;
            public int DefaultCOR { get => (int)this[this.tabletblEnterpriseConfig_Node.DefaultCORColumn]; set => this[this.tabletblEnterpriseConfig_Node.DefaultCORColumn] = value; }
            public bool IsDefaultCORNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.DefaultCORColumn);
            public void SetDefaultCORNull() => this[this.tabletblEnterpriseConfig_Node.DefaultCORColumn] = Convert.DBNull;
            public string PrefixDigits { get => (string)this[this.tabletblEnterpriseConfig_Node.PrefixDigitsColumn]; set => this[this.tabletblEnterpriseConfig_Node.PrefixDigitsColumn] = value; }
            public bool IsPrefixDigitsNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.PrefixDigitsColumn);
            public void SetPrefixDigitsNull() => this[this.tabletblEnterpriseConfig_Node.PrefixDigitsColumn] = Convert.DBNull;
            public string PostfixDigits { get => (string)this[this.tabletblEnterpriseConfig_Node.PostfixDigitsColumn]; set => this[this.tabletblEnterpriseConfig_Node.PostfixDigitsColumn] = value; }
            public bool IsPostfixDigitsNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.PostfixDigitsColumn);
            public void SetPostfixDigitsNull() => this[this.tabletblEnterpriseConfig_Node.PostfixDigitsColumn] = Convert.DBNull;
            public System.Guid FkCountry { get => (System.Guid)this[this.tabletblEnterpriseConfig_Node.FkCountryColumn]; set => this[this.tabletblEnterpriseConfig_Node.FkCountryColumn] = value; }
            public bool IsFkCountryNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.FkCountryColumn);
            public void SetFkCountryNull() => this[this.tabletblEnterpriseConfig_Node.FkCountryColumn] = Convert.DBNull;
            public System.Guid FkAreaCode { get => (System.Guid)this[this.tabletblEnterpriseConfig_Node.FkAreaCodeColumn]; set => this[this.tabletblEnterpriseConfig_Node.FkAreaCodeColumn] = value; }
            public bool IsFkAreaCodeNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.FkAreaCodeColumn);
            public void SetFkAreaCodeNull() => this[this.tabletblEnterpriseConfig_Node.FkAreaCodeColumn] = Convert.DBNull;
            public int MinimumDigits { get => (int)this[this.tabletblEnterpriseConfig_Node.MinimumDigitsColumn]; set => this[this.tabletblEnterpriseConfig_Node.MinimumDigitsColumn] = value; }
            public bool IsMinimumDigitsNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.MinimumDigitsColumn);
            public void SetMinimumDigitsNull() => this[this.tabletblEnterpriseConfig_Node.MinimumDigitsColumn] = Convert.DBNull;
            public int MaximumDigits { get => (int)this[this.tabletblEnterpriseConfig_Node.MaximumDigitsColumn]; set => this[this.tabletblEnterpriseConfig_Node.MaximumDigitsColumn] = value; }
            public bool IsMaximumDigitsNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.MaximumDigitsColumn);
            public void SetMaximumDigitsNull() => this[this.tabletblEnterpriseConfig_Node.MaximumDigitsColumn] = Convert.DBNull;
            public bool IsLicensedForVoice { get => (bool)this[this.tabletblEnterpriseConfig_Node.IsLicensedForVoiceColumn]; set => this[this.tabletblEnterpriseConfig_Node.IsLicensedForVoiceColumn] = value; }
            public bool IsIsLicensedForVoiceNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.IsLicensedForVoiceColumn);
            public void SetIsLicensedForVoiceNull() => this[this.tabletblEnterpriseConfig_Node.IsLicensedForVoiceColumn] = Convert.DBNull;
            public bool IsLicensedForCallAccounting { get => (bool)this[this.tabletblEnterpriseConfig_Node.IsLicensedForCallAccountingColumn]; set => this[this.tabletblEnterpriseConfig_Node.IsLicensedForCallAccountingColumn] = value; }
            public bool IsIsLicensedForCallAccountingNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.IsLicensedForCallAccountingColumn);
            public void SetIsLicensedForCallAccountingNull() => this[this.tabletblEnterpriseConfig_Node.IsLicensedForCallAccountingColumn] = Convert.DBNull;
            public string CallRecorderType { get => (string)this[this.tabletblEnterpriseConfig_Node.CallRecorderTypeColumn]; set => this[this.tabletblEnterpriseConfig_Node.CallRecorderTypeColumn] = value; }
            public bool IsCallRecorderTypeNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.CallRecorderTypeColumn);
            public void SetCallRecorderTypeNull() => this[this.tabletblEnterpriseConfig_Node.CallRecorderTypeColumn] = Convert.DBNull;
            public int AgentRingingStateTime { get => (int)this[this.tabletblEnterpriseConfig_Node.AgentRingingStateTimeColumn]; set => this[this.tabletblEnterpriseConfig_Node.AgentRingingStateTimeColumn] = value; }
            public bool IsAgentRingingStateTimeNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.AgentRingingStateTimeColumn);
            public void SetAgentRingingStateTimeNull() => this[this.tabletblEnterpriseConfig_Node.AgentRingingStateTimeColumn] = Convert.DBNull;
            public string OutboundDialingPrefix { get => (string)this[this.tabletblEnterpriseConfig_Node.OutboundDialingPrefixColumn]; set => this[this.tabletblEnterpriseConfig_Node.OutboundDialingPrefixColumn] = value; }
            public bool IsOutboundDialingPrefixNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.OutboundDialingPrefixColumn);
            public void SetOutboundDialingPrefixNull() => this[this.tabletblEnterpriseConfig_Node.OutboundDialingPrefixColumn] = Convert.DBNull;
            public string CallRecorderConnectionInfo { get => (string)this[this.tabletblEnterpriseConfig_Node.CallRecorderConnectionInfoColumn]; set => this[this.tabletblEnterpriseConfig_Node.CallRecorderConnectionInfoColumn] = value; }
            public bool IsCallRecorderConnectionInfoNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.CallRecorderConnectionInfoColumn);
            public void SetCallRecorderConnectionInfoNull() => this[this.tabletblEnterpriseConfig_Node.CallRecorderConnectionInfoColumn] = Convert.DBNull;
            public string SilentMonitor { get => (string)this[this.tabletblEnterpriseConfig_Node.SilentMonitorColumn]; set => this[this.tabletblEnterpriseConfig_Node.SilentMonitorColumn] = value; }
            public bool IsSilentMonitorNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.SilentMonitorColumn);
            public void SetSilentMonitorNull() => this[this.tabletblEnterpriseConfig_Node.SilentMonitorColumn] = Convert.DBNull;
            public bool IsHistorical { get => (bool)this[this.tabletblEnterpriseConfig_Node.IsHistoricalColumn]; set => this[this.tabletblEnterpriseConfig_Node.IsHistoricalColumn] = value; }
            public bool IsIsHistoricalNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.IsHistoricalColumn);
            public void SetIsHistoricalNull() => this[this.tabletblEnterpriseConfig_Node.IsHistoricalColumn] = Convert.DBNull;
            public System.Guid CreatedByClientId { get => (System.Guid)this[this.tabletblEnterpriseConfig_Node.CreatedByClientIdColumn]; set => this[this.tabletblEnterpriseConfig_Node.CreatedByClientIdColumn] = value; }
            public bool IsCreatedByClientIdNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.CreatedByClientIdColumn);
            public void SetCreatedByClientIdNull() => this[this.tabletblEnterpriseConfig_Node.CreatedByClientIdColumn] = Convert.DBNull;
            public System.Guid ModifiedByClientId { get => (System.Guid)this[this.tabletblEnterpriseConfig_Node.ModifiedByClientIdColumn]; set => this[this.tabletblEnterpriseConfig_Node.ModifiedByClientIdColumn] = value; }
            public bool IsModifiedByClientIdNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.ModifiedByClientIdColumn);
            public void SetModifiedByClientIdNull() => this[this.tabletblEnterpriseConfig_Node.ModifiedByClientIdColumn] = Convert.DBNull;
            public bool MisyncSkipSync { get => (bool)this[this.tabletblEnterpriseConfig_Node.MisyncSkipSyncColumn]; set => this[this.tabletblEnterpriseConfig_Node.MisyncSkipSyncColumn] = value; }
            public bool IsMisyncSkipSyncNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.MisyncSkipSyncColumn);
            public void SetMisyncSkipSyncNull() => this[this.tabletblEnterpriseConfig_Node.MisyncSkipSyncColumn] = Convert.DBNull;
            public System.DateTime MisyncLastSyncTime { get => (System.DateTime)this[this.tabletblEnterpriseConfig_Node.MisyncLastSyncTimeColumn]; set => this[this.tabletblEnterpriseConfig_Node.MisyncLastSyncTimeColumn] = value; }
            public bool IsMisyncLastSyncTimeNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.MisyncLastSyncTimeColumn);
            public void SetMisyncLastSyncTimeNull() => this[this.tabletblEnterpriseConfig_Node.MisyncLastSyncTimeColumn] = Convert.DBNull;
            public bool EnabledForAlarms { get => (bool)this[this.tabletblEnterpriseConfig_Node.EnabledForAlarmsColumn]; set => this[this.tabletblEnterpriseConfig_Node.EnabledForAlarmsColumn] = value; }
            public bool IsEnabledForAlarmsNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.EnabledForAlarmsColumn);
            public void SetEnabledForAlarmsNull() => this[this.tabletblEnterpriseConfig_Node.EnabledForAlarmsColumn] = Convert.DBNull;
            public bool AllowAgentPreview { get => (bool)this[this.tabletblEnterpriseConfig_Node.AllowAgentPreviewColumn]; set => this[this.tabletblEnterpriseConfig_Node.AllowAgentPreviewColumn] = value; }
            public bool IsAllowAgentPreviewNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.AllowAgentPreviewColumn);
            public void SetAllowAgentPreviewNull() => this[this.tabletblEnterpriseConfig_Node.AllowAgentPreviewColumn] = Convert.DBNull;
            public string ReplyTemplateLocation { get => (string)this[this.tabletblEnterpriseConfig_Node.ReplyTemplateLocationColumn]; set => this[this.tabletblEnterpriseConfig_Node.ReplyTemplateLocationColumn] = value; }
            public bool IsReplyTemplateLocationNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.ReplyTemplateLocationColumn);
            public void SetReplyTemplateLocationNull() => this[this.tabletblEnterpriseConfig_Node.ReplyTemplateLocationColumn] = Convert.DBNull;
            public int DataAlarmTimeOutMinutes { get => (int)this[this.tabletblEnterpriseConfig_Node.DataAlarmTimeOutMinutesColumn]; set => this[this.tabletblEnterpriseConfig_Node.DataAlarmTimeOutMinutesColumn] = value; }
            public bool IsDataAlarmTimeOutMinutesNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.DataAlarmTimeOutMinutesColumn);
            public void SetDataAlarmTimeOutMinutesNull() => this[this.tabletblEnterpriseConfig_Node.DataAlarmTimeOutMinutesColumn] = Convert.DBNull;
            public System.Guid FKSchedule { get => (System.Guid)this[this.tabletblEnterpriseConfig_Node.FKScheduleColumn]; set => this[this.tabletblEnterpriseConfig_Node.FKScheduleColumn] = value; }
            public bool IsFKScheduleNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.FKScheduleColumn);
            public void SetFKScheduleNull() => this[this.tabletblEnterpriseConfig_Node.FKScheduleColumn] = Convert.DBNull;
            public bool IsTraceReportingEnabled { get => (bool)this[this.tabletblEnterpriseConfig_Node.IsTraceReportingEnabledColumn]; set => this[this.tabletblEnterpriseConfig_Node.IsTraceReportingEnabledColumn] = value; }
            public bool IsIsTraceReportingEnabledNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.IsTraceReportingEnabledColumn);
            public void SetIsTraceReportingEnabledNull() => this[this.tabletblEnterpriseConfig_Node.IsTraceReportingEnabledColumn] = Convert.DBNull;
            public bool Is24HourEnabled { get => (bool)this[this.tabletblEnterpriseConfig_Node.Is24HourEnabledColumn]; set => this[this.tabletblEnterpriseConfig_Node.Is24HourEnabledColumn] = value; }
            public bool IsIs24HourEnabledNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.Is24HourEnabledColumn);
            public void SetIs24HourEnabledNull() => this[this.tabletblEnterpriseConfig_Node.Is24HourEnabledColumn] = Convert.DBNull;
            public bool MkbDndStartOnlyAfterCallIsOver { get => (bool)this[this.tabletblEnterpriseConfig_Node.MkbDndStartOnlyAfterCallIsOverColumn]; set => this[this.tabletblEnterpriseConfig_Node.MkbDndStartOnlyAfterCallIsOverColumn] = value; }
            public bool IsMkbDndStartOnlyAfterCallIsOverNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.MkbDndStartOnlyAfterCallIsOverColumn);
            public void SetMkbDndStartOnlyAfterCallIsOverNull() => this[this.tabletblEnterpriseConfig_Node.MkbDndStartOnlyAfterCallIsOverColumn] = Convert.DBNull;
            public bool DoCreditNonAnsOutboundCalls { get => (bool)this[this.tabletblEnterpriseConfig_Node.DoCreditNonAnsOutboundCallsColumn]; set => this[this.tabletblEnterpriseConfig_Node.DoCreditNonAnsOutboundCallsColumn] = value; }
            public bool IsDoCreditNonAnsOutboundCallsNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.DoCreditNonAnsOutboundCallsColumn);
            public void SetDoCreditNonAnsOutboundCallsNull() => this[this.tabletblEnterpriseConfig_Node.DoCreditNonAnsOutboundCallsColumn] = Convert.DBNull;
            public string RingtoneAudioFile { get => (string)this[this.tabletblEnterpriseConfig_Node.RingtoneAudioFileColumn]; set => this[this.tabletblEnterpriseConfig_Node.RingtoneAudioFileColumn] = value; }
            public bool IsRingtoneAudioFileNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.RingtoneAudioFileColumn);
            public void SetRingtoneAudioFileNull() => this[this.tabletblEnterpriseConfig_Node.RingtoneAudioFileColumn] = Convert.DBNull;
            public System.Guid FKInboundRoutingWorkflow { get => (System.Guid)this[this.tabletblEnterpriseConfig_Node.FKInboundRoutingWorkflowColumn]; set => this[this.tabletblEnterpriseConfig_Node.FKInboundRoutingWorkflowColumn] = value; }
            public bool IsFKInboundRoutingWorkflowNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.FKInboundRoutingWorkflowColumn);
            public void SetFKInboundRoutingWorkflowNull() => this[this.tabletblEnterpriseConfig_Node.FKInboundRoutingWorkflowColumn] = Convert.DBNull;
            public System.Guid FKOutboundRoutingWorkflow { get => (System.Guid)this[this.tabletblEnterpriseConfig_Node.FKOutboundRoutingWorkflowColumn]; set => this[this.tabletblEnterpriseConfig_Node.FKOutboundRoutingWorkflowColumn] = value; }
            public bool IsFKOutboundRoutingWorkflowNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.FKOutboundRoutingWorkflowColumn);
            public void SetFKOutboundRoutingWorkflowNull() => this[this.tabletblEnterpriseConfig_Node.FKOutboundRoutingWorkflowColumn] = Convert.DBNull;
            public string SubnetMask { get => (string)this[this.tabletblEnterpriseConfig_Node.SubnetMaskColumn]; set => this[this.tabletblEnterpriseConfig_Node.SubnetMaskColumn] = value; }
            public bool IsSubnetMaskNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.SubnetMaskColumn);
            public void SetSubnetMaskNull() => this[this.tabletblEnterpriseConfig_Node.SubnetMaskColumn] = Convert.DBNull;
            public System.Guid FKAgentGreetingWorkflow { get => (System.Guid)this[this.tabletblEnterpriseConfig_Node.FKAgentGreetingWorkflowColumn]; set => this[this.tabletblEnterpriseConfig_Node.FKAgentGreetingWorkflowColumn] = value; }
            public bool IsFKAgentGreetingWorkflowNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.FKAgentGreetingWorkflowColumn);
            public void SetFKAgentGreetingWorkflowNull() => this[this.tabletblEnterpriseConfig_Node.FKAgentGreetingWorkflowColumn] = Convert.DBNull;
            public int MediaState { get => (int)this[this.tabletblEnterpriseConfig_Node.MediaStateColumn]; set => this[this.tabletblEnterpriseConfig_Node.MediaStateColumn] = value; }
            public bool IsMediaStateNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.MediaStateColumn);
            public void SetMediaStateNull() => this[this.tabletblEnterpriseConfig_Node.MediaStateColumn] = Convert.DBNull;
            public System.Guid FKMusicOnHoldPlaylist { get => (System.Guid)this[this.tabletblEnterpriseConfig_Node.FKMusicOnHoldPlaylistColumn]; set => this[this.tabletblEnterpriseConfig_Node.FKMusicOnHoldPlaylistColumn] = value; }
            public bool IsFKMusicOnHoldPlaylistNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.FKMusicOnHoldPlaylistColumn);
            public void SetFKMusicOnHoldPlaylistNull() => this[this.tabletblEnterpriseConfig_Node.FKMusicOnHoldPlaylistColumn] = Convert.DBNull;
            public System.Guid FKResponseRoutingWorkflow { get => (System.Guid)this[this.tabletblEnterpriseConfig_Node.FKResponseRoutingWorkflowColumn]; set => this[this.tabletblEnterpriseConfig_Node.FKResponseRoutingWorkflowColumn] = value; }
            public bool IsFKResponseRoutingWorkflowNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.FKResponseRoutingWorkflowColumn);
            public void SetFKResponseRoutingWorkflowNull() => this[this.tabletblEnterpriseConfig_Node.FKResponseRoutingWorkflowColumn] = Convert.DBNull;
            public bool CloudlinkEnabled { get => (bool)this[this.tabletblEnterpriseConfig_Node.CloudlinkEnabledColumn]; set => this[this.tabletblEnterpriseConfig_Node.CloudlinkEnabledColumn] = value; }
            public bool IsCloudlinkEnabledNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.CloudlinkEnabledColumn);
            public void SetCloudlinkEnabledNull() => this[this.tabletblEnterpriseConfig_Node.CloudlinkEnabledColumn] = Convert.DBNull;
            public bool EnableManualSummary { get => (bool)this[this.tabletblEnterpriseConfig_Node.EnableManualSummaryColumn]; set => this[this.tabletblEnterpriseConfig_Node.EnableManualSummaryColumn] = value; }
            public bool IsEnableManualSummaryNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.EnableManualSummaryColumn);
            public void SetEnableManualSummaryNull() => this[this.tabletblEnterpriseConfig_Node.EnableManualSummaryColumn] = Convert.DBNull;
            public bool EnableMaintenanceSummary { get => (bool)this[this.tabletblEnterpriseConfig_Node.EnableMaintenanceSummaryColumn]; set => this[this.tabletblEnterpriseConfig_Node.EnableMaintenanceSummaryColumn] = value; }
            public bool IsEnableMaintenanceSummaryNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.EnableMaintenanceSummaryColumn);
            public void SetEnableMaintenanceSummaryNull() => this[this.tabletblEnterpriseConfig_Node.EnableMaintenanceSummaryColumn] = Convert.DBNull;
        }
        public partial class tblEmployeeAdherenceDataTable : DSYourSite.DSYourSiteTable<tblEmployeeAdherenceRow> {
            public tblEmployeeAdherenceDataTable() : base("tblEmployeeAdherence", "PKey", typeof(System.Guid)) { }
            internal tblEmployeeAdherenceDataTable(DataTable table) : base(table) { }
            public DataColumn PKeyColumn => Columns["PKey"];
            public tblEmployeeAdherenceRow NewtblEmployeeAdherenceRow() => (tblEmployeeAdherenceRow)NewRow();
            public void AddtblEmployeeAdherenceRow(tblEmployeeAdherenceRow row) => Rows.Add(row);
            public void RemovetblEmployeeAdherenceRow(tblEmployeeAdherenceRow row) => Rows.Remove(row);
        }
        public partial class tblEmployeeAdherenceRow : DataRow {
            private tblEmployeeAdherenceDataTable tabletblEmployeeAdherence;
            internal tblEmployeeAdherenceRow(DataRowBuilder rb) : base(rb) { this.tabletblEmployeeAdherence = (tblEmployeeAdherenceDataTable)this.Table; }
            public System.Guid PKey { get => (System.Guid)this[this.tabletblEmployeeAdherence.PKeyColumn]; set => this[this.tabletblEmployeeAdherence.PKeyColumn] = value; }
            public bool IsPKeyNull() => this.IsNull(this.tabletblEmployeeAdherence.PKeyColumn);
            public void SetPKeyNull() => this[this.tabletblEmployeeAdherence.PKeyColumn] = Convert.DBNull;
            public tblShiftAdherenceRow[] GettblShiftAdherenceRows() => (tblShiftAdherenceRow[])this.GetChildRows(this.Table.ChildRelations["FK_tblEmployeeAdherence_tblShiftAdherence"]);
            public tblConfig_EmployeeRow tblConfig_EmployeeRow { get => (tblConfig_EmployeeRow)this.GetParentRow(this.Table.ParentRelations["FK_tblConfig_Employee_tblEmployeeAdherence"]); set => this.SetParentRow(value, this.Table.ParentRelations["FK_tblConfig_Employee_tblEmployeeAdherence"]); }
        }
        public partial class tblShiftAdherenceDataTable : DSYourSite.DSYourSiteTable<tblShiftAdherenceRow> {
            public tblShiftAdherenceDataTable() : base("tblShiftAdherence", "EmployeeID", typeof(System.Guid), "ShiftID", typeof(string)) { }
            internal tblShiftAdherenceDataTable(DataTable table) : base(table) { }
            public DataColumn EmployeeIDColumn => Columns["EmployeeID"];
            public DataColumn ShiftIDColumn => Columns["ShiftID"];
            public tblShiftAdherenceRow NewtblShiftAdherenceRow() => (tblShiftAdherenceRow)NewRow();
            public void AddtblShiftAdherenceRow(tblShiftAdherenceRow row) => Rows.Add(row);
            public void RemovetblShiftAdherenceRow(tblShiftAdherenceRow row) => Rows.Remove(row);
        }
        public partial class tblShiftAdherenceRow : DataRow {
            private tblShiftAdherenceDataTable tabletblShiftAdherence;
            internal tblShiftAdherenceRow(DataRowBuilder rb) : base(rb) { this.tabletblShiftAdherence = (tblShiftAdherenceDataTable)this.Table; }
            public System.Guid EmployeeID { get => (System.Guid)this[this.tabletblShiftAdherence.EmployeeIDColumn]; set => this[this.tabletblShiftAdherence.EmployeeIDColumn] = value; }
            public bool IsEmployeeIDNull() => this.IsNull(this.tabletblShiftAdherence.EmployeeIDColumn);
            public void SetEmployeeIDNull() => this[this.tabletblShiftAdherence.EmployeeIDColumn] = Convert.DBNull;
            public string ShiftID { get => (string)this[this.tabletblShiftAdherence.ShiftIDColumn]; set => this[this.tabletblShiftAdherence.ShiftIDColumn] = value; }
            public bool IsShiftIDNull() => this.IsNull(this.tabletblShiftAdherence.ShiftIDColumn);
            public void SetShiftIDNull() => this[this.tabletblShiftAdherence.ShiftIDColumn] = Convert.DBNull;
            public tblShiftOutOfAdherenceEventRow[] GettblShiftOutOfAdherenceEventRows() => (tblShiftOutOfAdherenceEventRow[])this.GetChildRows(this.Table.ChildRelations["FK_tblShiftAdherence_tblShiftOutOfAdherence"]);
            public tblEmbeddedAdherenceRow[] GettblEmbeddedAdherenceRows() => (tblEmbeddedAdherenceRow[])this.GetChildRows(this.Table.ChildRelations["FK_tblShiftAdherence_tblEmbeddedAdherence"]);
            public tblEmployeeAdherenceRow tblEmployeeAdherenceRow { get => (tblEmployeeAdherenceRow)this.GetParentRow(this.Table.ParentRelations["FK_tblEmployeeAdherence_tblShiftAdherence"]); set => this.SetParentRow(value, this.Table.ParentRelations["FK_tblEmployeeAdherence_tblShiftAdherence"]); }
        }
        public partial class tblShiftOutOfAdherenceEventDataTable : DSYourSite.DSYourSiteTable<tblShiftOutOfAdherenceEventRow> {
            public tblShiftOutOfAdherenceEventDataTable() : base("tblShiftOutOfAdherenceEvent", "ShiftID", typeof(string)) { }
            internal tblShiftOutOfAdherenceEventDataTable(DataTable table) : base(table) { }
            public DataColumn ShiftIDColumn => Columns["ShiftID"];
            public tblShiftOutOfAdherenceEventRow NewtblShiftOutOfAdherenceEventRow() => (tblShiftOutOfAdherenceEventRow)NewRow();
            public void AddtblShiftOutOfAdherenceEventRow(tblShiftOutOfAdherenceEventRow row) => Rows.Add(row);
            public void RemovetblShiftOutOfAdherenceEventRow(tblShiftOutOfAdherenceEventRow row) => Rows.Remove(row);
        }
        public partial class tblShiftOutOfAdherenceEventRow : DataRow {
            private tblShiftOutOfAdherenceEventDataTable tabletblShiftOutOfAdherenceEvent;
            internal tblShiftOutOfAdherenceEventRow(DataRowBuilder rb) : base(rb) { this.tabletblShiftOutOfAdherenceEvent = (tblShiftOutOfAdherenceEventDataTable)this.Table; }
            public string ShiftID { get => (string)this[this.tabletblShiftOutOfAdherenceEvent.ShiftIDColumn]; set => this[this.tabletblShiftOutOfAdherenceEvent.ShiftIDColumn] = value; }
            public bool IsShiftIDNull() => this.IsNull(this.tabletblShiftOutOfAdherenceEvent.ShiftIDColumn);
            public void SetShiftIDNull() => this[this.tabletblShiftOutOfAdherenceEvent.ShiftIDColumn] = Convert.DBNull;
            public tblShiftAdherenceRow tblShiftAdherenceRow { get => (tblShiftAdherenceRow)this.GetParentRow(this.Table.ParentRelations["FK_tblShiftAdherence_tblShiftOutOfAdherence"]); set => this.SetParentRow(value, this.Table.ParentRelations["FK_tblShiftAdherence_tblShiftOutOfAdherence"]); }
        }
        public partial class tblEmbeddedAdherenceDataTable : DSYourSite.DSYourSiteTable<tblEmbeddedAdherenceRow> {
            public tblEmbeddedAdherenceDataTable() : base("tblEmbeddedAdherence", "ShiftID", typeof(string), "EmbeddedID", typeof(string)) { }
            internal tblEmbeddedAdherenceDataTable(DataTable table) : base(table) { }
            public DataColumn ShiftIDColumn => Columns["ShiftID"];
            public DataColumn EmbeddedIDColumn => Columns["EmbeddedID"];
            public tblEmbeddedAdherenceRow NewtblEmbeddedAdherenceRow() => (tblEmbeddedAdherenceRow)NewRow();
            public void AddtblEmbeddedAdherenceRow(tblEmbeddedAdherenceRow row) => Rows.Add(row);
            public void RemovetblEmbeddedAdherenceRow(tblEmbeddedAdherenceRow row) => Rows.Remove(row);
        }
        public partial class tblEmbeddedAdherenceRow : DataRow {
            private tblEmbeddedAdherenceDataTable tabletblEmbeddedAdherence;
            internal tblEmbeddedAdherenceRow(DataRowBuilder rb) : base(rb) { this.tabletblEmbeddedAdherence = (tblEmbeddedAdherenceDataTable)this.Table; }
            public string ShiftID { get => (string)this[this.tabletblEmbeddedAdherence.ShiftIDColumn]; set => this[this.tabletblEmbeddedAdherence.ShiftIDColumn] = value; }
            public bool IsShiftIDNull() => this.IsNull(this.tabletblEmbeddedAdherence.ShiftIDColumn);
            public void SetShiftIDNull() => this[this.tabletblEmbeddedAdherence.ShiftIDColumn] = Convert.DBNull;
            public string EmbeddedID { get => (string)this[this.tabletblEmbeddedAdherence.EmbeddedIDColumn]; set => this[this.tabletblEmbeddedAdherence.EmbeddedIDColumn] = value; }
            public bool IsEmbeddedIDNull() => this.IsNull(this.tabletblEmbeddedAdherence.EmbeddedIDColumn);
            public void SetEmbeddedIDNull() => this[this.tabletblEmbeddedAdherence.EmbeddedIDColumn] = Convert.DBNull;
            public tblEmbeddedOutOfAdherenceEventRow[] GettblEmbeddedOutOfAdherenceEventRows() => (tblEmbeddedOutOfAdherenceEventRow[])this.GetChildRows(this.Table.ChildRelations["FK_tblEmbeddedAdherence_tblEmbeddedOutOfAdherenceEvent"]);
            public tblShiftAdherenceRow tblShiftAdherenceRow { get => (tblShiftAdherenceRow)this.GetParentRow(this.Table.ParentRelations["FK_tblShiftAdherence_tblEmbeddedAdherence"]); set => this.SetParentRow(value, this.Table.ParentRelations["FK_tblShiftAdherence_tblEmbeddedAdherence"]); }
        }
        public partial class tblEmbeddedOutOfAdherenceEventDataTable : DSYourSite.DSYourSiteTable<tblEmbeddedOutOfAdherenceEventRow> {
            public tblEmbeddedOutOfAdherenceEventDataTable() : base("tblEmbeddedOutOfAdherenceEvent", "EmbeddedID", typeof(string)) { }
            internal tblEmbeddedOutOfAdherenceEventDataTable(DataTable table) : base(table) { }
            public DataColumn EmbeddedIDColumn => Columns["EmbeddedID"];
            public tblEmbeddedOutOfAdherenceEventRow NewtblEmbeddedOutOfAdherenceEventRow() => (tblEmbeddedOutOfAdherenceEventRow)NewRow();
            public void AddtblEmbeddedOutOfAdherenceEventRow(tblEmbeddedOutOfAdherenceEventRow row) => Rows.Add(row);
            public void RemovetblEmbeddedOutOfAdherenceEventRow(tblEmbeddedOutOfAdherenceEventRow row) => Rows.Remove(row);
        }
        public partial class tblEmbeddedOutOfAdherenceEventRow : DataRow {
            private tblEmbeddedOutOfAdherenceEventDataTable tabletblEmbeddedOutOfAdherenceEvent;
            internal tblEmbeddedOutOfAdherenceEventRow(DataRowBuilder rb) : base(rb) { this.tabletblEmbeddedOutOfAdherenceEvent = (tblEmbeddedOutOfAdherenceEventDataTable)this.Table; }
            public string EmbeddedID { get => (string)this[this.tabletblEmbeddedOutOfAdherenceEvent.EmbeddedIDColumn]; set => this[this.tabletblEmbeddedOutOfAdherenceEvent.EmbeddedIDColumn] = value; }
            public bool IsEmbeddedIDNull() => this.IsNull(this.tabletblEmbeddedOutOfAdherenceEvent.EmbeddedIDColumn);
            public void SetEmbeddedIDNull() => this[this.tabletblEmbeddedOutOfAdherenceEvent.EmbeddedIDColumn] = Convert.DBNull;
            public tblEmbeddedAdherenceRow tblEmbeddedAdherenceRow { get => (tblEmbeddedAdherenceRow)this.GetParentRow(this.Table.ParentRelations["FK_tblEmbeddedAdherence_tblEmbeddedOutOfAdherenceEvent"]); set => this.SetParentRow(value, this.Table.ParentRelations["FK_tblEmbeddedAdherence_tblEmbeddedOutOfAdherenceEvent"]); }
        }
        public partial class tblCCS_RecurrenceDataTable : DSYourSite.DSYourSiteTable<tblCCS_RecurrenceRow> {
            public tblCCS_RecurrenceDataTable() : base("tblCCS_Recurrence", "RecurrenceID", typeof(System.Guid), "StartDate", typeof(System.DateTime), "StartTime", typeof(long), "EndChoice", typeof(int), "MaxOccurrences", typeof(int), "EndDate", typeof(System.DateTime), "RecurrenceChoice", typeof(int), "DailyChoice", typeof(int), "DailyEveryNthDay", typeof(int), "WeeklyEveryNthWeek", typeof(int), "DaysOfWeek", typeof(byte), "MonthlyChoice", typeof(int), "MonthlyEveryNthMonth", typeof(int), "MonthlyDay", typeof(int), "MonthlyNthOccurrence", typeof(int), "MonthlyDayOfWeek", typeof(int), "MonthlyDayOccurrence", typeof(int), "MonthlyWeekDayType", typeof(int), "YearlyChoice", typeof(int), "YearlyEveryNthYear", typeof(int), "YearlyDayMonth", typeof(int), "YearlyDay", typeof(int), "YearlyDayOfWeekMonth", typeof(int), "YearlyNthOccurrence", typeof(int), "YearlyDayOfWeek", typeof(int), "YearlyDayOccurrence", typeof(int), "YearlyWeekDayMonth", typeof(int), "YearlyWeekDayType", typeof(int), "Duration", typeof(long), "Name", typeof(string), "CreatedBy", typeof(string), "ModifiedBy", typeof(string), "CreatedOn", typeof(System.DateTime), "ModifiedOn", typeof(System.DateTime), "UseAsDefault", typeof(bool), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid)) { }
            internal tblCCS_RecurrenceDataTable(DataTable table) : base(table) { }
            public DataColumn RecurrenceIDColumn => Columns["RecurrenceID"];
            public DataColumn StartDateColumn => Columns["StartDate"];
            public DataColumn StartTimeColumn => Columns["StartTime"];
            public DataColumn EndChoiceColumn => Columns["EndChoice"];
            public DataColumn MaxOccurrencesColumn => Columns["MaxOccurrences"];
            public DataColumn EndDateColumn => Columns["EndDate"];
            public DataColumn RecurrenceChoiceColumn => Columns["RecurrenceChoice"];
            public DataColumn DailyChoiceColumn => Columns["DailyChoice"];
            public DataColumn DailyEveryNthDayColumn => Columns["DailyEveryNthDay"];
            public DataColumn WeeklyEveryNthWeekColumn => Columns["WeeklyEveryNthWeek"];
            public DataColumn DaysOfWeekColumn => Columns["DaysOfWeek"];
            public DataColumn MonthlyChoiceColumn => Columns["MonthlyChoice"];
            public DataColumn MonthlyEveryNthMonthColumn => Columns["MonthlyEveryNthMonth"];
            public DataColumn MonthlyDayColumn => Columns["MonthlyDay"];
            public DataColumn MonthlyNthOccurrenceColumn => Columns["MonthlyNthOccurrence"];
            public DataColumn MonthlyDayOfWeekColumn => Columns["MonthlyDayOfWeek"];
            public DataColumn MonthlyDayOccurrenceColumn => Columns["MonthlyDayOccurrence"];
            public DataColumn MonthlyWeekDayTypeColumn => Columns["MonthlyWeekDayType"];
            public DataColumn YearlyChoiceColumn => Columns["YearlyChoice"];
            public DataColumn YearlyEveryNthYearColumn => Columns["YearlyEveryNthYear"];
            public DataColumn YearlyDayMonthColumn => Columns["YearlyDayMonth"];
            public DataColumn YearlyDayColumn => Columns["YearlyDay"];
            public DataColumn YearlyDayOfWeekMonthColumn => Columns["YearlyDayOfWeekMonth"];
            public DataColumn YearlyNthOccurrenceColumn => Columns["YearlyNthOccurrence"];
            public DataColumn YearlyDayOfWeekColumn => Columns["YearlyDayOfWeek"];
            public DataColumn YearlyDayOccurrenceColumn => Columns["YearlyDayOccurrence"];
            public DataColumn YearlyWeekDayMonthColumn => Columns["YearlyWeekDayMonth"];
            public DataColumn YearlyWeekDayTypeColumn => Columns["YearlyWeekDayType"];
            public DataColumn DurationColumn => Columns["Duration"];
            public DataColumn NameColumn => Columns["Name"];
            public DataColumn CreatedByColumn => Columns["CreatedBy"];
            public DataColumn ModifiedByColumn => Columns["ModifiedBy"];
            public DataColumn CreatedOnColumn => Columns["CreatedOn"];
            public DataColumn ModifiedOnColumn => Columns["ModifiedOn"];
            public DataColumn UseAsDefaultColumn => Columns["UseAsDefault"];
            public DataColumn CreatedByClientIdColumn => Columns["CreatedByClientId"];
            public DataColumn ModifiedByClientIdColumn => Columns["ModifiedByClientId"];
            public tblCCS_RecurrenceRow NewtblCCS_RecurrenceRow() => (tblCCS_RecurrenceRow)NewRow();
            public void AddtblCCS_RecurrenceRow(tblCCS_RecurrenceRow row) => Rows.Add(row);
            public void RemovetblCCS_RecurrenceRow(tblCCS_RecurrenceRow row) => Rows.Remove(row);
        }
        public partial class tblCCS_RecurrenceRow : DataRow {
            private tblCCS_RecurrenceDataTable tabletblCCS_Recurrence;
            internal tblCCS_RecurrenceRow(DataRowBuilder rb) : base(rb) { this.tabletblCCS_Recurrence = (tblCCS_RecurrenceDataTable)this.Table; }
            public System.Guid RecurrenceID { get => (System.Guid)this[this.tabletblCCS_Recurrence.RecurrenceIDColumn]; set => this[this.tabletblCCS_Recurrence.RecurrenceIDColumn] = value; }
            public bool IsRecurrenceIDNull() => this.IsNull(this.tabletblCCS_Recurrence.RecurrenceIDColumn);
            public void SetRecurrenceIDNull() => this[this.tabletblCCS_Recurrence.RecurrenceIDColumn] = Convert.DBNull;
            public System.DateTime StartDate { get => (System.DateTime)this[this.tabletblCCS_Recurrence.StartDateColumn]; set => this[this.tabletblCCS_Recurrence.StartDateColumn] = value; }
            public bool IsStartDateNull() => this.IsNull(this.tabletblCCS_Recurrence.StartDateColumn);
            public void SetStartDateNull() => this[this.tabletblCCS_Recurrence.StartDateColumn] = Convert.DBNull;
            public long StartTime { get => (long)this[this.tabletblCCS_Recurrence.StartTimeColumn]; set => this[this.tabletblCCS_Recurrence.StartTimeColumn] = value; }
            public bool IsStartTimeNull() => this.IsNull(this.tabletblCCS_Recurrence.StartTimeColumn);
            public void SetStartTimeNull() => this[this.tabletblCCS_Recurrence.StartTimeColumn] = Convert.DBNull;
            public int EndChoice { get => (int)this[this.tabletblCCS_Recurrence.EndChoiceColumn]; set => this[this.tabletblCCS_Recurrence.EndChoiceColumn] = value; }
            public bool IsEndChoiceNull() => this.IsNull(this.tabletblCCS_Recurrence.EndChoiceColumn);
            public void SetEndChoiceNull() => this[this.tabletblCCS_Recurrence.EndChoiceColumn] = Convert.DBNull;
            public int MaxOccurrences { get => (int)this[this.tabletblCCS_Recurrence.MaxOccurrencesColumn]; set => this[this.tabletblCCS_Recurrence.MaxOccurrencesColumn] = value; }
            public bool IsMaxOccurrencesNull() => this.IsNull(this.tabletblCCS_Recurrence.MaxOccurrencesColumn);
            public void SetMaxOccurrencesNull() => this[this.tabletblCCS_Recurrence.MaxOccurrencesColumn] = Convert.DBNull;
            public System.DateTime EndDate { get => (System.DateTime)this[this.tabletblCCS_Recurrence.EndDateColumn]; set => this[this.tabletblCCS_Recurrence.EndDateColumn] = value; }
            public bool IsEndDateNull() => this.IsNull(this.tabletblCCS_Recurrence.EndDateColumn);
            public void SetEndDateNull() => this[this.tabletblCCS_Recurrence.EndDateColumn] = Convert.DBNull;
            public int RecurrenceChoice { get => (int)this[this.tabletblCCS_Recurrence.RecurrenceChoiceColumn]; set => this[this.tabletblCCS_Recurrence.RecurrenceChoiceColumn] = value; }
            public bool IsRecurrenceChoiceNull() => this.IsNull(this.tabletblCCS_Recurrence.RecurrenceChoiceColumn);
            public void SetRecurrenceChoiceNull() => this[this.tabletblCCS_Recurrence.RecurrenceChoiceColumn] = Convert.DBNull;
            public int DailyChoice { get => (int)this[this.tabletblCCS_Recurrence.DailyChoiceColumn]; set => this[this.tabletblCCS_Recurrence.DailyChoiceColumn] = value; }
            public bool IsDailyChoiceNull() => this.IsNull(this.tabletblCCS_Recurrence.DailyChoiceColumn);
            public void SetDailyChoiceNull() => this[this.tabletblCCS_Recurrence.DailyChoiceColumn] = Convert.DBNull;
            public int DailyEveryNthDay { get => (int)this[this.tabletblCCS_Recurrence.DailyEveryNthDayColumn]; set => this[this.tabletblCCS_Recurrence.DailyEveryNthDayColumn] = value; }
            public bool IsDailyEveryNthDayNull() => this.IsNull(this.tabletblCCS_Recurrence.DailyEveryNthDayColumn);
            public void SetDailyEveryNthDayNull() => this[this.tabletblCCS_Recurrence.DailyEveryNthDayColumn] = Convert.DBNull;
            public int WeeklyEveryNthWeek { get => (int)this[this.tabletblCCS_Recurrence.WeeklyEveryNthWeekColumn]; set => this[this.tabletblCCS_Recurrence.WeeklyEveryNthWeekColumn] = value; }
            public bool IsWeeklyEveryNthWeekNull() => this.IsNull(this.tabletblCCS_Recurrence.WeeklyEveryNthWeekColumn);
            public void SetWeeklyEveryNthWeekNull() => this[this.tabletblCCS_Recurrence.WeeklyEveryNthWeekColumn] = Convert.DBNull;
            public byte DaysOfWeek { get => (byte)this[this.tabletblCCS_Recurrence.DaysOfWeekColumn]; set => this[this.tabletblCCS_Recurrence.DaysOfWeekColumn] = value; }
            public bool IsDaysOfWeekNull() => this.IsNull(this.tabletblCCS_Recurrence.DaysOfWeekColumn);
            public void SetDaysOfWeekNull() => this[this.tabletblCCS_Recurrence.DaysOfWeekColumn] = Convert.DBNull;
            public int MonthlyChoice { get => (int)this[this.tabletblCCS_Recurrence.MonthlyChoiceColumn]; set => this[this.tabletblCCS_Recurrence.MonthlyChoiceColumn] = value; }
            public bool IsMonthlyChoiceNull() => this.IsNull(this.tabletblCCS_Recurrence.MonthlyChoiceColumn);
            public void SetMonthlyChoiceNull() => this[this.tabletblCCS_Recurrence.MonthlyChoiceColumn] = Convert.DBNull;
            public int MonthlyEveryNthMonth { get => (int)this[this.tabletblCCS_Recurrence.MonthlyEveryNthMonthColumn]; set => this[this.tabletblCCS_Recurrence.MonthlyEveryNthMonthColumn] = value; }
            public bool IsMonthlyEveryNthMonthNull() => this.IsNull(this.tabletblCCS_Recurrence.MonthlyEveryNthMonthColumn);
            public void SetMonthlyEveryNthMonthNull() => this[this.tabletblCCS_Recurrence.MonthlyEveryNthMonthColumn] = Convert.DBNull;
            public int MonthlyDay { get => (int)this[this.tabletblCCS_Recurrence.MonthlyDayColumn]; set => this[this.tabletblCCS_Recurrence.MonthlyDayColumn] = value; }
            public bool IsMonthlyDayNull() => this.IsNull(this.tabletblCCS_Recurrence.MonthlyDayColumn);
            public void SetMonthlyDayNull() => this[this.tabletblCCS_Recurrence.MonthlyDayColumn] = Convert.DBNull;
            public int MonthlyNthOccurrence { get => (int)this[this.tabletblCCS_Recurrence.MonthlyNthOccurrenceColumn]; set => this[this.tabletblCCS_Recurrence.MonthlyNthOccurrenceColumn] = value; }
            public bool IsMonthlyNthOccurrenceNull() => this.IsNull(this.tabletblCCS_Recurrence.MonthlyNthOccurrenceColumn);
            public void SetMonthlyNthOccurrenceNull() => this[this.tabletblCCS_Recurrence.MonthlyNthOccurrenceColumn] = Convert.DBNull;
            public int MonthlyDayOfWeek { get => (int)this[this.tabletblCCS_Recurrence.MonthlyDayOfWeekColumn]; set => this[this.tabletblCCS_Recurrence.MonthlyDayOfWeekColumn] = value; }
            public bool IsMonthlyDayOfWeekNull() => this.IsNull(this.tabletblCCS_Recurrence.MonthlyDayOfWeekColumn);
            public void SetMonthlyDayOfWeekNull() => this[this.tabletblCCS_Recurrence.MonthlyDayOfWeekColumn] = Convert.DBNull;
            public int MonthlyDayOccurrence { get => (int)this[this.tabletblCCS_Recurrence.MonthlyDayOccurrenceColumn]; set => this[this.tabletblCCS_Recurrence.MonthlyDayOccurrenceColumn] = value; }
            public bool IsMonthlyDayOccurrenceNull() => this.IsNull(this.tabletblCCS_Recurrence.MonthlyDayOccurrenceColumn);
            public void SetMonthlyDayOccurrenceNull() => this[this.tabletblCCS_Recurrence.MonthlyDayOccurrenceColumn] = Convert.DBNull;
            public int MonthlyWeekDayType { get => (int)this[this.tabletblCCS_Recurrence.MonthlyWeekDayTypeColumn]; set => this[this.tabletblCCS_Recurrence.MonthlyWeekDayTypeColumn] = value; }
            public bool IsMonthlyWeekDayTypeNull() => this.IsNull(this.tabletblCCS_Recurrence.MonthlyWeekDayTypeColumn);
            public void SetMonthlyWeekDayTypeNull() => this[this.tabletblCCS_Recurrence.MonthlyWeekDayTypeColumn] = Convert.DBNull;
            public int YearlyChoice { get => (int)this[this.tabletblCCS_Recurrence.YearlyChoiceColumn]; set => this[this.tabletblCCS_Recurrence.YearlyChoiceColumn] = value; }
            public bool IsYearlyChoiceNull() => this.IsNull(this.tabletblCCS_Recurrence.YearlyChoiceColumn);
            public void SetYearlyChoiceNull() => this[this.tabletblCCS_Recurrence.YearlyChoiceColumn] = Convert.DBNull;
            public int YearlyEveryNthYear { get => (int)this[this.tabletblCCS_Recurrence.YearlyEveryNthYearColumn]; set => this[this.tabletblCCS_Recurrence.YearlyEveryNthYearColumn] = value; }
            public bool IsYearlyEveryNthYearNull() => this.IsNull(this.tabletblCCS_Recurrence.YearlyEveryNthYearColumn);
            public void SetYearlyEveryNthYearNull() => this[this.tabletblCCS_Recurrence.YearlyEveryNthYearColumn] = Convert.DBNull;
            public int YearlyDayMonth { get => (int)this[this.tabletblCCS_Recurrence.YearlyDayMonthColumn]; set => this[this.tabletblCCS_Recurrence.YearlyDayMonthColumn] = value; }
            public bool IsYearlyDayMonthNull() => this.IsNull(this.tabletblCCS_Recurrence.YearlyDayMonthColumn);
            public void SetYearlyDayMonthNull() => this[this.tabletblCCS_Recurrence.YearlyDayMonthColumn] = Convert.DBNull;
            public int YearlyDay { get => (int)this[this.tabletblCCS_Recurrence.YearlyDayColumn]; set => this[this.tabletblCCS_Recurrence.YearlyDayColumn] = value; }
            public bool IsYearlyDayNull() => this.IsNull(this.tabletblCCS_Recurrence.YearlyDayColumn);
            public void SetYearlyDayNull() => this[this.tabletblCCS_Recurrence.YearlyDayColumn] = Convert.DBNull;
            public int YearlyDayOfWeekMonth { get => (int)this[this.tabletblCCS_Recurrence.YearlyDayOfWeekMonthColumn]; set => this[this.tabletblCCS_Recurrence.YearlyDayOfWeekMonthColumn] = value; }
            public bool IsYearlyDayOfWeekMonthNull() => this.IsNull(this.tabletblCCS_Recurrence.YearlyDayOfWeekMonthColumn);
            public void SetYearlyDayOfWeekMonthNull() => this[this.tabletblCCS_Recurrence.YearlyDayOfWeekMonthColumn] = Convert.DBNull;
            public int YearlyNthOccurrence { get => (int)this[this.tabletblCCS_Recurrence.YearlyNthOccurrenceColumn]; set => this[this.tabletblCCS_Recurrence.YearlyNthOccurrenceColumn] = value; }
            public bool IsYearlyNthOccurrenceNull() => this.IsNull(this.tabletblCCS_Recurrence.YearlyNthOccurrenceColumn);
            public void SetYearlyNthOccurrenceNull() => this[this.tabletblCCS_Recurrence.YearlyNthOccurrenceColumn] = Convert.DBNull;
            public int YearlyDayOfWeek { get => (int)this[this.tabletblCCS_Recurrence.YearlyDayOfWeekColumn]; set => this[this.tabletblCCS_Recurrence.YearlyDayOfWeekColumn] = value; }
            public bool IsYearlyDayOfWeekNull() => this.IsNull(this.tabletblCCS_Recurrence.YearlyDayOfWeekColumn);
            public void SetYearlyDayOfWeekNull() => this[this.tabletblCCS_Recurrence.YearlyDayOfWeekColumn] = Convert.DBNull;
            public int YearlyDayOccurrence { get => (int)this[this.tabletblCCS_Recurrence.YearlyDayOccurrenceColumn]; set => this[this.tabletblCCS_Recurrence.YearlyDayOccurrenceColumn] = value; }
            public bool IsYearlyDayOccurrenceNull() => this.IsNull(this.tabletblCCS_Recurrence.YearlyDayOccurrenceColumn);
            public void SetYearlyDayOccurrenceNull() => this[this.tabletblCCS_Recurrence.YearlyDayOccurrenceColumn] = Convert.DBNull;
            public int YearlyWeekDayMonth { get => (int)this[this.tabletblCCS_Recurrence.YearlyWeekDayMonthColumn]; set => this[this.tabletblCCS_Recurrence.YearlyWeekDayMonthColumn] = value; }
            public bool IsYearlyWeekDayMonthNull() => this.IsNull(this.tabletblCCS_Recurrence.YearlyWeekDayMonthColumn);
            public void SetYearlyWeekDayMonthNull() => this[this.tabletblCCS_Recurrence.YearlyWeekDayMonthColumn] = Convert.DBNull;
            public int YearlyWeekDayType { get => (int)this[this.tabletblCCS_Recurrence.YearlyWeekDayTypeColumn]; set => this[this.tabletblCCS_Recurrence.YearlyWeekDayTypeColumn] = value; }
            public bool IsYearlyWeekDayTypeNull() => this.IsNull(this.tabletblCCS_Recurrence.YearlyWeekDayTypeColumn);
            public void SetYearlyWeekDayTypeNull() => this[this.tabletblCCS_Recurrence.YearlyWeekDayTypeColumn] = Convert.DBNull;
            public long Duration { get => (long)this[this.tabletblCCS_Recurrence.DurationColumn]; set => this[this.tabletblCCS_Recurrence.DurationColumn] = value; }
            public bool IsDurationNull() => this.IsNull(this.tabletblCCS_Recurrence.DurationColumn);
            public void SetDurationNull() => this[this.tabletblCCS_Recurrence.DurationColumn] = Convert.DBNull;
            public string Name { get => (string)this[this.tabletblCCS_Recurrence.NameColumn]; set => this[this.tabletblCCS_Recurrence.NameColumn] = value; }
            public bool IsNameNull() => this.IsNull(this.tabletblCCS_Recurrence.NameColumn);
            public void SetNameNull() => this[this.tabletblCCS_Recurrence.NameColumn] = Convert.DBNull;
            public string CreatedBy { get => (string)this[this.tabletblCCS_Recurrence.CreatedByColumn]; set => this[this.tabletblCCS_Recurrence.CreatedByColumn] = value; }
            public bool IsCreatedByNull() => this.IsNull(this.tabletblCCS_Recurrence.CreatedByColumn);
            public void SetCreatedByNull() => this[this.tabletblCCS_Recurrence.CreatedByColumn] = Convert.DBNull;
            public string ModifiedBy { get => (string)this[this.tabletblCCS_Recurrence.ModifiedByColumn]; set => this[this.tabletblCCS_Recurrence.ModifiedByColumn] = value; }
            public bool IsModifiedByNull() => this.IsNull(this.tabletblCCS_Recurrence.ModifiedByColumn);
            public void SetModifiedByNull() => this[this.tabletblCCS_Recurrence.ModifiedByColumn] = Convert.DBNull;
            public System.DateTime CreatedOn { get => (System.DateTime)this[this.tabletblCCS_Recurrence.CreatedOnColumn]; set => this[this.tabletblCCS_Recurrence.CreatedOnColumn] = value; }
            public bool IsCreatedOnNull() => this.IsNull(this.tabletblCCS_Recurrence.CreatedOnColumn);
            public void SetCreatedOnNull() => this[this.tabletblCCS_Recurrence.CreatedOnColumn] = Convert.DBNull;
            public System.DateTime ModifiedOn { get => (System.DateTime)this[this.tabletblCCS_Recurrence.ModifiedOnColumn]; set => this[this.tabletblCCS_Recurrence.ModifiedOnColumn] = value; }
            public bool IsModifiedOnNull() => this.IsNull(this.tabletblCCS_Recurrence.ModifiedOnColumn);
            public void SetModifiedOnNull() => this[this.tabletblCCS_Recurrence.ModifiedOnColumn] = Convert.DBNull;
            public bool UseAsDefault { get => (bool)this[this.tabletblCCS_Recurrence.UseAsDefaultColumn]; set => this[this.tabletblCCS_Recurrence.UseAsDefaultColumn] = value; }
            public bool IsUseAsDefaultNull() => this.IsNull(this.tabletblCCS_Recurrence.UseAsDefaultColumn);
            public void SetUseAsDefaultNull() => this[this.tabletblCCS_Recurrence.UseAsDefaultColumn] = Convert.DBNull;
            public System.Guid CreatedByClientId { get => (System.Guid)this[this.tabletblCCS_Recurrence.CreatedByClientIdColumn]; set => this[this.tabletblCCS_Recurrence.CreatedByClientIdColumn] = value; }
            public bool IsCreatedByClientIdNull() => this.IsNull(this.tabletblCCS_Recurrence.CreatedByClientIdColumn);
            public void SetCreatedByClientIdNull() => this[this.tabletblCCS_Recurrence.CreatedByClientIdColumn] = Convert.DBNull;
            public System.Guid ModifiedByClientId { get => (System.Guid)this[this.tabletblCCS_Recurrence.ModifiedByClientIdColumn]; set => this[this.tabletblCCS_Recurrence.ModifiedByClientIdColumn] = value; }
            public bool IsModifiedByClientIdNull() => this.IsNull(this.tabletblCCS_Recurrence.ModifiedByClientIdColumn);
            public void SetModifiedByClientIdNull() => this[this.tabletblCCS_Recurrence.ModifiedByClientIdColumn] = Convert.DBNull;
        }
        public partial class tblConfig_CA_RateDataTable : DSYourSite.DSYourSiteTable<tblConfig_CA_RateRow> {
            public tblConfig_CA_RateDataTable() : base("tblConfig_CA_Rate", "Pkey", typeof(System.Guid), "Name", typeof(string), "SurchargePerCall", typeof(decimal), "CostBoundarySeconds", typeof(int), "CostBoundaryPercentSurcharge", typeof(decimal), "CostBoundaryCostSurcharge", typeof(decimal), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "RoundToCostInterval", typeof(bool), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid)) { }
            internal tblConfig_CA_RateDataTable(DataTable table) : base(table) { }
            public DataColumn PkeyColumn => Columns["Pkey"];
            public DataColumn NameColumn => Columns["Name"];
            public DataColumn SurchargePerCallColumn => Columns["SurchargePerCall"];
            public DataColumn CostBoundarySecondsColumn => Columns["CostBoundarySeconds"];
            public DataColumn CostBoundaryPercentSurchargeColumn => Columns["CostBoundaryPercentSurcharge"];
            public DataColumn CostBoundaryCostSurchargeColumn => Columns["CostBoundaryCostSurcharge"];
            public DataColumn CreatedOnColumn => Columns["CreatedOn"];
            public DataColumn CreatedByColumn => Columns["CreatedBy"];
            public DataColumn ModifiedOnColumn => Columns["ModifiedOn"];
            public DataColumn ModifiedByColumn => Columns["ModifiedBy"];
            public DataColumn RoundToCostIntervalColumn => Columns["RoundToCostInterval"];
            public DataColumn CreatedByClientIdColumn => Columns["CreatedByClientId"];
            public DataColumn ModifiedByClientIdColumn => Columns["ModifiedByClientId"];
            public tblConfig_CA_RateRow NewtblConfig_CA_RateRow() => (tblConfig_CA_RateRow)NewRow();
            public void AddtblConfig_CA_RateRow(tblConfig_CA_RateRow row) => Rows.Add(row);
            public void RemovetblConfig_CA_RateRow(tblConfig_CA_RateRow row) => Rows.Remove(row);
            public tblConfig_CA_RateRow FindByPkey(System.Guid Pkey) => (tblConfig_CA_RateRow)Rows.Find(Pkey);
        }
        public partial class tblConfig_CA_RateRow : DataRow {
            private tblConfig_CA_RateDataTable tabletblConfig_CA_Rate;
            internal tblConfig_CA_RateRow(DataRowBuilder rb) : base(rb) { this.tabletblConfig_CA_Rate = (tblConfig_CA_RateDataTable)this.Table; }
            public System.Guid Pkey { get => (System.Guid)this[this.tabletblConfig_CA_Rate.PkeyColumn]; set => this[this.tabletblConfig_CA_Rate.PkeyColumn] = value; }
            public bool IsPkeyNull() => this.IsNull(this.tabletblConfig_CA_Rate.PkeyColumn);
            public void SetPkeyNull() => this[this.tabletblConfig_CA_Rate.PkeyColumn] = Convert.DBNull;
            public string Name { get => (string)this[this.tabletblConfig_CA_Rate.NameColumn]; set => this[this.tabletblConfig_CA_Rate.NameColumn] = value; }
            public bool IsNameNull() => this.IsNull(this.tabletblConfig_CA_Rate.NameColumn);
            public void SetNameNull() => this[this.tabletblConfig_CA_Rate.NameColumn] = Convert.DBNull;
            public decimal SurchargePerCall { get => (decimal)this[this.tabletblConfig_CA_Rate.SurchargePerCallColumn]; set => this[this.tabletblConfig_CA_Rate.SurchargePerCallColumn] = value; }
            public bool IsSurchargePerCallNull() => this.IsNull(this.tabletblConfig_CA_Rate.SurchargePerCallColumn);
            public void SetSurchargePerCallNull() => this[this.tabletblConfig_CA_Rate.SurchargePerCallColumn] = Convert.DBNull;
            public int CostBoundarySeconds { get => (int)this[this.tabletblConfig_CA_Rate.CostBoundarySecondsColumn]; set => this[this.tabletblConfig_CA_Rate.CostBoundarySecondsColumn] = value; }
            public bool IsCostBoundarySecondsNull() => this.IsNull(this.tabletblConfig_CA_Rate.CostBoundarySecondsColumn);
            public void SetCostBoundarySecondsNull() => this[this.tabletblConfig_CA_Rate.CostBoundarySecondsColumn] = Convert.DBNull;
            public decimal CostBoundaryPercentSurcharge { get => (decimal)this[this.tabletblConfig_CA_Rate.CostBoundaryPercentSurchargeColumn]; set => this[this.tabletblConfig_CA_Rate.CostBoundaryPercentSurchargeColumn] = value; }
            public bool IsCostBoundaryPercentSurchargeNull() => this.IsNull(this.tabletblConfig_CA_Rate.CostBoundaryPercentSurchargeColumn);
            public void SetCostBoundaryPercentSurchargeNull() => this[this.tabletblConfig_CA_Rate.CostBoundaryPercentSurchargeColumn] = Convert.DBNull;
            public decimal CostBoundaryCostSurcharge { get => (decimal)this[this.tabletblConfig_CA_Rate.CostBoundaryCostSurchargeColumn]; set => this[this.tabletblConfig_CA_Rate.CostBoundaryCostSurchargeColumn] = value; }
            public bool IsCostBoundaryCostSurchargeNull() => this.IsNull(this.tabletblConfig_CA_Rate.CostBoundaryCostSurchargeColumn);
            public void SetCostBoundaryCostSurchargeNull() => this[this.tabletblConfig_CA_Rate.CostBoundaryCostSurchargeColumn] = Convert.DBNull;
            public System.DateTime CreatedOn { get => (System.DateTime)this[this.tabletblConfig_CA_Rate.CreatedOnColumn]; set => this[this.tabletblConfig_CA_Rate.CreatedOnColumn] = value; }
            public bool IsCreatedOnNull() => this.IsNull(this.tabletblConfig_CA_Rate.CreatedOnColumn);
            public void SetCreatedOnNull() => this[this.tabletblConfig_CA_Rate.CreatedOnColumn] = Convert.DBNull;
            public string CreatedBy { get => (string)this[this.tabletblConfig_CA_Rate.CreatedByColumn]; set => this[this.tabletblConfig_CA_Rate.CreatedByColumn] = value; }
            public bool IsCreatedByNull() => this.IsNull(this.tabletblConfig_CA_Rate.CreatedByColumn);
            public void SetCreatedByNull() => this[this.tabletblConfig_CA_Rate.CreatedByColumn] = Convert.DBNull;
            public System.DateTime ModifiedOn { get => (System.DateTime)this[this.tabletblConfig_CA_Rate.ModifiedOnColumn]; set => this[this.tabletblConfig_CA_Rate.ModifiedOnColumn] = value; }
            public bool IsModifiedOnNull() => this.IsNull(this.tabletblConfig_CA_Rate.ModifiedOnColumn);
            public void SetModifiedOnNull() => this[this.tabletblConfig_CA_Rate.ModifiedOnColumn] = Convert.DBNull;
            public string ModifiedBy { get => (string)this[this.tabletblConfig_CA_Rate.ModifiedByColumn]; set => this[this.tabletblConfig_CA_Rate.ModifiedByColumn] = value; }
            public bool IsModifiedByNull() => this.IsNull(this.tabletblConfig_CA_Rate.ModifiedByColumn);
            public void SetModifiedByNull() => this[this.tabletblConfig_CA_Rate.ModifiedByColumn] = Convert.DBNull;
            public bool RoundToCostInterval { get => (bool)this[this.tabletblConfig_CA_Rate.RoundToCostIntervalColumn]; set => this[this.tabletblConfig_CA_Rate.RoundToCostIntervalColumn] = value; }
            public bool IsRoundToCostIntervalNull() => this.IsNull(this.tabletblConfig_CA_Rate.RoundToCostIntervalColumn);
            public void SetRoundToCostIntervalNull() => this[this.tabletblConfig_CA_Rate.RoundToCostIntervalColumn] = Convert.DBNull;
            public System.Guid CreatedByClientId { get => (System.Guid)this[this.tabletblConfig_CA_Rate.CreatedByClientIdColumn]; set => this[this.tabletblConfig_CA_Rate.CreatedByClientIdColumn] = value; }
            public bool IsCreatedByClientIdNull() => this.IsNull(this.tabletblConfig_CA_Rate.CreatedByClientIdColumn);
            public void SetCreatedByClientIdNull() => this[this.tabletblConfig_CA_Rate.CreatedByClientIdColumn] = Convert.DBNull;
            public System.Guid ModifiedByClientId { get => (System.Guid)this[this.tabletblConfig_CA_Rate.ModifiedByClientIdColumn]; set => this[this.tabletblConfig_CA_Rate.ModifiedByClientIdColumn] = value; }
            public bool IsModifiedByClientIdNull() => this.IsNull(this.tabletblConfig_CA_Rate.ModifiedByClientIdColumn);
            public void SetModifiedByClientIdNull() => this[this.tabletblConfig_CA_Rate.ModifiedByClientIdColumn] = Convert.DBNull;
        }
        public partial class tblConfig_CA_ChargeBandDataTable : DSYourSite.DSYourSiteTable<tblConfig_CA_ChargeBandRow> {
            public tblConfig_CA_ChargeBandDataTable() : base("tblConfig_CA_ChargeBand", "FKTimeSlot", typeof(System.Guid), "FKRate", typeof(System.Guid), "Pkey", typeof(System.Guid), "FirstCost", typeof(decimal), "FirstCostIntervalSeconds", typeof(int), "SubsequentCost", typeof(decimal), "SubsequentCostIntervalSeconds", typeof(int), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid)) { }
            internal tblConfig_CA_ChargeBandDataTable(DataTable table) : base(table) { }
            public DataColumn FKTimeSlotColumn => Columns["FKTimeSlot"];
            public DataColumn FKRateColumn => Columns["FKRate"];
            public DataColumn PkeyColumn => Columns["Pkey"];
            public DataColumn FirstCostColumn => Columns["FirstCost"];
            public DataColumn FirstCostIntervalSecondsColumn => Columns["FirstCostIntervalSeconds"];
            public DataColumn SubsequentCostColumn => Columns["SubsequentCost"];
            public DataColumn SubsequentCostIntervalSecondsColumn => Columns["SubsequentCostIntervalSeconds"];
            public DataColumn CreatedOnColumn => Columns["CreatedOn"];
            public DataColumn CreatedByColumn => Columns["CreatedBy"];
            public DataColumn ModifiedOnColumn => Columns["ModifiedOn"];
            public DataColumn ModifiedByColumn => Columns["ModifiedBy"];
            public DataColumn CreatedByClientIdColumn => Columns["CreatedByClientId"];
            public DataColumn ModifiedByClientIdColumn => Columns["ModifiedByClientId"];
            public tblConfig_CA_ChargeBandRow NewtblConfig_CA_ChargeBandRow() => (tblConfig_CA_ChargeBandRow)NewRow();
            public void AddtblConfig_CA_ChargeBandRow(tblConfig_CA_ChargeBandRow row) => Rows.Add(row);
            public void RemovetblConfig_CA_ChargeBandRow(tblConfig_CA_ChargeBandRow row) => Rows.Remove(row);
            public tblConfig_CA_ChargeBandRow FindByPkey(System.Guid Pkey) => (tblConfig_CA_ChargeBandRow)Rows.Find(Pkey);
        }
        public partial class tblConfig_CA_ChargeBandRow : DataRow {
            private tblConfig_CA_ChargeBandDataTable tabletblConfig_CA_ChargeBand;
            internal tblConfig_CA_ChargeBandRow(DataRowBuilder rb) : base(rb) { this.tabletblConfig_CA_ChargeBand = (tblConfig_CA_ChargeBandDataTable)this.Table; }
            public System.Guid FKTimeSlot { get => (System.Guid)this[this.tabletblConfig_CA_ChargeBand.FKTimeSlotColumn]; set => this[this.tabletblConfig_CA_ChargeBand.FKTimeSlotColumn] = value; }
            public bool IsFKTimeSlotNull() => this.IsNull(this.tabletblConfig_CA_ChargeBand.FKTimeSlotColumn);
            public void SetFKTimeSlotNull() => this[this.tabletblConfig_CA_ChargeBand.FKTimeSlotColumn] = Convert.DBNull;
            public System.Guid FKRate { get => (System.Guid)this[this.tabletblConfig_CA_ChargeBand.FKRateColumn]; set => this[this.tabletblConfig_CA_ChargeBand.FKRateColumn] = value; }
            public bool IsFKRateNull() => this.IsNull(this.tabletblConfig_CA_ChargeBand.FKRateColumn);
            public void SetFKRateNull() => this[this.tabletblConfig_CA_ChargeBand.FKRateColumn] = Convert.DBNull;
            public System.Guid Pkey { get => (System.Guid)this[this.tabletblConfig_CA_ChargeBand.PkeyColumn]; set => this[this.tabletblConfig_CA_ChargeBand.PkeyColumn] = value; }
            public bool IsPkeyNull() => this.IsNull(this.tabletblConfig_CA_ChargeBand.PkeyColumn);
            public void SetPkeyNull() => this[this.tabletblConfig_CA_ChargeBand.PkeyColumn] = Convert.DBNull;
            public decimal FirstCost { get => (decimal)this[this.tabletblConfig_CA_ChargeBand.FirstCostColumn]; set => this[this.tabletblConfig_CA_ChargeBand.FirstCostColumn] = value; }
            public bool IsFirstCostNull() => this.IsNull(this.tabletblConfig_CA_ChargeBand.FirstCostColumn);
            public void SetFirstCostNull() => this[this.tabletblConfig_CA_ChargeBand.FirstCostColumn] = Convert.DBNull;
            public int FirstCostIntervalSeconds { get => (int)this[this.tabletblConfig_CA_ChargeBand.FirstCostIntervalSecondsColumn]; set => this[this.tabletblConfig_CA_ChargeBand.FirstCostIntervalSecondsColumn] = value; }
            public bool IsFirstCostIntervalSecondsNull() => this.IsNull(this.tabletblConfig_CA_ChargeBand.FirstCostIntervalSecondsColumn);
            public void SetFirstCostIntervalSecondsNull() => this[this.tabletblConfig_CA_ChargeBand.FirstCostIntervalSecondsColumn] = Convert.DBNull;
            public decimal SubsequentCost { get => (decimal)this[this.tabletblConfig_CA_ChargeBand.SubsequentCostColumn]; set => this[this.tabletblConfig_CA_ChargeBand.SubsequentCostColumn] = value; }
            public bool IsSubsequentCostNull() => this.IsNull(this.tabletblConfig_CA_ChargeBand.SubsequentCostColumn);
            public void SetSubsequentCostNull() => this[this.tabletblConfig_CA_ChargeBand.SubsequentCostColumn] = Convert.DBNull;
            public int SubsequentCostIntervalSeconds { get => (int)this[this.tabletblConfig_CA_ChargeBand.SubsequentCostIntervalSecondsColumn]; set => this[this.tabletblConfig_CA_ChargeBand.SubsequentCostIntervalSecondsColumn] = value; }
            public bool IsSubsequentCostIntervalSecondsNull() => this.IsNull(this.tabletblConfig_CA_ChargeBand.SubsequentCostIntervalSecondsColumn);
            public void SetSubsequentCostIntervalSecondsNull() => this[this.tabletblConfig_CA_ChargeBand.SubsequentCostIntervalSecondsColumn] = Convert.DBNull;
            public System.DateTime CreatedOn { get => (System.DateTime)this[this.tabletblConfig_CA_ChargeBand.CreatedOnColumn]; set => this[this.tabletblConfig_CA_ChargeBand.CreatedOnColumn] = value; }
            public bool IsCreatedOnNull() => this.IsNull(this.tabletblConfig_CA_ChargeBand.CreatedOnColumn);
            public void SetCreatedOnNull() => this[this.tabletblConfig_CA_ChargeBand.CreatedOnColumn] = Convert.DBNull;
            public string CreatedBy { get => (string)this[this.tabletblConfig_CA_ChargeBand.CreatedByColumn]; set => this[this.tabletblConfig_CA_ChargeBand.CreatedByColumn] = value; }
            public bool IsCreatedByNull() => this.IsNull(this.tabletblConfig_CA_ChargeBand.CreatedByColumn);
            public void SetCreatedByNull() => this[this.tabletblConfig_CA_ChargeBand.CreatedByColumn] = Convert.DBNull;
            public System.DateTime ModifiedOn { get => (System.DateTime)this[this.tabletblConfig_CA_ChargeBand.ModifiedOnColumn]; set => this[this.tabletblConfig_CA_ChargeBand.ModifiedOnColumn] = value; }
            public bool IsModifiedOnNull() => this.IsNull(this.tabletblConfig_CA_ChargeBand.ModifiedOnColumn);
            public void SetModifiedOnNull() => this[this.tabletblConfig_CA_ChargeBand.ModifiedOnColumn] = Convert.DBNull;
            public string ModifiedBy { get => (string)this[this.tabletblConfig_CA_ChargeBand.ModifiedByColumn]; set => this[this.tabletblConfig_CA_ChargeBand.ModifiedByColumn] = value; }
            public bool IsModifiedByNull() => this.IsNull(this.tabletblConfig_CA_ChargeBand.ModifiedByColumn);
            public void SetModifiedByNull() => this[this.tabletblConfig_CA_ChargeBand.ModifiedByColumn] = Convert.DBNull;
            public System.Guid CreatedByClientId { get => (System.Guid)this[this.tabletblConfig_CA_ChargeBand.CreatedByClientIdColumn]; set => this[this.tabletblConfig_CA_ChargeBand.CreatedByClientIdColumn] = value; }
            public bool IsCreatedByClientIdNull() => this.IsNull(this.tabletblConfig_CA_ChargeBand.CreatedByClientIdColumn);
            public void SetCreatedByClientIdNull() => this[this.tabletblConfig_CA_ChargeBand.CreatedByClientIdColumn] = Convert.DBNull;
            public System.Guid ModifiedByClientId { get => (System.Guid)this[this.tabletblConfig_CA_ChargeBand.ModifiedByClientIdColumn]; set => this[this.tabletblConfig_CA_ChargeBand.ModifiedByClientIdColumn] = value; }
            public bool IsModifiedByClientIdNull() => this.IsNull(this.tabletblConfig_CA_ChargeBand.ModifiedByClientIdColumn);
            public void SetModifiedByClientIdNull() => this[this.tabletblConfig_CA_ChargeBand.ModifiedByClientIdColumn] = Convert.DBNull;
        }
        private tblConfig_Attributes_6150_EmployeeDataTable tabletblConfig_Attributes_6150_Employee;
        public tblConfig_Attributes_6150_EmployeeDataTable tblConfig_Attributes_6150_Employee => this.tabletblConfig_Attributes_6150_Employee;
        private tblConfig_Attributes_User_EmployeeDataTable tabletblConfig_Attributes_User_Employee;
        public tblConfig_Attributes_User_EmployeeDataTable tblConfig_Attributes_User_Employee => this.tabletblConfig_Attributes_User_Employee;
        private tblConfig_Attributes_User_PreferencesDataTable tabletblConfig_Attributes_User_Preferences;
        public tblConfig_Attributes_User_PreferencesDataTable tblConfig_Attributes_User_Preferences => this.tabletblConfig_Attributes_User_Preferences;
        private tblConfig_EmployeeDataTable tabletblConfig_Employee;
        public tblConfig_EmployeeDataTable tblConfig_Employee => this.tabletblConfig_Employee;
        private tblConfig_EmployeeExtensionMembersDataTable tabletblConfig_EmployeeExtensionMembers;
        public tblConfig_EmployeeExtensionMembersDataTable tblConfig_EmployeeExtensionMembers => this.tabletblConfig_EmployeeExtensionMembers;
        private tblConfig_EmployeeGroupDataTable tabletblConfig_EmployeeGroup;
        public tblConfig_EmployeeGroupDataTable tblConfig_EmployeeGroup => this.tabletblConfig_EmployeeGroup;
        private tblConfig_EmployeeGroupDivisionMembersDataTable tabletblConfig_EmployeeGroupDivisionMembers;
        public tblConfig_EmployeeGroupDivisionMembersDataTable tblConfig_EmployeeGroupDivisionMembers => this.tabletblConfig_EmployeeGroupDivisionMembers;
        private tblConfig_EmployeeGroupMembersDataTable tabletblConfig_EmployeeGroupMembers;
        public tblConfig_EmployeeGroupMembersDataTable tblConfig_EmployeeGroupMembers => this.tabletblConfig_EmployeeGroupMembers;
        private tblStateDataTable tabletblState;
        public tblStateDataTable tblState => this.tabletblState;
        private tblEnterpriseConfig_NodeDataTable tabletblEnterpriseConfig_Node;
        public tblEnterpriseConfig_NodeDataTable tblEnterpriseConfig_Node => this.tabletblEnterpriseConfig_Node;
        private tblEmployeeAdherenceDataTable tabletblEmployeeAdherence;
        public tblEmployeeAdherenceDataTable tblEmployeeAdherence => this.tabletblEmployeeAdherence;
        private tblShiftAdherenceDataTable tabletblShiftAdherence;
        public tblShiftAdherenceDataTable tblShiftAdherence => this.tabletblShiftAdherence;
        private tblShiftOutOfAdherenceEventDataTable tabletblShiftOutOfAdherenceEvent;
        public tblShiftOutOfAdherenceEventDataTable tblShiftOutOfAdherenceEvent => this.tabletblShiftOutOfAdherenceEvent;
        private tblEmbeddedAdherenceDataTable tabletblEmbeddedAdherence;
        public tblEmbeddedAdherenceDataTable tblEmbeddedAdherence => this.tabletblEmbeddedAdherence;
        private tblEmbeddedOutOfAdherenceEventDataTable tabletblEmbeddedOutOfAdherenceEvent;
        public tblEmbeddedOutOfAdherenceEventDataTable tblEmbeddedOutOfAdherenceEvent => this.tabletblEmbeddedOutOfAdherenceEvent;
        private tblCCS_RecurrenceDataTable tabletblCCS_Recurrence;
        public tblCCS_RecurrenceDataTable tblCCS_Recurrence => this.tabletblCCS_Recurrence;
        private tblConfig_CA_RateDataTable tabletblConfig_CA_Rate;
        public tblConfig_CA_RateDataTable tblConfig_CA_Rate => this.tabletblConfig_CA_Rate;
        private tblConfig_CA_ChargeBandDataTable tabletblConfig_CA_ChargeBand;
        public tblConfig_CA_ChargeBandDataTable tblConfig_CA_ChargeBand => this.tabletblConfig_CA_ChargeBand;
        private DataRelation relationFK_tblConfig_EmployeeGroup_tblConfig_EmployeeGroupMembers;
        private DataRelation relationFK_tblConfig_Employee_tblEmployeeAdherence;
        private DataRelation relationFK_tblEmbeddedAdherence_tblEmbeddedOutOfAdherenceEvent;
        private DataRelation relationFK_tblEmployeeAdherence_tblShiftAdherence;
        private DataRelation relationFK_tblShiftAdherence_tblEmbeddedAdherence;
        private DataRelation relationFK_tblShiftAdherence_tblShiftOutOfAdherence;
        private DataRelation relationtblConfig_Attributes_User_Employee_tblConfig_Attributes_User_Preferences_fk_constraint;
        private DataRelation relationtblConfig_EmployeeGroup_tblConfig_EmployeeGroupDivisionMembers_fk_constraint;
        private DataRelation relationtblConfig_Employee_tblConfig_Attributes_6150_Employee_fk_constraint;
        private DataRelation relationtblConfig_Employee_tblConfig_Attributes_User_Employee_fk_constraint;
        private DataRelation relationtblConfig_Employee_tblConfig_EmployeeExtensionMembers_fk_constraint;
        private DataRelation relationtblConfig_Employee_tblConfig_EmployeeGroupMembers_fk_constraint;
        private DataRelation relationtblConfig_EmployeetblState;
        internal void InitVars() {
            this.tabletblConfig_Attributes_6150_Employee = (tblConfig_Attributes_6150_EmployeeDataTable)base.Tables["tblConfig_Attributes_6150_Employee"];
            this.tabletblConfig_Attributes_User_Employee = (tblConfig_Attributes_User_EmployeeDataTable)base.Tables["tblConfig_Attributes_User_Employee"];
            this.tabletblConfig_Attributes_User_Preferences = (tblConfig_Attributes_User_PreferencesDataTable)base.Tables["tblConfig_Attributes_User_Preferences"];
            this.tabletblConfig_Employee = (tblConfig_EmployeeDataTable)base.Tables["tblConfig_Employee"];
            this.tabletblConfig_EmployeeExtensionMembers = (tblConfig_EmployeeExtensionMembersDataTable)base.Tables["tblConfig_EmployeeExtensionMembers"];
            this.tabletblConfig_EmployeeGroup = (tblConfig_EmployeeGroupDataTable)base.Tables["tblConfig_EmployeeGroup"];
            this.tabletblConfig_EmployeeGroupDivisionMembers = (tblConfig_EmployeeGroupDivisionMembersDataTable)base.Tables["tblConfig_EmployeeGroupDivisionMembers"];
            this.tabletblConfig_EmployeeGroupMembers = (tblConfig_EmployeeGroupMembersDataTable)base.Tables["tblConfig_EmployeeGroupMembers"];
            this.tabletblState = (tblStateDataTable)base.Tables["tblState"];
            this.tabletblEnterpriseConfig_Node = (tblEnterpriseConfig_NodeDataTable)base.Tables["tblEnterpriseConfig_Node"];
            this.tabletblEmployeeAdherence = (tblEmployeeAdherenceDataTable)base.Tables["tblEmployeeAdherence"];
            this.tabletblShiftAdherence = (tblShiftAdherenceDataTable)base.Tables["tblShiftAdherence"];
            this.tabletblShiftOutOfAdherenceEvent = (tblShiftOutOfAdherenceEventDataTable)base.Tables["tblShiftOutOfAdherenceEvent"];
            this.tabletblEmbeddedAdherence = (tblEmbeddedAdherenceDataTable)base.Tables["tblEmbeddedAdherence"];
            this.tabletblEmbeddedOutOfAdherenceEvent = (tblEmbeddedOutOfAdherenceEventDataTable)base.Tables["tblEmbeddedOutOfAdherenceEvent"];
            this.tabletblCCS_Recurrence = (tblCCS_RecurrenceDataTable)base.Tables["tblCCS_Recurrence"];
            this.tabletblConfig_CA_Rate = (tblConfig_CA_RateDataTable)base.Tables["tblConfig_CA_Rate"];
            this.tabletblConfig_CA_ChargeBand = (tblConfig_CA_ChargeBandDataTable)base.Tables["tblConfig_CA_ChargeBand"];
        }
        public DSEmployee() { this.BeginInit(); this.InitClass(); this.EndInit(); }
    }
}
