using System;
using System.Data;

namespace jaltaRen.Configuration.EnterpriseServices.Management.Types
{
    /// <summary>
    /// A user's authorization as the security service builds it for a security role: the
    /// applications, their scopes and operations (by name), and the permission level of each
    /// application's subsections. A typed DataSet with the tables and columns its readers use.
    /// </summary>
    [Serializable]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlRoot("DSAuthorization")]
    public partial class DSAuthorization : DataSet
    {
        private tblApplicationsDataTable mtblApplications;
        private tblSecurityScopesDataTable mtblSecurityScopes;
        private tblSecurityOperationsDataTable mtblSecurityOperations;
        private tblApplicationPermissionsDataTable mtblApplicationPermissions;

        public DSAuthorization()
        {
            DataSetName = "DSAuthorization";
            mtblApplications = new tblApplicationsDataTable();
            Tables.Add(mtblApplications);
            mtblSecurityScopes = new tblSecurityScopesDataTable();
            Tables.Add(mtblSecurityScopes);
            mtblSecurityOperations = new tblSecurityOperationsDataTable();
            Tables.Add(mtblSecurityOperations);
            mtblApplicationPermissions = new tblApplicationPermissionsDataTable();
            Tables.Add(mtblApplicationPermissions);
        }

        public tblApplicationsDataTable tblApplications { get { return mtblApplications; } }

        public tblSecurityScopesDataTable tblSecurityScopes { get { return mtblSecurityScopes; } }

        public tblSecurityOperationsDataTable tblSecurityOperations { get { return mtblSecurityOperations; } }

        public tblApplicationPermissionsDataTable tblApplicationPermissions { get { return mtblApplicationPermissions; } }

        public partial class tblApplicationsDataTable : TypedTableBase<tblApplicationsRow>
        {
            private readonly DataColumn mcolumnName;
            private readonly DataColumn mcolumnHasAccess;
            private readonly DataColumn mcolumnView;
            private readonly DataColumn mcolumnEdit;
            private readonly DataColumn mcolumnCreate;
            private readonly DataColumn mcolumnDel;

            public tblApplicationsDataTable()
            {
                TableName = "tblApplications";
                mcolumnName = new DataColumn("Name", typeof(string));
                Columns.Add(mcolumnName);
                mcolumnHasAccess = new DataColumn("HasAccess", typeof(bool));
                Columns.Add(mcolumnHasAccess);
                mcolumnView = new DataColumn("View", typeof(bool));
                Columns.Add(mcolumnView);
                mcolumnEdit = new DataColumn("Edit", typeof(bool));
                Columns.Add(mcolumnEdit);
                mcolumnCreate = new DataColumn("Create", typeof(bool));
                Columns.Add(mcolumnCreate);
                mcolumnDel = new DataColumn("Del", typeof(bool));
                Columns.Add(mcolumnDel);
                PrimaryKey = new[] { mcolumnName };
            }

            public DataColumn NameColumn { get { return mcolumnName; } }
            public DataColumn HasAccessColumn { get { return mcolumnHasAccess; } }
            public DataColumn ViewColumn { get { return mcolumnView; } }
            public DataColumn EditColumn { get { return mcolumnEdit; } }
            public DataColumn CreateColumn { get { return mcolumnCreate; } }
            public DataColumn DelColumn { get { return mcolumnDel; } }

            public tblApplicationsRow this[int index] { get { return (tblApplicationsRow)Rows[index]; } }

            public tblApplicationsRow NewtblApplicationsRow() { return (tblApplicationsRow)NewRow(); }

            public void AddtblApplicationsRow(tblApplicationsRow row) { Rows.Add(row); }

            public tblApplicationsRow FindByName(string Name) { return (tblApplicationsRow)Rows.Find(new object[] { Name }); }

            protected override DataTable CreateInstance() { return new tblApplicationsDataTable(); }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new tblApplicationsRow(builder); }

            protected override Type GetRowType() { return typeof(tblApplicationsRow); }
        }

        public partial class tblApplicationsRow : DataRow
        {
            private readonly tblApplicationsDataTable mtable;

            internal tblApplicationsRow(DataRowBuilder rb) : base(rb) { mtable = (tblApplicationsDataTable)Table; }

            public string Name
            {
                get { return (string)this[mtable.NameColumn]; }
                set { this[mtable.NameColumn] = value; }
            }

            public bool HasAccess
            {
                get { return (bool)this[mtable.HasAccessColumn]; }
                set { this[mtable.HasAccessColumn] = value; }
            }

            public bool View
            {
                get { return (bool)this[mtable.ViewColumn]; }
                set { this[mtable.ViewColumn] = value; }
            }

            public bool Edit
            {
                get { return (bool)this[mtable.EditColumn]; }
                set { this[mtable.EditColumn] = value; }
            }

            public bool Create
            {
                get { return (bool)this[mtable.CreateColumn]; }
                set { this[mtable.CreateColumn] = value; }
            }

            public bool Del
            {
                get { return (bool)this[mtable.DelColumn]; }
                set { this[mtable.DelColumn] = value; }
            }
        }

        public partial class tblSecurityScopesDataTable : TypedTableBase<tblSecurityScopesRow>
        {
            private readonly DataColumn mcolumnName;
            private readonly DataColumn mcolumnFKApplication;
            private readonly DataColumn mcolumnHasAccess;
            private readonly DataColumn mcolumnView;
            private readonly DataColumn mcolumnEdit;
            private readonly DataColumn mcolumnCreate;
            private readonly DataColumn mcolumnDel;

            public tblSecurityScopesDataTable()
            {
                TableName = "tblSecurityScopes";
                mcolumnName = new DataColumn("Name", typeof(string));
                Columns.Add(mcolumnName);
                mcolumnFKApplication = new DataColumn("FKApplication", typeof(string));
                Columns.Add(mcolumnFKApplication);
                mcolumnHasAccess = new DataColumn("HasAccess", typeof(bool));
                Columns.Add(mcolumnHasAccess);
                mcolumnView = new DataColumn("View", typeof(bool));
                Columns.Add(mcolumnView);
                mcolumnEdit = new DataColumn("Edit", typeof(bool));
                Columns.Add(mcolumnEdit);
                mcolumnCreate = new DataColumn("Create", typeof(bool));
                Columns.Add(mcolumnCreate);
                mcolumnDel = new DataColumn("Del", typeof(bool));
                Columns.Add(mcolumnDel);
                PrimaryKey = new[] { mcolumnName };
            }

            public DataColumn NameColumn { get { return mcolumnName; } }
            public DataColumn FKApplicationColumn { get { return mcolumnFKApplication; } }
            public DataColumn HasAccessColumn { get { return mcolumnHasAccess; } }
            public DataColumn ViewColumn { get { return mcolumnView; } }
            public DataColumn EditColumn { get { return mcolumnEdit; } }
            public DataColumn CreateColumn { get { return mcolumnCreate; } }
            public DataColumn DelColumn { get { return mcolumnDel; } }

            public tblSecurityScopesRow this[int index] { get { return (tblSecurityScopesRow)Rows[index]; } }

            public tblSecurityScopesRow NewtblSecurityScopesRow() { return (tblSecurityScopesRow)NewRow(); }

            public void AddtblSecurityScopesRow(tblSecurityScopesRow row) { Rows.Add(row); }

            public tblSecurityScopesRow FindByName(string Name) { return (tblSecurityScopesRow)Rows.Find(new object[] { Name }); }

            protected override DataTable CreateInstance() { return new tblSecurityScopesDataTable(); }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new tblSecurityScopesRow(builder); }

            protected override Type GetRowType() { return typeof(tblSecurityScopesRow); }
        }

        public partial class tblSecurityScopesRow : DataRow
        {
            private readonly tblSecurityScopesDataTable mtable;

            internal tblSecurityScopesRow(DataRowBuilder rb) : base(rb) { mtable = (tblSecurityScopesDataTable)Table; }

            public string Name
            {
                get { return (string)this[mtable.NameColumn]; }
                set { this[mtable.NameColumn] = value; }
            }

            public string FKApplication
            {
                get { return (string)this[mtable.FKApplicationColumn]; }
                set { this[mtable.FKApplicationColumn] = value; }
            }

            public bool HasAccess
            {
                get { return (bool)this[mtable.HasAccessColumn]; }
                set { this[mtable.HasAccessColumn] = value; }
            }

            public bool View
            {
                get { return (bool)this[mtable.ViewColumn]; }
                set { this[mtable.ViewColumn] = value; }
            }

            public bool Edit
            {
                get { return (bool)this[mtable.EditColumn]; }
                set { this[mtable.EditColumn] = value; }
            }

            public bool Create
            {
                get { return (bool)this[mtable.CreateColumn]; }
                set { this[mtable.CreateColumn] = value; }
            }

            public bool Del
            {
                get { return (bool)this[mtable.DelColumn]; }
                set { this[mtable.DelColumn] = value; }
            }
        }

        public partial class tblSecurityOperationsDataTable : TypedTableBase<tblSecurityOperationsRow>
        {
            private readonly DataColumn mcolumnName;
            private readonly DataColumn mcolumnFKScope;
            private readonly DataColumn mcolumnHasAccess;
            private readonly DataColumn mcolumnView;
            private readonly DataColumn mcolumnEdit;
            private readonly DataColumn mcolumnCreate;
            private readonly DataColumn mcolumnDel;
            private readonly DataColumn mcolumnExecute;

            public tblSecurityOperationsDataTable()
            {
                TableName = "tblSecurityOperations";
                mcolumnName = new DataColumn("Name", typeof(string));
                Columns.Add(mcolumnName);
                mcolumnFKScope = new DataColumn("FKScope", typeof(string));
                Columns.Add(mcolumnFKScope);
                mcolumnHasAccess = new DataColumn("HasAccess", typeof(bool));
                Columns.Add(mcolumnHasAccess);
                mcolumnView = new DataColumn("View", typeof(bool));
                Columns.Add(mcolumnView);
                mcolumnEdit = new DataColumn("Edit", typeof(bool));
                Columns.Add(mcolumnEdit);
                mcolumnCreate = new DataColumn("Create", typeof(bool));
                Columns.Add(mcolumnCreate);
                mcolumnDel = new DataColumn("Del", typeof(bool));
                Columns.Add(mcolumnDel);
                mcolumnExecute = new DataColumn("Execute", typeof(bool));
                Columns.Add(mcolumnExecute);
                PrimaryKey = new[] { mcolumnName };
            }

            public DataColumn NameColumn { get { return mcolumnName; } }
            public DataColumn FKScopeColumn { get { return mcolumnFKScope; } }
            public DataColumn HasAccessColumn { get { return mcolumnHasAccess; } }
            public DataColumn ViewColumn { get { return mcolumnView; } }
            public DataColumn EditColumn { get { return mcolumnEdit; } }
            public DataColumn CreateColumn { get { return mcolumnCreate; } }
            public DataColumn DelColumn { get { return mcolumnDel; } }
            public DataColumn ExecuteColumn { get { return mcolumnExecute; } }

            public tblSecurityOperationsRow this[int index] { get { return (tblSecurityOperationsRow)Rows[index]; } }

            public tblSecurityOperationsRow NewtblSecurityOperationsRow() { return (tblSecurityOperationsRow)NewRow(); }

            public void AddtblSecurityOperationsRow(tblSecurityOperationsRow row) { Rows.Add(row); }

            public tblSecurityOperationsRow FindByName(string Name) { return (tblSecurityOperationsRow)Rows.Find(new object[] { Name }); }

            protected override DataTable CreateInstance() { return new tblSecurityOperationsDataTable(); }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new tblSecurityOperationsRow(builder); }

            protected override Type GetRowType() { return typeof(tblSecurityOperationsRow); }
        }

        public partial class tblSecurityOperationsRow : DataRow
        {
            private readonly tblSecurityOperationsDataTable mtable;

            internal tblSecurityOperationsRow(DataRowBuilder rb) : base(rb) { mtable = (tblSecurityOperationsDataTable)Table; }

            public string Name
            {
                get { return (string)this[mtable.NameColumn]; }
                set { this[mtable.NameColumn] = value; }
            }

            public string FKScope
            {
                get { return (string)this[mtable.FKScopeColumn]; }
                set { this[mtable.FKScopeColumn] = value; }
            }

            public bool HasAccess
            {
                get { return (bool)this[mtable.HasAccessColumn]; }
                set { this[mtable.HasAccessColumn] = value; }
            }

            public bool View
            {
                get { return (bool)this[mtable.ViewColumn]; }
                set { this[mtable.ViewColumn] = value; }
            }

            public bool Edit
            {
                get { return (bool)this[mtable.EditColumn]; }
                set { this[mtable.EditColumn] = value; }
            }

            public bool Create
            {
                get { return (bool)this[mtable.CreateColumn]; }
                set { this[mtable.CreateColumn] = value; }
            }

            public bool Del
            {
                get { return (bool)this[mtable.DelColumn]; }
                set { this[mtable.DelColumn] = value; }
            }

            public bool Execute
            {
                get { return (bool)this[mtable.ExecuteColumn]; }
                set { this[mtable.ExecuteColumn] = value; }
            }
        }

        public partial class tblApplicationPermissionsDataTable : TypedTableBase<tblApplicationPermissionsRow>
        {
            private readonly DataColumn mcolumnApplication;
            private readonly DataColumn mcolumnSubSection;
            private readonly DataColumn mcolumnPermission;

            public tblApplicationPermissionsDataTable()
            {
                TableName = "tblApplicationPermissions";
                mcolumnApplication = new DataColumn("Application", typeof(string));
                Columns.Add(mcolumnApplication);
                mcolumnSubSection = new DataColumn("SubSection", typeof(string));
                Columns.Add(mcolumnSubSection);
                mcolumnPermission = new DataColumn("Permission", typeof(short));
                Columns.Add(mcolumnPermission);
            }

            public DataColumn ApplicationColumn { get { return mcolumnApplication; } }
            public DataColumn SubSectionColumn { get { return mcolumnSubSection; } }
            public DataColumn PermissionColumn { get { return mcolumnPermission; } }

            public tblApplicationPermissionsRow this[int index] { get { return (tblApplicationPermissionsRow)Rows[index]; } }

            public tblApplicationPermissionsRow NewtblApplicationPermissionsRow() { return (tblApplicationPermissionsRow)NewRow(); }

            public void AddtblApplicationPermissionsRow(tblApplicationPermissionsRow row) { Rows.Add(row); }

            protected override DataTable CreateInstance() { return new tblApplicationPermissionsDataTable(); }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new tblApplicationPermissionsRow(builder); }

            protected override Type GetRowType() { return typeof(tblApplicationPermissionsRow); }
        }

        public partial class tblApplicationPermissionsRow : DataRow
        {
            private readonly tblApplicationPermissionsDataTable mtable;

            internal tblApplicationPermissionsRow(DataRowBuilder rb) : base(rb) { mtable = (tblApplicationPermissionsDataTable)Table; }

            public string Application
            {
                get { return (string)this[mtable.ApplicationColumn]; }
                set { this[mtable.ApplicationColumn] = value; }
            }

            public string SubSection
            {
                get { return (string)this[mtable.SubSectionColumn]; }
                set { this[mtable.SubSectionColumn] = value; }
            }

            public short Permission
            {
                get { return (short)this[mtable.PermissionColumn]; }
                set { this[mtable.PermissionColumn] = value; }
            }
        }
    }
}
