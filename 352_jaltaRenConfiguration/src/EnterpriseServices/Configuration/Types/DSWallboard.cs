/*
 * Typed row classes nested in the DSWallboard DataSet give lookup tables for wall boards and signs
 * int and string properties in place of untyped DataRow column access, and return related child
 * rows as typed arrays. Each row class stores its owning typed table in a private field when it is
 * constructed, and every column accessor goes through that table's column objects. As a result, a
 * row only works inside a table of its matching type. Each child-row getter finds a DataRelation
 * by name in the table's ChildRelations and returns an empty array when no relation has that name.
 * Everything here reads and writes in-memory row values only; no member opens a connection or runs
 * a query.
 */
using System.CodeDom.Compiler;
using System.Diagnostics;

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Types
{
    public partial class DSWallboard : System.Data.DataSet
    {
        public partial class tblConfig_ScheduleRow : System.Data.DataRow
        {
            /// <summary>
            /// Returns the plan rows linked to this schedule row through the relation whose name
            /// ends in 1, resolved through base.Table. A zero-length array comes back in two cases:
            /// when ChildRelations has no relation of that name, because the string indexer then
            /// yields null, and when the relation exists but no plan row matches. Callers cannot
            /// tell these two cases apart from the result alone.
            /// </summary>
            [DebuggerNonUserCode(), GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public tblWallBoarder_PlanRow[] GettblWallBoarder_PlanRowsBytblConfig_Schedule_tblWallBoarder_Plan1()
            {
                // The relation name appears twice, once in this test and once in the fetch below.
                // If the relation is renamed but these strings are not, the test fails and the
                // method returns an empty array without raising any error.
                if ((base.Table.ChildRelations["tblConfig_Schedule_tblWallBoarder_Plan1"] == null))
                {
                    // A new zero-length array is returned on each call, so callers can loop over
                    // the result or read Length without first checking for null.
                    return new tblWallBoarder_PlanRow[0];
                }
                else
                {
                    // GetChildRows returns a DataRow[]. The cast to tblWallBoarder_PlanRow[]
                    // succeeds only if the array's runtime element type is tblWallBoarder_PlanRow;
                    // otherwise it throws InvalidCastException. Example: a schedule row with three
                    // matching plan rows under this relation gives an array of length 3.
                    return ((tblWallBoarder_PlanRow[])(base.GetChildRows(base.Table.ChildRelations["tblConfig_Schedule_tblWallBoarder_Plan1"])));
                }
            }

            /// <summary>
            /// Performs the same lookup as the first plan getter, but through the relation whose
            /// name ends in 2. The three schedule-to-plan relations are queried independently, so a
            /// caller that wants every linked plan must call each getter and combine the arrays
            /// itself.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode(), System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public tblWallBoarder_PlanRow[] GettblWallBoarder_PlanRowsBytblConfig_Schedule_tblWallBoarder_Plan2()
            {
                if ((base.Table.ChildRelations["tblConfig_Schedule_tblWallBoarder_Plan2"] == null))
                {
                    return new tblWallBoarder_PlanRow[0];
                }
                else
                {
                    // This uses the same array cast as the first getter, so the same rule on the
                    // element type applies.
                    return ((tblWallBoarder_PlanRow[])(base.GetChildRows(base.Table.ChildRelations["tblConfig_Schedule_tblWallBoarder_Plan2"])));
                }
            }

            /// <summary>
            /// This third variant uses the relation whose name ends in 3. It has the same
            /// empty-array fallback and the same cast rule as the two getters above it.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode(), System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public tblWallBoarder_PlanRow[] GettblWallBoarder_PlanRowsBytblConfig_Schedule_tblWallBoarder_Plan3()
            {
                if ((base.Table.ChildRelations["tblConfig_Schedule_tblWallBoarder_Plan3"] == null))
                {
                    return new tblWallBoarder_PlanRow[0];
                }
                else
                {
                    return ((tblWallBoarder_PlanRow[])(base.GetChildRows(base.Table.ChildRelations["tblConfig_Schedule_tblWallBoarder_Plan3"])));
                }
            }
        }

        /// <summary>
        /// Row for the message-playing-types lookup. It has an int key, a Name that can hold
        /// DBNull, and navigation to firmware rows that refer to this row.
        /// </summary>
        public class tblLookup_WallBoardMessagePlayingTypesRow : System.Data.DataRow
        {
            /// <summary>
            /// Holds the typed owning table, set once in the constructor. Every accessor in this
            /// class reads its column object from this field, so the field must be set before any
            /// property is used.
            /// </summary>
            private tblLookup_WallBoardMessagePlayingTypesDataTable tabletblLookup_WallBoardMessagePlayingTypes;

            /// <summary>
            /// The constructor is internal and takes a DataRowBuilder, so rows are created through
            /// the owning DataTable rather than with new from outside the assembly. The cast of
            /// this.Table throws InvalidCastException if the builder belongs to a table of some
            /// other type.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode(), System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal tblLookup_WallBoardMessagePlayingTypesRow(System.Data.DataRowBuilder rb) : 
                    base(rb)
            {
                this.tabletblLookup_WallBoardMessagePlayingTypes = ((tblLookup_WallBoardMessagePlayingTypesDataTable)(this.Table));
            }

            /// <summary>
            /// Pkey gets the column value as a boxed object and unboxes it to int. If the column
            /// holds DBNull, the unboxing throws InvalidCastException, because this class offers no
            /// IsPkeyNull check. The setter boxes the int and writes it through the same column
            /// object.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode(), System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public int Pkey
            {
                get
                {
                    return ((int)(this[this.tabletblLookup_WallBoardMessagePlayingTypes.PkeyColumn]));
                }
                set
                {
                    this[this.tabletblLookup_WallBoardMessagePlayingTypes.PkeyColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCode(), System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string Name
            {
                get
                {
                    // The try block makes a DBNull Name surface as StrongTypingException, which
                    // names this table and column, instead of as a bare cast error.
                    try
                    {
                        return ((string)(this[this.tabletblLookup_WallBoardMessagePlayingTypes.NameColumn]));
                    }
                    catch (System.InvalidCastException e)
                    {
                        // The original InvalidCastException is passed as the inner exception.
                        // Example: after SetNameNull, IsNameNull returns true, and reading Name
                        // ends here with StrongTypingException. For this reason, callers should
                        // test IsNameNull before reading Name.
                        throw new System.Data.StrongTypingException("The value for column \'Name\' in table \'tblLookup_WallBoardMessagePlayingTypes\' is DB" +
                                "Null.", e);
                    }
                }
                set
                {
                    this[this.tabletblLookup_WallBoardMessagePlayingTypes.NameColumn] = value;
                }
            }
            
            /// <summary>
            /// Uses DataRow.IsNull on the typed Name column. This check lets callers read Name
            /// without hitting the StrongTypingException path.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode(), System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsNameNull()
            {
                return this.IsNull(this.tabletblLookup_WallBoardMessagePlayingTypes.NameColumn);
            }
            
            /// <summary>
            /// Writes System.Convert.DBNull into Name, which is the value IsNameNull tests for.
            /// IsNameNull then stays true until a string is assigned through the Name setter.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode(), System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetNameNull()
            {
                this[this.tabletblLookup_WallBoardMessagePlayingTypes.NameColumn] = System.Convert.DBNull;
            }

            /// <summary>
            /// Returns the firmware rows that point at this playing-type row through the named
            /// relation, cast to the typed firmware row array. If no relation of that name is
            /// registered, it returns an empty array.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode(), System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public tblWallBoarder_WallSign_FirmWareRow[] GettblWallBoarder_WallSign_FirmWareRows()
            {
                if ((this.Table.ChildRelations["tblLookup_WallBoardMessagePlayingTypes_tblWallBoarder_WallSign_FirmWare"] == null))
                {
                    return new tblWallBoarder_WallSign_FirmWareRow[0];
                }
                else
                {
                    // The cast has the same rule as the plan getters: it succeeds only if the
                    // runtime element type of the returned array is
                    // tblWallBoarder_WallSign_FirmWareRow.
                    return ((tblWallBoarder_WallSign_FirmWareRow[])(this.GetChildRows(this.Table.ChildRelations["tblLookup_WallBoardMessagePlayingTypes_tblWallBoarder_WallSign_FirmWare"])))
;
                }
            }
        }

        /// <summary>
        /// Row for the running-state lookup. It has the same shape as the playing-types row: an int
        /// key, a Name that can hold DBNull with the same StrongTypingException wrapping, and its
        /// own relation into the firmware table.
        /// </summary>
        public class tblLookup_WallBoardRunningStateRow : System.Data.DataRow
        {
            /// <summary>
            /// Holds the typed owning table, cast once at construction. Every column accessor below
            /// depends on it.
            /// </summary>
            private tblLookup_WallBoardRunningStateDataTable tabletblLookup_WallBoardRunningState;

            /// <summary>
            /// The cast of this.Table throws InvalidCastException unless the builder comes from the
            /// typed running-state table.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode(), System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal tblLookup_WallBoardRunningStateRow(System.Data.DataRowBuilder rb) : 
                    base(rb)
            {
                this.tabletblLookup_WallBoardRunningState = ((tblLookup_WallBoardRunningStateDataTable)(this.Table));
            }

            [System.Diagnostics.DebuggerNonUserCode(), System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public int Pkey
            {
                get
                {
                    // Unboxes the stored value to int. A DBNull key throws InvalidCastException,
                    // because no null check is offered for Pkey.
                    return ((int)(this[this.tabletblLookup_WallBoardRunningState.PkeyColumn]));
                }
                set
                {
                    this[this.tabletblLookup_WallBoardRunningState.PkeyColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCode(), System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string Name
            {
                get
                {
                    // A DBNull Name is reported as StrongTypingException, with the cast error kept
                    // as the inner exception. Call IsNameNull first to avoid it.
                    try
                    {
                        return ((string)(this[this.tabletblLookup_WallBoardRunningState.NameColumn]));
                    }
                    catch (System.InvalidCastException e)
                    {
                        throw new System.Data.StrongTypingException("The value for column \'Name\' in table \'tblLookup_WallBoardRunningState\' is DBNull" +
                                ".", e);
                    }
                }
                set
                {
                    this[this.tabletblLookup_WallBoardRunningState.NameColumn] = value;
                }
            }
            
            /// <summary>
            /// Returns true when Name holds DBNull, for example right after SetNameNull.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode(), System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsNameNull()
            {
                return this.IsNull(this.tabletblLookup_WallBoardRunningState.NameColumn);
            }
            
            /// <summary>
            /// Stores DBNull in Name, which makes IsNameNull return true and makes any later read
            /// of Name throw StrongTypingException.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode(), System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetNameNull()
            {
                this[this.tabletblLookup_WallBoardRunningState.NameColumn] = System.Convert.DBNull;
            }

            /// <summary>
            /// Finds the running-state-to-firmware relation by name and returns its child rows as a
            /// typed array, or a zero-length array when no relation of that name exists.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode(), System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public tblWallBoarder_WallSign_FirmWareRow[] GettblWallBoarder_WallSign_FirmWareRows()
            {
                if ((this.Table.ChildRelations["tblLookup_WallBoardRunningState_tblWallBoarder_WallSign_FirmWare"] == null))
                {
                    return new tblWallBoarder_WallSign_FirmWareRow[0];
                }
                else
                {
                    return ((tblWallBoarder_WallSign_FirmWareRow[])(this.GetChildRows(this.Table.ChildRelations["tblLookup_WallBoardRunningState_tblWallBoarder_WallSign_FirmWare"])))
;
                }
            }
        }

        /// <summary>
        /// Row for the ACD variable type lookup. It has an int key, a Name, an int Width, and
        /// navigation to variable rows. Unlike the two rows above, it has no null helpers and no
        /// exception wrapping on Name.
        /// </summary>
        public class tblLookup_WallSignACDVariableTypeRow : System.Data.DataRow
        {
            private tblLookup_WallSignACDVariableTypeDataTable tabletblLookup_WallSignACDVariableType;

            /// <summary>
            /// Casts this.Table once to the typed ACD-variable-type table, and every accessor uses
            /// that stored table afterwards.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode(), System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal tblLookup_WallSignACDVariableTypeRow(System.Data.DataRowBuilder rb) : 
                    base(rb)
            {
                this.tabletblLookup_WallSignACDVariableType = ((tblLookup_WallSignACDVariableTypeDataTable)(this.Table));
            }

            [System.Diagnostics.DebuggerNonUserCode(), System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public int Pkey
            {
                get
                {
                    return ((int)(this[this.tabletblLookup_WallSignACDVariableType.PkeyColumn]));
                }
                set
                {
                    this[this.tabletblLookup_WallSignACDVariableType.PkeyColumn] = value;
                }
            }
            
            /// <summary>
            /// Name is cast straight to string. A DBNull value therefore throws a plain
            /// InvalidCastException rather than StrongTypingException, and readers must expect the
            /// column to hold a string.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode(), System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string Name
            {
                get
                {
                    return ((string)(this[this.tabletblLookup_WallSignACDVariableType.NameColumn]));
                }
                set
                {
                    this[this.tabletblLookup_WallSignACDVariableType.NameColumn] = value;
                }
            }
            
            /// <summary>
            /// Width is unboxed to int in the same way as Pkey: the column must hold an int, and
            /// DBNull throws InvalidCastException.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode(), System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public int Width
            {
                get
                {
                    return ((int)(this[this.tabletblLookup_WallSignACDVariableType.WidthColumn]));
                }
                set
                {
                    this[this.tabletblLookup_WallSignACDVariableType.WidthColumn] = value;
                }
            }

            /// <summary>
            /// Returns the variable rows that reference this type row through the single relation
            /// named for this table and the variable table. It returns an empty array when that
            /// relation name is not registered.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode(), System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public tblWallBoarder_VariableRow[] GettblWallBoarder_VariableRows()
            {
                if ((this.Table.ChildRelations["tblLookup_WallSignACDVariableType_tblWallBoarder_Variable"] == null))
                {
                    return new tblWallBoarder_VariableRow[0];
                }
                else
                {
                    return ((tblWallBoarder_VariableRow[])(this.GetChildRows(this.Table.ChildRelations["tblLookup_WallSignACDVariableType_tblWallBoarder_Variable"])))
;
                }
            }
        }

        /// <summary>
        /// Row for the color lookup, with a key and a Name. It has three separately named relations
        /// into the variable table. Each getter below returns only the rows matched under its own
        /// relation, and nothing merges the three results.
        /// </summary>
        public class tblLookup_WallSignColorRow : System.Data.DataRow
        {
            /// <summary>
            /// Typed owning table for the color rows. The three relation getters reach
            /// ChildRelations through this.Table, which is the same table stored here.
            /// </summary>
            private tblLookup_WallSignColorDataTable tabletblLookup_WallSignColor;

            [System.Diagnostics.DebuggerNonUserCode(), System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal tblLookup_WallSignColorRow(System.Data.DataRowBuilder rb) : 
                    base(rb)
            {
                this.tabletblLookup_WallSignColor = ((tblLookup_WallSignColorDataTable)(this.Table));
            }

            [System.Diagnostics.DebuggerNonUserCode(), System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public int Pkey
            {
                get
                {
                    return ((int)(this[this.tabletblLookup_WallSignColor.PkeyColumn]));
                }
                set
                {
                    this[this.tabletblLookup_WallSignColor.PkeyColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCode(), System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string Name
            {
                get
                {
                    // Direct string cast: DBNull in Name throws InvalidCastException here.
                    return ((string)(this[this.tabletblLookup_WallSignColor.NameColumn]));
                }
                set
                {
                    this[this.tabletblLookup_WallSignColor.NameColumn] = value;
                }
            }

            /// <summary>
            /// Uses the relation with no numeric suffix. As in the other getters, a name that is
            /// not registered gives a zero-length array.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode(), System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public tblWallBoarder_VariableRow[] GettblWallBoarder_VariableRowsBytblLookup_WallSignColor_tblWallBoarder_Variable()
            {
                if ((this.Table.ChildRelations["tblLookup_WallSignColor_tblWallBoarder_Variable"] == null))
                {
                    return new tblWallBoarder_VariableRow[0];
                }
                else
                {
                    return ((tblWallBoarder_VariableRow[])(this.GetChildRows(this.Table.ChildRelations["tblLookup_WallSignColor_tblWallBoarder_Variable"])))
;
                }
            }
            
            /// <summary>
            /// Uses the relation whose name ends in 1. Example: if one variable row refers to this
            /// color under both the unsuffixed relation and this one, that row appears in both
            /// arrays.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode(), System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public tblWallBoarder_VariableRow[] GettblWallBoarder_VariableRowsBytblLookup_WallSignColor_tblWallBoarder_Variable1()
            {
                if ((this.Table.ChildRelations["tblLookup_WallSignColor_tblWallBoarder_Variable1"] == null))
                {
                    return new tblWallBoarder_VariableRow[0];
                }
                else
                {
                    return ((tblWallBoarder_VariableRow[])(this.GetChildRows(this.Table.ChildRelations["tblLookup_WallSignColor_tblWallBoarder_Variable1"])))
;
                }
            }
            
            /// <summary>
            /// Uses the relation whose name ends in 2. The fallback and the typed-array cast work
            /// the same way as in the other two color getters.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode(), System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public tblWallBoarder_VariableRow[] GettblWallBoarder_VariableRowsBytblLookup_WallSignColor_tblWallBoarder_Variable2()
            {
                if ((this.Table.ChildRelations["tblLookup_WallSignColor_tblWallBoarder_Variable2"] == null))
                {
                    return new tblWallBoarder_VariableRow[0];
                }
                else
                {
                    return ((tblWallBoarder_VariableRow[])(this.GetChildRows(this.Table.ChildRelations["tblLookup_WallSignColor_tblWallBoarder_Variable2"])))
;
                }
            }
        }

        /// <summary>
        /// Row for the display-mode lookup, with only a key and Name accessors. Both accessors cast
        /// the stored value directly, so DBNull in either one throws InvalidCastException.
        /// </summary>
        public class tblLookup_WallSignDisplayModeRow : System.Data.DataRow
        {
            private tblLookup_WallSignDisplayModeDataTable tabletblLookup_WallSignDisplayMode;

            [System.Diagnostics.DebuggerNonUserCode(), System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal tblLookup_WallSignDisplayModeRow(System.Data.DataRowBuilder rb) : 
                    base(rb)
            {
                // The cast fails with InvalidCastException unless this row was built for the typed
                // display-mode table.
                this.tabletblLookup_WallSignDisplayMode = ((tblLookup_WallSignDisplayModeDataTable)(this.Table));
            }

            [System.Diagnostics.DebuggerNonUserCode(), System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public int Pkey
            {
                get
                {
                    return ((int)(this[this.tabletblLookup_WallSignDisplayMode.PkeyColumn]));
                }
                set
                {
                    this[this.tabletblLookup_WallSignDisplayMode.PkeyColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCode(), System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string Name
            {
                get
                {
                    return ((string)(this[this.tabletblLookup_WallSignDisplayMode.NameColumn]));
                }
                set
                {
                    this[this.tabletblLookup_WallSignDisplayMode.NameColumn] = value;
                }
            }
        }

        /// <summary>
        /// Row for the effect lookup. Its key property is spelled PKey and reads PKeyColumn, unlike
        /// the Pkey used by the other lookup rows, so code written against another row's key name
        /// will not compile against this class.
        /// </summary>
        public class tblLookup_WallSignEffectRow : System.Data.DataRow
        {
            private tblLookup_WallSignEffectDataTable tabletblLookup_WallSignEffect;

            [System.Diagnostics.DebuggerNonUserCode(), System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal tblLookup_WallSignEffectRow(System.Data.DataRowBuilder rb) : 
                    base(rb)
            {
                this.tabletblLookup_WallSignEffect = ((tblLookup_WallSignEffectDataTable)(this.Table));
            }

            [System.Diagnostics.DebuggerNonUserCode(), System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public int PKey
            {
                get
                {
                    // Unboxes PKeyColumn to int. A DBNull value throws InvalidCastException.
                    return ((int)(this[this.tabletblLookup_WallSignEffect.PKeyColumn]));
                }
                set
                {
                    this[this.tabletblLookup_WallSignEffect.PKeyColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCode(), System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string Name
            {
                get
                {
                    return ((string)(this[this.tabletblLookup_WallSignEffect.NameColumn]));
                }
                set
                {
                    this[this.tabletblLookup_WallSignEffect.NameColumn] = value;
                }
            }
        }

        /// <summary>
        /// Row for the evaluation-type lookup. It has a key, a DisplayValue column in place of
        /// Name, and four separately named relations into the plan table: one unsuffixed and three
        /// ending in 1 to 3.
        /// </summary>
        public class tblLookup_WallSignEvaluationTypeRow : System.Data.DataRow
        {
            private tblLookup_WallSignEvaluationTypeDataTable tabletblLookup_WallSignEvaluationType;

            [System.Diagnostics.DebuggerNonUserCode(), System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal tblLookup_WallSignEvaluationTypeRow(System.Data.DataRowBuilder rb) : 
                    base(rb)
            {
                this.tabletblLookup_WallSignEvaluationType = ((tblLookup_WallSignEvaluationTypeDataTable)(this.Table));
            }

            [System.Diagnostics.DebuggerNonUserCode(), System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public int Pkey
            {
                get
                {
                    return ((int)(this[this.tabletblLookup_WallSignEvaluationType.PkeyColumn]));
                }
                set
                {
                    this[this.tabletblLookup_WallSignEvaluationType.PkeyColumn] = value;
                }
            }
            
            /// <summary>
            /// DisplayValue is cast straight to string, so DBNull in this column throws
            /// InvalidCastException. The class offers no IsDisplayValueNull helper.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode(), System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string DisplayValue
            {
                get
                {
                    return ((string)(this[this.tabletblLookup_WallSignEvaluationType.DisplayValueColumn]));
                }
                set
                {
                    this[this.tabletblLookup_WallSignEvaluationType.DisplayValueColumn] = value;
                }
            }

            /// <summary>
            /// Returns plan rows under the unsuffixed evaluation-type relation. It gives an empty
            /// array when that name is missing from ChildRelations, and also when no plan row
            /// matches.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode(), System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public tblWallBoarder_PlanRow[] GettblWallBoarder_PlanRowsBytblLookup_WallSignEvaluationType_tblWallBoarder_Plan()
            {
                if ((this.Table.ChildRelations["tblLookup_WallSignEvaluationType_tblWallBoarder_Plan"] == null))
                {
                    return new tblWallBoarder_PlanRow[0];
                }
                else
                {
                    return ((tblWallBoarder_PlanRow[])(this.GetChildRows(this.Table.ChildRelations["tblLookup_WallSignEvaluationType_tblWallBoarder_Plan"])))
;
                }
            }
            
            /// <summary>
            /// Returns plan rows under the relation ending in 1. This lookup is independent of the
            /// other three, so one plan row may appear in several of their results.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode(), System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public tblWallBoarder_PlanRow[] GettblWallBoarder_PlanRowsBytblLookup_WallSignEvaluationType_tblWallBoarder_Plan1()
            {
                if ((this.Table.ChildRelations["tblLookup_WallSignEvaluationType_tblWallBoarder_Plan1"] == null))
                {
                    return new tblWallBoarder_PlanRow[0];
                }
                else
                {
                    return ((tblWallBoarder_PlanRow[])(this.GetChildRows(this.Table.ChildRelations["tblLookup_WallSignEvaluationType_tblWallBoarder_Plan1"])))
;
                }
            }
            
            /// <summary>
            /// Returns plan rows under the relation ending in 2, with the same empty-array fallback
            /// and the same typed-array cast rule.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode(), System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public tblWallBoarder_PlanRow[] GettblWallBoarder_PlanRowsBytblLookup_WallSignEvaluationType_tblWallBoarder_Plan2()
            {
                if ((this.Table.ChildRelations["tblLookup_WallSignEvaluationType_tblWallBoarder_Plan2"] == null))
                {
                    return new tblWallBoarder_PlanRow[0];
                }
                else
                {
                    return ((tblWallBoarder_PlanRow[])(this.GetChildRows(this.Table.ChildRelations["tblLookup_WallSignEvaluationType_tblWallBoarder_Plan2"])))
;
                }
            }
            
            /// <summary>
            /// Returns plan rows under the relation ending in 3. To gather every plan linked to
            /// this evaluation type, a caller has to combine all four getters.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode(), System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public tblWallBoarder_PlanRow[] GettblWallBoarder_PlanRowsBytblLookup_WallSignEvaluationType_tblWallBoarder_Plan3()
            {
                if ((this.Table.ChildRelations["tblLookup_WallSignEvaluationType_tblWallBoarder_Plan3"] == null))
                {
                    return new tblWallBoarder_PlanRow[0];
                }
                else
                {
                    return ((tblWallBoarder_PlanRow[])(this.GetChildRows(this.Table.ChildRelations["tblLookup_WallSignEvaluationType_tblWallBoarder_Plan3"])))
;
                }
            }
        }

        /// <summary>
        /// Row for the justification lookup, with a key, a Name, and one relation into the variable
        /// table.
        /// </summary>
        public class tblLookup_WallSignJustificationRow : System.Data.DataRow
        {
            private tblLookup_WallSignJustificationDataTable tabletblLookup_WallSignJustification;

            [System.Diagnostics.DebuggerNonUserCode(), System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal tblLookup_WallSignJustificationRow(System.Data.DataRowBuilder rb) : 
                    base(rb)
            {
                this.tabletblLookup_WallSignJustification = ((tblLookup_WallSignJustificationDataTable)(this.Table));
            }

            [System.Diagnostics.DebuggerNonUserCode(), System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public int Pkey
            {
                get
                {
                    return ((int)(this[this.tabletblLookup_WallSignJustification.PkeyColumn]));
                }
                set
                {
                    this[this.tabletblLookup_WallSignJustification.PkeyColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCode(), System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string Name
            {
                get
                {
                    return ((string)(this[this.tabletblLookup_WallSignJustification.NameColumn]));
                }
                set
                {
                    this[this.tabletblLookup_WallSignJustification.NameColumn] = value;
                }
            }

            /// <summary>
            /// Resolves the justification-to-variable relation by name and casts the child rows to
            /// tblWallBoarder_VariableRow[]. It returns an empty array when that relation is
            /// absent.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode(), System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public tblWallBoarder_VariableRow[] GettblWallBoarder_VariableRows()
            {
                if ((this.Table.ChildRelations["tblLookup_WallSignJustification_tblWallBoarder_Variable"] == null))
                {
                    return new tblWallBoarder_VariableRow[0];
                }
                else
                {
                    return ((tblWallBoarder_VariableRow[])(this.GetChildRows(this.Table.ChildRelations["tblLookup_WallSignJustification_tblWallBoarder_Variable"])))
;
                }
            }
        }

        /// <summary>
        /// Row for the memory lookup. It has a key, a Description column in place of Name, and a
        /// relation into the sign table.
        /// </summary>
        public class tblLookup_WallSignMemoryRow : System.Data.DataRow
        {
            private tblLookup_WallSignMemoryDataTable tabletblLookup_WallSignMemory;

            [System.Diagnostics.DebuggerNonUserCode(), System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal tblLookup_WallSignMemoryRow(System.Data.DataRowBuilder rb) : 
                    base(rb)
            {
                this.tabletblLookup_WallSignMemory = ((tblLookup_WallSignMemoryDataTable)(this.Table));
            }

            [System.Diagnostics.DebuggerNonUserCode(), System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public int Pkey
            {
                get
                {
                    return ((int)(this[this.tabletblLookup_WallSignMemory.PkeyColumn]));
                }
                set
                {
                    this[this.tabletblLookup_WallSignMemory.PkeyColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCode(), System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string Description
            {
                get
                {
                    // Description is read with a direct string cast, so DBNull in this column
                    // throws InvalidCastException.
                    return ((string)(this[this.tabletblLookup_WallSignMemory.DescriptionColumn]));
                }
                set
                {
                    this[this.tabletblLookup_WallSignMemory.DescriptionColumn] = value;
                }
            }

            /// <summary>
            /// Returns the sign rows that reference this memory row through the named relation, or
            /// a zero-length array when that relation is not registered.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode(), System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public tblWallBoarder_SignRow[] GettblWallBoarder_SignRows()
            {
                if ((this.Table.ChildRelations["tblLookup_WallSignMemory_tblWallBoarder_Sign"] == null))
                {
                    return new tblWallBoarder_SignRow[0];
                }
                else
                {
                    // The cast requires the runtime element type of the returned array to be
                    // tblWallBoarder_SignRow; otherwise it throws InvalidCastException.
                    return ((tblWallBoarder_SignRow[])(this.GetChildRows(this.Table.ChildRelations["tblLookup_WallSignMemory_tblWallBoarder_Sign"])))
;
                }
            }
        }

        /// <summary>
        /// Row for the misc display-mode lookup, with only a key and a Name. Both are read by
        /// direct casts and have no null helpers.
        /// </summary>
        public class tblLookup_WallSignMiscDisplayModeRow : System.Data.DataRow
        {
            private tblLookup_WallSignMiscDisplayModeDataTable tabletblLookup_WallSignMiscDisplayMode;

            [System.Diagnostics.DebuggerNonUserCode(), System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal tblLookup_WallSignMiscDisplayModeRow(System.Data.DataRowBuilder rb) : 
                    base(rb)
            {
                this.tabletblLookup_WallSignMiscDisplayMode = ((tblLookup_WallSignMiscDisplayModeDataTable)(this.Table));
            }

            [System.Diagnostics.DebuggerNonUserCode(), System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public int Pkey
            {
                get
                {
                    return ((int)(this[this.tabletblLookup_WallSignMiscDisplayMode.PkeyColumn]));
                }
                set
                {
                    this[this.tabletblLookup_WallSignMiscDisplayMode.PkeyColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCode(), System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string Name
            {
                get
                {
                    return ((string)(this[this.tabletblLookup_WallSignMiscDisplayMode.NameColumn]));
                }
                set
                {
                    this[this.tabletblLookup_WallSignMiscDisplayMode.NameColumn] = value;
                }
            }
        }

        /// <summary>
        /// Row for the position lookup, with only a key and a Name. A DBNull value in either column
        /// throws InvalidCastException when read.
        /// </summary>
        public class tblLookup_WallSignPositionRow : System.Data.DataRow
        {
            private tblLookup_WallSignPositionDataTable tabletblLookup_WallSignPosition;

            [System.Diagnostics.DebuggerNonUserCode(), System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal tblLookup_WallSignPositionRow(System.Data.DataRowBuilder rb) : 
                    base(rb)
            {
                this.tabletblLookup_WallSignPosition = ((tblLookup_WallSignPositionDataTable)(this.Table));
            }

            [System.Diagnostics.DebuggerNonUserCode(), System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public int Pkey
            {
                get
                {
                    return ((int)(this[this.tabletblLookup_WallSignPosition.PkeyColumn]));
                }
                set
                {
                    this[this.tabletblLookup_WallSignPosition.PkeyColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCode(), System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string Name
            {
                get
                {
                    return ((string)(this[this.tabletblLookup_WallSignPosition.NameColumn]));
                }
                set
                {
                    this[this.tabletblLookup_WallSignPosition.NameColumn] = value;
                }
            }
        }

        /// <summary>
        /// Row for the special display-mode lookup, with only a key and a Name. Like the other
        /// display-mode rows, it has no child-row getter.
        /// </summary>
        public class tblLookup_WallSignSpecialDisplayModeRow : System.Data.DataRow
        {
            private tblLookup_WallSignSpecialDisplayModeDataTable tabletblLookup_WallSignSpecialDisplayMode;

            [System.Diagnostics.DebuggerNonUserCode(), System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal tblLookup_WallSignSpecialDisplayModeRow(System.Data.DataRowBuilder rb) : 
                    base(rb)
            {
                // The cast of this.Table fails unless the builder belongs to the typed special
                // display-mode table.
                this.tabletblLookup_WallSignSpecialDisplayMode = ((tblLookup_WallSignSpecialDisplayModeDataTable)(this.Table));
            }

            [System.Diagnostics.DebuggerNonUserCode(), System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public int Pkey
            {
                get
                {
                    return ((int)(this[this.tabletblLookup_WallSignSpecialDisplayMode.PkeyColumn]));
                }
                set
                {
                    this[this.tabletblLookup_WallSignSpecialDisplayMode.PkeyColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCode(), System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string Name
            {
                get
                {
                    return ((string)(this[this.tabletblLookup_WallSignSpecialDisplayMode.NameColumn]));
                }
                set
                {
                    this[this.tabletblLookup_WallSignSpecialDisplayMode.NameColumn] = value;
                }
            }
        }

        public partial class tblLookup_DeviceTypeRow : System.Data.DataRow
        {
            /// <summary>
            /// Holds the typed device-type table that this row belongs to. Accessors on this row
            /// type read their column objects through this field.
            /// </summary>
            private tblLookup_DeviceTypeDataTable tabletblLookup_DeviceType;
        }
    }
}
