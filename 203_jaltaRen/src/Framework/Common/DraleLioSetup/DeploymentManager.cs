/*
 * Maps each deployment type to a fixed package GUID and a package file name, held in two public
 * static dictionaries keyed by the same four types.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using jaltaRen.Framework.Common.DraleLioSetup;

namespace jaltaRen.Framework.Common.DraleLioSetup
{
    public static class DeploymentManager
    {
        /// <summary>
        /// Reading by indexer throws KeyNotFoundException for a type not listed here. The
        /// dictionary is public and not read-only, so any caller can add or replace entries.
        /// </summary>
        public static Dictionary<DeploymentType, Guid> PackageGuids = new Dictionary<DeploymentType, Guid>()
        {
            { DeploymentType.Enterprise, new Guid("{b13a9b94-6641-4273-bf3f-3357ef1da0b8}") },
            { DeploymentType.Remote, new Guid("{767225b3-e267-4814-88f4-bb931ad55bf4}") },
            { DeploymentType.Client, new Guid("{1c2068e9-1fc3-4a37-a67e-d1fdd6a332e0}") },
            { DeploymentType.Hotfix, new Guid("{fbfe4057-0650-4b48-8e55-b8733124e9ee}") }
        };

        /// <summary>
        /// Has the same four keys as PackageGuids, so a type found in one is found in the other
        /// unless a caller edits either dictionary.
        /// </summary>
        public static Dictionary<DeploymentType, string> FileNames = new Dictionary<DeploymentType, string>()
        {
            { DeploymentType.Enterprise, "Enterprise Server.deploy" },
            { DeploymentType.Remote, "Remote Server Pack.deploy" },
            { DeploymentType.Client, "Client Component Pack.deploy" },
            { DeploymentType.Hotfix, "Hotfix.deploy" }
        };

    }
}
