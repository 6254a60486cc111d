/*
 * Declares two report contracts: a control with a Submit call and settable device and schedule
 * values, and a read-only view of report choices.
 */
using System;
using System.Data;

namespace DalvoRia
{
    public interface IReportUserControl
    {
        void Submit();
        string DeviceName {get; set; }
        DataTable DevicesDataTable { get; set; }

        Guid ScheduleID { get; set; }
    }

    public interface IBaseReport
    {
        /// <summary>
        /// Every member here has only a getter, so callers can read these choices but not set them
        /// through this interface.
        /// </summary>
        bool Excel_Print { get;}
        bool Excel_PrintCharts { get;}
        bool Excel_Mail { get; }
        Guid SelectedContactGroup { get; }
        Guid SelectedContact { get; }
        string SelectedFreeFormEmailAddress { get; }
        int OutputLanguage { get; }
        int SelectedReport { get; }
        int DeviceType { get; }
    }
}
