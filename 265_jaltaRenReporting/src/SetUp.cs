/*
 * Builds the start-up dialog, whose behaviour lives in the designer half of this partial class.
 * InitializeComponent lays out a gradient panel with four radio buttons, a check box and an OK
 * button, and wires OK to btn_Ok_Click. When OK is pressed, the dialog result becomes OK and
 * HideWindow copies the check box. The checked radio button then picks the start type written to
 * the shared DesignerModel instance. Run-report starts checked, so it is the value sent unless the
 * user picks another option.
 */
using System.Windows.Forms;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Logging.Utils;
using jaltaRen.Framework.Common.BackgroundWorker;
using jaltaRen.Framework.Common.Configuration;
using jaltaRen.Lookup;
using jaltaRen.Framework.Common.General;
using jaltaRen.Data.DataBase;
using jaltaRen.RDL;
using static jaltaRen.RDL.Filters;
using static jaltaRen.RDL.DataSource;
using jaltaRen.RDL.DataSet;
using jaltaRen.RDL.Common;
using jaltaRen.RDL.ReportItems;
using jaltaRen.RDL.Analytics;
using jaltaRen.RDL.PropertyHolders;
using jaltaRen.RDL.ReportItems.Chart;
using jaltaRen.RDL.ReportItems.Table;
using jaltaRen.RDL.ReportItems.Table.Data;
using jaltaRen.RDL.ReportItems.Table.Design;
using jaltaRen.Reporting.Models;
using jaltaRen.Reporting.Controller;
using jaltaRen.Reporting.PropertyWrappers;
using jaltaRen.Reporting.ExpressionEditor;
using jaltaRen.Reporting.FlexResourceStrings;
using static jaltaRen.Utility;
using jaltaRen.Reporting.FiterDesigner;
using jaltaRen.Reporting.Controls;
using jaltaRen.Reporting.Properties;
using jaltaRen.Reporting.ReportTable.TablixModel;
using jaltaRen.Reporting.ReportTable.TablixModel.SeedGeneration;
using jaltaRen.Reporting.Shortcuts;
using jaltaRen.Reporting.Enum;
using Syncfusion.Windows.Forms.Tools;
using jaltaRen.Reporting.ReportChart;
using jaltaRen.Reporting.Dialogs;
using jaltaRen.Reporting.Helpers;
using jaltaRen.Reporting.ReportChart.Wrappers;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Grid.Grouping;
using jaltaRen.Reporting.ReportTextBox;
using Syncfusion.Data;
using jaltaRen.Framework.Common.Encryption;
using jaltaRen.Framework.DataAccess;
using jaltaRen.Framework.DataAccess.ConsultingSupport.BusinessLogic;
using jaltaRen.Framework.DataAccess.ContactCenterManagement.BusinessLogic;
using jaltaRen.Framework.DataAccess.ReportManagement.BusinessLogic;
using jaltaRen.Framework.DataAccess.SigniorDBInterface;
using jaltaRen.Framework.CommonClasses;
using jaltaRen.Configuration;

namespace jaltaRen.Reporting
{
    public partial class SetUp : Syncfusion.Windows.Forms.Office2007Form
    {
        /// <summary>
        /// Takes no arguments; the caller reads HideWindow and DesignerModel.StartType after the
        /// dialog closes with OK.
        /// </summary>
        public SetUp()
        {
            // Must run first: btn_Ok_Click reads chk_Show and the radio buttons, which stay null
            // until this creates them.
            InitializeComponent();
        }
    }
}
