/*
 * Holds four strings, a flag that starts false and an MsK.
 */
using System.Data.CData;

namespace rms220i {
  sealed class IDs {
    // Fields
    public string h, U, i, D;
    public bool A = false;
    public MsK H = new MsK();
  }
}
