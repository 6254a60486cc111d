/*
 * Looks up a recorder type by name, creates an instance of it, and stores that instance's default
 * connection table for the caller to read after execution.
 */
using System;
using System.Data;
using Csla;
using jaltaRen.CallRecording;

namespace jaltaRen.Configuration.BusinessObjects
{
  [Serializable]
  public class GetDefaultConnectionDataCommand : CommandBase
  {
    public DataTable DefaultConnectionData
    {
      get { return (this.mDefaultConnectionData); }
    }

    private readonly RecorderName mRecorderName;

    private DataTable mDefaultConnectionData;

    public GetDefaultConnectionDataCommand(RecorderName aRecorderName)
    {
      this.mRecorderName = aRecorderName;
    }

    protected override void DataPortal_Execute()
    {
      var recorderTypes = RecorderTypeFactory.GetRecorderTypes();
      // An unregistered name gives null rather than an exception, so callers must check
      // DefaultConnectionData for null; each run creates a new recorder instance.
      this.mDefaultConnectionData = recorderTypes.ContainsKey(this.mRecorderName) ? 
                                           recorderTypes[mRecorderName].CreateInstance().DefaultConnectionData() : 
                                           null; 
    }
  }
}
