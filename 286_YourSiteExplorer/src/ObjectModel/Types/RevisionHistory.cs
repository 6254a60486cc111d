/*
 * Declares three empty types, each with only a parameterless constructor and no members, so an
 * instance carries no data beyond its type.
 */
using jaltaRen.Framework.Common.Interfaces;

using System.Xml.Serialization;

namespace YourSiteExplorer.ObjectModel.Types
{
    public class QueueConditionTimeVariableType
    {
        public QueueConditionTimeVariableType()
        {
        }

    }

    public class QueueConditionCallVariableType
    {
        public QueueConditionCallVariableType()
        {
        }
    }

    public class QueueConditionPercentageType
    {
        public QueueConditionPercentageType()
        {
        }
    }
}
