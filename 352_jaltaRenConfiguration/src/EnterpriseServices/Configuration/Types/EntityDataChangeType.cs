namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Types
{
  /// <summary>
  /// The numeric values may be stored or sent over the wire, so keep them fixed.
  /// </summary>
  public enum EntityDataChangeType
  {
    Add = 0,
    // Other names the callers use: Insert for Add, Update for Edit.
    Insert = Add,
    Update = Edit,
    Edit = 1,
    Delete = 2
  }
}
