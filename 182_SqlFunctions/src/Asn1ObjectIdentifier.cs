/*
 * OBJECT IDENTIFIER element: WriteTo hands ObjectIdString to the stream's OID writer, and
 * ProcessContent, run once decoding completes, turns the base-128 content octets into arcs with
 * DecodeArcs and joins them with dots in FormatArcs.
 */
using System;
using System.Text;
namespace SqlFunctions
{
    // This class represents an ASN.1 Object Identifier.
    class Asn1ObjectIdentifier : Asn1Encodable
    {
        internal string ObjectIdString;
        public Asn1ObjectIdentifier()
        {
            Tag = 6;
        }
        public override void WriteTo(Asn1Stream stream)
        {
            stream.WriteOidWithTag(this.ObjectIdString, Tag);
        }
        protected internal override void ProcessContent()
        {
            this.ObjectIdString = FormatArcs(this.DecodeArcs());
        }
        // Decodes the content octets into the arcs of the object identifier.
        private int[] DecodeArcs()
        {
            int count = 1;
            // Slot 0 is kept free for the first arc split off below, so at most 254 subidentifiers
            // fit before error 446.
            int[] arcs = new int[255];
            if (this.Length == 0)
            {
                throw new Asn1Exception(446, "Error decoding.");
            }
            int index = 0; // First byte in contents octets containing encoded object identifier.
            int remaining = this.Length;
            while (remaining > 0)
            {
                int arc = 0;
                int octet;
                do
                {
                    octet = Content[index++] & 255;
                    // Checked before the shift: if any of the top seven bits are already set,
                    // shifting by seven would overflow 32 bits.
                    if ((arc & 4261412864L) != 0L)
                    {
                        throw new Asn1Exception(446, "Error decoding: subidentifier too loong.");
                    }
                    arc = (arc << 7) + (octet & -129);
                    remaining--;
                } while ((octet & 128) != 0); // Stop when the high order bit is clear.
                if (count == 255)
                {
                    throw new Asn1Exception(446, "Error decoding: MaxObjID value (" + 255 + ") has been reached.");
                }
                arcs[count++] = arc;
            }
            int[] result = new int[count];
            SystemUtil.CopyElements(arcs, 0, result, 0, count);
            // The first subidentifier encodes the first two arcs as 40 * first + second.
            int first = result[1];
            // Example: content 2A 86 48 gives subidentifiers 42 and 840, and 42 splits into 1 and
            // 2, giving 1.2.840; values of 80 or more, or negative ones through the unsigned cast,
            // put the first arc at 2.
            result[0] = (uint)first < 80 ? first / 40 : 2;
            result[1] = first - result[0] * 40;
            return result;
        }
        private static string FormatArcs(int[] arcs)
        {
            StringBuilder builder = new StringBuilder();
            int count = arcs.Length;
            for (int i = 0; i < count; i++)
            {
                // Masking with 0xFFFFFFFF prints each arc as unsigned, so an arc stored as a
                // negative int appears as its unsigned value.
                builder.Append(4294967295L & arcs[i]);
                if (i < count - 1)
                {
                    builder.Append('.');
                }
            }
            return builder.ToString();
        }
    }
}
