/*
 * Four string-returning methods: z has the same signature as lY's pA, and pp takes an oM.
 */
namespace Eloqua.Connector {
    internal interface lk {
        string z(oM p0, string[] p1);
        string pp(oM p0);
        string pm();
        string pt();
    }
}
