/*
 * Reads a SOAP reply describing one option set into an IMg record. bm follows Envelope, Body,
 * ExecuteResponse, ExecuteResult, Results and each key/value pair's value down to
 * OptionSetMetadataBase and its name, type, labels and options, returning 255 for anything else.
 * OX stores each text in the shared optionSet. When OptionSetMetadataBase itself is handled, OX
 * builds the allowed-values sentence, passes the record to rC and calls V() on it.
 */
using System;

namespace rms220i
{
    internal sealed class IDM : IIK
    {
        /// <summary>
        /// Working record, filled by OX and handed to rC at state 17. Its builders i (comma list of
        /// labels) and v (one line per option) grow with each option read.
        /// </summary>
        private IMg optionSet;
        private bool hasStateOptions = false;
        private bool isPartyList = false;
        private bool isLookup = false;

        public IDM(ItN c) : base(c)
        {
            this.optionSet = new IMg();
        }

        /// <summary>
        /// Same outer path as the column reader. Below OptionSetMetadataBase only Name, IsGlobal,
        /// OptionSetType, the two label paths and Options are followed.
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

                // A pair's value is followed only if it contains OptionSetMetadataBase. Any other
                // payload gets 255 and is ignored.
                case 8:
                    {
                        if (name.Equals("OptionSetMetadataBase"))
                        {
                            next = 17;
                        }
                        break;
                    }

                case 17:
                    {
                        if (name.Equals("Name"))
                        {
                            next = 18;
                        }
                        else if (name.Equals("IsGlobal"))
                        {
                            next = 19;
                        }
                        else if (name.Equals("OptionSetType"))
                        {
                            next = 20;
                        }
                        else if (name.Equals("Description"))
                        {
                            next = 37;
                        }
                        else if (name.Equals("DisplayName"))
                        {
                            next = 38;
                        }
                        else if (name.Equals("Options"))
                        {
                            next = 49;
                        }
                        break;
                    }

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

                case 39:
                    {
                        if (name.Equals("String"))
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

                // Each option contributes its Value (54) and its label, reached through Label,
                // UserLocalizedLabel and Label (56, 57, 64).
                case 53:
                    {
                        if (name.Equals("Value"))
                        {
                            next = 54;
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

                case 80:
                    {
                        if (name.Equals("EntityKeyMetadata"))
                        {
                            next = 81;
                        }
                        break;
                    }

                case 88:
                    {
                        if (name.Equals("Value"))
                        {
                            next = 89;
                        }
                        break;
                    }

                case 84:
                    {
                        if (name.Equals("String"))
                        {
                            next = 87;
                        }
                        break;
                    }
            }
            return next;
        }

        /// <summary>
        /// At state 17 the text V() returns is stored in the option set's G and decides isLookup.
        /// </summary>
        protected internal override void bz(int state, string name)
        {
            if (state == 17)
            {
                this.optionSet.G = this.V();
                if (AC.tx(this.optionSet.G, "LookupAttributeMetadata"))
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
        /// Unlike the column reader, value is stored as received, with no AC.OC step.
        /// </summary>
        protected internal override void OX(int state, string name, string value)
        {
            switch (state)
            {
                // The allowed-values text is built from the option labels as the option set
                // ends and follows any description read at state 51.
                case 17:
                    {
                        // Example: name color with labels Red and Blue and no description give S "
                        // The color column should have one of the following values (Red,Blue)."
                        // The space comes first even when S was empty.
                        this.optionSet.S = this.optionSet.S + " " + (string.Format("The {0} column should have one of the following values ({1}).", (object)this.optionSet.o, (object)this.optionSet.i.ToString()));
                        rC(this.optionSet);
                        this.optionSet.V();
                        break;
                    }

                // The OptionSetType text is kept in l and compared with tx to set the flags.
                // Unlike the column reader, isPartyList is not cleared here when a new type
                // arrives.
                case 20:
                    {
                        this.optionSet.l = value;
                        if (AC.tx(this.optionSet.l, "Picklist") || AC.tx(this.optionSet.l, "Status") || AC.tx(this.optionSet.l, "State"))
                        {
                            hasStateOptions = true;
                        }
                        else if (AC.tx(this.optionSet.l, "PartyList"))
                        {
                            isPartyList = true;
                        }
                        break;
                    }

                // IsGlobal text, stored as received in n.
                case 19:
                    {
                        this.optionSet.n = value;
                        break;
                    }

                case 51:
                    {
                        this.optionSet.S = value;
                        break;
                    }

                case 52:
                    {
                        this.optionSet.j = value;
                        break;
                    }

                // Each option opens a new line in v. Its value and label then follow in reply
                // order.
                case 53:
                    {
                        this.optionSet.v.kC("\n");
                        break;
                    }

                case 55:
                    {
                        if (hasStateOptions)
                        {
                            this.optionSet.v.kC("\t");
                            this.optionSet.v.kC(value);
                        }
                        break;
                    }

                case 54:
                    {
                        this.optionSet.v.kC(value);
                        break;
                    }

                // Each label extends the comma list and is followed by a tab; the value comes
                // after it in the reply, so an option with label A and value 1 gives "\nA\t1".
                case 64:
                    {
                        if (this.optionSet.i.c() > 0)
                        {
                            this.optionSet.i.kC(",");
                        }
                        this.optionSet.i.kC(value);
                        this.optionSet.v.kC(value);
                        this.optionSet.v.kC("\t");
                        break;
                    }

                // The Name text in o is the name that the sentence built at state 17 uses.
                case 18:
                    {
                        this.optionSet.o = value;
                        break;
                    }
            }
        }
    }
}
