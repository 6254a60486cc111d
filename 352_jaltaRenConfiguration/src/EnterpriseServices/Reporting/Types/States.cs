/*
 * Lists report states, XML-serialized as type States in the reporting types namespace.
 */
namespace jaltaRen.Configuration.EnterpriseServices.Reporting.Types
{
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jaltaren.com/es/2005/07/reporting/types/", TypeName = "States")]
    public enum States
    {
        /// <summary>
        /// Values count up from zero, so NotApplicable is 0 and FailedNoEmail is 10.
        /// </summary>
        NotApplicable,
        Pending,
        Processing,
        Complete,
        Failed,
        Deleted,
        NoData,
        NotAvailableForNode,
        SentToClient,
        DataLimitExceeded,
        FailedNoEmail
    }
}
