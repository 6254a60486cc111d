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
  public class CarrierPlanUniqueMediaServerAssignmentException : ConfigException
  {
    public CarrierPlanUniqueMediaServerAssignmentException()
      : base()
    {
    }

    public CarrierPlanUniqueMediaServerAssignmentException(string message)
      : base(message)
    { 
    }

    public CarrierPlanUniqueMediaServerAssignmentException(string message, IEntity entity)
      : base (message, entity)
    {
    }

    public CarrierPlanUniqueMediaServerAssignmentException(string message, Exception innerException)
      : base(message, innerException)
    {
    }

    public CarrierPlanUniqueMediaServerAssignmentException(string message, Exception innerException, IEntity entity)
      : base(message, innerException, entity)
    {
    }

    public CarrierPlanUniqueMediaServerAssignmentException(IEntity entity)
      : base(entity)
    {
    }
    /// <summary>
    /// Required together with [Serializable] so the exception can be rebuilt from serialized data,
    /// for example when it crosses an application domain boundary.
    /// </summary>
    protected CarrierPlanUniqueMediaServerAssignmentException(SerializationInfo info, StreamingContext context) : base(info, context)
    {
    }
  }
}
