#pragma warning disable 1591

namespace jaltaRen.Application.Data.Configuration {
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class ApplicationData : global::System.Data.DataSet {
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class tblConfig_VWM_VariablesRow : global::System.Data.DataRow {

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool ShowOnAgentToaster {
                get {
                    return ((bool)(this[this.tabletblConfig_VWM_Variables.ShowOnAgentToasterColumn]));
                }
                set {
                    this[this.tabletblConfig_VWM_Variables.ShowOnAgentToasterColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_SiteRow tblEnterpriseConfig_SiteRow {
                get {
                    return ((tblEnterpriseConfig_SiteRow)(this.GetParentRow(this.Table.ParentRelations["tblEnterpriseConfig_Site_tblConfig_VWM_Variables_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblEnterpriseConfig_Site_tblConfig_VWM_Variables_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCategoryNull() {
                return this.IsNull(this.tabletblConfig_VWM_Variables.CategoryColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCategoryNull() {
                this[this.tabletblConfig_VWM_Variables.CategoryColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDescriptionNull() {
                return this.IsNull(this.tabletblConfig_VWM_Variables.DescriptionColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDescriptionNull() {
                this[this.tabletblConfig_VWM_Variables.DescriptionColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_VWM_Variables.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_VWM_Variables.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_VWM_Variables.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_VWM_Variables.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_VWM_Variables.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_VWM_Variables.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_VWM_Variables.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_VWM_Variables.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsScreenPopDisplayNameNull() {
                return this.IsNull(this.tabletblConfig_VWM_Variables.ScreenPopDisplayNameColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetScreenPopDisplayNameNull() {
                this[this.tabletblConfig_VWM_Variables.ScreenPopDisplayNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKSiteNull() {
                return this.IsNull(this.tabletblConfig_VWM_Variables.FKSiteColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKSiteNull() {
                this[this.tabletblConfig_VWM_Variables.FKSiteColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_VWM_Rules_VariablesRow[] GettblConfig_VWM_Rules_VariablesRows() {
                if ((this.Table.ChildRelations["tblConfig_VWM_Variables_tblConfig_VWM_Rules_Variables_fk_constraint"] == null)) {
                    return new tblConfig_VWM_Rules_VariablesRow[0];
                }
                else {
                    return ((tblConfig_VWM_Rules_VariablesRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_VWM_Variables_tblConfig_VWM_Rules_Variables_fk_constraint"])));
                }
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblConfig_PlayListRow : global::System.Data.DataRow {
            
            private tblConfig_PlayListDataTable tabletblConfig_PlayList;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_PlayListRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_PlayList = ((tblConfig_PlayListDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_PlayList.PkeyColumn]));
                }
                set {
                    this[this.tabletblConfig_PlayList.PkeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    return ((string)(this[this.tabletblConfig_PlayList.NameColumn]));
                }
                set {
                    this[this.tabletblConfig_PlayList.NameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Description {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_PlayList.DescriptionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Description\' in table \'tblConfig_PlayList\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_PlayList.DescriptionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_PlayList.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_PlayList.CreatedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_PlayList.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_PlayList\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_PlayList.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_PlayList.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_PlayList.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_PlayList.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_PlayList\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_PlayList.ModifiedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_PlayList.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_PlayList\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_PlayList.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_PlayList.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_PlayList\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_PlayList.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKSite {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_PlayList.FKSiteColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKSite\' in table \'tblConfig_PlayList\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_PlayList.FKSiteColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FolderName {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_PlayList.FolderNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FolderName\' in table \'tblConfig_PlayList\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_PlayList.FolderNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_SiteRow tblEnterpriseConfig_SiteRow {
                get {
                    return ((tblEnterpriseConfig_SiteRow)(this.GetParentRow(this.Table.ParentRelations["tblEnterpriseConfig_Site_tblConfig_PlayList_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblEnterpriseConfig_Site_tblConfig_PlayList_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDescriptionNull() {
                return this.IsNull(this.tabletblConfig_PlayList.DescriptionColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDescriptionNull() {
                this[this.tabletblConfig_PlayList.DescriptionColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_PlayList.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_PlayList.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_PlayList.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_PlayList.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_PlayList.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_PlayList.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_PlayList.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_PlayList.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKSiteNull() {
                return this.IsNull(this.tabletblConfig_PlayList.FKSiteColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKSiteNull() {
                this[this.tabletblConfig_PlayList.FKSiteColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFolderNameNull() {
                return this.IsNull(this.tabletblConfig_PlayList.FolderNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFolderNameNull() {
                this[this.tabletblConfig_PlayList.FolderNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_PlayListSongMembersRow[] GettblConfig_PlayListSongMembersRows() {
                if ((this.Table.ChildRelations["tblConfig_PlayList_tblConfig_PlayListSongMembers_fk_constraint"] == null)) {
                    return new tblConfig_PlayListSongMembersRow[0];
                }
                else {
                    return ((tblConfig_PlayListSongMembersRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_PlayList_tblConfig_PlayListSongMembers_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_PlayListQueueMembersRow[] GettblConfig_PlayListQueueMembersRows() {
                if ((this.Table.ChildRelations["tblConfig_PlayList_tblConfig_PlayListQueueMembers_fk_constraint"] == null)) {
                    return new tblConfig_PlayListQueueMembersRow[0];
                }
                else {
                    return ((tblConfig_PlayListQueueMembersRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_PlayList_tblConfig_PlayListQueueMembers_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_PlayListComputerMembersRow[] GettblConfig_PlayListComputerMembersRows() {
                if ((this.Table.ChildRelations["tblConfig_PlayList_tblConfig_PlayListComputerMembers_fk_constraint"] == null)) {
                    return new tblConfig_PlayListComputerMembersRow[0];
                }
                else {
                    return ((tblConfig_PlayListComputerMembersRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_PlayList_tblConfig_PlayListComputerMembers_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_NodeRow[] GettblEnterpriseConfig_NodeRows() {
                if ((this.Table.ChildRelations["tblConfig_PlayList_tblEnterpriseConfig_Node_fk_constraint"] == null)) {
                    return new tblEnterpriseConfig_NodeRow[0];
                }
                else {
                    return ((tblEnterpriseConfig_NodeRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_PlayList_tblEnterpriseConfig_Node_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_QueueRow[] GettblConfig_QueueRows() {
                if ((this.Table.ChildRelations["tblConfig_PlayList_tblConfig_Queue_fk_constraint"] == null)) {
                    return new tblConfig_QueueRow[0];
                }
                else {
                    return ((tblConfig_QueueRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_PlayList_tblConfig_Queue_fk_constraint"])));
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblConfig_PlayListComputerMembersRow : global::System.Data.DataRow {
            
            private tblConfig_PlayListComputerMembersDataTable tabletblConfig_PlayListComputerMembers;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_PlayListComputerMembersRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_PlayListComputerMembers = ((tblConfig_PlayListComputerMembersDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_PlayListComputerMembers.PkeyColumn]));
                }
                set {
                    this[this.tabletblConfig_PlayListComputerMembers.PkeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKPlayList {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_PlayListComputerMembers.FKPlayListColumn]));
                }
                set {
                    this[this.tabletblConfig_PlayListComputerMembers.FKPlayListColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKComputer {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_PlayListComputerMembers.FKComputerColumn]));
                }
                set {
                    this[this.tabletblConfig_PlayListComputerMembers.FKComputerColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_PlayListComputerMembers.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_PlayListComputerMembers.CreatedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_PlayListComputerMembers.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_PlayListComputerMembers\' is DBNul" +
                                "l.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_PlayListComputerMembers.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_PlayListComputerMembers.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_PlayListComputerMembers.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_PlayListComputerMembers.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_PlayListComputerMembers\' is DBN" +
                                "ull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_PlayListComputerMembers.ModifiedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_PlayListComputerMembers.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_PlayListComputerMembe" +
                                "rs\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_PlayListComputerMembers.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_PlayListComputerMembers.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_PlayListComputerMem" +
                                "bers\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_PlayListComputerMembers.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_PlayListRow tblConfig_PlayListRow {
                get {
                    return ((tblConfig_PlayListRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_PlayList_tblConfig_PlayListComputerMembers_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_PlayList_tblConfig_PlayListComputerMembers_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterprise_ComputerRow tblEnterprise_ComputerRow {
                get {
                    return ((tblEnterprise_ComputerRow)(this.GetParentRow(this.Table.ParentRelations["tblEnterprise_Computer_tblConfig_PlayListComputerMembers_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblEnterprise_Computer_tblConfig_PlayListComputerMembers_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_PlayListComputerMembers.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_PlayListComputerMembers.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_PlayListComputerMembers.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_PlayListComputerMembers.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_PlayListComputerMembers.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_PlayListComputerMembers.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_PlayListComputerMembers.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_PlayListComputerMembers.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblConfig_PlayListQueueMembersRow : global::System.Data.DataRow {
            
            private tblConfig_PlayListQueueMembersDataTable tabletblConfig_PlayListQueueMembers;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_PlayListQueueMembersRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_PlayListQueueMembers = ((tblConfig_PlayListQueueMembersDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_PlayListQueueMembers.PkeyColumn]));
                }
                set {
                    this[this.tabletblConfig_PlayListQueueMembers.PkeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKPlayList {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_PlayListQueueMembers.FKPlayListColumn]));
                }
                set {
                    this[this.tabletblConfig_PlayListQueueMembers.FKPlayListColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKQueue {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_PlayListQueueMembers.FKQueueColumn]));
                }
                set {
                    this[this.tabletblConfig_PlayListQueueMembers.FKQueueColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_PlayListQueueMembers.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_PlayListQueueMembers.CreatedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_PlayListQueueMembers.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_PlayListQueueMembers\' is DBNull" +
                                ".", e);
                    }
                }
                set {
                    this[this.tabletblConfig_PlayListQueueMembers.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_PlayListQueueMembers.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_PlayListQueueMembers.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_PlayListQueueMembers.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_PlayListQueueMembers\' is DBN" +
                                "ull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_PlayListQueueMembers.ModifiedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_PlayListQueueMembers.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_PlayListQueueMembers" +
                                "\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_PlayListQueueMembers.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_PlayListQueueMembers.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_PlayListQueueMem" +
                                "bers\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_PlayListQueueMembers.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_PlayListRow tblConfig_PlayListRow {
                get {
                    return ((tblConfig_PlayListRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_PlayList_tblConfig_PlayListQueueMembers_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_PlayList_tblConfig_PlayListQueueMembers_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_QueueRow tblConfig_QueueRow {
                get {
                    return ((tblConfig_QueueRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_Queue_tblConfig_PlayListQueueMembers_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_Queue_tblConfig_PlayListQueueMembers_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_PlayListQueueMembers.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_PlayListQueueMembers.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_PlayListQueueMembers.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_PlayListQueueMembers.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_PlayListQueueMembers.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_PlayListQueueMembers.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_PlayListQueueMembers.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_PlayListQueueMembers.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
        }
    }
}

#pragma warning restore 1591
