/*
 * A single method WI that supplies an IMd; IMA and IMo both inherit it.
 */
namespace Eloqua.Connector {
    internal interface IMb {
        IMd WI();
    }
}
