/*
 * A single void method L that takes a string and an int, the same shape as IFieldWriter's A.
 */
namespace Eloqua.Connector {
    internal interface kY {
        void L(string p0, int p1);
    }
}
