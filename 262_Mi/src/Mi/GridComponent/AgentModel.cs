/*
 * Holds one agent's id, name, reporting value and last case-assignment time as bindable
 * properties, and each setter raises a change notification through the base class. An extension
 * maps a nested agent record from the search index into this model. Equality and hash code use
 * only Id, so two models with the same Id match in collections and lookups even when their other
 * fields differ.
 */
using System;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using System.Runtime.CompilerServices;

namespace Mi.GridComponent
{
  public class AgentModel : ModelBase
  {
    private Guid mId;
    public Guid Id
    {
      get
      {
        return mId;
      }

      set
      {
        mId = value;
        RaisePropertyChangedEvent("Id");
      }
    }

    private string mName;
    public string Name
    {
      get
      {
        return mName;
      }

      set
      {
        mName = value;
        RaisePropertyChangedEvent("Name");
      }
    }

    private string mReporting;
    public string Reporting
    {
      get
      {
        return mReporting;
      }

      set
      {
        mReporting = value;
        RaisePropertyChangedEvent("Reporting");
      }
    }

    private DateTime mLastAssignedToCaseOn;
    public DateTime LastAssignedToCaseOn
    {
      get
      {
        return mLastAssignedToCaseOn;
      }

      set
      {
        mLastAssignedToCaseOn = value;
        RaisePropertyChangedEvent("LastAssignedToCaseOn");
      }
    }

    /// <summary>
    /// Returns false for null or for any object that is not an AgentModel, because the as cast
    /// yields null in both cases.
    /// </summary>
    public override bool Equals(object obj)
    {
      AgentModel agentModel = obj as AgentModel;

      if (agentModel != null)
        return this.Id.Equals(agentModel.Id);

      return false;
    }

    public override int GetHashCode()
    {
      return this.Id.GetHashCode();
    }
  }

  internal static class AgentRecordExtension
  {
    public static AgentModel ToAgentModel(this NestedAgentRecord agent)
    {
      return new AgentModel
      {
        Id = agent.Id,
        Name = agent.Name,
        Reporting = agent.Reporting,
        LastAssignedToCaseOn = agent.LastAssignedToCaseOn
      };
    }
  }
}
