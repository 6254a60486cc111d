/*
 * Lists the fields an update can target. XmlType fixes its XML name, and members serialize by
 * name, with implicit values 0 through 6.
 */
using System;
using System.Xml.Serialization;

namespace jaltaRen.Configuration.EnterpriseServices.Communications.Types
{
  /// <summary>
  /// Represents valid Update fields.
  /// </summary>
  [Serializable]
  [XmlType(TypeName = "UpdateFields", Namespace = "http://www.jaltaren.com/es/2005/07/communications/types/")]
  public enum UpdateFields 
  { 
    ResponseData,
    CustomStatus,
    Priority,
    MarkedForDeletion,
    TTL,
    ExecutionTime,
    User
  } 
}
