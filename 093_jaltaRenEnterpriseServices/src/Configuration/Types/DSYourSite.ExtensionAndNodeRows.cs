/*
 * Gives typed access to two tables of the DSYourSite DataSet, one holding extension rows and one
 * holding enterprise node rows. Each column property reads or writes the DataRow indexer, using
 * the column object that the row's typed table holds, and casts the boxed value to the column's
 * CLR type. Getters for columns that may hold DBNull catch the failed cast and rethrow it as
 * StrongTypingException, so callers test the matching Is…Null method first. Relation-named members
 * follow DataRelations up to parent rows and down to child-row arrays. Node rows add helpers that
 * classify the node type and read optional columns, returning the type's default when the column
 * is DBNull.
 */
using System;
using System.Data;

namespace jaltaRen.EnterpriseServices.Configuration.Types {
    public partial class DSYourSite : global::System.Data.DataSet {
        public partial class tblConfig_ExtensionRow : global::System.Data.DataRow {

            /// <summary>
            /// Plain getter with no try/catch and no Is/Set null pair. It expects the Reporting
            /// column to hold a string, and casting DBNull here raises InvalidCastException, not
            /// StrongTypingException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Reporting {
                get {
                    // Indexing by the DataColumn object rather than by column name skips the name
                    // lookup the string indexer would need on each access.
                    return ((string)(this[this.tabletblConfig_Extension.ReportingColumn]));
                }
                set {
                    // Writing through the DataRow indexer runs the table's column-change events
                    // and checks, and a row that was Unchanged becomes Modified.
                    this[this.tabletblConfig_Extension.ReportingColumn] = value;
                }
            }

            /// <summary>
            /// DateTime column read with a direct unboxing cast. The stored object must be a boxed
            /// DateTime or the cast throws.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime Last_Modified {
                get {
                    // Unboxing needs the exact value type, so a column holding DBNull fails here
                    // with InvalidCastException, and no wrapper catches it.
                    return ((global::System.DateTime)(this[this.tabletblConfig_Extension.Last_ModifiedColumn]));
                }
                set {
                    this[this.tabletblConfig_Extension.Last_ModifiedColumn] = value;
                }
            }

            /// <summary>
            /// Boolean flag read by unboxing. This accessor has no null handling, so the column is
            /// expected to hold a value.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Auto_Programmed {
                get {
                    return ((bool)(this[this.tabletblConfig_Extension.Auto_ProgrammedColumn]));
                }
                set {
                    this[this.tabletblConfig_Extension.Auto_ProgrammedColumn] = value;
                }
            }

            /// <summary>
            /// Guid read straight from FKNode with no null guard. Unlike FKVoiceNode and
            /// FKFailOver, this column has no IsFKNodeNull/SetFKNodeNull pair.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKNode {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_Extension.FKNodeColumn]));
                }
                set {
                    this[this.tabletblConfig_Extension.FKNodeColumn] = value;
                }
            }

            /// <summary>
            /// Nullable Guid column. Call IsFKVoiceNodeNull first, because reading this property
            /// while the column is DBNull throws.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKVoiceNode {
                get {
                    // Casting DBNull.Value to Guid raises InvalidCastException. The catch below
                    // relies on that to detect a null column.
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_Extension.FKVoiceNodeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        // Rethrows as StrongTypingException with the column and table named and
                        // the original cast failure kept as the inner exception.
                        throw new global::System.Data.StrongTypingException("The value for column \'FKVoiceNode\' in table \'tblConfig_Extension\' is DBNull.", e);
                    }
                }
                set {
                    // Assigning a Guid stores a real value. To clear the column, call
                    // SetFKVoiceNodeNull, because a Guid argument can never be DBNull.
                    this[this.tabletblConfig_Extension.FKVoiceNodeColumn] = value;
                }
            }

            /// <summary>
            /// Integer read with a direct unboxing cast. The stored value must be a boxed Int32, so
            /// a column of another numeric type would throw.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int FKExtensionType {
                get {
                    return ((int)(this[this.tabletblConfig_Extension.FKExtensionTypeColumn]));
                }
                set {
                    this[this.tabletblConfig_Extension.FKExtensionTypeColumn] = value;
                }
            }

            /// <summary>
            /// Boolean flag with no null handling. The getter assumes the column always holds true
            /// or false.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCosted {
                get {
                    return ((bool)(this[this.tabletblConfig_Extension.IsCostedColumn]));
                }
                set {
                    this[this.tabletblConfig_Extension.IsCostedColumn] = value;
                }
            }

            /// <summary>
            /// Same guarded pattern as FKVoiceNode. IsFKFailOverNull and SetFKFailOverNull form the
            /// null-handling pair for this column.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKFailOver {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_Extension.FKFailOverColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKFailOver\' in table \'tblConfig_Extension\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Extension.FKFailOverColumn] = value;
                }
            }

            /// <summary>
            /// Nullable integer. When the column is DBNull the getter throws StrongTypingException
            /// rather than returning 0, so callers that want a default must test IsIQPortIDNull
            /// themselves.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int IQPortID {
                get {
                    try {
                        return ((int)(this[this.tabletblConfig_Extension.IQPortIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IQPortID\' in table \'tblConfig_Extension\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Extension.IQPortIDColumn] = value;
                }
            }
            
            /// <summary>
            /// The property name is lowercase-initial, and the column object it indexes carries the
            /// same spelling.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool isActive {
                get {
                    return ((bool)(this[this.tabletblConfig_Extension.isActiveColumn]));
                }
                set {
                    this[this.tabletblConfig_Extension.isActiveColumn] = value;
                }
            }
            
            /// <summary>
            /// Direct boolean read with no null check, following the same pattern as the other flag
            /// columns.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRealTime {
                get {
                    return ((bool)(this[this.tabletblConfig_Extension.IsRealTimeColumn]));
                }
                set {
                    this[this.tabletblConfig_Extension.IsRealTimeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsEnabledForMitai {
                get {
                    return ((bool)(this[this.tabletblConfig_Extension.IsEnabledForMitaiColumn]));
                }
                set {
                    this[this.tabletblConfig_Extension.IsEnabledForMitaiColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool ExistsOnPBX {
                get {
                    return ((bool)(this[this.tabletblConfig_Extension.ExistsOnPBXColumn]));
                }
                set {
                    this[this.tabletblConfig_Extension.ExistsOnPBXColumn] = value;
                }
            }
            
            /// <summary>
            /// DateTime read with no guard. A DBNull here raises InvalidCastException directly.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_Extension.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_Extension.CreatedOnColumn] = value;
                }
            }
            
            /// <summary>
            /// Strings need the guard too: DBNull is not a string, so the reference cast throws
            /// InvalidCastException on a null column, and the catch turns that into
            /// StrongTypingException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_Extension.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_Extension\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Extension.CreatedByColumn] = value;
                }
            }
            
            /// <summary>
            /// Unguarded DateTime read, the same as CreatedOn, while its companion ModifiedBy below
            /// is guarded.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_Extension.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_Extension.ModifiedOnColumn] = value;
                }
            }
            
            /// <summary>
            /// Guarded string read. Test IsModifiedByNull before reading, or assign through
            /// SetModifiedByNull to clear it.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_Extension.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_Extension\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Extension.ModifiedByColumn] = value;
                }
            }
            
            /// <summary>
            /// Guarded string column with its Is/Set null pair lower in this class.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PreviousOwner {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_Extension.PreviousOwnerColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PreviousOwner\' in table \'tblConfig_Extension\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Extension.PreviousOwnerColumn] = value;
                }
            }
            
            /// <summary>
            /// Flag column with no null guard, read by unboxing to bool.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsGeneralBusinessHotdesking {
                get {
                    return ((bool)(this[this.tabletblConfig_Extension.IsGeneralBusinessHotdeskingColumn]));
                }
                set {
                    this[this.tabletblConfig_Extension.IsGeneralBusinessHotdeskingColumn] = value;
                }
            }
            
            /// <summary>
            /// Guarded Guid read. IsCreatedByClientIdNull reports whether a value is present.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_Extension.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_Extension\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Extension.CreatedByClientIdColumn] = value;
                }
            }
            
            /// <summary>
            /// Guarded Guid read, paired with IsModifiedByClientIdNull and
            /// SetModifiedByClientIdNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_Extension.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_Extension\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Extension.ModifiedByClientIdColumn] = value;
                }
            }
            
            /// <summary>
            /// Integer column with no null guard, so the stored object must be a boxed Int32.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int VirtualPortIdentifier {
                get {
                    return ((int)(this[this.tabletblConfig_Extension.VirtualPortIdentifierColumn]));
                }
                set {
                    this[this.tabletblConfig_Extension.VirtualPortIdentifierColumn] = value;
                }
            }
            
            /// <summary>
            /// Guarded Guid read. This column has its own IsFKComputerNull and SetFKComputerNull
            /// pair.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKComputer {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_Extension.FKComputerColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKComputer\' in table \'tblConfig_Extension\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Extension.FKComputerColumn] = value;
                }
            }
            
            /// <summary>
            /// Unguarded integer read, the same as VirtualPortIdentifier.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int PortState {
                get {
                    return ((int)(this[this.tabletblConfig_Extension.PortStateColumn]));
                }
                set {
                    this[this.tabletblConfig_Extension.PortStateColumn] = value;
                }
            }
            
            /// <summary>
            /// Guarded Guid read. Test IsFKCallflowNull before reading to avoid the
            /// StrongTypingException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKCallflow {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_Extension.FKCallflowColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKCallflow\' in table \'tblConfig_Extension\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Extension.FKCallflowColumn] = value;
                }
            }
            
            /// <summary>
            /// Guarded string read for this table's IPAddress column, which is separate from the
            /// IPAddress property on node rows.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string IPAddress {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_Extension.IPAddressColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IPAddress\' in table \'tblConfig_Extension\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Extension.IPAddressColumn] = value;
                }
            }
            
            /// <summary>
            /// Guarded Guid read. Its null pair is IsFkCosNull/SetFkCosNull, with the same mixed
            /// casing as the property.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FkCos {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_Extension.FkCosColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FkCos\' in table \'tblConfig_Extension\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Extension.FkCosColumn] = value;
                }
            }
            
            /// <summary>
            /// Unguarded flag read for the external hot-desk setting.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsExternalHotDeskUserEnabled {
                get {
                    return ((bool)(this[this.tabletblConfig_Extension.IsExternalHotDeskUserEnabledColumn]));
                }
                set {
                    this[this.tabletblConfig_Extension.IsExternalHotDeskUserEnabledColumn] = value;
                }
            }
            
            /// <summary>
            /// Unguarded string read. A DBNull in this column raises InvalidCastException from the
            /// cast.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string HotDeskUserExternalDialingPrefix {
                get {
                    return ((string)(this[this.tabletblConfig_Extension.HotDeskUserExternalDialingPrefixColumn]));
                }
                set {
                    this[this.tabletblConfig_Extension.HotDeskUserExternalDialingPrefixColumn] = value;
                }
            }
            
            /// <summary>
            /// Unguarded string read. The prefix column above and this number column both expect a
            /// value to be present.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string HotDeskUserExternalNumber {
                get {
                    return ((string)(this[this.tabletblConfig_Extension.HotDeskUserExternalNumberColumn]));
                }
                set {
                    this[this.tabletblConfig_Extension.HotDeskUserExternalNumberColumn] = value;
                }
            }
            
            /// <summary>
            /// Follows the named parent relation. DataRow.GetParentRow returns null when no parent
            /// row matches the child's key values, so this property can yield null.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_VWM_CallflowRow tblConfig_VWM_CallflowRow {
                get {
                    // The relation is looked up by name on the table's ParentRelations on each
                    // access, and the result is cast to the typed parent row class.
                    return ((tblConfig_VWM_CallflowRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_VWM_Callflow_tblConfig_Extension_fk_constraint"])));
                }
                set {
                    // SetParentRow copies the parent's key values into this row's child columns
                    // for that relation, which is how the link is stored.
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_VWM_Callflow_tblConfig_Extension_fk_constraint"]);
                }
            }
            
            /// <summary>
            /// The node table is linked to this table by two relations, one named with Extension
            /// and one with Extension1. This property and the one further down each carry their
            /// relation name so they can be told apart, and they may return different node rows.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_NodeRow tblEnterpriseConfig_NodeRowBytblEnterpriseConfig_Node_tblConfig_Extension_fk_constraint {
                get {
                    // Resolves the parent node through the first relation only. The second
                    // relation is reached through the property that ends in
                    // Extension1_fk_constraint.
                    return ((tblEnterpriseConfig_NodeRow)(this.GetParentRow(this.Table.ParentRelations["tblEnterpriseConfig_Node_tblConfig_Extension_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblEnterpriseConfig_Node_tblConfig_Extension_fk_constraint"]);
                }
            }
            
            /// <summary>
            /// Parent computer row found through its named relation. The result is null if no
            /// parent row matches.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterprise_ComputerRow tblEnterprise_ComputerRow {
                get {
                    return ((tblEnterprise_ComputerRow)(this.GetParentRow(this.Table.ParentRelations["tblEnterprise_Computer_tblConfig_Extension_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblEnterprise_Computer_tblConfig_Extension_fk_constraint"]);
                }
            }
            
            /// <summary>
            /// Second navigation to a node row, through the Extension1 relation. Setting it changes
            /// only the columns of that relation.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_NodeRow tblEnterpriseConfig_NodeRowBytblEnterpriseConfig_Node_tblConfig_Extension1_fk_constraint {
                get {
                    return ((tblEnterpriseConfig_NodeRow)(this.GetParentRow(this.Table.ParentRelations["tblEnterpriseConfig_Node_tblConfig_Extension1_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblEnterpriseConfig_Node_tblConfig_Extension1_fk_constraint"]);
                }
            }
            
            /// <summary>
            /// Parent COS row found through its named relation. The cast is null-tolerant when no
            /// parent exists.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_COSRow tblConfig_COSRow {
                get {
                    return ((tblConfig_COSRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_COS_tblConfig_Extension_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_COS_tblConfig_Extension_fk_constraint"]);
                }
            }
            
            /// <summary>
            /// DataRow.IsNull reports whether the column holds DBNull. Checking this first is the
            /// way to read FKVoiceNode without an exception.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKVoiceNodeNull() {
                return this.IsNull(this.tabletblConfig_Extension.FKVoiceNodeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKVoiceNodeNull() {
                // Convert.DBNull is DBNull.Value, so after this call IsFKVoiceNodeNull returns
                // true and the FKVoiceNode getter throws.
                this[this.tabletblConfig_Extension.FKVoiceNodeColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Null test for FKFailOver, to be used before its guarded getter.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKFailOverNull() {
                return this.IsNull(this.tabletblConfig_Extension.FKFailOverColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKFailOverNull() {
                // Clears FKFailOver to DBNull, since the typed setter accepts only a Guid.
                this[this.tabletblConfig_Extension.FKFailOverColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIQPortIDNull() {
                // Null test for IQPortID. Use it before reading to avoid the
                // StrongTypingException.
                return this.IsNull(this.tabletblConfig_Extension.IQPortIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIQPortIDNull() {
                // Stores DBNull in IQPortID. Assigning 0 through the property would store a real
                // zero, not a null.
                this[this.tabletblConfig_Extension.IQPortIDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                // Null test for CreatedBy. A null string passed to the setter is a different value
                // from DBNull stored here.
                return this.IsNull(this.tabletblConfig_Extension.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                // Writes DBNull into CreatedBy so that IsCreatedByNull reports true.
                this[this.tabletblConfig_Extension.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                // Null test for ModifiedBy.
                return this.IsNull(this.tabletblConfig_Extension.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                // Clears ModifiedBy to DBNull.
                this[this.tabletblConfig_Extension.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPreviousOwnerNull() {
                // Null test for PreviousOwner.
                return this.IsNull(this.tabletblConfig_Extension.PreviousOwnerColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPreviousOwnerNull() {
                // Clears PreviousOwner to DBNull.
                this[this.tabletblConfig_Extension.PreviousOwnerColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                // Null test for CreatedByClientId.
                return this.IsNull(this.tabletblConfig_Extension.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                // Clears CreatedByClientId. Guid.Empty written through the setter would instead
                // count as a stored value.
                this[this.tabletblConfig_Extension.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                // Null test for ModifiedByClientId.
                return this.IsNull(this.tabletblConfig_Extension.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                // Clears ModifiedByClientId to DBNull.
                this[this.tabletblConfig_Extension.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKComputerNull() {
                // Null test for FKComputer.
                return this.IsNull(this.tabletblConfig_Extension.FKComputerColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKComputerNull() {
                // Clears FKComputer to DBNull.
                this[this.tabletblConfig_Extension.FKComputerColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKCallflowNull() {
                // Null test for FKCallflow.
                return this.IsNull(this.tabletblConfig_Extension.FKCallflowColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKCallflowNull() {
                // Clears FKCallflow to DBNull.
                this[this.tabletblConfig_Extension.FKCallflowColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIPAddressNull() {
                // Null test for this table's IPAddress column.
                return this.IsNull(this.tabletblConfig_Extension.IPAddressColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIPAddressNull() {
                // Clears IPAddress to DBNull.
                this[this.tabletblConfig_Extension.IPAddressColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFkCosNull() {
                // Null test for FkCos.
                return this.IsNull(this.tabletblConfig_Extension.FkCosColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFkCosNull() {
                // Clears FkCos to DBNull.
                this[this.tabletblConfig_Extension.FkCosColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Returns the child membership rows that reference this extension through the named
            /// relation. The result is never null.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_EmployeeExtensionMembersRow[] GettblConfig_EmployeeExtensionMembersRows() {
                // The relation is looked up by name. If the table has no relation with that name,
                // the lookup gives null, and an empty array comes back instead of calling
                // GetChildRows.
                if ((this.Table.ChildRelations["tblConfig_Extension_tblConfig_EmployeeExtensionMembers_fk_constraint"] == null)) {
                    return new tblConfig_EmployeeExtensionMembersRow[0];
                }
                else {
                    // GetChildRows returns the matching rows, and the cast to the typed array
                    // depends on the child table building an array of its own row class. With no
                    // matching children, the array has zero elements.
                    return ((tblConfig_EmployeeExtensionMembersRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_Extension_tblConfig_EmployeeExtensionMembers_fk_constraint"])));
                }
            }
            
            /// <summary>
            /// Same empty-on-missing-relation pattern, applied to extension group membership rows.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_ExtensionGroupMembersRow[] GettblConfig_ExtensionGroupMembersRows() {
                // A missing relation leads to a zero-length array, so callers can loop over the
                // result without a null check.
                if ((this.Table.ChildRelations["tblConfig_Extension_tblConfig_ExtensionGroupMembers_fk_constraint"] == null)) {
                    return new tblConfig_ExtensionGroupMembersRow[0];
                }
                else {
                    return ((tblConfig_ExtensionGroupMembersRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_Extension_tblConfig_ExtensionGroupMembers_fk_constraint"])));
                }
            }
            
            /// <summary>
            /// Same pattern for subscriber extension membership rows.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_CA_SubscriberExtensionMembersRow[] GettblConfig_CA_SubscriberExtensionMembersRows() {
                if ((this.Table.ChildRelations["tblConfig_Extension_tblConfig_CA_SubscriberExtensionMembers_fk_constraint"] == null)) {
                    return new tblConfig_CA_SubscriberExtensionMembersRow[0];
                }
                else {
                    return ((tblConfig_CA_SubscriberExtensionMembersRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_Extension_tblConfig_CA_SubscriberExtensionMembers_fk_constraint"])));
                }
            }
            
            /// <summary>
            /// Same pattern for hunt group membership rows.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_HuntGroupMembersRow[] GettblConfig_HuntGroupMembersRows() {
                if ((this.Table.ChildRelations["tblConfig_Extension_tblConfig_HuntGroupMembers_fk_constraint"] == null)) {
                    return new tblConfig_HuntGroupMembersRow[0];
                }
                else {
                    // The cast again depends on the child table producing a typed row array for
                    // this relation.
                    return ((tblConfig_HuntGroupMembersRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_Extension_tblConfig_HuntGroupMembers_fk_constraint"])));
                }
            }
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class tblEnterpriseConfig_NodeRow : global::System.Data.DataRow {
            /// <summary>
            /// Holds the typed node table this row belongs to. The constructor sets it once, and
            /// every column accessor and helper in this class reads its column objects through it.
            /// </summary>
            private tblEnterpriseConfig_NodeDataTable tabletblEnterpriseConfig_Node;
            
            /// <summary>
            /// Shorter alias that returns the result of the relation-named method it calls,
            /// unchanged.
            /// </summary>
            public tblConfig_AgentGroupRow[] GettblConfig_AgentGroupRows() {
                return this.GettblConfig_AgentGroupRowsBytblEnterpriseConfig_Node_tblConfig_AgentGroup_fk_constraint();
            }
            
            /// <summary>
            /// Shorter alias for the agent rows reached through the relation-named method.
            /// </summary>
            public tblConfig_AgentRow[] GettblConfig_AgentRows() {
                return this.GettblConfig_AgentRowsBytblEnterpriseConfig_Node_tblConfig_Agent_fk_constraint();
            }
            
            /// <summary>
            /// Null test for MediaServerController. It reads the column directly through the typed
            /// table reference.
            /// </summary>
            public bool IsMediaServerControllerNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node.MediaServerControllerColumn);
            }


            /// <summary>
            /// The cases for UMS, MSMQ_REF and CALLATOR_UCOPIA are stacked on one return, so any of
            /// the three gives true. Every other NodeType value, including CALLATOR_ICA, falls to
            /// default and gives false.
            /// </summary>
            public Boolean IsMultimedia() {
                switch (NodeType) {
                    case jaltaRen.Lookup.NodeTypes.UMS:
                    case jaltaRen.Lookup.NodeTypes.MSMQ_REF:
                    case jaltaRen.Lookup.NodeTypes.CALLATOR_UCOPIA:
                        return true;
                    default:
                        return false;
                }
            }

            /// <summary>
            /// True only for CALLATOR_ICA. CALLATOR_UCOPIA is classed as multimedia above, not
            /// here, so the two helpers can disagree for Callator-family nodes.
            /// </summary>
            public Boolean IsCallator() {
                // Plain equality against one value, so any node type other than CALLATOR_ICA,
                // including ones added later, returns false.
                return NodeType == jaltaRen.Lookup.NodeTypes.CALLATOR_ICA;
            }

            /// <summary>
            /// Read-only. It returns Guid.Empty when FkCountry is DBNull, so callers cannot tell a
            /// missing country from a stored empty Guid.
            /// </summary>
            public Guid CountryRefId {
                get {
                    // Goes through ValueOrDefault instead of a guarded cast, so a null column
                    // never throws here.
                    return ValueOrDefault<Guid>(tabletblEnterpriseConfig_Node.FkCountryColumn);
                }
            }

            /// <summary>
            /// Read-only. It gives Guid.Empty when FkAreaCode holds DBNull, and the stored Guid
            /// otherwise.
            /// </summary>
            public Guid AreaCodeRefId {
                get {
                    return ValueOrDefault<Guid>(tabletblEnterpriseConfig_Node.FkAreaCodeColumn);
                }
            }

            /// <summary>
            /// Returns 0 when MinimumDigits is DBNull. For example, a node with no minimum set
            /// reports 0, which is the same as an explicit zero.
            /// </summary>
            public Int32 MinPhoneNumberDigits {
                get {
                    return ValueOrDefault<Int32>(tabletblEnterpriseConfig_Node.MinimumDigitsColumn);
                }
            }

            /// <summary>
            /// Returns 0 when MaximumDigits is DBNull, so a caller that checks digits against min
            /// and max sees both bounds as 0 when neither is set.
            /// </summary>
            public Int32 MaxPhoneNumberDigits {
                get {
                    return ValueOrDefault<Int32>(tabletblEnterpriseConfig_Node.MaximumDigitsColumn);
                }
            }

            /// <summary>
            /// Returns default(T) for DBNull: Guid.Empty for a Guid and 0 for an Int32. Otherwise
            /// it unboxes the stored value. Unboxing needs T to match the stored type exactly, so
            /// asking for Int32 from a column that stores another numeric type throws
            /// InvalidCastException.
            /// </summary>
            private T ValueOrDefault<T>(DataColumn aColumn) {
                // The DBNull check has to come before the cast, because unboxing DBNull.Value to a
                // value type would throw.
                if(IsNull(aColumn)) {
                    return default(T);
                } else {
                    return (T)this[aColumn];
                }
            }

            /// <summary>
            /// Internal constructor that takes a DataRowBuilder, so code outside this assembly
            /// cannot call it. Rows are expected to come from the typed table's row creation.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblEnterpriseConfig_NodeRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                // Casts the base Table to the typed node table once and caches it, which is what
                // the column accessors then use.
                this.tabletblEnterpriseConfig_Node = ((tblEnterpriseConfig_NodeDataTable)(this.Table));
            }
            
            /// <summary>
            /// Guid primary key read with no null guard. The cast expects a value to be present.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tabletblEnterpriseConfig_Node.PkeyColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node.PkeyColumn] = value;
                }
            }
            
            /// <summary>
            /// Integer identifier read by a direct unboxing cast.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int NodeID {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Node.NodeIDColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node.NodeIDColumn] = value;
                }
            }
            
            /// <summary>
            /// Unguarded string read. A DBNull here raises InvalidCastException from the cast.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    return ((string)(this[this.tabletblEnterpriseConfig_Node.NameColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node.NameColumn] = value;
                }
            }
            
            /// <summary>
            /// Unguarded DateTime read, with no wrapper.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime LastModified {
                get {
                    return ((global::System.DateTime)(this[this.tabletblEnterpriseConfig_Node.LastModifiedColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node.LastModifiedColumn] = value;
                }
            }
            
            /// <summary>
            /// Unguarded string read for the node's IPAddress. It differs from the extension row's
            /// guarded IPAddress accessor.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string IPAddress {
                get {
                    return ((string)(this[this.tabletblEnterpriseConfig_Node.IPAddressColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node.IPAddressColumn] = value;
                }
            }
            
            /// <summary>
            /// Unguarded integer read. The port must be stored as a boxed Int32.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int IPPort {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Node.IPPortColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node.IPPortColumn] = value;
                }
            }
            
            /// <summary>
            /// Guarded integer read. When the column is DBNull the getter throws
            /// StrongTypingException rather than returning 0, and no ValueOrDefault fallback is
            /// used here.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int FKAuditHoldingCallsAfterXXSecs {
                get {
                    try {
                        return ((int)(this[this.tabletblEnterpriseConfig_Node.FKAuditHoldingCallsAfterXXSecsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        // Names the column and table in the message and keeps the cast failure as
                        // the inner exception.
                        throw new global::System.Data.StrongTypingException("The value for column \'FKAuditHoldingCallsAfterXXSecs\' in table \'tblEnterpriseConfig_Node\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node.FKAuditHoldingCallsAfterXXSecsColumn] = value;
                }
            }
            
            /// <summary>
            /// Same guarded integer pattern as the holding-calls column above.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int FKAuditPrimeLineCallsAfterXXSecs {
                get {
                    try {
                        return ((int)(this[this.tabletblEnterpriseConfig_Node.FKAuditPrimeLineCallsAfterXXSecsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKAuditPrimeLineCallsAfterXXSecs\' in table \'tblEnterpriseConfig_Node\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node.FKAuditPrimeLineCallsAfterXXSecsColumn] = value;
                }
            }
            
            /// <summary>
            /// Same guarded integer pattern, here for secondary-line calls.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int FKAuditSecondaryLineCallsAfterXXSecs {
                get {
                    try {
                        return ((int)(this[this.tabletblEnterpriseConfig_Node.FKAuditSecondaryLineCallsAfterXXSecsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKAuditSecondaryLineCallsAfterXXSecs\' in table \'tblEnterpriseConfig_Node\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node.FKAuditSecondaryLineCallsAfterXXSecsColumn] = value;
                }
            }
            
            /// <summary>
            /// Unguarded flag read by unboxing to bool.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IgnoreAllAgentSecondaryLines {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Node.IgnoreAllAgentSecondaryLinesColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node.IgnoreAllAgentSecondaryLinesColumn] = value;
                }
            }
            
            /// <summary>
            /// Unguarded integer read of FKNodeType.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int FKNodeType {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Node.FKNodeTypeColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node.FKNodeTypeColumn] = value;
                }
            }
            
            /// <summary>
            /// Unguarded Guid read. A null site value would raise InvalidCastException directly.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid FKSite {
                get {
                    return ((global::System.Guid)(this[this.tabletblEnterpriseConfig_Node.FKSiteColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node.FKSiteColumn] = value;
                }
            }
            
            /// <summary>
            /// Guarded Guid read. DBNull surfaces as StrongTypingException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid FKAlarmRule {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblEnterpriseConfig_Node.FKAlarmRuleColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKAlarmRule\' in table \'tblEnterpriseConfig_Node\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node.FKAlarmRuleColumn] = value;
                }
            }
            
            /// <summary>
            /// Typed as Guid, not string. Reading it while the column holds DBNull throws
            /// StrongTypingException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid FKComputerName {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblEnterpriseConfig_Node.FKComputerNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKComputerName\' in table \'tblEnterpriseConfig_Node\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node.FKComputerNameColumn] = value;
                }
            }
            
            /// <summary>
            /// Guarded DateTime read. A DBNull column makes the getter throw instead of returning
            /// DateTime.MinValue.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime DateAssigned {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tabletblEnterpriseConfig_Node.DateAssignedColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DateAssigned\' in table \'tblEnterpriseConfig_Node\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node.DateAssignedColumn] = value;
                }
            }
        }
    }
}
