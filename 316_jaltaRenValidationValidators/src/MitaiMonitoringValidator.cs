/*
 * Checks each non-historical node with FKNodeType 16 against its MiTAI monitor limit. The limit is
 * MaxMitaiMonitors from the node's first 3300ICPMiTAI attribute row. The check adds up the agents,
 * extensions and queues on that node whose IsEnabledForMitai is set. Everything happens in Start
 * and each over-limit node is reported at once, so the validator holds no state between calls.
 */
using jaltaRen.Validation.HealthCheckValidator.ValidationEngine;
using System;
using System.Linq;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using static jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite;

namespace jaltaRen.Validation.Validators
{
  public class MitaiMonitoringValidator : Validator
  {
    public override string Description
    {
      get { return "Checks to see whether too many devices are marked as MiTAI monitorable"; }
    }

    public override string Name
    {
      get { return "Mitai Monitoring Validator"; }
    }

    public override void Start()
    {
      foreach (var node in Config.tblEnterpriseConfig_Node.Cast<tblEnterpriseConfig_NodeRow>().Where(row => row.FKNodeType == 16 && !row.IsHistorical))
      {
        CheckMitaiDevicesForNode(node);
      }
    }

    private void CheckMitaiDevicesForNode(tblEnterpriseConfig_NodeRow row)
    {
      var attributes = (tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow[]) Config.tblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.Select("FKNode = '" + row.Pkey + "'");
      // Nodes with no attribute row have no known limit and are skipped.
      if (attributes.Length < 1)
        return;
      var maxMitaiMonitors = attributes[0].MaxMitaiMonitors;

      var agentsMonitored = CountMitaiAgentsForNode(row.Pkey);
      var extensionsMonitored = CountMitaiExtensionsForNode(row.Pkey);
      var queuesMonitored = CountMitaiQueuesForNode(row.Pkey);
      // For example, 10 agents, 20 extensions and 5 queues give 35, which exceeds a limit of 30. A
      // total equal to the limit passes.
      var totalMitaiDevices = agentsMonitored + extensionsMonitored + queuesMonitored;

      if (totalMitaiDevices > maxMitaiMonitors)
      {
        var result = new ValidationResult(ValidationResultType.Error, Name, string.Format("Node {0} ({1}) has {2} devices configured for MiTAI monitoring, but a limit of {3} MiTAI monitors", row.NodeID, row.Name, totalMitaiDevices, maxMitaiMonitors), Name);
        // The detail breaks the total down so the largest contributor can be seen.
        var additionalInfoText = string.Format("Max MiTAI monitors for node {0}: {1}\nAgents being monitored: {2}\nExtensions being monitored: {3}\nQueues being monitored: {4}", row.NodeID, maxMitaiMonitors, agentsMonitored, extensionsMonitored, queuesMonitored);
        result.AdditionalDetails.Add(new ValidationResult.AdditionalDetail(additionalInfoText));
        Report(result);
      }
    }

    /// <summary>
    /// Each count scans its whole table filtered by node key, so every checked node costs three
    /// full table scans.
    /// </summary>
    private int CountMitaiQueuesForNode(Guid nodeKey)
    {
      return Config.tblConfig_Queue.Cast<tblConfig_QueueRow>().Count(queueRow => queueRow.IsEnabledForMitai && queueRow.FKNode == nodeKey);
    }

    private int CountMitaiExtensionsForNode(Guid nodeKey)
    {
      return Config.tblConfig_Extension.Cast<tblConfig_ExtensionRow>().Count(extnRow => extnRow.IsEnabledForMitai && extnRow.FKNode == nodeKey);
    }

    private int CountMitaiAgentsForNode(Guid nodeKey)
    {
      return Config.tblConfig_Agent.Cast<tblConfig_AgentRow>().Count(agentRow => agentRow.IsEnabledForMitai && agentRow.FKNode == nodeKey);
    }

    /// <summary>
    /// Shorthand used by every query in this class.
    /// </summary>
    private DSYourSite Config { get { return Context.YourSiteConfig; } }
  }
}
