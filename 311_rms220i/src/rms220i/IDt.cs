/*
 * Reads the reply to a delete request into one IIv record. bm follows Envelope and Body to either
 * DeleteResponse or a Fault, and down a Fault through Detail and OrganizationServiceFault to
 * ErrorCode and Message. OX records the outcome in a, the error code in p and the message in x,
 * and passes the record to rC at the Body state.
 */
using System;

namespace rms220i
{
    internal sealed class IDt : IIK
    {
        /// <summary>
        /// Single record, filled in place by OX and passed to rC at state 1.
        /// </summary>
        private IIv result = new IIv();

        public IDt(ItN c) : base(c)
        {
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

                // Body holds either DeleteResponse (state 3) or Fault (state 4). Only the Fault
                // path has deeper states.
                case 2:
                    {
                        if (name.Equals("DeleteResponse"))
                        {
                            next = 3;
                        }
                        else if (name.Equals("Fault"))
                        {
                            next = 4;
                        }
                        break;
                    }

                case 4:
                    {
                        if (name.Equals("Detail"))
                        {
                            next = 5;
                        }
                        break;
                    }

                case 5:
                    {
                        if (name.Equals("OrganizationServiceFault"))
                        {
                            next = 6;
                        }
                        break;
                    }

                case 6:
                    {
                        if (name.Equals("ErrorCode"))
                        {
                            next = 7;
                        }
                        else if (name.Equals("Message"))
                        {
                            next = 8;
                        }
                        break;
                    }
            }
            return next;
        }

        protected internal override void bz(int state, string name)
        {
        }

        /// <summary>
        /// a is true for DeleteResponse and false for Fault. If Body holds neither, a keeps the
        /// value a new IIv starts with.
        /// </summary>
        protected internal override void OX(int state, string name, string value)
        {
            switch (state)
            {
                case 1:
                    {
                        // rC always receives this same object, whose fields states 3 to 8 set.
                        rC(result);
                        break;
                    }

                case 3:
                    {
                        result.a = true;
                        break;
                    }

                case 4:
                    {
                        result.a = false;
                        break;
                    }

                case 7:
                    {
                        result.p = value;
                        break;
                    }

                case 8:
                    {
                        result.x = value;
                        break;
                    }
            }
        }
    }
}
