/*
 * Turns a SOAP metadata reply about one table into column, primary-id, alternate-key and
 * relationship records. bm walks from Envelope through ExecuteResponse and Results into the value
 * of each key/value pair, mapping each element name to a numeric state and returning 255 for
 * anything it does not follow. bz reads the element type text at each AttributeMetadata. OX stores
 * each element's text, after AC.OC, in one shared attribute object or one relationship object, and
 * passes finished records to rC; columns first go through FinishAttribute, which derives sizes and
 * allowed-values text.
 */
using System;

namespace rms220i
{
    internal sealed class IDH : IIK
    {
        /// <summary>
        /// Working record shared in turn by columns (state 17), alternate keys (state 81) and the
        /// primary id (state 16). Every hand-off of it to rC is followed by a call to Y(), and for
        /// columns FinishAttribute reads its collected fields back before the hand-off.
        /// </summary>
        private IHe attribute;
        /// <summary>
        /// Collects the many-to-one fields from states 98 to 102. At state 97 a new IHR built from
        /// it goes to rC, and T() is then called on this working object before the next
        /// relationship's fields arrive.
        /// </summary>
        private IHR relationship;
        /// <summary>
        /// These three flags persist across columns; hasStateOptions is set but never cleared, so
        /// once seen it stays on for every later column of the same reply.
        /// </summary>
        private bool hasStateOptions = false;
        /// <summary>
        /// Cleared whenever an AttributeType arrives and set again only for PartyList. Targets
        /// entries therefore land in B and q only if AttributeType comes before Targets within the
        /// column.
        /// </summary>
        private bool isPartyList = false;
        /// <summary>
        /// Set or cleared in bz for every AttributeMetadata, based on the type text read by V().
        /// State 50 uses it to route Targets entries into cim.
        /// </summary>
        private bool isLookup = false;

        /// <summary>
        /// Both working objects are created once here and reused for every record of the reply.
        /// </summary>
        public IDH(ItN c) : base(c)
        {
            attribute = new IHe();
            relationship = new IHR();
        }

        /// <summary>
        /// Transition function: takes the state of the enclosing element and a child element's
        /// name, and returns the child's state. It returns 255 when the pair is not on a followed
        /// path. Since 255 has no case, nothing below an unmatched element is ever followed either.
        /// </summary>
        protected internal override int bm(int state, string name)
        {
            // 255 is the result for every name not matched below. That includes all children of
            // state 7 (the key element) and of every leaf state.
            int next = 255;
            // A reply is read from the root down: Envelope, Body, ExecuteResponse, ExecuteResult,
            // Results, then one state 6 per KeyValuePairOfstringanyType.
            switch (state)
            {
                case 0:
                    {
                        if (name.Equals("Envelope"))
                        {
                            next = 1;
                        }
                        break;
                    }

                case 1:
                    {
                        if (name.Equals("Body"))
                        {
                            next = 2;
                        }
                        break;
                    }

                case 2:
                    {
                        if (name.Equals("ExecuteResponse"))
                        {
                            next = 3;
                        }
                        break;
                    }

                case 3:
                    {
                        if (name.Equals("ExecuteResult"))
                        {
                            next = 4;
                        }
                        break;
                    }

                case 4:
                    {
                        if (name.Equals("Results"))
                        {
                            next = 5;
                        }
                        break;
                    }

                case 5:
                    {
                        if (name.Equals("KeyValuePairOfstringanyType"))
                        {
                            next = 6;
                        }
                        break;
                    }

                // Each pair has a key and a value. Only the value (state 8) has children that are
                // followed, and OX has no case for 7, so the key's text never reaches a field.
                case 6:
                    {
                        if (name.Equals("key"))
                        {
                            next = 7;
                        }
                        else if (name.Equals("value"))
                        {
                            next = 8;
                        }
                        break;
                    }

                // Four collections hang off the value: columns (9), the primary id column name
                // (16), alternate keys (80) and many-to-one relationships (96). The last is
                // matched with MCp.T rather than Equals.
                case 8:
                    {
                        if (name.Equals("Attributes"))
                        {
                            next = 9;
                        }
                        else if (name.Equals("PrimaryIdAttribute"))
                        {
                            next = 16;
                        }
                        else if (name.Equals("Keys"))
                        {
                            next = 80;
                        }
                        else if (MCp.T(name, "ManyToOneRelationships"))
                        {
                            next = 96;
                        }
                        break;
                    }

                // Each AttributeMetadata under Attributes is one column. Every one enters state
                // 17, so all columns walk the same sub-states and fill the same attribute object.
                case 9:
                    {
                        if (name.Equals("AttributeMetadata"))
                        {
                            next = 17;
                        }
                        break;
                    }

                // Each EntityKeyMetadata under Keys is one alternate key, read at state 81 into
                // the same attribute object.
                case 80:
                    {
                        if (name.Equals("EntityKeyMetadata"))
                        {
                            next = 81;
                        }
                        break;
                    }

                // Column properties. Each recognised child gets its own leaf state, while nested
                // labels, options and targets get intermediate states that lead down to leaves
                // handled in OX. Any other child name yields 255.
                case 17:
                    {
                        if (name.Equals("EntityLogicalName"))
                        {
                            next = 18;
                        }
                        else if (name.Equals("LogicalName"))
                        {
                            next = 19;
                        }
                        else if (name.Equals("SchemaName"))
                        {
                            next = 20;
                        }
                        else if (name.Equals("AttributeType"))
                        {
                            next = 21;
                        }
                        else if (name.Equals("IsValidForCreate"))
                        {
                            next = 22;
                        }
                        else if (name.Equals("IsValidForRead"))
                        {
                            next = 23;
                        }
                        else if (name.Equals("IsValidForUpdate"))
                        {
                            next = 24;
                        }
                        else if (name.Equals("IsCustomizable"))
                        {
                            next = 103;
                        }
                        else if (name.Equals("Precision"))
                        {
                            next = 25;
                        }
                        else if (name.Equals("PrecisionSource"))
                        {
                            next = 32;
                        }
                        else if (name.Equals("MinValue"))
                        {
                            next = 33;
                        }
                        else if (name.Equals("MaxValue"))
                        {
                            next = 34;
                        }
                        else if (name.Equals("MaxLength"))
                        {
                            next = 35;
                        }
                        else if (name.Equals("AttributeOf"))
                        {
                            next = 36;
                        }
                        else if (name.Equals("Description"))
                        {
                            next = 37;
                        }
                        else if (name.Equals("DisplayName"))
                        {
                            next = 38;
                        }
                        else if (name.Equals("OptionSet"))
                        {
                            next = 40;
                        }
                        else if (name.Equals("Targets"))
                        {
                            next = 39;
                        }
                        else if (name.Equals("FormulaDefinition"))
                        {
                            next = 65;
                        }
                        else if (name.Equals("DateTimeBehavior"))
                        {
                            next = 88;
                        }
                        break;
                    }

                // Key properties use states 82 and 83 but write the same o and G fields as a
                // column's LogicalName and SchemaName. DisplayName shares state 38 with columns,
                // so a key's label reaches E by the same path 38, 48, 52.
                case 81:
                    {
                        if (name.Equals("EntityKeyIndexStatus"))
                        {
                            next = 85;
                        }
                        else if (name.Equals("LogicalName"))
                        {
                            next = 82;
                        }
                        else if (name.Equals("SchemaName"))
                        {
                            next = 83;
                        }
                        else if (name.Equals("KeyAttributes"))
                        {
                            next = 84;
                        }
                        else if (name.Equals("EntityLogicalName"))
                        {
                            next = 86;
                        }
                        else if (name.Equals("DisplayName"))
                        {
                            next = 38;
                        }
                        break;
                    }

                // DateTimeBehavior, like IsCustomizable at 103, carries its text in a nested Value
                // element (88 to 89).
                case 88:
                    {
                        if (name.Equals("Value"))
                        {
                            next = 89;
                        }
                        break;
                    }

                // Each string inside KeyAttributes becomes state 87, which OX appends to A.
                case 84:
                    {
                        if (name.Equals("string"))
                        {
                            next = 87;
                        }
                        break;
                    }

                // Description and DisplayName both reach a Label leaf through UserLocalizedLabel.
                // The path 37, 41, 51 writes Q, and 38, 48, 52 writes E.
                case 37:
                    {
                        if (name.Equals("UserLocalizedLabel"))
                        {
                            next = 41;
                        }
                        break;
                    }

                case 38:
                    {
                        if (name.Equals("UserLocalizedLabel"))
                        {
                            next = 48;
                        }
                        break;
                    }

                // Option labels take the longer path 40, 49, 53, 56, 57, 64. The option's Value
                // and State are direct children of OptionMetadata (54 and 55).
                case 40:
                    {
                        if (name.Equals("Options"))
                        {
                            next = 49;
                        }
                        break;
                    }

                // Each string under Targets becomes state 50. Where it goes depends on isPartyList
                // and isLookup.
                case 39:
                    {
                        if (name.Equals("string"))
                        {
                            next = 50;
                        }
                        break;
                    }

                case 41:
                    {
                        if (name.Equals("Label"))
                        {
                            next = 51;
                        }
                        break;
                    }

                case 48:
                    {
                        if (name.Equals("Label"))
                        {
                            next = 52;
                        }
                        break;
                    }

                case 49:
                    {
                        if (name.Equals("OptionMetadata"))
                        {
                            next = 53;
                        }
                        break;
                    }

                case 53:
                    {
                        if (name.Equals("Value"))
                        {
                            next = 54;
                        }
                        else if (name.Equals("State"))
                        {
                            next = 55;
                        }
                        else if (name.Equals("Label"))
                        {
                            next = 56;
                        }
                        break;
                    }

                case 56:
                    {
                        if (name.Equals("UserLocalizedLabel"))
                        {
                            next = 57;
                        }
                        break;
                    }

                case 57:
                    {
                        if (name.Equals("Label"))
                        {
                            next = 64;
                        }
                        break;
                    }

                // Relationship element names are matched with MCp.T at both levels, unlike most
                // other names here.
                case 96:
                    {
                        if (MCp.T(name, "OneToManyRelationshipMetadata"))
                        {
                            next = 97;
                        }
                        break;
                    }

                case 97:
                    {
                        if (MCp.T(name, "ReferencedEntity"))
                        {
                            next = 99;
                        }
                        else if (MCp.T(name, "ReferencedAttribute"))
                        {
                            next = 100;
                        }
                        else if (MCp.T(name, "ReferencingEntity"))
                        {
                            next = 101;
                        }
                        else if (MCp.T(name, "ReferencingAttribute"))
                        {
                            next = 102;
                        }
                        else if (MCp.T(name, "SchemaName"))
                        {
                            next = 98;
                        }
                        break;
                    }

                case 103:
                    {
                        if (name.Equals("Value"))
                        {
                            next = 104;
                        }
                        break;
                    }
            }
            return next;
        }

        /// <summary>
        /// Only state 17 is acted on. The text V() returns there is kept in C and decides isLookup
        /// for this column, which the column's later Targets entries at state 50 depend on.
        /// </summary>
        protected internal override void bz(int state, string name)
        {
            if (state == 17)
            {
                attribute.C = V();
                if (AC.tx(attribute.C, "LookupAttributeMetadata"))
                {
                    isLookup = true;
                }
                else
                {
                    isLookup = false;
                }
            }
        }

        /// <summary>
        /// Stores the text for a handled state. value is first passed through AC.OC, so every field
        /// below receives the converted text, not the raw one.
        /// </summary>
        protected internal override void OX(int state, string name, string value)
        {
            value = AC.OC(value);
            switch (state)
            {
                // The PrimaryIdAttribute element becomes a record of its own, with T set to true
                // and the text in r. Y() is called both before these fields are set and after the
                // hand-off to rC.
                case 16:
                    {
                        attribute.Y();
                        attribute.T = true;
                        attribute.r = value;
                        rC(attribute);
                        attribute.Y();
                        break;
                    }

                // Reached for the AttributeMetadata element itself. FinishAttribute must run
                // before rC, because it rewrites G, J, cin, y, k, L, i, Q and s from the values
                // stored by the child states.
                case 17:
                    {
                        FinishAttribute();
                        rC(attribute);
                        attribute.Y();
                        break;
                    }

                // Key records are handed on without FinishAttribute, so none of its derived fields
                // are computed for them.
                case 81:
                    {
                        rC(attribute);
                        attribute.Y();
                        break;
                    }

                case 97:
                    {
                        rC(new IHR(relationship));
                        relationship.T();
                        break;
                    }

                // X is also written by state 86 for keys. Both come from an EntityLogicalName
                // element.
                case 18:
                    {
                        attribute.X = value;
                        break;
                    }

                case 19:
                    {
                        attribute.o = value;
                        break;
                    }

                case 20:
                    {
                        attribute.G = value;
                        break;
                    }

                // AttributeType sets the flags that later states of this column read. Picklist,
                // Status and State turn on the State output for options, and PartyList routes
                // Targets into B and q. FinishAttribute also branches on V.
                case 21:
                    {
                        attribute.V = value;
                        isPartyList = false;
                        if (AC.tx(attribute.V, "Picklist") || AC.tx(attribute.V, "Status") || AC.tx(attribute.V, "State"))
                        {
                            hasStateOptions = true;
                        }
                        else if (AC.tx(attribute.V, "PartyList"))
                        {
                            isPartyList = true;
                        }
                        break;
                    }

                case 22:
                    {
                        attribute.b = value;
                        break;
                    }

                case 23:
                    {
                        attribute.I = value;
                        break;
                    }

                case 24:
                    {
                        attribute.m = value;
                        break;
                    }

                // Precision is converted on arrival with AC.R, using 0 as the second argument. For
                // numeric column types FinishAttribute later overwrites y with a digit count.
                case 25:
                    {
                        attribute.y = AC.R(value, 0);
                        break;
                    }

                // PrecisionSource text, read back by ResolveScale to choose the scale.
                case 32:
                    {
                        attribute.n = value;
                        break;
                    }

                // MinValue is kept in L and MaxValue in k, both as text. FinishAttribute puts in
                // defaults when OJ holds for them and then counts their characters.
                case 33:
                    {
                        attribute.L = value;
                        break;
                    }

                case 34:
                    {
                        attribute.k = value;
                        break;
                    }

                // MaxLength text, turned into i by FinishAttribute for Memo and String columns
                // only.
                case 35:
                    {
                        attribute.U = value;
                        break;
                    }

                case 36:
                    {
                        attribute.F = value;
                        break;
                    }

                case 65:
                    {
                        attribute.cil = value;
                        break;
                    }

                // For a PartyList each target extends the comma list B and adds the target and a
                // tab to q. For a lookup it extends the comma list cim, and otherwise the entry is
                // dropped. Example: targets a then b on a lookup give cim "a,b".
                case 50:
                    {
                        if (isPartyList)
                        {
                            if (attribute.B.c() > 0)
                            {
                                attribute.B.kC(",");
                            }
                            attribute.B.kC(value);
                            attribute.q.kC(value);
                            attribute.q.kC("\t");
                        }
                        else if (isLookup)
                        {
                            if (attribute.cim.c() > 0)
                            {
                                attribute.cim.kC(",");
                            }
                            attribute.cim.kC(value);
                        }
                        break;
                    }

                // Q holds the Description label. For Status, State and Picklist columns
                // FinishAttribute appends the allowed-values sentence to it.
                case 51:
                    {
                        attribute.Q = value;
                        break;
                    }

                // E holds the DisplayName label, whether the DisplayName belongs to a column or a
                // key.
                case 52:
                    {
                        attribute.E = value;
                        break;
                    }

                // Each option starts a new line in the option text; its label, value and, if kept,
                // state follow tab-separated in reply order, e.g. "\nActive\t1\t0".
                case 53:
                    {
                        attribute.q.kC("\n");
                        break;
                    }

                // The option's State is added, tab first, only while hasStateOptions is on.
                case 55:
                    {
                        if (hasStateOptions)
                        {
                            attribute.q.kC("\t");
                            attribute.q.kC(value);
                        }
                        break;
                    }

                case 54:
                    {
                        attribute.q.kC(value);
                        break;
                    }

                // Besides its q text, each label extends B, the comma list that FinishAttribute
                // quotes in the allowed-values sentence. Example: labels Open and Closed give B
                // "Open,Closed".
                case 64:
                    {
                        if (attribute.B.c() > 0)
                        {
                            attribute.B.kC(",");
                        }
                        attribute.B.kC(value);
                        attribute.q.kC(value);
                        attribute.q.kC("\t");
                        break;
                    }

                // States 85, 86, 82, 83 and 87 fill the shared attribute object for an alternate
                // key, reusing column fields for names.
                case 85:
                    {
                        attribute.D = value;
                        break;
                    }

                case 86:
                    {
                        attribute.X = value;
                        break;
                    }

                case 82:
                    {
                        attribute.o = value;
                        break;
                    }

                case 83:
                    {
                        attribute.G = value;
                        break;
                    }

                // Key attribute names accumulate with a trailing semicolon each. Example: name
                // then code give A "name;code;".
                case 87:
                    {
                        attribute.A = attribute.A + value + ";";
                        break;
                    }

                // DateTimeBehavior's Value goes to P, and IsCustomizable's Value (state 104) goes
                // to h.
                case 89:
                    {
                        attribute.P = value;
                        break;
                    }

                case 104:
                    {
                        attribute.h = value;
                        break;
                    }

                // Relationship fields: referenced entity in a, referenced attribute in b,
                // referencing entity in c, referencing attribute in s and schema name in H.
                case 99:
                    {
                        relationship.a = value;
                        break;
                    }

                case 100:
                    {
                        relationship.b = value;
                        break;
                    }

                case 101:
                    {
                        relationship.c = value;
                        break;
                    }

                case 102:
                    {
                        relationship.s = value;
                        break;
                    }

                case 98:
                    {
                        relationship.H = value;
                        break;
                    }
            }
        }

        /// <summary>
        /// Derives column values once all of the column's child elements have been stored. In the
        /// type chain the first matching branch wins, so a Status column never reaches the Picklist
        /// branch.
        /// </summary>
        private void FinishAttribute()
        {
            // When tx reports the SchemaName and LogicalName texts as different, the LogicalName
            // text replaces G. The sentences below therefore name the column by o.
            if (!AC.tx(attribute.o, attribute.G))
            {
                attribute.G = attribute.o;
            }
            // J is "true" only when both IsValidForCreate (b) and IsValidForUpdate (m) compare
            // equal to "false" under tx; otherwise it is "false".
            attribute.J = (AC.tx(attribute.b, "false") && AC.tx(attribute.m, "false")) ? "true" : "false";
            // For money, Decimal and double the scale comes from ResolveScale. Bounds get defaults
            // of 1000000000 and 0 when OJ holds for them, and y becomes the digit count. Example:
            // bounds 1000000000 and 0 with scale 2 give 10 + 2 = 12.
            if (AC.tx(attribute.V, "money") || AC.tx(attribute.V, "Decimal") || AC.tx(attribute.V, "double"))
            {
                attribute.cin = ResolveScale(attribute.y, ItK.chr, attribute.n);
                if (AC.OJ(attribute.k))
                {
                    attribute.k = "1000000000";
                }
                if (AC.OJ(attribute.L))
                {
                    attribute.L = "0";
                }
                attribute.y = ComputePrecision(attribute.k, attribute.L, attribute.cin);
            }
            else if (AC.tx(attribute.V, "BigInt"))
            {
                // The defaults are the 64-bit signed limits, both 19 digits without the sign. With
                // no bounds in the reply, y is 19 plus cin when cin is positive. ResolveScale is
                // not called in this branch, so cin is used as it stands.
                if (AC.OJ(attribute.k))
                {
                    attribute.k = "9223372036854775807";
                }
                if (AC.OJ(attribute.L))
                {
                    attribute.L = "-9223372036854775808";
                }
                attribute.y = ComputePrecision(attribute.k, attribute.L, attribute.cin);
            }
            else if (AC.tx(attribute.V, "Integer"))
            {
                // With the 32-bit defaults both bounds have 10 digits. A MaxValue of 100 with a
                // MinValue of -5 gives 3 instead.
                if (AC.OJ(attribute.k))
                {
                    attribute.k = "2147483647";
                }
                if (AC.OJ(attribute.L))
                {
                    attribute.L = "-2147483648";
                }
                attribute.y = ComputePrecision(attribute.k, attribute.L, attribute.cin);
            }
            else if (AC.tx(attribute.V, "Memo") || AC.tx(attribute.V, "String"))
            {
                // The length i is taken from MaxLength via AC.R only when OJ is false for it;
                // otherwise i is left unchanged.
                if (!AC.OJ(attribute.U))
                {
                    attribute.i = AC.R(attribute.U, 0);
                }
            }
            else if (AC.tx(attribute.V, "Uniqueidentifier") || AC.tx(attribute.V, "PrimaryKey"))
            {
                attribute.i = ItK.d;
            }
            else if (AC.tx(attribute.V, "Status"))
            {
                attribute.i = ItK.s;
                // Q becomes the description label, a space and the sentence listing B. Example:
                // with Q empty, logical name x and labels A and B, Q reads " The x column should
                // have one of the following values (A,B)."
                attribute.Q = attribute.Q + " " + (string.Format("The {0} column should have one of the following values ({1}).", (object)attribute.G, (object)attribute.B.ToString()));
            }
            else if (AC.tx(attribute.V, "State"))
            {
                attribute.i = ItK.chs;
                attribute.Q = attribute.Q + " " + (string.Format("The {0} column should have one of the following values ({1}).", (object)attribute.G, (object)attribute.B.ToString()));
            }
            else if (AC.tx(attribute.V, "Owner") || AC.tx(attribute.V, "Lookup") || AC.tx(attribute.V, "Customer"))
            {
                // For lookups the sentence goes to s, not Q. It names the column as G followed by
                // "_LogicalName" and lists the targets gathered in cim at state 50.
                attribute.s = string.Format("The {0} column should have one of the following values ({1}).", (object)(attribute.G + "_LogicalName"), (object)attribute.cim.ToString());
            }
            else if ((AC.tx(attribute.V, "Picklist") || AC.tx(attribute.C, "MultiSelectPicklistAttributeMetadata")))
            {
                attribute.Q = attribute.Q + " " + (string.Format("The {0} column should have one of the following values ({1}).", (object)attribute.G, (object)attribute.B.ToString()));
            }
        }

        /// <summary>
        /// Chooses the scale that ComputePrecision adds. It returns precision as read when OJ holds
        /// for the source text or that text is "0", the supplied default for "1" or "2", and 0 for
        /// any other text. Example: n "2" gives ItK.chr.
        /// </summary>
        private int ResolveScale(int precision, int defaultPrecision, string precisionSource)
        {
            int scale;
            if (AC.OJ(precisionSource))
            {
                scale = precision;
            }
            else if (AC.tx(attribute.n, "0"))
            {
                scale = precision;
            }
            else if (AC.tx(attribute.n, "1"))
            {
                scale = defaultPrecision;
            }
            else if (AC.tx(attribute.n, "2"))
            {
                scale = defaultPrecision;
            }
            else
            {
                scale = 0;
            }
            return scale;
        }

        /// <summary>
        /// Counts the characters of each bound, not counting one leading minus sign, takes the
        /// larger count and adds scale when scale is positive. Example: "99999" and "-100000" give
        /// 5 and 6, so 6; with scale 2 the result is 8. Any other character, such as a decimal
        /// point, counts as a digit.
        /// </summary>
        private int ComputePrecision(string maxValue, string minValue, int scale)
        {
            int digits = 0;
            int result;
            if (maxValue.StartsWith("-"))
            {
                digits = maxValue.Length - 1;
            }
            else
            {
                digits = maxValue.Length;
            }
            if (minValue.StartsWith("-"))
            {
                if ((minValue.Length - 1) > digits)
                {
                    digits = minValue.Length - 1;
                }
            }
            else
            {
                if (minValue.Length > digits)
                {
                    digits = minValue.Length;
                }
            }
            // If both bounds are empty or just "-", the count is 0. That is rejected with an
            // exception built by IMv.H instead of returning a size.
            if (digits <= 0)
            {
                throw IMv.H("DescribeEntityException", "The scale for the type was invalid.", new object[0]);
            }
            if (scale > 0)
            {
                digits += scale;
            }
            result = digits;
            return result;
        }
    }
}
