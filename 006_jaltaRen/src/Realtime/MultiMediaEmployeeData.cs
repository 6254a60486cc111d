using System;

namespace jaltaRen.Realtime
{
    /// <summary>
    /// The data of a MultiMediaEmployeeState monitor. RealtimeMessageSerializer does not carry it
    /// yet (both directions throw NotImplementedException).
    /// </summary>
    public class MultiMediaEmployeeData : BaseStateData
    {
        public MultiMediaEmployeeData(Guid pKey)
            : base(pKey, StateDataType.MultiMediaEmployeeState)
        {
        }
    }
}
