using jaltaRen.Framework.Common.DraleLioSetup;
using jaltaRen.Configuration.EnterpriseServices.Client;


using DraleLio.Installer.Core.Actions;
using jaltaRen.Security.Cryptography;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;
using Newtonsoft.Json;

namespace DraleLio.Installer.Core
{
    /// <summary>
    /// Product line of the deployment.
    /// </summary>
    public enum BusinessStream
    {
        Elderix,
        Microsoft,
        Neutral
    }
}

namespace DraleLio.Installer.Core.Data
{
    /// <summary>
    /// Data that carries a feature selector.
    /// </summary>
    public interface IEnableFeatureData
    {
        SelectorData SelectorData { get; set; }
    }
}
