namespace jaltaRen.Configuration.BusinessObjects
{
    /// <summary>
    /// Column names the business objects map in their property metadata.
    /// </summary>
    public static class Constants
    {
        public static class SqlFieldNames
        {
            /// <summary>tblConfig_VWM_PromptMembers.ValueMember: the queue a prompt queue member refers to.</summary>
            public const string ValueMember = "ValueMember";
        }
    }
}
