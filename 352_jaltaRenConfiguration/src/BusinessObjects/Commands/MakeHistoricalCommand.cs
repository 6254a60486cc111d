/*
 * Retires one media server: it loads the server by ID and switches off real-time flags on its
 * agents, extensions, queues and agent groups, in that order, and then marks the server itself
 * historical. Each stage has its own try/catch that logs at Critical level and rethrows, so a
 * failure in one stage stops every stage after it. The agent stage also collects the agents'
 * employees and updates each one after the agents are saved. The target ID is set through the
 * constructor before the command is executed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Csla;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Lookup;

namespace jaltaRen.Configuration.BusinessObjects.Commands
{
  /// <summary>
  /// Serializable, as CSLA commands are, so the data portal can carry the command and its HasErrors
  /// and Error results between client and server.
  /// </summary>
  [Serializable]
  internal class MakeHistoricalCommand : CommandBase
  {
    public Guid ID { get; set; }

    public bool HasErrors { get; set; }

    public Exception Error { get; set; }

    internal MakeHistoricalCommand(Guid id)
    {
      ID = id;
    }

    protected override void DataPortal_Execute()
    {
      // Loads the media server that matches ID. The final stage changes and saves this same
      // instance.
      MediaServerBase lMediaServer = new MediaServerCollection()
        .Where(MediaServerBase.Properties.ID, ID)
        .Load()
        .FirstOrDefault();

      Logger.Log(Level.Info, "Attempting to make media server {0} with ID: {1} historical", lMediaServer.Name, lMediaServer.ID);

      // Update agents, extensions, and queues of the media server to not have realtime enabled.  We will not perform additional
      // update or delete actions to links or subentities here because they will be handled by the collections DeleteAll method.

      #region agents

      AgentCollection lAgents = new AgentCollection()
        .Where(Agent.Properties.MediaServerRefId, ID);

      try
      {
        // Collects the employee of each changed agent so that employee's licenses and end point
        // can be updated once the agents are saved. An employee with several agents appears once
        // for each agent.
        var employeesToUpdate = new List<Guid>();

        lAgents.Load();
        lAgents
          .OfType<Agent>()
          .ToList()
          .ForEach(lAgent =>
          {
            // The chained assignment clears both IsRealTime and IsMitaiEnabled.
            lAgent.IsRealTime = lAgent.IsMitaiEnabled = false;
            employeesToUpdate.Add(lAgent.EmployeeRefId);
          });

        // The agents are saved before the employee loop, which reloads each employee's assigned
        // agents before it calls UpdateLicenses.
        lAgents.Save();

        foreach(Guid empId in employeesToUpdate)
        {
          Employee lEmployee = Entity<Employee>.GetByID(empId);

          // An employee ID that matches no employee is skipped.
          if(lEmployee != null)
          {
            lEmployee.LoadAssignedAgents();
            lEmployee.UpdateLicenses();
            lEmployee.TelephonyEndPoint = TelephonyEndPointType.DeskPhone;
            lEmployee.Save();
          }
        }
      }

      catch(Exception e)
      {
        // Sets HasErrors and Error before rethrowing, so a caller that catches the exception can
        // still read them from the command.
        HasErrors = true;
        IEnumerable<string> lAgentErrorMessages = lAgents.OfType<Agent>().Select(a => string.Format("Agent ID: {0} Dialable: {1} Name: {2}{3}", a.ID, a.GetDialable(), a.Name, Environment.NewLine));
        Error = new Exception(string.Format("Error making the following agents historical: {0}", lAgentErrorMessages), e);
        Logger.Log(Level.Critical, Error.ToString());

        // A bare throw keeps the original stack trace, and the extension, queue, agent group and
        // media server stages don't run.
        throw;
      }


      #endregion agents

      #region extensions

      ExtensionCollection lExtensions = new ExtensionCollection()
        .Where(Extension.Properties.MediaServerRefId, ID);

      try
      {
        lExtensions.Load();
        lExtensions
          .OfType<Extension>()
          .ToList()
          .ForEach(lExt => lExt.IsRealTime = lExt.IsMitaiEnabled = lExt.IsCosted = false);

        lExtensions.Save();
      }

      catch(Exception e)
      {
        HasErrors = true;
        IEnumerable<string> lExtensionErrorMessages = lAgents.OfType<Extension>().Select(ext => string.Format("Extension ID: {0} Name: {1} Dialable: {2}{3}", ext.ID, ext.Name, ext.Dialable, Environment.NewLine));
        Error = new Exception(string.Format("Error making the following extensions historical: {0}", lExtensionErrorMessages), e);
        Logger.Log(Level.Critical, Error.ToString());

        throw;
      }


      #endregion extensions

      #region queues

      QueueCollection lQueues = new QueueCollection()
        .Where(QueueBase.Properties.MediaServerRefId, ID);

      try
      {
        lQueues
          .OfType<QueueBase>()
          .ToList()
          .ForEach(lQueue =>
          {
            lQueues.Load();
            lQueue.IsRealTime = lQueue.IsMitaiEnabled = false;
          });

        lQueues.Save();
      }

      catch(Exception e)
      {
        HasErrors = true;
        IEnumerable<string> lQueueErrorMessages = lAgents.OfType<QueueBase>().Select(q => string.Format("Queue ID: {0} Name: {1} Dialable: {2} Reporting: {3}{4}", q.ID, q.Name, q.Dialable, q.Reporting, Environment.NewLine));
        Error = new Exception(string.Format("Error making the following queues historical: {0}", lQueueErrorMessages), e);
        Logger.Log(Level.Critical, Error.ToString());

        throw;
      }


      #endregion queues

      #region agent groups

      AgentGroupCollection lAgentGroups = new AgentGroupCollection()
        .Where(AgentGroup.Properties.MediaServerRefId, ID);

      try
      {
        lAgentGroups
          .OfType<AgentGroup>()
          .ToList()
          .ForEach(lAgentGroup => lAgentGroup.IsRealTime = false);

        lAgentGroups.Save();
      }

      catch(Exception e)
      {
        HasErrors = true;
        IEnumerable<string> lGroupErrorMessages = lAgents.OfType<QueueBase>().Select(ag => string.Format("AgentGroup ID: {0} Name: {1} Dialable: {2}{3}", ag.ID, ag.Name, ag.Dialable, Environment.NewLine));
        Error = new Exception(string.Format("Error making the following agent groups historical: {0}", lGroupErrorMessages), e);
        Logger.Log(Level.Critical, Error.ToString());

        throw;
      }


      #endregion agent groups

      #region media server

      try
      {
        // The server loses its voice and call-accounting licensing, is flagged historical and
        // stops raising alarms, and all of this is saved in one Save call.
        lMediaServer.IsLicensedForVoice = lMediaServer.IsLicensedForCallAccounting = false;
        lMediaServer.IsHistorical = true;
        lMediaServer.EnabledForAlarms = false;

        lMediaServer.Save();
      }

      catch(Exception e)
      {
        // Unlike the earlier stages, this one only logs and rethrows. It leaves HasErrors and
        // Error unchanged.
        Logger.Log(Level.Critical, "Error making the following media server historical: Name: {0} ID: {1} NodeID: {2} Error: {3}", lMediaServer.Name, lMediaServer.ID, lMediaServer.NodeID, e);
        throw;
      }

      #endregion media server
    }
  }
}
