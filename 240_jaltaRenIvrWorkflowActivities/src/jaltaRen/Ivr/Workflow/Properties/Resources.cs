namespace jaltaRen.Ivr.Workflow.Properties
{
    /// <summary>
    /// The IVR workflow's own strings (verb texts, branch type names and descriptions), read from
    /// the embedded Resources.resx beside this file.
    /// </summary>
    public class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new global::System.Resources.ResourceManager("jaltaRen.Ivr.Workflow.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        public static string Text_SelectBargeEnable { get { return ResourceManager.GetString("Text_SelectBargeEnable"); } }
        public static string Text_SelectCampOnBusy { get { return ResourceManager.GetString("Text_SelectCampOnBusy"); } }
        public static string Text_SelectExternalTransfer { get { return ResourceManager.GetString("Text_SelectExternalTransfer"); } }
        public static string Text_SelectTransferType { get { return ResourceManager.GetString("Text_SelectTransferType"); } }
        public static string Text_SelectDestination { get { return ResourceManager.GetString("Text_SelectDestination"); } }
        public static string Text_SelectExternalCall { get { return ResourceManager.GetString("Text_SelectExternalCall"); } }
        public static string Text_IsReportable { get { return ResourceManager.GetString("Text_IsReportable"); } }
        public static string Text_MaskBranchResult { get { return ResourceManager.GetString("Text_MaskBranchResult"); } }
        public static string typeNameBranchDestinationBusy { get { return ResourceManager.GetString("typeNameBranchDestinationBusy"); } }
        public static string typeNameBranchInvalidDestination { get { return ResourceManager.GetString("typeNameBranchInvalidDestination"); } }
        public static string typeNameBranchDestinationNoAnswer { get { return ResourceManager.GetString("typeNameBranchDestinationNoAnswer"); } }
        public static string Desc_DestinationBusy { get { return ResourceManager.GetString("Desc_DestinationBusy"); } }
        public static string Desc_InvalidDestination { get { return ResourceManager.GetString("Desc_InvalidDestination"); } }
        public static string Desc_TimeoutNoAnswer { get { return ResourceManager.GetString("Desc_TimeoutNoAnswer"); } }
    }
}
