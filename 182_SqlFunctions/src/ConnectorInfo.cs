/*
 * Holds a connector's descriptive details as public string fields that each start as an empty
 * string rather than null, plus a name table for any further named values; the constructor sets
 * nothing else.
 */
namespace SqlFunctions {

/// <summary>
/// Descriptive information about a connector.
/// </summary>
internal sealed class ConnectorInfo {
    public string Version = "";
    public string Company = "";
    public string Copyright = "";
    public string Trademark = "";
    public string Title = "";
    public string Keywords = "";
    public string Description = "";
    public string Url = "";
    public string Author = "";
    public string Language = "";
    public string Category = "";
    public string Notes = "";
    public NameTable Extras = new NameTable();

    public ConnectorInfo() {
    }
}
}
