/*
 * Defines three action kinds, Always, ChangeOnly and Install, which take the values 0, 1 and 2.
 */
using jaltaRen.ZENVAFEN;
using jaltaRen.BAL.Settings;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Configuration.TaskManagement;
using DraleLio.Installer.Core.Data;
using DraleLio.Installer.Core.Properties;
using jaltaRen.Configuration.EnterpriseServices.Client;

namespace DraleLio.Installer.Core.Actions.ConfigureServicesTasks
{
    public enum ActionType
    {
        Always,
        ChangeOnly,
        /// <summary>
        /// The explicit 2 is the same value Install would get without it.
        /// </summary>
        Install = 2,
    }
}
