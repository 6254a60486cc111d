/*
 * pG takes a string, pU takes an oh and a bool, and ph returns an oI for an oh.
 */
namespace Eloqua.Connector {
    internal interface RF {
        void pG(string p0);
        void pU(oh p0, bool p1);
        oI ph(oh p0);
    }
}
