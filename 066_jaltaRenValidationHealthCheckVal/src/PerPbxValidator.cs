/*
 * Base for validators that work per media server. On Start it reads the node table from the
 * context's site configuration and builds a MediaServers map keyed by node ID. Each MediaServer
 * keeps that configuration so it can answer hot-desking queries later, and holds a list for its
 * own validation results. Subclasses supply Description.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;

namespace jaltaRen.Validation.HealthCheckValidator.ValidationEngine
{
    public abstract class PerPbxValidator : Validator
    {
        /// <summary>
        /// Keyed by NodeID; a repeated ID overwrites the earlier entry.
        /// </summary>
        public Dictionary<int, MediaServer> MediaServers = new Dictionary<int, MediaServer>();

        public class MediaServer
        {
            public int id;
            public Guid cluster;
            public string name;
            private DSYourSite configuration;

            /// <summary>
            /// Pairs every node row with each attribute row that has the same Pkey and returns the
            /// HasACDHotDesking flag of the first pair found. If no pair exists it throws, naming
            /// the server by its id.
            /// </summary>
            public bool isHotDesking()
            {
                foreach (DSYourSite.tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow nodeRow in configuration.tblEnterpriseConfig_Node.Cast<DSYourSite.tblEnterpriseConfig_NodeRow>().SelectMany(row => configuration.tblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.Cast<DSYourSite.tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow>().Where(nodeRow => row.Pkey == nodeRow.Pkey)))
                {
                    return nodeRow.HasACDHotDesking;
                }
                throw new Exception("Couldn't find the configuration for node " + this?.ToString());
            }

            public List<ValidationResult> validationResults = new List<ValidationResult>();

            public MediaServer(int id, Guid cluster, string name, DSYourSite configuration)
            {
                this.id = id;
                this.name = name;
                this.cluster = cluster;
                this.configuration = configuration;
            }

            public override string ToString()
            {
                return id.ToString();
            }
        }

        public abstract override string Description { get; }

        /// <summary>
        /// A subclass that overrides Start has to call this base version, or MediaServers stays
        /// empty.
        /// </summary>
        public override void Start()
        {
            AddConfiguredMediaServers();
        }

        private void AddConfiguredMediaServers()
        {
            // Only rows that pass MediaSupportsValidation and have a cluster name are kept,
            // because FKClusterName is read for each kept row.
            IEnumerable<DSYourSite.tblEnterpriseConfig_NodeRow> rows = Context.YourSiteConfig.tblEnterpriseConfig_Node.Cast<DSYourSite.tblEnterpriseConfig_NodeRow>().Where(row => MediaSupportsValidation(row)).Where(row => !row.IsFKClusterNameNull());
            foreach (DSYourSite.tblEnterpriseConfig_NodeRow row in rows)
            {
                MediaServers[row.NodeID] = new MediaServer(row.NodeID, row.FKClusterName, row.Name, Context.YourSiteConfig);
            }
        }

        private static bool MediaSupportsValidation(DSYourSite.tblEnterpriseConfig_NodeRow row)
        {
            // Only nodes whose FKNodeType equals 16 count as media servers that can be validated.
            return row.FKNodeType == 16;
        }
    }
}
