/*
 * Holds a map from names to ColumnInfo plus several arrays describing columns (parts, names,
 * indexes, widths, aliases and column infos) as public fields; the map starts empty and every
 * array starts null, so callers must assign an array before reading it.
 */
using EvdeFen.Sql;

namespace App.Reporting.Requests
{
  internal sealed class ColumnCache
  {
    /////////////////////////////////////////
    //
    // Fields
    //
    /////////////////////////////////////////


    public NameMap<string, ColumnInfo> ColumnMap = new NameMap<string, ColumnInfo>();


    public SelectionParser[] Parts = null;


    public string[] Names = null;


    public int[] Indexes = null;


    public ColumnInfo[] Columns = null;


    public ColumnInfo[] SqlColumns = null;


    public string[] Aliases = null;


    public int[] Widths = null;


    public ColumnInfo[] ColumnInfos = null;
  }
}
