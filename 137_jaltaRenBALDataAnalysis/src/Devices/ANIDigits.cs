using System;
using jaltaRen.BAL.DataAnalysis.Statistics;

namespace jaltaRen.BAL.DataAnalysis.Devices;

/// <summary>
/// Represents the number of digits present in an ANI or CLID.
/// </summary>
public class ANIDigits : Device {

    #region Construction / Fetch
    /// <summary>
    /// This device has no media server, so its key uses media id "0".
    /// </summary>
    public ANIDigits(Guid pKey, string iD, string name, StatisticMgr deviceMgr) : base(DeviceTypes.ANI, pKey, null, iD, name, deviceMgr) { }
    #endregion
}
