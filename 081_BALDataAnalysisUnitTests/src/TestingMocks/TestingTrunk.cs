/*
 * Trunk test double that runs the base crediting and then records each credited record and that
 * record's parser. Tests can then check which records and parsers reached this trunk.
 */
using System;
using System.Collections.Generic;
using jaltaRen.BAL;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Interfaces;

namespace BAL.DataAnalysis.UnitTests.TestingMocks
{
  public class TestingTrunk : Trunk
  {
    private List<IRecord> recordsCredited = new List<IRecord>();

    private List<IParser> parsersCredited = new List<IParser>();

    /// <summary>
    /// A fresh random PKey gives each instance a distinct key.
    /// </summary>
    public TestingTrunk()
      :base(new Guid(), null, "1", "name", null)
    {
      this.Type = DeviceTypes.Trunk;
      this.IsValid = true;
      this.PKey = Guid.NewGuid();
    }

    /// <summary>
    /// The base result is ignored, so this always returns true. A parser is stored only for
    /// ISMDRRecord or IACDRecord records, so ParsersCredited can be shorter than RecordsCredited.
    /// </summary>
    public override bool CreditDevice(IRecord record)
    {
      base.CreditDevice(record);
      RecordsCredited.Add(record);
      if (record is ISMDRRecord)
      {
        this.parsersCredited.Add((IParser)((ISMDRReorderBufferRecord)record).Parser);
      }
      else if (record is IACDRecord)
      {
        this.parsersCredited.Add((IParser)((IACDRecord)record).Parser);
      }
      
      return true;
    }

    public List<IRecord> RecordsCredited
    {
      get { return recordsCredited; }
    }

    public List<IParser> ParsersCredited
    {
      get { return parsersCredited; }
    }
  }
}
