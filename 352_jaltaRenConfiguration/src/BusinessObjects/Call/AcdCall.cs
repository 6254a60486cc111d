namespace jaltaRen.Configuration.BusinessObjects.Call
{
    /// <summary>
    /// An ACD call's settings that a node's rows name. AuditSeconds are the keys of the
    /// tblLookup_AuditCalls rows that a node's audit columns point at.
    /// </summary>
    public class AcdCall
    {
        public enum AuditSeconds
        {
            AfterFourHours = 4
        }
    }
}
