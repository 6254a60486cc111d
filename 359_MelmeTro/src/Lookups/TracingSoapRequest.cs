/*
 * Sends SOAP request events to an RfcConnection2 instead of an event sink. When the connection's
 * JW check is true, binary traffic is turned into direction-labelled text and handed to the
 * connection; text and binary messages are passed straight through.
 */
using System;

namespace Lookups
{
    /****************************************************************************/
    //class ConnTcpBroker
    /****************************************************************************/
    internal sealed class TracingSoapRequest : SoapRequestAdapter
    {
        private RfcConnection2 connection=null;


        /// <summary>
        /// Passes null as the source, so the base request gets no event sink, and the SoapRequest
        /// forwarders that check for a sink skip it.
        /// </summary>
        public TracingSoapRequest(RfcConnection2 h,Object B) : base(null, B)
        {
      this.connection=h;
      ((SoapTransportBase)this).I = true;
        }

        public override void ForwardBinary(int h, long B, byte[] n)
        {
            String l;
            if (((ConnectionData)this.connection).JW())
            {
                l="";
                // Direction 0 is labelled Send and every other value Receive, followed by a tab
                // and the decoded bytes.
                if (h==0)
                {
                l="Send\t";
                }else
                {
                l="Receive\t";
                }
                l+=AbapStrings.uZ(n);
                this.connection.DeleteAttachment(l);
            }
        }

        public override void ForwardText(String h)
        {
            this.connection.SetClientLanguage(h);
        }

        public override void ForwardBinaryMessage(byte[] h, String B, String n, String fn, bool[] p)
        {
            this.connection.SendRequestPayload(h, B, n, fn, p);
        }

    }//class
}
