/*
 * A single void method i that takes an oh.
 */
namespace Eloqua.Connector {
    internal interface lh {
        void i(oh p0);
    }
}
