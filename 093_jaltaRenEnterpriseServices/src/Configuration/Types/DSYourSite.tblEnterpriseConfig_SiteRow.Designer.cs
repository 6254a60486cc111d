#pragma warning disable 1591

namespace jaltaRen.EnterpriseServices.Configuration.Types {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedDataSetSchema")]
    [global::System.Xml.Serialization.XmlRootAttribute("DSYourSite")]
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.DataSet")]
    public partial class DSYourSite : global::System.Data.DataSet
    {
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class tblEnterpriseConfig_SiteRow : global::System.Data.DataRow
        {
            
            private tblEnterpriseConfig_SiteDataTable tabletblEnterpriseConfig_Site;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblEnterpriseConfig_SiteRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblEnterpriseConfig_Site = ((tblEnterpriseConfig_SiteDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tabletblEnterpriseConfig_Site.PkeyColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Site.PkeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    return ((string)(this[this.tabletblEnterpriseConfig_Site.NameColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Site.NameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSmartAlgorithmsEnabled {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Site.IsSmartAlgorithmsEnabledColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Site.IsSmartAlgorithmsEnabledColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKNodeToClockAgainst {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblEnterpriseConfig_Site.FKNodeToClockAgainstColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKNodeToClockAgainst\' in table \'tblEnterpriseConfig_Site\' is D" +
                                "BNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Site.FKNodeToClockAgainstColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKEnterprise {
                get {
                    return ((global::System.Guid)(this[this.tabletblEnterpriseConfig_Site.FKEnterpriseColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Site.FKEnterpriseColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int FKTimeZone {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Site.FKTimeZoneColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Site.FKTimeZoneColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string MailServer {
                get {
                    return ((string)(this[this.tabletblEnterpriseConfig_Site.MailServerColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Site.MailServerColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int FKLanguage {
                get {
                    try {
                        return ((int)(this[this.tabletblEnterpriseConfig_Site.FKLanguageColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKLanguage\' in table \'tblEnterpriseConfig_Site\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Site.FKLanguageColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKSmtpServer {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblEnterpriseConfig_Site.FKSmtpServerColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKSmtpServer\' in table \'tblEnterpriseConfig_Site\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Site.FKSmtpServerColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool LCS {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Site.LCSColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Site.LCSColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblEnterpriseConfig_Site.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Site.CreatedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblEnterpriseConfig_Site.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblEnterpriseConfig_Site\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Site.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblEnterpriseConfig_Site.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Site.ModifiedOnColumn] = value;
                }
            }
        }
    }
}

#pragma warning restore 1591
