/*
 * A single method WA that returns a byte array; IMA, IMQ, IMe, IMo and IMs inherit it.
 */
namespace Eloqua.Connector {
    internal interface IQz {
        byte[] WA();
    }
}
