using System.Linq;
using JalreNo.Admin.Generated.Model;
using Newtonsoft.Json.Linq;

namespace CloudLinkProxy.Models.Cloudlink.Workflow
{
    /// <summary>
    /// The identity that a workflow's connectors run as. Connectors is a JSON object of connectors
    /// by name, each carrying an "identity" of an id and a type: a connector that runs as the caller
    /// or as the workflow's owner is named by that type (RunAsCaller, RunAsOwner), any other by the
    /// id of the client it runs as. The proxy makes every connector of the workflows it manages run
    /// as its own client.
    /// </summary>
    public static class WorkflowConnectorFactory
    {
        public const string RunAsCaller = "CloudlinkCaller";
        public const string RunAsOwner = "CloudlinkOwner";

        public static string GetConnectorIdentity(Activity activity)
        {
            var identity = Connectors(activity).Properties().Select(p => p.Value as JObject)
                .Select(connector => connector?["identity"] as JObject).FirstOrDefault(i => i != null);
            if (identity == null) return null;
            var type = (string)identity["type"];
            return type == RunAsCaller || type == RunAsOwner ? type : (string)identity["id"];
        }

        public static bool RequiresConnectorUpdate(Activity activity, CloudlinkIdentity identity)
        {
            return identity != null && Connectors(activity).Properties().Any(p => !(p.Value is JObject connector) ||
                (string)connector["identity"]?["id"] != identity.Id || (string)connector["identity"]?["type"] != identity.Type?.ToEnumMember());
        }

        public static object UpdateConnector(Activity activity, CloudlinkIdentity identity)
        {
            var connectors = Connectors(activity);
            foreach (var connector in connectors.Properties().Select(p => p.Value).OfType<JObject>())
            {
                connector["identity"] = new JObject { ["id"] = identity.Id, ["type"] = identity.Type?.ToEnumMember() };
            }
            return connectors;
        }

        private static JObject Connectors(Activity activity)
        {
            return activity.Connectors == null ? new JObject() : activity.Connectors as JObject ?? JObject.FromObject(activity.Connectors);
        }
    }
}
