/*
 * Strongly typed row classes for four tables of the DSYourSite data set, each a DataRow whose
 * properties cast the object returned by the DataRow indexer to the column's .NET type and write
 * values back through the same indexer. Column lookups go through DataColumn objects held by the
 * row's own typed table, which the row caches once and then reads on every access. Columns that
 * may hold DBNull get a getter that turns the failed cast into a StrongTypingException, plus an
 * IsXNull test and a SetXNull writer, so callers should test before reading. Relation names are
 * looked up in the table's ParentRelations or ChildRelations to reach a typed parent row or an
 * array of typed child rows.
 */
namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Types
{
        public partial class DSYourSite : global::System.Data.DataSet
    {

        public partial class tblConfig_QueueAnnouncement_RecordedAnnouncementRow : global::System.Data.DataRow
        {

            /// <summary>
            /// PlayOrder is read with a bare unboxing cast and has no IsPlayOrderNull helper, so a
            /// DBNull here reaches the caller as an InvalidCastException, not the
            /// StrongTypingException the nullable columns raise.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int PlayOrder
            {
                get
                {
                    return ((int)(this[this.tabletblConfig_QueueAnnouncement_RecordedAnnouncement.PlayOrderColumn]));
                }
                set
                {
                    // Writing through the DataRow indexer lets the column check the value's type,
                    // raises the table's ColumnChanging and ColumnChanged events, and moves an
                    // attached Unchanged row to Modified, so the change is picked up by a later
                    // update.
                    this[this.tabletblConfig_QueueAnnouncement_RecordedAnnouncement.PlayOrderColumn] = value;
                }
            }
            /// <summary>
            /// DateTime is a value type, so reading a DBNull CreatedOn fails the unboxing cast with
            /// InvalidCastException; nothing here supplies a default date.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.DateTime CreatedOn
            {
                get
                {
                    return ((global::System.DateTime)(this[this.tabletblConfig_QueueAnnouncement_RecordedAnnouncement.CreatedOnColumn]));
                }
                set
                {
                    this[this.tabletblConfig_QueueAnnouncement_RecordedAnnouncement.CreatedOnColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy
            {
                get
                {
                    try
                    {
                        // When the column holds DBNull the string cast throws
                        // InvalidCastException; the catch below rethrows it as
                        // StrongTypingException naming the column and table, keeping the original
                        // as the inner exception.
                        return ((string)(this[this.tabletblConfig_QueueAnnouncement_RecordedAnnouncement.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_QueueAnnouncement_RecordedAnnouncement\' is DBNull.", e);
                    }
                }
                set
                {
                    // Any string is stored as given; to record "no creator", use SetCreatedByNull
                    // so IsCreatedByNull can detect it.
                    this[this.tabletblConfig_QueueAnnouncement_RecordedAnnouncement.CreatedByColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.DateTime ModifiedOn
            {
                get
                {
                    // Unguarded like CreatedOn: a DBNull ModifiedOn throws InvalidCastException on
                    // read.
                    return ((global::System.DateTime)(this[this.tabletblConfig_QueueAnnouncement_RecordedAnnouncement.ModifiedOnColumn]));
                }
                set
                {
                    this[this.tabletblConfig_QueueAnnouncement_RecordedAnnouncement.ModifiedOnColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy
            {
                get
                {
                    try
                    {
                        // Same pattern as CreatedBy: a DBNull fails the cast and is reported as
                        // StrongTypingException; call IsModifiedByNull first to avoid the throw.
                        return ((string)(this[this.tabletblConfig_QueueAnnouncement_RecordedAnnouncement.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_QueueAnnouncement_RecordedAnnouncement\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tabletblConfig_QueueAnnouncement_RecordedAnnouncement.ModifiedByColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid CreatedByClientId
            {
                get
                {
                    try
                    {
                        return ((global::System.Guid)(this[this.tabletblConfig_QueueAnnouncement_RecordedAnnouncement.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_QueueAnnouncement_RecordedAnnouncement\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tabletblConfig_QueueAnnouncement_RecordedAnnouncement.CreatedByClientIdColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid ModifiedByClientId
            {
                get
                {
                    try
                    {
                        // A null ModifiedByClientId is reported only through the exception below
                        // or IsModifiedByClientIdNull; the getter has no other way to signal it.
                        return ((global::System.Guid)(this[this.tabletblConfig_QueueAnnouncement_RecordedAnnouncement.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_QueueAnnouncement_RecordedAnnouncement\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tabletblConfig_QueueAnnouncement_RecordedAnnouncement.ModifiedByClientIdColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_QueueAnnouncementRow tblConfig_QueueAnnouncementRow
            {
                get
                {
                    // Finds the relation by its exact name and returns the parent whose key equals
                    // this row's foreign-key values, or null when no parent row matches; the cast
                    // holds because the parent table yields rows of the typed class.
                    return ((tblConfig_QueueAnnouncementRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_QueueAnnouncement_tblConfig_QueueAnnouncement_RecordedAnnouncement_fk_constraint"])));
                }
                set
                {
                    // SetParentRow copies the parent's key values into this row's foreign-key
                    // columns; passing null writes DBNull into them instead. A row whose table is
                    // not the relation's parent table is rejected with an exception.
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_QueueAnnouncement_tblConfig_QueueAnnouncement_RecordedAnnouncement_fk_constraint"]);
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_RecordedAnnouncementRow tblConfig_RecordedAnnouncementRow
            {
                get
                {
                    // This row can have a parent through each of its two relations at once; each
                    // property follows only the relation named in its string, so the name must
                    // match the one the relation was registered under.
                    return ((tblConfig_RecordedAnnouncementRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_RecordedAnnouncement_tblConfig_QueueAnnouncement_RecordedAnnouncement_fk_constraint"])));
                }
                set
                {
                    // Assigning here rewrites only the foreign-key columns of this relation; the
                    // other parent link above is left unchanged.
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_RecordedAnnouncement_tblConfig_QueueAnnouncement_RecordedAnnouncement_fk_constraint"]);
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull()
            {
                // IsNull is true only while the column holds DBNull; a stored empty string counts
                // as not null.
                return this.IsNull(this.tabletblConfig_QueueAnnouncement_RecordedAnnouncement.CreatedByColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull()
            {
                // Convert.DBNull is the DBNull.Value singleton; after this call IsCreatedByNull
                // returns true and the CreatedBy getter throws StrongTypingException. A column set
                // to disallow nulls makes the assignment throw NoNullAllowedException instead.
                this[this.tabletblConfig_QueueAnnouncement_RecordedAnnouncement.CreatedByColumn] = global::System.Convert.DBNull;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull()
            {
                // Use as a guard before reading ModifiedBy: true means the getter would throw.
                return this.IsNull(this.tabletblConfig_QueueAnnouncement_RecordedAnnouncement.ModifiedByColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull()
            {
                this[this.tabletblConfig_QueueAnnouncement_RecordedAnnouncement.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull()
            {
                // Reports whether CreatedByClientId holds DBNull; true means the Guid getter would
                // throw StrongTypingException.
                return this.IsNull(this.tabletblConfig_QueueAnnouncement_RecordedAnnouncement.CreatedByClientIdColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull()
            {
                // Stores DBNull rather than Guid.Empty, so "no client" stays distinct from an
                // all-zero Guid value.
                this[this.tabletblConfig_QueueAnnouncement_RecordedAnnouncement.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull()
            {
                // Guard for the ModifiedByClientId getter, testing the same column the getter
                // reads.
                return this.IsNull(this.tabletblConfig_QueueAnnouncement_RecordedAnnouncement.ModifiedByClientIdColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull()
            {
                // After this call, IsModifiedByClientIdNull returns true until a Guid is assigned
                // again through the property setter.
                this[this.tabletblConfig_QueueAnnouncement_RecordedAnnouncement.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblEnterprise_ClusterNameRow : global::System.Data.DataRow
        {

            /// <summary>
            /// Owning typed table, cached once by the constructor so every accessor can reach its
            /// DataColumn properties without recasting Table; a DataRow stays in the table that
            /// created it, so the reference does not go stale.
            /// </summary>
            private tblEnterprise_ClusterNameDataTable tabletblEnterprise_ClusterName;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblEnterprise_ClusterNameRow(global::System.Data.DataRowBuilder rb) :
                    base(rb)
            {
                // The constructor is internal and takes a DataRowBuilder, which DataTable supplies
                // when it creates rows, so these rows come from the table rather than from
                // callers; the cast throws InvalidCastException if a table of another type builds
                // the row.
                this.tabletblEnterprise_ClusterName = ((tblEnterprise_ClusterNameDataTable)(this.Table));
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid Pkey
            {
                get
                {
                    // Key read with an unguarded Guid unboxing cast: a new row whose key was never
                    // set and has no column default holds DBNull and throws InvalidCastException
                    // here.
                    return ((global::System.Guid)(this[this.tabletblEnterprise_ClusterName.PkeyColumn]));
                }
                set
                {
                    // Changing the key alters which node rows GettblEnterpriseConfig_NodeRows
                    // finds; child rows follow only if a foreign-key constraint with a cascading
                    // update rule links the tables.
                    this[this.tabletblEnterprise_ClusterName.PkeyColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name
            {
                get
                {
                    try
                    {
                        // Name may be DBNull; the failed string cast is rethrown below as
                        // StrongTypingException, so check IsNameNull before reading.
                        return ((string)(this[this.tabletblEnterprise_ClusterName.NameColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'Name\' in table \'tblEnterprise_ClusterName\' is DBNull.", e);
                    }
                }
                set
                {
                    // Setting a string replaces a null Name; SetNameNull is the way back to
                    // DBNull.
                    this[this.tabletblEnterprise_ClusterName.NameColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.DateTime CreatedOn
            {
                get
                {
                    // Required-style column: no null helper exists, and DBNull fails the DateTime
                    // unboxing with InvalidCastException.
                    return ((global::System.DateTime)(this[this.tabletblEnterprise_ClusterName.CreatedOnColumn]));
                }
                set
                {
                    this[this.tabletblEnterprise_ClusterName.CreatedOnColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy
            {
                get
                {
                    try
                    {
                        // DBNull in CreatedBy fails this cast and is rethrown below with the
                        // column and table named.
                        return ((string)(this[this.tabletblEnterprise_ClusterName.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblEnterprise_ClusterName\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tabletblEnterprise_ClusterName.CreatedByColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.DateTime ModifiedOn
            {
                get
                {
                    // ModifiedOn has no null helpers; reading DBNull throws InvalidCastException
                    // straight to the caller.
                    return ((global::System.DateTime)(this[this.tabletblEnterprise_ClusterName.ModifiedOnColumn]));
                }
                set
                {
                    this[this.tabletblEnterprise_ClusterName.ModifiedOnColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy
            {
                get
                {
                    try
                    {
                        // Guarded like CreatedBy; IsModifiedByNull tells in advance whether this
                        // throws.
                        return ((string)(this[this.tabletblEnterprise_ClusterName.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblEnterprise_ClusterName\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tabletblEnterprise_ClusterName.ModifiedByColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid CreatedByClientId
            {
                get
                {
                    try
                    {
                        // Guid unboxing of DBNull fails and becomes StrongTypingException;
                        // IsCreatedByClientIdNull is the non-throwing check.
                        return ((global::System.Guid)(this[this.tabletblEnterprise_ClusterName.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblEnterprise_ClusterName\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tabletblEnterprise_ClusterName.CreatedByClientIdColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid ModifiedByClientId
            {
                get
                {
                    try
                    {
                        // Same guard as CreatedByClientId, applied to the modifying client's id
                        // column.
                        return ((global::System.Guid)(this[this.tabletblEnterprise_ClusterName.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblEnterprise_ClusterName\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tabletblEnterprise_ClusterName.ModifiedByClientIdColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNameNull()
            {
                // True only for DBNull; Name == "" reads fine and returns false here.
                return this.IsNull(this.tabletblEnterprise_ClusterName.NameColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetNameNull()
            {
                // Marks the name as absent; reading Name afterwards throws StrongTypingException
                // until a string is assigned.
                this[this.tabletblEnterprise_ClusterName.NameColumn] = global::System.Convert.DBNull;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull()
            {
                return this.IsNull(this.tabletblEnterprise_ClusterName.CreatedByColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull()
            {
                // Writes DBNull.Value; a column that disallows nulls rejects it with
                // NoNullAllowedException.
                this[this.tabletblEnterprise_ClusterName.CreatedByColumn] = global::System.Convert.DBNull;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull()
            {
                return this.IsNull(this.tabletblEnterprise_ClusterName.ModifiedByColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull()
            {
                this[this.tabletblEnterprise_ClusterName.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull()
            {
                // Non-throwing companion to the CreatedByClientId getter.
                return this.IsNull(this.tabletblEnterprise_ClusterName.CreatedByClientIdColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull()
            {
                this[this.tabletblEnterprise_ClusterName.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull()
            {
                return this.IsNull(this.tabletblEnterprise_ClusterName.ModifiedByClientIdColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull()
            {
                // Stores DBNull, not Guid.Empty, so the two states stay distinct.
                this[this.tabletblEnterprise_ClusterName.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_NodeRow[] GettblEnterpriseConfig_NodeRows()
            {
                // ChildRelations returns null for a name it does not hold, so this branch returns
                // a new zero-length array and callers can loop over the result without a null
                // check.
                if ((this.Table.ChildRelations["tblEnterprise_ClusterName_tblEnterpriseConfig_Node_fk_constraint"] == null))
                {
                    return new tblEnterpriseConfig_NodeRow[0];
                }
                else
                {
                    // GetChildRows collects the node rows whose foreign-key values equal this
                    // row's key and builds the array with the child table's row type, which is
                    // what lets the DataRow[] be cast to the typed array; a cluster with three
                    // matching nodes gives length 3.
                    return ((tblEnterpriseConfig_NodeRow[])(this.GetChildRows(this.Table.ChildRelations["tblEnterprise_ClusterName_tblEnterpriseConfig_Node_fk_constraint"])));
                }
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblEnterprise_ComputerRow : global::System.Data.DataRow
        {

            /// <summary>
            /// Cached owning table, assigned once in the constructor and read by every accessor
            /// below to reach its column objects.
            /// </summary>
            private tblEnterprise_ComputerDataTable tabletblEnterprise_Computer;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblEnterprise_ComputerRow(global::System.Data.DataRowBuilder rb) :
                    base(rb)
            {
                // Rows are created only through the table's DataRowBuilder; the cast fixes the
                // table type for all later column lookups and fails at construction if the table
                // is of another type.
                this.tabletblEnterprise_Computer = ((tblEnterprise_ComputerDataTable)(this.Table));
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid Pkey
            {
                get
                {
                    // Unguarded key read: DBNull throws InvalidCastException, as no IsPkeyNull
                    // helper exists.
                    return ((global::System.Guid)(this[this.tabletblEnterprise_Computer.PkeyColumn]));
                }
                set
                {
                    this[this.tabletblEnterprise_Computer.PkeyColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ComputerName
            {
                get
                {
                    // No try/catch and no IsComputerNameNull helper: the accessors treat this
                    // column as required, and a DBNull surfaces as InvalidCastException.
                    return ((string)(this[this.tabletblEnterprise_Computer.ComputerNameColumn]));
                }
                set
                {
                    this[this.tabletblEnterprise_Computer.ComputerNameColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ComputerIP
            {
                get
                {
                    // Kept as a plain string; the row neither parses nor validates the address
                    // text.
                    return ((string)(this[this.tabletblEnterprise_Computer.ComputerIPColumn]));
                }
                set
                {
                    this[this.tabletblEnterprise_Computer.ComputerIPColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ExchangeRouterInboundPort
            {
                get
                {
                    // No range check on read or write: a value such as 70000 or -1 is stored and
                    // returned unchanged.
                    return ((int)(this[this.tabletblEnterprise_Computer.ExchangeRouterInboundPortColumn]));
                }
                set
                {
                    this[this.tabletblEnterprise_Computer.ExchangeRouterInboundPortColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int CallsWaitingIntervalSeconds
            {
                get
                {
                    // Raw int with no unit conversion in the row; DBNull throws
                    // InvalidCastException.
                    return ((int)(this[this.tabletblEnterprise_Computer.CallsWaitingIntervalSecondsColumn]));
                }
                set
                {
                    this[this.tabletblEnterprise_Computer.CallsWaitingIntervalSecondsColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int PollingDelayMilliseconds
            {
                get
                {
                    // Also an unguarded int; a value of 0 is stored and returned like any other.
                    return ((int)(this[this.tabletblEnterprise_Computer.PollingDelayMillisecondsColumn]));
                }
                set
                {
                    this[this.tabletblEnterprise_Computer.PollingDelayMillisecondsColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string AlternateDomainRoot
            {
                get
                {
                    try
                    {
                        // Nullable column: the failed cast below becomes StrongTypingException,
                        // and the two string literals join into one message.
                        return ((string)(this[this.tabletblEnterprise_Computer.AlternateDomainRootColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'AlternateDomainRoot\' in table \'tblEnterprise_Computer\' is DBNu" +
                                "ll.", e);
                    }
                }
                set
                {
                    this[this.tabletblEnterprise_Computer.AlternateDomainRootColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int DiagnosticsIntervalMinutes
            {
                get
                {
                    // Required int, read without a DBNull guard and stored without range checks.
                    return ((int)(this[this.tabletblEnterprise_Computer.DiagnosticsIntervalMinutesColumn]));
                }
                set
                {
                    this[this.tabletblEnterprise_Computer.DiagnosticsIntervalMinutesColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string MiXMLUsername
            {
                get
                {
                    try
                    {
                        // DBNull here is rethrown as StrongTypingException; IsMiXMLUsernameNull is
                        // the non-throwing test.
                        return ((string)(this[this.tabletblEnterprise_Computer.MiXMLUsernameColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'MiXMLUsername\' in table \'tblEnterprise_Computer\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tabletblEnterprise_Computer.MiXMLUsernameColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string MiXMLPassword
            {
                get
                {
                    try
                    {
                        // Same null handling as MiXMLUsername; the getter returns the stored
                        // string without any change.
                        return ((string)(this[this.tabletblEnterprise_Computer.MiXMLPasswordColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'MiXMLPassword\' in table \'tblEnterprise_Computer\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tabletblEnterprise_Computer.MiXMLPasswordColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.DateTime CreatedOn
            {
                get
                {
                    // No null helpers: DBNull fails the DateTime unboxing with
                    // InvalidCastException.
                    return ((global::System.DateTime)(this[this.tabletblEnterprise_Computer.CreatedOnColumn]));
                }
                set
                {
                    this[this.tabletblEnterprise_Computer.CreatedOnColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy
            {
                get
                {
                    try
                    {
                        // Guarded string read; DBNull is reported as StrongTypingException naming
                        // tblEnterprise_Computer.
                        return ((string)(this[this.tabletblEnterprise_Computer.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblEnterprise_Computer\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tabletblEnterprise_Computer.CreatedByColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.DateTime ModifiedOn
            {
                get
                {
                    // Unguarded DateTime read like CreatedOn.
                    return ((global::System.DateTime)(this[this.tabletblEnterprise_Computer.ModifiedOnColumn]));
                }
                set
                {
                    this[this.tabletblEnterprise_Computer.ModifiedOnColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy
            {
                get
                {
                    try
                    {
                        // Guarded string read; check IsModifiedByNull first to avoid the
                        // exception.
                        return ((string)(this[this.tabletblEnterprise_Computer.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblEnterprise_Computer\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tabletblEnterprise_Computer.ModifiedByColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid CreatedByClientId
            {
                get
                {
                    try
                    {
                        // Guid unboxing of DBNull fails here and is rethrown below; Guid.Empty is
                        // never substituted.
                        return ((global::System.Guid)(this[this.tabletblEnterprise_Computer.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblEnterprise_Computer\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tabletblEnterprise_Computer.CreatedByClientIdColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid ModifiedByClientId
            {
                get
                {
                    try
                    {
                        // Guarded like CreatedByClientId; IsModifiedByClientIdNull reports the
                        // null case.
                        return ((global::System.Guid)(this[this.tabletblEnterprise_Computer.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblEnterprise_Computer\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tabletblEnterprise_Computer.ModifiedByClientIdColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int AppTypeValue
            {
                get
                {
                    // Returned as a raw int; no mapping to a named value happens in the row, and
                    // DBNull throws InvalidCastException.
                    return ((int)(this[this.tabletblEnterprise_Computer.AppTypeValueColumn]));
                }
                set
                {
                    this[this.tabletblEnterprise_Computer.AppTypeValueColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Domain
            {
                get
                {
                    try
                    {
                        // Nullable string; a DBNull Domain raises StrongTypingException, so test
                        // IsDomainNull before reading.
                        return ((string)(this[this.tabletblEnterprise_Computer.DomainColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'Domain\' in table \'tblEnterprise_Computer\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tabletblEnterprise_Computer.DomainColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string MitaiBindingIP
            {
                get
                {
                    try
                    {
                        // Address kept as text with no parsing; DBNull is rethrown as
                        // StrongTypingException.
                        return ((string)(this[this.tabletblEnterprise_Computer.MitaiBindingIPColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'MitaiBindingIP\' in table \'tblEnterprise_Computer\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tabletblEnterprise_Computer.MitaiBindingIPColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int MaxAllowedConcurrentUpdateDownloaders
            {
                get
                {
                    // Unguarded int; neither accessor limits the value, so 0 or a negative count
                    // is stored as given.
                    return ((int)(this[this.tabletblEnterprise_Computer.MaxAllowedConcurrentUpdateDownloadersColumn]));
                }
                set
                {
                    this[this.tabletblEnterprise_Computer.MaxAllowedConcurrentUpdateDownloadersColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAlternateDomainRootNull()
            {
                // True only for DBNull; an empty string counts as a value.
                return this.IsNull(this.tabletblEnterprise_Computer.AlternateDomainRootColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAlternateDomainRootNull()
            {
                // After this, reading AlternateDomainRoot throws StrongTypingException until a
                // string is set.
                this[this.tabletblEnterprise_Computer.AlternateDomainRootColumn] = global::System.Convert.DBNull;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMiXMLUsernameNull()
            {
                // Guard for the MiXMLUsername getter.
                return this.IsNull(this.tabletblEnterprise_Computer.MiXMLUsernameColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMiXMLUsernameNull()
            {
                // Stores DBNull.Value; rejected with NoNullAllowedException if the column
                // disallows nulls.
                this[this.tabletblEnterprise_Computer.MiXMLUsernameColumn] = global::System.Convert.DBNull;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMiXMLPasswordNull()
            {
                // Guard for the MiXMLPassword getter, reading the same column.
                return this.IsNull(this.tabletblEnterprise_Computer.MiXMLPasswordColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMiXMLPasswordNull()
            {
                // Clears the column to DBNull, which IsMiXMLPasswordNull then reports as true.
                this[this.tabletblEnterprise_Computer.MiXMLPasswordColumn] = global::System.Convert.DBNull;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull()
            {
                return this.IsNull(this.tabletblEnterprise_Computer.CreatedByColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull()
            {
                this[this.tabletblEnterprise_Computer.CreatedByColumn] = global::System.Convert.DBNull;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull()
            {
                return this.IsNull(this.tabletblEnterprise_Computer.ModifiedByColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull()
            {
                this[this.tabletblEnterprise_Computer.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull()
            {
                // True when CreatedByClientId holds DBNull and its getter would throw.
                return this.IsNull(this.tabletblEnterprise_Computer.CreatedByClientIdColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull()
            {
                this[this.tabletblEnterprise_Computer.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull()
            {
                return this.IsNull(this.tabletblEnterprise_Computer.ModifiedByClientIdColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull()
            {
                this[this.tabletblEnterprise_Computer.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDomainNull()
            {
                // Guard for the Domain getter; false for an empty string.
                return this.IsNull(this.tabletblEnterprise_Computer.DomainColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDomainNull()
            {
                this[this.tabletblEnterprise_Computer.DomainColumn] = global::System.Convert.DBNull;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMitaiBindingIPNull()
            {
                // Guard for the MitaiBindingIP getter.
                return this.IsNull(this.tabletblEnterprise_Computer.MitaiBindingIPColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMitaiBindingIPNull()
            {
                // Clears the address to DBNull so IsMitaiBindingIPNull reports true.
                this[this.tabletblEnterprise_Computer.MitaiBindingIPColumn] = global::System.Convert.DBNull;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_ExtensionRow[] GettblConfig_ExtensionRows()
            {
                // An unknown relation name yields null from ChildRelations, and the method returns
                // a new empty array instead of throwing.
                if ((this.Table.ChildRelations["tblEnterprise_Computer_tblConfig_Extension_fk_constraint"] == null))
                {
                    return new tblConfig_ExtensionRow[0];
                }
                else
                {
                    // Child rows are matched by this computer's key and the typed cast relies on
                    // the extension table's row type; two linked extensions give length 2.
                    return ((tblConfig_ExtensionRow[])(this.GetChildRows(this.Table.ChildRelations["tblEnterprise_Computer_tblConfig_Extension_fk_constraint"])));
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_SiteRow[] GettblEnterpriseConfig_SiteRows()
            {
                // Same null-relation fallback: an absent relation gives a zero-length array, never
                // null.
                if ((this.Table.ChildRelations["tblEnterprise_Computer_tblEnterpriseConfig_Site_fk_constraint"] == null))
                {
                    return new tblEnterpriseConfig_SiteRow[0];
                }
                else
                {
                    // Returns the site rows whose foreign key equals this computer's key, as the
                    // site table's typed row array.
                    return ((tblEnterpriseConfig_SiteRow[])(this.GetChildRows(this.Table.ChildRelations["tblEnterprise_Computer_tblEnterpriseConfig_Site_fk_constraint"])));
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_PlayListComputerMembersRow[] GettblConfig_PlayListComputerMembersRows()
            {
                // Absent relation name means an empty array, so callers need no null check.
                if ((this.Table.ChildRelations["tblEnterprise_Computer_tblConfig_PlayListComputerMembers_fk_constraint"] == null))
                {
                    return new tblConfig_PlayListComputerMembersRow[0];
                }
                else
                {
                    // Collects the play-list membership rows that reference this computer through
                    // the named relation.
                    return ((tblConfig_PlayListComputerMembersRow[])(this.GetChildRows(this.Table.ChildRelations["tblEnterprise_Computer_tblConfig_PlayListComputerMembers_fk_constraint"])));
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_NodeMembersRow[] GettblEnterpriseConfig_NodeMembersRows()
            {
                // Last relation lookup; a missing name again gives a zero-length array.
                if ((this.Table.ChildRelations["tblEnterprise_Computer_tblEnterpriseConfig_NodeMembers_fk_constraint"] == null))
                {
                    return new tblEnterpriseConfig_NodeMembersRow[0];
                }
                else
                {
                    // Returns the node-membership rows whose foreign key matches this computer; a
                    // computer in no node gives length 0.
                    return ((tblEnterpriseConfig_NodeMembersRow[])(this.GetChildRows(this.Table.ChildRelations["tblEnterprise_Computer_tblEnterpriseConfig_NodeMembers_fk_constraint"])));
                }
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow : global::System.Data.DataRow
        {

            /// <summary>
            /// Owning typed table, cached by the constructor for all column lookups in this row.
            /// </summary>
            private tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIDataTable tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow(global::System.Data.DataRowBuilder rb) :
                    base(rb)
            {
                // Set once from Table when the DataRowBuilder creates the row; the cast fails if a
                // table of another type built it.
                this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI = ((tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIDataTable)(this.Table));
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid Pkey
            {
                get
                {
                    // Unguarded key read: DBNull throws InvalidCastException.
                    return ((global::System.Guid)(this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.PkeyColumn]));
                }
                set
                {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.PkeyColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMDREnabled
            {
                get
                {
                    // bool is unboxed directly with no null helper, so a DBNull surfaces as
                    // InvalidCastException, never as false.
                    return ((bool)(this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.IsMDREnabledColumn]));
                }
                set
                {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.IsMDREnabledColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int SecondsToDelayOpen
            {
                get
                {
                    // Raw int; neither accessor range-checks it, so 0 or negatives are stored as
                    // given.
                    return ((int)(this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.SecondsToDelayOpenColumn]));
                }
                set
                {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.SecondsToDelayOpenColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int MaxMessagePerSecond
            {
                get
                {
                    // Unguarded int read; any value, including 0, is accepted by the setter below.
                    return ((int)(this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.MaxMessagePerSecondColumn]));
                }
                set
                {
                    this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.MaxMessagePerSecondColumn] = value;
                }
            }
        }
    }
}
#pragma warning restore 1591
