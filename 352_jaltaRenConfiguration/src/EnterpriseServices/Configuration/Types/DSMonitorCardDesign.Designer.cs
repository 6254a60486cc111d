// The typed DataSet DSMonitorCardDesign (no piece of it survived): the monitors' card designs, filled and saved through
// the tblProfile_CardDesigns adapter (ProfileStateService); IsShared is the client's own flag (268 CardDesigns).
namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Types {
    using System;
    using System.Data;

    [Serializable]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlRoot("DSMonitorCardDesign")]
    public partial class DSMonitorCardDesign : DataSet {
        public partial class tblMonitorCardDesignsDataTable : DSYourSite.DSYourSiteTable<tblMonitorCardDesignsRow> {
            public tblMonitorCardDesignsDataTable() : base("tblMonitorCardDesigns", "Pkey", typeof(System.Guid), "MonitorType", typeof(short), "DesignData", typeof(string), "DesignName", typeof(string), "FKSite", typeof(System.Guid), "IsShared", typeof(bool)) { }
            internal tblMonitorCardDesignsDataTable(DataTable table) : base(table) { }
            public DataColumn PkeyColumn => Columns["Pkey"];
            public DataColumn MonitorTypeColumn => Columns["MonitorType"];
            public DataColumn DesignDataColumn => Columns["DesignData"];
            public DataColumn DesignNameColumn => Columns["DesignName"];
            public DataColumn FKSiteColumn => Columns["FKSite"];
            public DataColumn IsSharedColumn => Columns["IsShared"];
            public tblMonitorCardDesignsRow NewtblMonitorCardDesignsRow() => (tblMonitorCardDesignsRow)NewRow();
            public void AddtblMonitorCardDesignsRow(tblMonitorCardDesignsRow row) => Rows.Add(row);
            public void RemovetblMonitorCardDesignsRow(tblMonitorCardDesignsRow row) => Rows.Remove(row);
            public tblMonitorCardDesignsRow FindByPkey(System.Guid Pkey) => (tblMonitorCardDesignsRow)Rows.Find(Pkey);
            public tblMonitorCardDesignsRow AddtblMonitorCardDesignsRow(System.Guid Pkey, short MonitorType, string DesignData, string DesignName, bool IsShared, System.Guid FKSite) {
                var row = NewtblMonitorCardDesignsRow();
                row.Pkey = Pkey; row.MonitorType = MonitorType; row.DesignData = DesignData; row.DesignName = DesignName; row.IsShared = IsShared; row.FKSite = FKSite;
                Rows.Add(row);
                return row;
            }
        }
        public partial class tblMonitorCardDesignsRow : DataRow {
            private tblMonitorCardDesignsDataTable tabletblMonitorCardDesigns;
            internal tblMonitorCardDesignsRow(DataRowBuilder rb) : base(rb) { this.tabletblMonitorCardDesigns = (tblMonitorCardDesignsDataTable)this.Table; }
            public System.Guid Pkey { get => (System.Guid)this[this.tabletblMonitorCardDesigns.PkeyColumn]; set => this[this.tabletblMonitorCardDesigns.PkeyColumn] = value; }
            public bool IsPkeyNull() => this.IsNull(this.tabletblMonitorCardDesigns.PkeyColumn);
            public void SetPkeyNull() => this[this.tabletblMonitorCardDesigns.PkeyColumn] = Convert.DBNull;
            public short MonitorType { get => (short)this[this.tabletblMonitorCardDesigns.MonitorTypeColumn]; set => this[this.tabletblMonitorCardDesigns.MonitorTypeColumn] = value; }
            public bool IsMonitorTypeNull() => this.IsNull(this.tabletblMonitorCardDesigns.MonitorTypeColumn);
            public void SetMonitorTypeNull() => this[this.tabletblMonitorCardDesigns.MonitorTypeColumn] = Convert.DBNull;
            public string DesignData { get => (string)this[this.tabletblMonitorCardDesigns.DesignDataColumn]; set => this[this.tabletblMonitorCardDesigns.DesignDataColumn] = value; }
            public bool IsDesignDataNull() => this.IsNull(this.tabletblMonitorCardDesigns.DesignDataColumn);
            public void SetDesignDataNull() => this[this.tabletblMonitorCardDesigns.DesignDataColumn] = Convert.DBNull;
            public string DesignName { get => (string)this[this.tabletblMonitorCardDesigns.DesignNameColumn]; set => this[this.tabletblMonitorCardDesigns.DesignNameColumn] = value; }
            public bool IsDesignNameNull() => this.IsNull(this.tabletblMonitorCardDesigns.DesignNameColumn);
            public void SetDesignNameNull() => this[this.tabletblMonitorCardDesigns.DesignNameColumn] = Convert.DBNull;
            public System.Guid FKSite { get => (System.Guid)this[this.tabletblMonitorCardDesigns.FKSiteColumn]; set => this[this.tabletblMonitorCardDesigns.FKSiteColumn] = value; }
            public bool IsFKSiteNull() => this.IsNull(this.tabletblMonitorCardDesigns.FKSiteColumn);
            public void SetFKSiteNull() => this[this.tabletblMonitorCardDesigns.FKSiteColumn] = Convert.DBNull;
            public bool IsShared { get => (bool)this[this.tabletblMonitorCardDesigns.IsSharedColumn]; set => this[this.tabletblMonitorCardDesigns.IsSharedColumn] = value; }
            public bool IsIsSharedNull() => this.IsNull(this.tabletblMonitorCardDesigns.IsSharedColumn);
            public void SetIsSharedNull() => this[this.tabletblMonitorCardDesigns.IsSharedColumn] = Convert.DBNull;
        }
        private tblMonitorCardDesignsDataTable tabletblMonitorCardDesigns;
        public tblMonitorCardDesignsDataTable tblMonitorCardDesigns => this.tabletblMonitorCardDesigns;
        private void InitClass() {
            this.DataSetName = "DSMonitorCardDesign"; this.Namespace = "http://tempuri.org/DSMonitorCardDesign.xsd"; this.EnforceConstraints = false;
            base.Tables.Add(this.tabletblMonitorCardDesigns = new tblMonitorCardDesignsDataTable());
        }
        internal void InitVars() {
            this.tabletblMonitorCardDesigns = (tblMonitorCardDesignsDataTable)base.Tables["tblMonitorCardDesigns"];
        }
        public DSMonitorCardDesign() { this.BeginInit(); this.InitClass(); this.EndInit(); }
    }
}
