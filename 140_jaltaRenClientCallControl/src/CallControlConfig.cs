/*
 * Exposes the call control section's required client element and a version check string, which has
 * a built-in default when the section leaves it out.
 */
using System.Configuration;

namespace jaltaRen.Client.CallControl
{
    /// <summary>
    /// Maps the &lt;jaltaRen.CallControl&gt; configuration section, whose "client" element is
    /// required.
    /// </summary>
    public class CallControlConfig : ConfigurationSection
    {
        [ConfigurationProperty("client", IsRequired = true)]
        public CallControlClientElement Client { get { return base["client"] as CallControlClientElement; } }
        [ConfigurationProperty("MiAudioVersion", DefaultValue="5.0.0.16")]
        public string MiAudioVersionCheck { get { return base["MiAudioVersion"].ToString(); } set { base["MiAudioVersion"] = value; } }
    }
    
}
