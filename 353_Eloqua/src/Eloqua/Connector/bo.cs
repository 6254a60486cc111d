/*
 * Provides accessors returning bA, bX and bF, plus string and bool queries.
 */
namespace Eloqua.Connector {
    internal interface bo {
        string F();
        bA O();
        bX J();
        bF n();
        string m();
        bool q();
        bool i(string p0);
        string R(string p0);
    }
}
