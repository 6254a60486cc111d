using jaltaRen.Framework.Common.Interfaces;
using jaltaRen.Framework.ContactCenterManagement.Common.Base;
using jaltaRen.Framework.ContactCenterManagement.Common.DataObjects;
using jaltaRen.Framework.ContactCenterManagement.Common.Helpers;

using jaltaRen.Framework.ContactCenterManagement.Common.BusinessObjects;
using System.Xml.Serialization;

namespace YourSiteExplorer.ObjectModel.Types
{
    /// <summary>
    /// This type has no members, so it carries nothing beyond its own type identity.
    /// </summary>
    public class QueueConditionTimeVariableType
    {
        public QueueConditionTimeVariableType()
        {
        }

    }

    /// <summary>
    /// This type has no members, so it carries nothing beyond its own type identity.
    /// </summary>
    public class QueueConditionCallVariableType
    {
        public QueueConditionCallVariableType()
        {
        }
    }

    /// <summary>
    /// This type has no members, so it carries nothing beyond its own type identity.
    /// </summary>
    public class QueueConditionPercentageType
    {
        public QueueConditionPercentageType()
        {
        }
    }
}
