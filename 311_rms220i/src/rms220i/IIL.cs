/*
 * Reads a reply listing tables into IHb records, one per EntityMetadata. bm follows Envelope,
 * Body, ExecuteResponse, ExecuteResult, Results and each key/value pair's value to EntityMetadata
 * (state 16), then to the schema name, logical name, primary id, display-name labels and
 * description. OX stores each text in the shared entity. When EntityMetadata itself is handled, OX
 * passes the entity to rC unless ItK.V holds for the logical name, and then blanks its fields for
 * the next table.
 */
using System;

namespace rms220i
{
    internal sealed class IIL : IIK
    {
        /// <summary>
        /// One IHb, reused for every table: filled field by field and blanked after each hand-off.
        /// </summary>
        private IHb entity = new IHb();

        public IIL(ItN c) : base(c)
        {
        }

        protected internal override void bz(int state, string name)
        {
        }

        protected internal override void OX(int state, string name, string value)
        {
            switch (state)
            {
                case 17:
                    {
                        // SchemaName goes to t, LogicalName to G and PrimaryIdAttribute to Q.
                        entity.t = value;
                        break;
                    }

                case 18:
                    {
                        entity.G = value;
                        break;
                    }

                case 19:
                    {
                        entity.Q = value;
                        break;
                    }

                case 16:
                    {
                        // ItK.V on the LogicalName decides whether this table is passed on. When
                        // it holds, nothing goes to rC and the six fields keep their text until
                        // the next table's elements overwrite them.
                        if (!ItK.V(entity.G))
                        {
                            rC(entity);
                            entity.t = "";
                            entity.G = "";
                            entity.Q = "";
                            entity.s = "";
                            entity.u = "";
                            entity.X = "";
                        }
                        break;
                    }

                // States 32 to 34 hold the display name from the user label, a localized label and
                // the description; these are cleared by state 16 once the table is passed on.
                case 32:
                    {
                        entity.s = value;
                        break;
                    }

                case 33:
                    {
                        // If there are several LocalizedLabel entries, each one overwrites u, so
                        // the last in the reply is kept.
                        entity.u = value;
                        break;
                    }

                case 34:
                    {
                        entity.X = value;
                        break;
                    }
            }
        }

        /// <summary>
        /// Body leads straight to state 3, so state 2 is never used. States not listed fall to the
        /// default and yield 255, so nothing below an unmatched element is followed.
        /// </summary>
        protected internal override int bm(int state, string name)
        {
            int next = 255;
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
                            next = 3;
                        }
                        break;
                    }

                case 3:
                    {
                        if (name.Equals("ExecuteResponse"))
                        {
                            next = 4;
                        }
                        break;
                    }

                case 4:
                    {
                        if (name.Equals("ExecuteResult"))
                        {
                            next = 5;
                        }
                        break;
                    }

                case 5:
                    {
                        if (name.Equals("Results"))
                        {
                            next = 6;
                        }
                        break;
                    }

                case 6:
                    {
                        if (name.Equals("KeyValuePairOfstringanyType"))
                        {
                            next = 7;
                        }
                        break;
                    }

                case 7:
                    {
                        if (name.Equals("key"))
                        {
                            next = 8;
                        }
                        else if (name.Equals("value"))
                        {
                            next = 9;
                        }
                        break;
                    }

                case 9:
                    {
                        if (name.Equals("EntityMetadata"))
                        {
                            next = 16;
                        }
                        break;
                    }

                // Description is matched with MCp.T; the other names here use Equals.
                case 16:
                    {
                        if (name.Equals("SchemaName"))
                        {
                            next = 17;
                        }
                        else if (name.Equals("LogicalName"))
                        {
                            next = 18;
                        }
                        else if (name.Equals("PrimaryIdAttribute"))
                        {
                            next = 19;
                        }
                        else if (name.Equals("DisplayName"))
                        {
                            next = 20;
                        }
                        else if (MCp.T(name, "Description"))
                        {
                            next = 21;
                        }
                        break;
                    }

                // DisplayName has two label paths: UserLocalizedLabel then Label to 32, and
                // LocalizedLabels, LocalizedLabel, Label to 33.
                case 20:
                    {
                        if (name.Equals("LocalizedLabels"))
                        {
                            next = 22;
                        }
                        else if (name.Equals("UserLocalizedLabel"))
                        {
                            next = 23;
                        }
                        break;
                    }

                // Description's path 21, 24, 34 uses MCp.T at each step and ends in X.
                case 21:
                    {
                        if (MCp.T(name, "UserLocalizedLabel"))
                        {
                            next = 24;
                        }
                        break;
                    }

                case 22:
                    {
                        if (name.Equals("LocalizedLabel"))
                        {
                            next = 25;
                        }
                        break;
                    }

                case 23:
                    {
                        if (name.Equals("Label"))
                        {
                            next = 32;
                        }
                        break;
                    }

                case 24:
                    {
                        if (MCp.T(name, "Label"))
                        {
                            next = 34;
                        }
                        break;
                    }

                case 25:
                    {
                        if (name.Equals("Label"))
                        {
                            next = 33;
                        }
                        break;
                    }

                default:
                    {
                        next = 255;
                        break;
                    }
            }
            return next;
        }
    }
}
