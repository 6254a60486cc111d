/*
 * Declares part of GeneralApplicationSettingsConfig, a reference-preserving data contract in the
 * jaltaRen.Xml namespace, and gives it a constructor.
 */
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using System.Xml;
using System.Runtime;
using jaltaRen.Framework.Common.DataBindingUtilities;
using System.Xml.Schema;
using jaltaRen.Ivr.Common.Properties;
using jaltaRen.Ivr.Common.CallbackConfig;

namespace jaltaRen.Ivr.Common
{
    [DataContract(IsReference = true, Namespace = "jaltaRen.Xml")]
    public partial class GeneralApplicationSettingsConfig
    {
        #region Constructor
        public GeneralApplicationSettingsConfig()
        {
            // Starts Prompts as an empty ObservableCollection, so callers can add prompts without
            // a null check.
            this.Prompts = new System.Collections.ObjectModel.ObservableCollection<BlendedPromptEntityConfig>();
        }
        #endregion
    }
}
