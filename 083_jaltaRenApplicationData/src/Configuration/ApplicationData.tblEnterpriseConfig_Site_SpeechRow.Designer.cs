#pragma warning disable 1591

namespace jaltaRen.Application.Data.Configuration {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class ApplicationData : global::System.Data.DataSet {
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class tblEnterpriseConfig_SiteRow : global::System.Data.DataRow {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ApplicationData.tblConfig_AgentGroupRow[] GettblConfig_AgentGroupRows() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Site_tblConfig_AgentGroup_fk_constraint"] == null)) {
                    return new ApplicationData.tblConfig_AgentGroupRow[0];
                }
                else {
                    return ((ApplicationData.tblConfig_AgentGroupRow[])(base.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Site_tblConfig_AgentGroup_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ApplicationData.tblConfig_AgentRow[] GettblConfig_AgentRows() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Site_tblConfig_Agent_fk_constraint"] == null)) {
                    return new ApplicationData.tblConfig_AgentRow[0];
                }
                else {
                    return ((ApplicationData.tblConfig_AgentRow[])(base.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Site_tblConfig_Agent_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ApplicationData.tblConfig_AccountCodeRow[] GettblConfig_AccountCodeRows() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Site_tblConfig_AccountCode_fk_constraint"] == null)) {
                    return new ApplicationData.tblConfig_AccountCodeRow[0];
                }
                else {
                    return ((ApplicationData.tblConfig_AccountCodeRow[])(base.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Site_tblConfig_AccountCode_fk_constraint"])));
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class tblEnterpriseConfig_Site_PriorityRow : global::System.Data.DataRow {
            
            private tblEnterpriseConfig_Site_PriorityDataTable tabletblEnterpriseConfig_Site_Priority;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblEnterpriseConfig_Site_PriorityRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblEnterpriseConfig_Site_Priority = ((tblEnterpriseConfig_Site_PriorityDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKSite {
                get {
                    return ((global::System.Guid)(this[this.tabletblEnterpriseConfig_Site_Priority.FKSiteColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Site_Priority.FKSiteColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Priority1MediaType {
                get {
                    try {
                        return ((int)(this[this.tabletblEnterpriseConfig_Site_Priority.Priority1MediaTypeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Priority1MediaType\' in table \'tblEnterpriseConfig_Site_Priorit" +
                                "y\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Site_Priority.Priority1MediaTypeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Priority2MediaType {
                get {
                    try {
                        return ((int)(this[this.tabletblEnterpriseConfig_Site_Priority.Priority2MediaTypeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Priority2MediaType\' in table \'tblEnterpriseConfig_Site_Priorit" +
                                "y\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Site_Priority.Priority2MediaTypeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Priority3MediaType {
                get {
                    try {
                        return ((int)(this[this.tabletblEnterpriseConfig_Site_Priority.Priority3MediaTypeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Priority3MediaType\' in table \'tblEnterpriseConfig_Site_Priorit" +
                                "y\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Site_Priority.Priority3MediaTypeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Priority4MediaType {
                get {
                    try {
                        return ((int)(this[this.tabletblEnterpriseConfig_Site_Priority.Priority4MediaTypeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Priority4MediaType\' in table \'tblEnterpriseConfig_Site_Priorit" +
                                "y\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Site_Priority.Priority4MediaTypeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblEnterpriseConfig_Site_Priority.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Site_Priority.CreatedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblEnterpriseConfig_Site_Priority.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblEnterpriseConfig_Site_Priority\' is " +
                                "DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Site_Priority.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblEnterpriseConfig_Site_Priority.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Site_Priority.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblEnterpriseConfig_Site_Priority.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblEnterpriseConfig_Site_Priority\' is" +
                                " DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Site_Priority.ModifiedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblEnterpriseConfig_Site_Priority.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblEnterpriseConfig_Site_Prio" +
                                "rity\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Site_Priority.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblEnterpriseConfig_Site_Priority.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblEnterpriseConfig_Site_Pr" +
                                "iority\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Site_Priority.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ApplicationData.tblEnterpriseConfig_SiteRow tblEnterpriseConfig_SiteRow {
                get {
                    return ((ApplicationData.tblEnterpriseConfig_SiteRow)(this.GetParentRow(this.Table.ParentRelations["tblEnterpriseConfig_Site_tblEnterpriseConfig_Site_Priority_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblEnterpriseConfig_Site_tblEnterpriseConfig_Site_Priority_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPriority1MediaTypeNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Site_Priority.Priority1MediaTypeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPriority1MediaTypeNull() {
                this[this.tabletblEnterpriseConfig_Site_Priority.Priority1MediaTypeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPriority2MediaTypeNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Site_Priority.Priority2MediaTypeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPriority2MediaTypeNull() {
                this[this.tabletblEnterpriseConfig_Site_Priority.Priority2MediaTypeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPriority3MediaTypeNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Site_Priority.Priority3MediaTypeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPriority3MediaTypeNull() {
                this[this.tabletblEnterpriseConfig_Site_Priority.Priority3MediaTypeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPriority4MediaTypeNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Site_Priority.Priority4MediaTypeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPriority4MediaTypeNull() {
                this[this.tabletblEnterpriseConfig_Site_Priority.Priority4MediaTypeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Site_Priority.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblEnterpriseConfig_Site_Priority.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Site_Priority.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblEnterpriseConfig_Site_Priority.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Site_Priority.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblEnterpriseConfig_Site_Priority.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Site_Priority.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblEnterpriseConfig_Site_Priority.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class tblEnterpriseConfig_Site_SpeechRow : global::System.Data.DataRow {
            
            private tblEnterpriseConfig_Site_SpeechDataTable tabletblEnterpriseConfig_Site_Speech;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblEnterpriseConfig_Site_SpeechRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblEnterpriseConfig_Site_Speech = ((tblEnterpriseConfig_Site_SpeechDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tabletblEnterpriseConfig_Site_Speech.PkeyColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Site_Speech.PkeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKSite {
                get {
                    return ((global::System.Guid)(this[this.tabletblEnterpriseConfig_Site_Speech.FKSiteColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Site_Speech.FKSiteColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string IpAddressTTS {
                get {
                    try {
                        return ((string)(this[this.tabletblEnterpriseConfig_Site_Speech.IpAddressTTSColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IpAddressTTS\' in table \'tblEnterpriseConfig_Site_Speech\' " +
                                "is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Site_Speech.IpAddressTTSColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ServerPortTTS {
                get {
                    try {
                        return ((int)(this[this.tabletblEnterpriseConfig_Site_Speech.ServerPortTTSColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ServerPortTTS\' in table \'tblEnterpriseConfig_Site_Speech\'" +
                                " is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Site_Speech.ServerPortTTSColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ClientPortTTS {
                get {
                    try {
                        return ((int)(this[this.tabletblEnterpriseConfig_Site_Speech.ClientPortTTSColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ClientPortTTS\' in table \'tblEnterpriseConfig_Site_Speech\'" +
                                " is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Site_Speech.ClientPortTTSColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string IpAddressASR {
                get {
                    try {
                        return ((string)(this[this.tabletblEnterpriseConfig_Site_Speech.IpAddressASRColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IpAddressASR\' in table \'tblEnterpriseConfig_Site_Speech\' " +
                                "is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Site_Speech.IpAddressASRColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ServerPortASR {
                get {
                    try {
                        return ((int)(this[this.tabletblEnterpriseConfig_Site_Speech.ServerPortASRColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ServerPortASR\' in table \'tblEnterpriseConfig_Site_Speech\'" +
                                " is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Site_Speech.ServerPortASRColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ClientPortASR {
                get {
                    try {
                        return ((int)(this[this.tabletblEnterpriseConfig_Site_Speech.ClientPortASRColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ClientPortASR\' in table \'tblEnterpriseConfig_Site_Speech\'" +
                                " is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Site_Speech.ClientPortASRColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblEnterpriseConfig_Site_Speech.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Site_Speech.CreatedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblEnterpriseConfig_Site_Speech.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblEnterpriseConfig_Site_Speech\' is" +
                                " DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Site_Speech.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblEnterpriseConfig_Site_Speech.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Site_Speech.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblEnterpriseConfig_Site_Speech.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblEnterpriseConfig_Site_Speech\' " +
                                "is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Site_Speech.ModifiedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblEnterpriseConfig_Site_Speech.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblEnterpriseConfig_Site_S" +
                                "peech\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Site_Speech.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblEnterpriseConfig_Site_Speech.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblEnterpriseConfig_Site" +
                                "_Speech\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Site_Speech.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ApplicationData.tblEnterpriseConfig_SiteRow tblEnterpriseConfig_SiteRow {
                get {
                    return ((ApplicationData.tblEnterpriseConfig_SiteRow)(this.GetParentRow(this.Table.ParentRelations["tblEnterpriseConfig_Site_tblEnterpriseConfig_Site_Speech_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblEnterpriseConfig_Site_tblEnterpriseConfig_Site_Speech_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIpAddressTTSNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Site_Speech.IpAddressTTSColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIpAddressTTSNull() {
                this[this.tabletblEnterpriseConfig_Site_Speech.IpAddressTTSColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsServerPortTTSNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Site_Speech.ServerPortTTSColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetServerPortTTSNull() {
                this[this.tabletblEnterpriseConfig_Site_Speech.ServerPortTTSColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsClientPortTTSNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Site_Speech.ClientPortTTSColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetClientPortTTSNull() {
                this[this.tabletblEnterpriseConfig_Site_Speech.ClientPortTTSColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIpAddressASRNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Site_Speech.IpAddressASRColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIpAddressASRNull() {
                this[this.tabletblEnterpriseConfig_Site_Speech.IpAddressASRColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsServerPortASRNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Site_Speech.ServerPortASRColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetServerPortASRNull() {
                this[this.tabletblEnterpriseConfig_Site_Speech.ServerPortASRColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsClientPortASRNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Site_Speech.ClientPortASRColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetClientPortASRNull() {
                this[this.tabletblEnterpriseConfig_Site_Speech.ClientPortASRColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Site_Speech.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblEnterpriseConfig_Site_Speech.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Site_Speech.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblEnterpriseConfig_Site_Speech.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Site_Speech.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblEnterpriseConfig_Site_Speech.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Site_Speech.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblEnterpriseConfig_Site_Speech.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class tblEnterpriseConfig_Site_TTSVoiceRow : global::System.Data.DataRow {
            
            private tblEnterpriseConfig_Site_TTSVoiceDataTable tabletblEnterpriseConfig_Site_TTSVoice;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblEnterpriseConfig_Site_TTSVoiceRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblEnterpriseConfig_Site_TTSVoice = ((tblEnterpriseConfig_Site_TTSVoiceDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tabletblEnterpriseConfig_Site_TTSVoice.PkeyColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Site_TTSVoice.PkeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKSite {
                get {
                    return ((global::System.Guid)(this[this.tabletblEnterpriseConfig_Site_TTSVoice.FKSiteColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Site_TTSVoice.FKSiteColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    return ((string)(this[this.tabletblEnterpriseConfig_Site_TTSVoice.NameColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Site_TTSVoice.NameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int FKLanguage {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Site_TTSVoice.FKLanguageColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Site_TTSVoice.FKLanguageColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblEnterpriseConfig_Site_TTSVoice.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Site_TTSVoice.CreatedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblEnterpriseConfig_Site_TTSVoice.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblEnterpriseConfig_Site_TTSVoice\' i" +
                                "s DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Site_TTSVoice.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblEnterpriseConfig_Site_TTSVoice.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Site_TTSVoice.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblEnterpriseConfig_Site_TTSVoice.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblEnterpriseConfig_Site_TTSVoice\'" +
                                " is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Site_TTSVoice.ModifiedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblEnterpriseConfig_Site_TTSVoice.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblEnterpriseConfig_Site_" +
                                "TTSVoice\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Site_TTSVoice.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblEnterpriseConfig_Site_TTSVoice.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblEnterpriseConfig_Site" +
                                "_TTSVoice\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Site_TTSVoice.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ApplicationData.tblEnterpriseConfig_SiteRow tblEnterpriseConfig_SiteRow {
                get {
                    return ((ApplicationData.tblEnterpriseConfig_SiteRow)(this.GetParentRow(this.Table.ParentRelations["tblEnterpriseConfig_Site_tblEnterpriseConfig_Site_TTSVoice_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblEnterpriseConfig_Site_tblEnterpriseConfig_Site_TTSVoice_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Site_TTSVoice.CreatedByColumn);
            }
        }
    }
}

#pragma warning restore 1591
