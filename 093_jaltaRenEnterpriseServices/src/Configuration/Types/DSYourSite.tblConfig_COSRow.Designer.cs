#pragma warning disable 1591

namespace jaltaRen.EnterpriseServices.Configuration.Types {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class DSYourSite : global::System.Data.DataSet {
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class tblConfig_COSRow : global::System.Data.DataRow {
            
            private tblConfig_COSDataTable tabletblConfig_COS;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
            internal tblConfig_COSRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_COS = ((tblConfig_COSDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
            public System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_COS.PkeyColumn]));
                }
                set {
                    this[this.tabletblConfig_COS.PkeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
            public string Name {
                get {
                    return ((string)(this[this.tabletblConfig_COS.NameColumn]));
                }
                set {
                    this[this.tabletblConfig_COS.NameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
            public string Comment {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_COS.CommentColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Comment\' in table \'tblConfig_COS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_COS.CommentColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
            public System.Guid FKNode {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_COS.FKNodeColumn]));
                }
                set {
                    this[this.tabletblConfig_COS.FKNodeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
            public bool HCI_CTI_TAPI_Call_Control_Allowed {
                get {
                    return ((bool)(this[this.tabletblConfig_COS.HCI_CTI_TAPI_Call_Control_AllowedColumn]));
                }
                set {
                    this[this.tabletblConfig_COS.HCI_CTI_TAPI_Call_Control_AllowedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
            public bool HCI_CTI_TAPI_Monitor_Allowed {
                get {
                    return ((bool)(this[this.tabletblConfig_COS.HCI_CTI_TAPI_Monitor_AllowedColumn]));
                }
                set {
                    this[this.tabletblConfig_COS.HCI_CTI_TAPI_Monitor_AllowedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
            public bool SMDRExternal {
                get {
                    return ((bool)(this[this.tabletblConfig_COS.SMDRExternalColumn]));
                }
                set {
                    this[this.tabletblConfig_COS.SMDRExternalColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
            public bool SMDRInternal {
                get {
                    return ((bool)(this[this.tabletblConfig_COS.SMDRInternalColumn]));
                }
                set {
                    this[this.tabletblConfig_COS.SMDRInternalColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_COS.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_COS.CreatedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_COS.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_COS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_COS.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_COS.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_COS.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_COS.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_COS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_COS.ModifiedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_COS.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_COS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_COS.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_COS.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_COS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_COS.ModifiedByClientIdColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
            public bool SinglePresenceControl
            {
                get
                {
                    return ((bool)(this[this.tabletblConfig_COS.SinglePresenceControlColumn]));
                }
                set
                {
                    this[this.tabletblConfig_COS.SinglePresenceControlColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
            public bool ThirdPartyPresenceControl
            {
                get
                {
                    return ((bool)(this[this.tabletblConfig_COS.ThirdPartyPresenceControlColumn]));
                }
                set
                {
                    this[this.tabletblConfig_COS.ThirdPartyPresenceControlColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
            public bool NoPresenceControl
            {
                get
                {
                    return ((bool)(this[this.tabletblConfig_COS.NoPresenceControlColumn]));
                }
                set
                {
                    this[this.tabletblConfig_COS.NoPresenceControlColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
            public int CallForwardDelaySeconds
            {
                get
                {
                    return ((int)(this[this.tabletblConfig_COS.CallForwardDelaySecondsColumn]));
                }
                set
                {
                    this[this.tabletblConfig_COS.CallForwardDelaySecondsColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
            public int CallForwardNoAnswerTimerSeconds
            {
                get
                {
                    return ((int)(this[this.tabletblConfig_COS.CallForwardNoAnswerTimerSecondsColumn]));
                }
                set
                {
                    this[this.tabletblConfig_COS.CallForwardNoAnswerTimerSecondsColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
            public tblEnterpriseConfig_NodeRow tblEnterpriseConfig_NodeRow {
                get {
                    return ((tblEnterpriseConfig_NodeRow)(this.GetParentRow(this.Table.ParentRelations["tblEnterpriseConfig_Node_tblConfig_COS_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblEnterpriseConfig_Node_tblConfig_COS_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
            public bool IsCommentNull() {
                return this.IsNull(this.tabletblConfig_COS.CommentColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
            public void SetCommentNull() {
                this[this.tabletblConfig_COS.CommentColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_COS.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_COS.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_COS.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_COS.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_COS.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_COS.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_COS.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_COS.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
            public tblConfig_AgentRow[] GettblConfig_AgentRows() {
                if ((this.Table.ChildRelations["tblConfig_COS_tblConfig_Agent_fk_constraint"] == null)) {
                    return new tblConfig_AgentRow[0];
                }
                else {
                    return ((tblConfig_AgentRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_COS_tblConfig_Agent_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
            public tblConfig_ExtensionRow[] GettblConfig_ExtensionRows() {
                if ((this.Table.ChildRelations["tblConfig_COS_tblConfig_Extension_fk_constraint"] == null)) {
                    return new tblConfig_ExtensionRow[0];
                }
                else {
                    return ((tblConfig_ExtensionRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_COS_tblConfig_Extension_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
            public tblConfig_HuntGroupRow[] GettblConfig_HuntGroupRowsBytblConfig_COS_tblConfig_HuntGroup_fk_constraint() {
                if ((this.Table.ChildRelations["tblConfig_COS_tblConfig_HuntGroup_fk_constraint"] == null)) {
                    return new tblConfig_HuntGroupRow[0];
                }
                else {
                    return ((tblConfig_HuntGroupRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_COS_tblConfig_HuntGroup_fk_constraint"])));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
            public tblConfig_HuntGroupRow[] GettblConfig_HuntGroupRowsBytblConfig_COS_tblConfig_HuntGroup1_fk_constraint() {
                if ((this.Table.ChildRelations["tblConfig_COS_tblConfig_HuntGroup1_fk_constraint"] == null)) {
                    return new tblConfig_HuntGroupRow[0];
                }
                else {
                    return ((tblConfig_HuntGroupRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_COS_tblConfig_HuntGroup1_fk_constraint"])));
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class tblConfig_CORRow : global::System.Data.DataRow {
            
            private tblConfig_CORDataTable tabletblConfig_COR;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
            internal tblConfig_CORRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_COR = ((tblConfig_CORDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
            public System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_COR.PkeyColumn]));
                }
                set {
                    this[this.tabletblConfig_COR.PkeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
            public string Name {
                get {
                    return ((string)(this[this.tabletblConfig_COR.NameColumn]));
                }
                set {
                    this[this.tabletblConfig_COR.NameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
            public string ClassRestrictionGroup {
                get {
                    return ((string)(this[this.tabletblConfig_COR.ClassRestrictionGroupColumn]));
                }
                set {
                    this[this.tabletblConfig_COR.ClassRestrictionGroupColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
            public System.Guid FKNode {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_COR.FKNodeColumn]));
                }
                set {
                    this[this.tabletblConfig_COR.FKNodeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_COR.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_COR.CreatedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_COR.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_COR\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_COR.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_COR.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_COR.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_COR.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_COR\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_COR.ModifiedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_COR.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_COR\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_COR.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_COR.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_COR\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_COR.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
            public tblEnterpriseConfig_NodeRow tblEnterpriseConfig_NodeRow {
                get {
                    return ((tblEnterpriseConfig_NodeRow)(this.GetParentRow(this.Table.ParentRelations["tblEnterpriseConfig_Node_tblConfig_COR_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblEnterpriseConfig_Node_tblConfig_COR_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_COR.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_COR.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_COR.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_COR.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_COR.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_COR.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_COR.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_COR.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
            public tblConfig_AgentRow[] GettblConfig_AgentRows() {
                if ((this.Table.ChildRelations["tblConfig_COR_tblConfig_Agent_fk_constraint"] == null)) {
                    return new tblConfig_AgentRow[0];
                }
                else {
                    return ((tblConfig_AgentRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_COR_tblConfig_Agent_fk_constraint"])));
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class tblConfig_SystemOptionsRow : global::System.Data.DataRow {
            
            private tblConfig_SystemOptionsDataTable tabletblConfig_SystemOptions;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
            internal tblConfig_SystemOptionsRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_SystemOptions = ((tblConfig_SystemOptionsDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
            public System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_SystemOptions.PkeyColumn]));
                }
                set {
                    this[this.tabletblConfig_SystemOptions.PkeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
            public bool ACD2000_LastLogOn {
                get {
                    return ((bool)(this[this.tabletblConfig_SystemOptions.ACD2000_LastLogOnColumn]));
                }
                set {
                    this[this.tabletblConfig_SystemOptions.ACD2000_LastLogOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
            public bool ACD_MB_Walk_Away_Codes {
                get {
                    return ((bool)(this[this.tabletblConfig_SystemOptions.ACD_MB_Walk_Away_CodesColumn]));
                }
                set {
                    this[this.tabletblConfig_SystemOptions.ACD_MB_Walk_Away_CodesColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
            public int ACD_Real_Time_Event_Feature_Level {
                get {
                    return ((int)(this[this.tabletblConfig_SystemOptions.ACD_Real_Time_Event_Feature_LevelColumn]));
                }
                set {
                    this[this.tabletblConfig_SystemOptions.ACD_Real_Time_Event_Feature_LevelColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
            public int ACD_MB_Login_Reason_Code {
                get {
                    return ((int)(this[this.tabletblConfig_SystemOptions.ACD_MB_Login_Reason_CodeColumn]));
                }
                set {
                    this[this.tabletblConfig_SystemOptions.ACD_MB_Login_Reason_CodeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_SystemOptions.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_SystemOptions.CreatedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_SystemOptions.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_SystemOptions\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_SystemOptions.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_SystemOptions.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_SystemOptions.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_SystemOptions.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_SystemOptions\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_SystemOptions.ModifiedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
            public System.Guid FKNode {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_SystemOptions.FKNodeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKNode\' in table \'tblConfig_SystemOptions\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_SystemOptions.FKNodeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_SystemOptions.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_SystemOptions\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_SystemOptions.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_SystemOptions.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_SystemOptions\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_SystemOptions.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
            public string RegistrationAccessCode {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_SystemOptions.RegistrationAccessCodeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RegistrationAccessCode\' in table \'tblConfig_SystemOptions\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_SystemOptions.RegistrationAccessCodeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
            public string ReplacementAccessCode {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_SystemOptions.ReplacementAccessCodeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ReplacementAccessCode\' in table \'tblConfig_SystemOptions\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_SystemOptions.ReplacementAccessCodeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
            public tblEnterpriseConfig_NodeRow tblEnterpriseConfig_NodeRow {
                get {
                    return ((tblEnterpriseConfig_NodeRow)(this.GetParentRow(this.Table.ParentRelations["tblEnterpriseConfig_Node_tblConfig_SystemOptions_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblEnterpriseConfig_Node_tblConfig_SystemOptions_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_SystemOptions.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_SystemOptions.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_SystemOptions.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_SystemOptions.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
            public bool IsFKNodeNull() {
                return this.IsNull(this.tabletblConfig_SystemOptions.FKNodeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
            public void SetFKNodeNull() {
                this[this.tabletblConfig_SystemOptions.FKNodeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_SystemOptions.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_SystemOptions.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_SystemOptions.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_SystemOptions.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
            public bool IsRegistrationAccessCodeNull() {
                return this.IsNull(this.tabletblConfig_SystemOptions.RegistrationAccessCodeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
            public void SetRegistrationAccessCodeNull() {
                this[this.tabletblConfig_SystemOptions.RegistrationAccessCodeColumn] = global::System.Convert.DBNull;
            }
        }
    }
}

#pragma warning restore 1591
