/*
 * Checks a connection table by creating an instance of the named recorder type and calling its
 * ValidateConfig; any problem it finds reaches the caller as an exception.
 */
using System;
using System.Data;
using Csla;
using jaltaRen.CallRecording;

namespace jaltaRen.Configuration.BusinessObjects
{
  [Serializable]
  public class VerifyConnectionDataCommand : CommandBase
  {
    private readonly DataTable mConnectionInfo;

    private readonly RecorderName mRecorderName;

    public VerifyConnectionDataCommand(RecorderName aRecorderName, DataTable aConnectionInfo)
    {
      this.mRecorderName = aRecorderName;
      this.mConnectionInfo = aConnectionInfo;
    }

    protected override void DataPortal_Execute()
    {
      // A null or empty full name, or a name that is not registered, skips validation without any
      // error, so the command then succeeds without checking anything.
      if (!string.IsNullOrEmpty(this.mRecorderName.FullName))
      {
        var recorderTypes = RecorderTypeFactory.GetRecorderTypes();
        if (recorderTypes.ContainsKey(this.mRecorderName))
        {
          ICallRecorder aRecorder = recorderTypes[this.mRecorderName].CreateInstance();
          aRecorder.ValidateConfig(this.mConnectionInfo);
        }
      }
    }
  }
}
