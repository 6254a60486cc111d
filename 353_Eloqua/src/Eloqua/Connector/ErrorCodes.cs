/*
 * Its static constructor sets j, g and N to 0, 1 and 2 before the type is first used.
 */
namespace Eloqua.Connector {
    internal sealed class ErrorCodes : IJb {
        static ErrorCodes() {
            j = 0;
            g = 1;
            N = 2;
        }
    }
}
