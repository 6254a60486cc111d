/*
 * Lists border looks: none, thin or thick inset and raised edges, or a solid line.
 */
using System.Windows.Forms;
using System.Drawing.Design;
using System.CodeDom.Compiler;
using System.Drawing.Drawing2D;

namespace IXVIRA.Instruments.Common {
    public enum BorderType {
        None,
        InsetThin,
        RaisedThin,
        InsetThick,
        RaisedThick,
        Solid
    }
}
