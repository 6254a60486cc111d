/*
 * Declares a check for a proposed new name: it returns whether the name is accepted and passes
 * error text back through its out parameter.
 */
using jaltaRen.CCS.Data;
using System.Windows.Forms;
using jaltaRen.CCS.Common;
using DevExpress.Utils.Menu;
using jaltaRen.CCS.Client.CustomControls;
using jaltaRen.CCS.Client.Dialogs.ScheduleBuilder;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Grid;
using System.Drawing.Drawing2D;
using Syncfusion.Windows.Forms.GridHelperClasses;
using Syncfusion.Windows.Forms.Grid.Grouping;

namespace jaltaRen.CCS.Client.Dialogs
{
    public delegate bool ValidateNewName(string newName, out string errorText);
}
