namespace jaltaRen.Application.Data.Configuration {
    public partial class ApplicationData : global::System.Data.DataSet {
        public partial class tblConfig_QueueAnnouncementRow : global::System.Data.DataRow {
            
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_QueueAnnouncement.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_QueueAnnouncement_RecordedAnnouncementRow[] GettblConfig_QueueAnnouncement_RecordedAnnouncementRows() {
                if ((this.Table.ChildRelations["tblConfig_QueueAnnouncement_tblConfig_QueueAnnouncement_RecordedAnnouncement_fk_constraint"] == null)) {
                    return new tblConfig_QueueAnnouncement_RecordedAnnouncementRow[0];
                }
                else {
                    return ((tblConfig_QueueAnnouncement_RecordedAnnouncementRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_QueueAnnouncement_tblConfig_QueueAnnouncement_RecordedAnnouncement_fk_constraint"])));
                }
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblConfig_RecordedAnnouncementRow : global::System.Data.DataRow {
            
            private tblConfig_RecordedAnnouncementDataTable tabletblConfig_RecordedAnnouncement;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_RecordedAnnouncementRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_RecordedAnnouncement = ((tblConfig_RecordedAnnouncementDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_RecordedAnnouncement.PkeyColumn]));
                }
                set {
                    this[this.tabletblConfig_RecordedAnnouncement.PkeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    return ((string)(this[this.tabletblConfig_RecordedAnnouncement.NameColumn]));
                }
                set {
                    this[this.tabletblConfig_RecordedAnnouncement.NameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Comment {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_RecordedAnnouncement.CommentColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Comment\' in table \'tblConfig_RecordedAnnouncement\' is DBNull" +
                                ".", e);
                    }
                }
                set {
                    this[this.tabletblConfig_RecordedAnnouncement.CommentColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string AnnouncementFile {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_RecordedAnnouncement.AnnouncementFileColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AnnouncementFile\' in table \'tblConfig_RecordedAnnouncement\'" +
                                " is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_RecordedAnnouncement.AnnouncementFileColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_RecordedAnnouncement.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_RecordedAnnouncement.CreatedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_RecordedAnnouncement.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_RecordedAnnouncement\' is DB" +
                                "Null.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_RecordedAnnouncement.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_RecordedAnnouncement.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_RecordedAnnouncement.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_RecordedAnnouncement.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_RecordedAnnouncement\' is " +
                                "DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_RecordedAnnouncement.ModifiedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_RecordedAnnouncement.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_RecordedAnnouncement" +
                                "\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_RecordedAnnouncement.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_RecordedAnnouncement.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_RecordedAnnouncemen" +
                                "t\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_RecordedAnnouncement.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCommentNull() {
                return this.IsNull(this.tabletblConfig_RecordedAnnouncement.CommentColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCommentNull() {
                this[this.tabletblConfig_RecordedAnnouncement.CommentColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAnnouncementFileNull() {
                return this.IsNull(this.tabletblConfig_RecordedAnnouncement.AnnouncementFileColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAnnouncementFileNull() {
                this[this.tabletblConfig_RecordedAnnouncement.AnnouncementFileColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_RecordedAnnouncement.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_RecordedAnnouncement.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_RecordedAnnouncement.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_RecordedAnnouncement.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_RecordedAnnouncement.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_RecordedAnnouncement.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_RecordedAnnouncement.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_RecordedAnnouncement.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_QueueAnnouncement_RecordedAnnouncementRow[] GettblConfig_QueueAnnouncement_RecordedAnnouncementRows() {
                if ((this.Table.ChildRelations["tblConfig_RecordedAnnouncement_tblConfig_QueueAnnouncement_RecordedAnnouncement_" +
                        "fk_constraint"] == null)) {
                    return new tblConfig_QueueAnnouncement_RecordedAnnouncementRow[0];
                }
                else {
                    return ((tblConfig_QueueAnnouncement_RecordedAnnouncementRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_RecordedAnnouncement_tblConfig_QueueAnnouncement_RecordedAnnouncement_" +
                                "fk_constraint"])));
                }
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblConfig_QueueAnnouncement_RecordedAnnouncementRow : global::System.Data.DataRow {
            
            private tblConfig_QueueAnnouncement_RecordedAnnouncementDataTable tabletblConfig_QueueAnnouncement_RecordedAnnouncement;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_QueueAnnouncement_RecordedAnnouncementRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_QueueAnnouncement_RecordedAnnouncement = ((tblConfig_QueueAnnouncement_RecordedAnnouncementDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_QueueAnnouncement_RecordedAnnouncement.PkeyColumn]));
                }
                set {
                    this[this.tabletblConfig_QueueAnnouncement_RecordedAnnouncement.PkeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKQueueAnnouncement {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_QueueAnnouncement_RecordedAnnouncement.FKQueueAnnouncementColumn]));
                }
                set {
                    this[this.tabletblConfig_QueueAnnouncement_RecordedAnnouncement.FKQueueAnnouncementColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKRecordedAnnouncement {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_QueueAnnouncement_RecordedAnnouncement.FKRecordedAnnouncementColumn]));
                }
                set {
                    this[this.tabletblConfig_QueueAnnouncement_RecordedAnnouncement.FKRecordedAnnouncementColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int PlayOrder {
                get {
                    return ((int)(this[this.tabletblConfig_QueueAnnouncement_RecordedAnnouncement.PlayOrderColumn]));
                }
                set {
                    this[this.tabletblConfig_QueueAnnouncement_RecordedAnnouncement.PlayOrderColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_QueueAnnouncement_RecordedAnnouncement.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_QueueAnnouncement_RecordedAnnouncement.CreatedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_QueueAnnouncement_RecordedAnnouncement.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_QueueAnnouncement_RecordedAn" +
                                "nouncement\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_QueueAnnouncement_RecordedAnnouncement.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_QueueAnnouncement_RecordedAnnouncement.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_QueueAnnouncement_RecordedAnnouncement.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_QueueAnnouncement_RecordedAnnouncement.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_QueueAnnouncement_Recorded" +
                                "Announcement\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_QueueAnnouncement_RecordedAnnouncement.ModifiedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_QueueAnnouncement_RecordedAnnouncement.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_QueueAnnouncement_" +
                                "RecordedAnnouncement\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_QueueAnnouncement_RecordedAnnouncement.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_QueueAnnouncement_RecordedAnnouncement.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_QueueAnnouncement" +
                                "_RecordedAnnouncement\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_QueueAnnouncement_RecordedAnnouncement.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_RecordedAnnouncementRow tblConfig_RecordedAnnouncementRow {
                get {
                    return ((tblConfig_RecordedAnnouncementRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_RecordedAnnouncement_tblConfig_QueueAnnouncement_RecordedAnnouncement" +
                                "_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_RecordedAnnouncement_tblConfig_QueueAnnouncement_RecordedAnnouncement" +
                                "_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_QueueAnnouncementRow tblConfig_QueueAnnouncementRow {
                get {
                    return ((tblConfig_QueueAnnouncementRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_QueueAnnouncement_tblConfig_QueueAnnouncement_RecordedAnnouncement" +
                                "_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_QueueAnnouncement_tblConfig_QueueAnnouncement_RecordedAnnouncement" +
                                "_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_QueueAnnouncement_RecordedAnnouncement.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_QueueAnnouncement_RecordedAnnouncement.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_QueueAnnouncement_RecordedAnnouncement.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_QueueAnnouncement_RecordedAnnouncement.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_QueueAnnouncement_RecordedAnnouncement.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_QueueAnnouncement_RecordedAnnouncement.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_QueueAnnouncement_RecordedAnnouncement.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_QueueAnnouncement_RecordedAnnouncement.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblEnterprise_ClusterNameRow : global::System.Data.DataRow {
            
            private tblEnterprise_ClusterNameDataTable tabletblEnterprise_ClusterName;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblEnterprise_ClusterNameRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblEnterprise_ClusterName = ((tblEnterprise_ClusterNameDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tabletblEnterprise_ClusterName.PkeyColumn]));
                }
                set {
                    this[this.tabletblEnterprise_ClusterName.PkeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    try {
                        return ((string)(this[this.tabletblEnterprise_ClusterName.NameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Name\' in table \'tblEnterprise_ClusterName\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterprise_ClusterName.NameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblEnterprise_ClusterName.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblEnterprise_ClusterName.CreatedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblEnterprise_ClusterName.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblEnterprise_ClusterName\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterprise_ClusterName.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblEnterprise_ClusterName.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblEnterprise_ClusterName.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblEnterprise_ClusterName.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblEnterprise_ClusterName\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterprise_ClusterName.ModifiedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblEnterprise_ClusterName.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblEnterprise_ClusterName\' i" +
                                "s DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterprise_ClusterName.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblEnterprise_ClusterName.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblEnterprise_ClusterName" +
                                "\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterprise_ClusterName.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNameNull() {
                return this.IsNull(this.tabletblEnterprise_ClusterName.NameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetNameNull() {
                this[this.tabletblEnterprise_ClusterName.NameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblEnterprise_ClusterName.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblEnterprise_ClusterName.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblEnterprise_ClusterName.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblEnterprise_ClusterName.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblEnterprise_ClusterName.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblEnterprise_ClusterName.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblEnterprise_ClusterName.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblEnterprise_ClusterName.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_NodeRow[] GettblEnterpriseConfig_NodeRows() {
                if ((this.Table.ChildRelations["tblEnterprise_ClusterName_tblEnterpriseConfig_Node_fk_constraint"] == null)) {
                    return new tblEnterpriseConfig_NodeRow[0];
                }
                else {
                    return ((tblEnterpriseConfig_NodeRow[])(base.GetChildRows(this.Table.ChildRelations["tblEnterprise_ClusterName_tblEnterpriseConfig_Node_fk_constraint"])));
                }
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class tblEnterprise_ComputerRow : global::System.Data.DataRow {
            
            private tblEnterprise_ComputerDataTable tabletblEnterprise_Computer;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblEnterprise_ComputerRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblEnterprise_Computer = ((tblEnterprise_ComputerDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tabletblEnterprise_Computer.PkeyColumn]));
                }
                set {
                    this[this.tabletblEnterprise_Computer.PkeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ComputerName {
                get {
                    return ((string)(this[this.tabletblEnterprise_Computer.ComputerNameColumn]));
                }
                set {
                    this[this.tabletblEnterprise_Computer.ComputerNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ComputerIP {
                get {
                    return ((string)(this[this.tabletblEnterprise_Computer.ComputerIPColumn]));
                }
                set {
                    this[this.tabletblEnterprise_Computer.ComputerIPColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ExchangeRouterInboundPort {
                get {
                    return ((int)(this[this.tabletblEnterprise_Computer.ExchangeRouterInboundPortColumn]));
                }
                set {
                    this[this.tabletblEnterprise_Computer.ExchangeRouterInboundPortColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int CallsWaitingIntervalSeconds {
                get {
                    return ((int)(this[this.tabletblEnterprise_Computer.CallsWaitingIntervalSecondsColumn]));
                }
                set {
                    this[this.tabletblEnterprise_Computer.CallsWaitingIntervalSecondsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int PollingDelayMilliseconds {
                get {
                    return ((int)(this[this.tabletblEnterprise_Computer.PollingDelayMillisecondsColumn]));
                }
                set {
                    this[this.tabletblEnterprise_Computer.PollingDelayMillisecondsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string AlternateDomainRoot {
                get {
                    try {
                        return ((string)(this[this.tabletblEnterprise_Computer.AlternateDomainRootColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AlternateDomainRoot\' in table \'tblEnterprise_Computer\' is" +
                                " DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterprise_Computer.AlternateDomainRootColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int DiagnosticsIntervalMinutes {
                get {
                    return ((int)(this[this.tabletblEnterprise_Computer.DiagnosticsIntervalMinutesColumn]));
                }
                set {
                    this[this.tabletblEnterprise_Computer.DiagnosticsIntervalMinutesColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string MiXMLUsername {
                get {
                    try {
                        return ((string)(this[this.tabletblEnterprise_Computer.MiXMLUsernameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MiXMLUsername\' in table \'tblEnterprise_Computer\' is DBN" +
                                "ull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterprise_Computer.MiXMLUsernameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string MiXMLPassword {
                get {
                    try {
                        return ((string)(this[this.tabletblEnterprise_Computer.MiXMLPasswordColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MiXMLPassword\' in table \'tblEnterprise_Computer\' is DBN" +
                                "ull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterprise_Computer.MiXMLPasswordColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblEnterprise_Computer.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblEnterprise_Computer.CreatedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblEnterprise_Computer.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblEnterprise_Computer\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterprise_Computer.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblEnterprise_Computer.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblEnterprise_Computer.ModifiedOnColumn] = value;
                }
            }
        }
    }
}

#pragma warning restore 1591
