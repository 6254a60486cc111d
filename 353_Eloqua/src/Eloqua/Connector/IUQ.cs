/*
 * Extends Igt with a two-string overload of d, alongside Igt's four-argument d.
 */
namespace Eloqua.Connector {
    internal interface IUQ : Igt {
        void d(string p0, string p1);
    }
}
