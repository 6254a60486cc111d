namespace Microsoft.Crm.Services.Utility
{
    /// <summary>
    /// Numbers are fixed per member; keep them stable when adding members.
    /// </summary>
    public enum MSCRMVersion
    {
        Crm2007 = 0,
        Crm2011 = 1,
        CrmOnline = 2,
        Crm4 = Crm2007 // Dynamics CRM 4.0, the 2007 release (045 ExecuteProcessCrm's name)
    }
}
