/*
 * Reads the reply to an execute request into the IIv record J, which other code can reach because
 * the field is internal. bm follows Envelope and Body either to ExecuteResponse, ExecuteResult and
 * its ResponseName and Results, or down a Fault through Detail and OrganizationServiceFault to
 * ErrorCode and Message. OX fills J and passes it to rC at the Body state.
 */
using System;

namespace rms220i
{
    internal sealed class IIz : IIK
    {
        /// <summary>
        /// a starts false from the constructor and becomes true only when a Results element is
        /// handled. A Fault sets it false again.
        /// </summary>
        internal IIv J = new IIv();

        public IIz(ItN c) : base(c)
        {
            J.a = false;
        }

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
                        else if (name.Equals("Fault"))
                        {
                            next = 4;
                        }
                        break;
                    }

                case 3:
                    {
                        if (name.Equals("ExecuteResult"))
                        {
                            next = 5;
                        }
                        break;
                    }

                case 4:
                    {
                        if (name.Equals("Detail"))
                        {
                            next = 8;
                        }
                        break;
                    }

                // The ResponseName text goes to T. Results only marks success; nothing inside it
                // is followed, because state 7 has no case.
                case 5:
                    {
                        if (name.Equals("ResponseName"))
                        {
                            next = 6;
                        }
                        else if (name.Equals("Results"))
                        {
                            next = 7;
                        }
                        break;
                    }

                case 8:
                    {
                        if (name.Equals("OrganizationServiceFault"))
                        {
                            next = 9;
                        }
                        break;
                    }

                // The fault's ErrorCode text goes to p and its Message text to x.
                case 9:
                    {
                        if (name.Equals("ErrorCode"))
                        {
                            next = 16;
                        }
                        else if (name.Equals("Message"))
                        {
                            next = 17;
                        }
                        break;
                    }
            }
            return next;
        }

        protected internal override void bz(int state, string name)
        {
        }

        protected internal override void OX(int state, string name, string value)
        {
            switch (state)
            {
                case 1:
                    {
                        // rC receives J itself, carrying whatever states 4 to 17 have set.
                        rC(J);
                        break;
                    }

                case 4:
                    {
                        J.a = false;
                        break;
                    }

                case 6:
                    {
                        J.T = value;
                        break;
                    }

                case 7:
                    {
                        // Success rests on the Results element alone. An ExecuteResponse without
                        // Results leaves a false.
                        J.a = true;
                        break;
                    }

                case 16:
                    {
                        J.p = value;
                        break;
                    }

                case 17:
                    {
                        J.x = value;
                        break;
                    }
            }
        }
    }
}
