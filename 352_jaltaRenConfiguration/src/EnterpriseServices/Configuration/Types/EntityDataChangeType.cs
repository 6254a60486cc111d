/*
 * Kinds of entity data change, with explicit integer values 0 through 4.
 */
namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Types
{
  public enum EntityDataChangeType
  {
    Add = 0,
    Edit = 1,
    Delete = 2,
    AssignmentChanged = 3,
    LiveCache = 4,
  }
}
