using System;
using System.Xml.Serialization;

namespace jaltaRen.Configuration.EnterpriseServices.Types
{
    /// <summary>
    /// Specifies the execution completion status of a report object.
    /// </summary>
    [Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jaltaren.com/es/2005/07/types/", TypeName = "workItemStatus")]
    public enum WorkItemStatus
    {
        /// <summary>
        /// Serialized by member name under the XML type workItemStatus, so names must stay stable
        /// for web service callers.
        /// </summary>
        Pending, 
        InProgress, 
        Complete
    }

    /// <summary>
    /// Has no XML type attribute, unlike WorkItemStatus; chooses the spreadsheet export format.
    /// </summary>
    public enum OutputExcelForm 
    {
        Excel2003,
        Excel95,
        Excel2007,
        // another version's names, which 087's ExcelReportBuilder.SaveWorkbook saves by
        XLSX = 3,
        XLS = 4,
        XLSSingleSheet = 5
    }
}
