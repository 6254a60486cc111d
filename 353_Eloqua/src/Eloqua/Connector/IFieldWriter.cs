/*
 * A single void method A that takes a string and an int.
 */
namespace Eloqua.Connector {
    internal interface IFieldWriter {
        void A(string p0, int p1);
    }
}
