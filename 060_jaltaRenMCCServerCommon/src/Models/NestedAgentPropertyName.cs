/*
 * Lists the nested agent field names, each with an Agents_ prefix.
 */
namespace jaltaRen.MCC.Server.Common.Models
{
    public enum NestedAgentPropertyName
    {
        Agents_Id,
        Agents_Reporting,
        Agents_Name,
        Agents_LastAssignedToCaseOn
    }
}
