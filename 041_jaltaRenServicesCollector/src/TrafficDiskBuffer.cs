/*
 * Disk buffer for traffic data that passes the base class the file tag "T" and a per-file capacity
 * of 102400 bytes.
 */
using jaltaRen.Interfaces;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.Services.Collector
{
    public class TrafficDiskBuffer : DiskBuffer
    {        
        const int TrafficFileCapacityInBytes = 102400;
        public TrafficDiskBuffer(string dirName)
            : base(dirName, "T", TrafficFileCapacityInBytes)
        {
        }
    }
}
