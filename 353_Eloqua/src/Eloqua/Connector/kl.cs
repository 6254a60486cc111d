/*
 * Five void methods: four take one string, and oh takes an int and a string.
 */
namespace Eloqua.Connector {
    internal interface kl {
        void ol(string p0);
        void ov(string p0);
        void oh(int p0, string p1);
        void om(string p0);
        void ot(string p0);
    }
}
