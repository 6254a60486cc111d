/*
 * Declares two nested delegate types, each taking an object sender and EventArgs, on the partial
 * report builder class.
 */
using System;
using jaltaRen.Framework.Common;
using jaltaRen.Lookup.Translation;

namespace jaltaRen.Forecasting.ReportBuilder
{
    public partial class ExcelReportBuilder : IDisposable
    {
        /// <summary>
        /// Both types share one signature but stay distinct, so an instance of one cannot be
        /// assigned to the other without wrapping.
        /// </summary>
        public delegate void ReportCompleteEventHandler(object sender, EventArgs e);
        public delegate void TablesLoadedToSheetEventHandler(object sender, EventArgs e);
    }
}
