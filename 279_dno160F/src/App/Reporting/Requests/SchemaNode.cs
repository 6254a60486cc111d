/*
 * Plain data holder for one schema entry; its text fields start as empty strings rather than null,
 * and Children lets entries nest into a tree.
 */
using App.Reporting.Requests;
using EvdeFen.Sql;

namespace App.Reporting.Requests
{
  internal sealed class SchemaNode
  {
    ////////////////////////////////////////
    //
    // Fields
    //
    ////////////////////////////////////////


    public string Title = "";


    public string Alias = "";


    public string Label = "";


    public string DataType = "";


    public string Description = "";


    public string Path = "";


    public string Value = "";


    public ChildList<SchemaNode> Children = new ChildList<SchemaNode>();
  }
}
