using System;
using System.Data;

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Types
{
    /// <summary>
    /// A user's saved profiles: each profile (tblProfile), who owns it (tblProfileByUser) and its
    /// key/value data (tblProfileData). A typed DataSet with the tables and columns its readers use.
    /// </summary>
    [Serializable]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlRoot("DSProfile")]
    public partial class DSProfile : DataSet
    {
        private tblProfileDataTable mtblProfile;
        private tblProfileByUserDataTable mtblProfileByUser;
        private tblProfileDataDataTable mtblProfileData;

        public DSProfile()
        {
            DataSetName = "DSProfile";
            mtblProfile = new tblProfileDataTable();
            Tables.Add(mtblProfile);
            mtblProfileByUser = new tblProfileByUserDataTable();
            Tables.Add(mtblProfileByUser);
            mtblProfileData = new tblProfileDataDataTable();
            Tables.Add(mtblProfileData);
        }

        public tblProfileDataTable tblProfile { get { return mtblProfile; } }

        public tblProfileByUserDataTable tblProfileByUser { get { return mtblProfileByUser; } }

        public tblProfileDataDataTable tblProfileData { get { return mtblProfileData; } }

        public partial class tblProfileDataTable : TypedTableBase<tblProfileRow>
        {
            public tblProfileDataTable()
            {
                TableName = "tblProfile";
                UidColumn = Columns.Add("Uid", typeof(Guid));
                NameColumn = Columns.Add("Name", typeof(string));
                DescriptionColumn = Columns.Add("Description", typeof(string));
                ApplicationColumn = Columns.Add("Application", typeof(string));
                IsSharedColumn = Columns.Add("IsShared", typeof(bool));
                IsReadOnlyColumn = Columns.Add("IsReadOnly", typeof(bool));
                FKSiteColumn = Columns.Add("FKSite", typeof(Guid));
                PrimaryKey = new[] { UidColumn };
            }

            public DataColumn UidColumn { get; private set; }
            public DataColumn NameColumn { get; private set; }
            public DataColumn DescriptionColumn { get; private set; }
            public DataColumn ApplicationColumn { get; private set; }
            public DataColumn IsSharedColumn { get; private set; }
            public DataColumn IsReadOnlyColumn { get; private set; }
            public DataColumn FKSiteColumn { get; private set; }

            public tblProfileRow this[int index] { get { return (tblProfileRow)Rows[index]; } }

            public tblProfileRow NewtblProfileRow() { return (tblProfileRow)NewRow(); }

            public void AddtblProfileRow(tblProfileRow row) { Rows.Add(row); }

            public tblProfileRow FindByUid(Guid Uid) { return (tblProfileRow)Rows.Find(new object[] { Uid }); }

            protected override DataTable CreateInstance() { return new tblProfileDataTable(); }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new tblProfileRow(builder); }

            protected override Type GetRowType() { return typeof(tblProfileRow); }
        }

        public partial class tblProfileRow : DataRow
        {
            private readonly tblProfileDataTable mtable;

            internal tblProfileRow(DataRowBuilder rb) : base(rb) { mtable = (tblProfileDataTable)Table; }

            public Guid Uid { get { return (Guid)this[mtable.UidColumn]; } set { this[mtable.UidColumn] = value; } }
            public string Name { get { return (string)this[mtable.NameColumn]; } set { this[mtable.NameColumn] = value; } }
            public string Description { get { return (string)this[mtable.DescriptionColumn]; } set { this[mtable.DescriptionColumn] = value; } }
            public string Application { get { return (string)this[mtable.ApplicationColumn]; } set { this[mtable.ApplicationColumn] = value; } }
            public bool IsShared { get { return (bool)this[mtable.IsSharedColumn]; } set { this[mtable.IsSharedColumn] = value; } }
            public bool IsReadOnly { get { return (bool)this[mtable.IsReadOnlyColumn]; } set { this[mtable.IsReadOnlyColumn] = value; } }
            public Guid FKSite { get { return (Guid)this[mtable.FKSiteColumn]; } set { this[mtable.FKSiteColumn] = value; } }

            public bool IsFKSiteNull() { return IsNull(mtable.FKSiteColumn); }
        }

        public partial class tblProfileByUserDataTable : TypedTableBase<tblProfileByUserRow>
        {
            public tblProfileByUserDataTable()
            {
                TableName = "tblProfileByUser";
                FKuserColumn = Columns.Add("FKuser", typeof(Guid));
                FKprofileColumn = Columns.Add("FKprofile", typeof(Guid));
            }

            public DataColumn FKuserColumn { get; private set; }
            public DataColumn FKprofileColumn { get; private set; }

            public tblProfileByUserRow this[int index] { get { return (tblProfileByUserRow)Rows[index]; } }

            public tblProfileByUserRow NewtblProfileByUserRow() { return (tblProfileByUserRow)NewRow(); }

            public void AddtblProfileByUserRow(tblProfileByUserRow row) { Rows.Add(row); }

            protected override DataTable CreateInstance() { return new tblProfileByUserDataTable(); }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new tblProfileByUserRow(builder); }

            protected override Type GetRowType() { return typeof(tblProfileByUserRow); }
        }

        public partial class tblProfileByUserRow : DataRow
        {
            private readonly tblProfileByUserDataTable mtable;

            internal tblProfileByUserRow(DataRowBuilder rb) : base(rb) { mtable = (tblProfileByUserDataTable)Table; }

            public Guid FKuser { get { return (Guid)this[mtable.FKuserColumn]; } set { this[mtable.FKuserColumn] = value; } }
            public Guid FKprofile { get { return (Guid)this[mtable.FKprofileColumn]; } set { this[mtable.FKprofileColumn] = value; } }
        }

        public partial class tblProfileDataDataTable : TypedTableBase<tblProfileDataRow>
        {
            public tblProfileDataDataTable()
            {
                TableName = "tblProfileData";
                FKProfileColumn = Columns.Add("FKProfile", typeof(Guid));
                ProfileKeyColumn = Columns.Add("ProfileKey", typeof(string));
                ProfileValueColumn = Columns.Add("ProfileValue", typeof(string));
                PrimaryKey = new[] { FKProfileColumn, ProfileKeyColumn };
            }

            public DataColumn FKProfileColumn { get; private set; }
            public DataColumn ProfileKeyColumn { get; private set; }
            public DataColumn ProfileValueColumn { get; private set; }

            public tblProfileDataRow this[int index] { get { return (tblProfileDataRow)Rows[index]; } }

            public tblProfileDataRow NewtblProfileDataRow() { return (tblProfileDataRow)NewRow(); }

            public void AddtblProfileDataRow(tblProfileDataRow row) { Rows.Add(row); }

            public tblProfileDataRow FindByFKProfileProfileKey(Guid FKProfile, string ProfileKey)
            {
                return (tblProfileDataRow)Rows.Find(new object[] { FKProfile, ProfileKey });
            }

            protected override DataTable CreateInstance() { return new tblProfileDataDataTable(); }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new tblProfileDataRow(builder); }

            protected override Type GetRowType() { return typeof(tblProfileDataRow); }
        }

        public partial class tblProfileDataRow : DataRow
        {
            private readonly tblProfileDataDataTable mtable;

            internal tblProfileDataRow(DataRowBuilder rb) : base(rb) { mtable = (tblProfileDataDataTable)Table; }

            public Guid FKProfile { get { return (Guid)this[mtable.FKProfileColumn]; } set { this[mtable.FKProfileColumn] = value; } }
            public string ProfileKey { get { return (string)this[mtable.ProfileKeyColumn]; } set { this[mtable.ProfileKeyColumn] = value; } }
            public string ProfileValue { get { return (string)this[mtable.ProfileValueColumn]; } set { this[mtable.ProfileValueColumn] = value; } }
        }
    }
}
