namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Types
{
  /// <summary>
  /// The numeric values may be stored or sent over the wire, so keep them fixed.
  /// </summary>
  public enum EntityDataChangeType
  {
    Add = 0,
    Edit = 1,
    Modify = Edit,
    Delete = 2,
    AssignmentChanged = 3,
    // Other names the callers use for the changes above.
    Insert = Add,
    Update = Edit
  }
}
