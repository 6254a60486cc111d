/*
 * A single void method c that takes an oM array; lQ's p receives an Ike.
 */
namespace Eloqua.Connector {
    internal interface Ike {
        void c(oM[] p0);
    }
}
