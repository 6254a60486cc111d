/*
 * Builds the list of recorder names: a blank entry first, then the name of each type returned by
 * the recorder type factory.
 */
using System;
using System.Collections.Generic;
using Csla;
using jaltaRen.CallRecording;

namespace jaltaRen.Configuration.BusinessObjects
{
  [Serializable]
  public class GetAvailableRecordersCommand : CommandBase
  {
    public List<RecorderName> AvailableRecorders
    {
      get { return this.mAvailableRecorders; }
    }

    private List<RecorderName> mAvailableRecorders;

    protected override void DataPortal_Execute()
    {
      // The blank name is always at index 0; the other names follow the order in which the
      // dictionary values enumerate.
      this.mAvailableRecorders = new List<RecorderName> { RecorderName.Blank() };
      var recorderTypes = RecorderTypeFactory.GetRecorderTypes();
      foreach (var type in recorderTypes.Values)
      {
        this.mAvailableRecorders.Add(type.Name);
      }
    }
  }
}
