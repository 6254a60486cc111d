/*
 * Unset is -1, so a zero or default value reads as CurrentQueue.
 */
namespace jaltaRen.Configuration.BusinessObjects
{
  public enum AffectedQueueOptions
  {
    Unset = -1,
    CurrentQueue = 0,
    DirectoryNumber = 1,
    AlternateQueue = 2
  }
}
