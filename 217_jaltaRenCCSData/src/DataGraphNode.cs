/*
 * Holds one changed table in the graph, with links both ways. AddChild records the child and also
 * adds this node to the child's Parent list, so a node can have several parents. A mark flag,
 * which is only ever set, lets a traversal record the nodes it has visited.
 */
using System.Collections.Generic;
using System.Data;

namespace jaltaRen.CCS.Data
{
  class DataGraphNode
  {
    public List<DataGraphNode> Parent { get; private set; }
    public List<DataGraphNode> Children { get; private set; }
    public DataTable Table { get; private set; }

    public DataGraphNode(DataTable table)
    {
      Parent = new List<DataGraphNode>();
      Children = new List<DataGraphNode>();
      Table = table;
    }

    public void AddChild(DataGraphNode child)
    {
      Children.Add(child);
      child.Parent.Add(this);
    }


    private bool m_marked;

    public void Mark()
    {
      m_marked = true;
    }
    public bool IsMarked()
    {
      return m_marked;
    }
  }
}
