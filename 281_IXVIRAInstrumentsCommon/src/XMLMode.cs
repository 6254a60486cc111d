/*
 * Chooses whether XMLPersist reads or writes, and whether it uses a string or a file.
 */
using System.Windows.Forms;

namespace IXVIRA.Instruments.Common {
    public enum XMLMode {
        StringRead,
        FileRead,
        StringWrite,
        FileWrite,
    }
}
