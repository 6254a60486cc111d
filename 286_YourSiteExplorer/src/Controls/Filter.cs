/*
 * Takes no arguments and returns an untyped object, so callers must cast the result.
 */
using System;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;

namespace YourSiteExplorer.Controls
{
    public delegate Object Filter();
}
