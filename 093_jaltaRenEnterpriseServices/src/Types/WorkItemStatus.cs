/*
 * Work item states serialized under XML type name workItemStatus; Pending, value 0, is the
 * default.
 */
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace jaltaRen.EnterpriseServices.Types
{
	[XmlTypeAttribute(Namespace="http://www.jaltaren.com/es/2005/07/types/", TypeName="workItemStatus")]
	public enum WorkItemStatus
    {
        Pending,

        InProgress,

        Complete,
    }
}
