using System;

namespace jaltaRen.Validation.HealthCheckValidator.Engine
{
    /// <summary>
    /// One raw line of PBX data moving through the record distributor, with the time it carries.
    /// AcdRecord and SmdrRecord hold the parsed fields of each kind.
    /// </summary>
    public abstract class Record
    {
        protected Record(string rawRecord)
        {
            RawRecord = rawRecord;
        }

        public virtual string RawRecord { get; set; }
        public virtual DateTime RecordTime { get; set; }
    }
}
