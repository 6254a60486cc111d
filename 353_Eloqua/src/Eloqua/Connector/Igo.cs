/*
 * Twelve void methods whose parameter lists match IRI's in order. hQ follows the same pattern,
 * except that its first member takes a string instead of bytes.
 */
namespace Eloqua.Connector {
    internal interface Igo {
        void oK(byte[] p0);
        void of(string p0);
        void W(string p0, string p1, string p2, bool p3);
        void oS(string p0);
        void oI(int p0, string p1);
        void @or(string p0, string[] p1);
        void ob(string p0);
        void oz(string p0);
        void XA(string p0);
        void oc(string p0, string p1);
        void q(string p0, string p1, string p2, bool p3);
        void ol(string p0, string p1);
    }
}
