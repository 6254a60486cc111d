/*
 * Builds a graph over only those tables of a configuration data set that have pending changes. It
 * makes one node per changed table, keyed by table name. It then links parent nodes to child nodes
 * using the relations of the same-named tables in SchedulingData.Instance.ConfigurationData. A
 * relation is skipped when its child table had no changes. Enumeration yields the nodes in
 * dictionary order, not in relation order.
 */
using System.Collections;
using System.Collections.Generic;
using System.Data;

namespace jaltaRen.CCS.Data
{
  class DataGraph : IEnumerable<DataGraphNode>
  {
    private readonly Dictionary<string, DataGraphNode> m_nodes;

    public DataGraph(ConfigurationData configurationChanges)
    {
      m_nodes = new Dictionary<string, DataGraphNode>();
      foreach (DataTable table in configurationChanges.Tables)
      {
        // GetChanges returns null when the table has no added, modified or deleted rows, so
        // unchanged tables get no node.
        DataTable tableChanges = table.GetChanges();
        if (tableChanges != null)
        {
          Add(new DataGraphNode(tableChanges));
        }
      }
      FillTableRelations();
    }

    public void Add(DataGraphNode value)
    {
      // Table names are the keys, so adding a second node for the same table throws
      // ArgumentException.
      m_nodes.Add(value.Table.TableName, value);
    }


    private void FillTableRelations()
    {
      foreach (DataGraphNode node in m_nodes.Values)
      {
        // Relations are read from the shared configuration set by table name, because the node's
        // table is the change copy.
        foreach (DataRelation relation in SchedulingData.Instance.ConfigurationData.Tables[node.Table.TableName].ChildRelations)
        {
          if (m_nodes.ContainsKey(relation.ChildTable.TableName))
          {
            node.AddChild(m_nodes[relation.ChildTable.TableName]);
          }
        }
      }
    }

    public IEnumerator<DataGraphNode> GetEnumerator()
    {
      return m_nodes.Values.GetEnumerator();
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
      return GetEnumerator();
    }
  }
}
