/*
 * Declares its own ConfigException type so that this failure can be caught apart from other
 * configuration errors. Every constructor passes its message, inner exception or entity through to
 * ConfigException unchanged and adds no state or behavior.
 */
namespace jaltaRen.Configuration.BusinessObjects.CallAccounting
{
  using System;
  using System.Runtime.Serialization;
  using Resources = jaltaRen.Configuration.BusinessObjects.Properties.Resources;

  [Serializable]
  public class CarrierPlanUniqueTrunkGroupAssignmentException : ConfigException
  {
    public CarrierPlanUniqueTrunkGroupAssignmentException()
      : base()
    {
    }

    public CarrierPlanUniqueTrunkGroupAssignmentException(string message)
      : base(message)
    { 
    }

    public CarrierPlanUniqueTrunkGroupAssignmentException(string message, IEntity entity)
      : base (message, entity)
    {
    }

    public CarrierPlanUniqueTrunkGroupAssignmentException(string message, Exception innerException)
      : base(message, innerException)
    {
    }

    public CarrierPlanUniqueTrunkGroupAssignmentException(string message, Exception innerException, IEntity entity)
      : base(message, innerException, entity)
    {
    }

    public CarrierPlanUniqueTrunkGroupAssignmentException(IEntity entity)
      : base(entity)
    {
    }
    /// <summary>
    /// Required together with [Serializable] so the exception can be rebuilt from serialized data,
    /// for example when it crosses an application domain boundary.
    /// </summary>
    protected CarrierPlanUniqueTrunkGroupAssignmentException(SerializationInfo info, StreamingContext context) : base(info, context)
    {
    }
  }
}
