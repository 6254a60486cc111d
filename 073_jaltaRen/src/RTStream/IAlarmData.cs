/*
 * Adds the alarm flags that SrvrMsgFactory copies into an AlarmMsg.
 */
namespace jaltaRen.RTStream
{
  public interface IAlarmData : jaltaRen.BAL.DataAnalysis.Interfaces.IData
  {
    uint AlarmFlags { get; }
  }
}
