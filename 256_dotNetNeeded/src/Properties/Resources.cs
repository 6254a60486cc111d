namespace dotNetNeeded.Properties
{
    /// <summary>
    /// The notice's strings (Resources.resx, embedded as dotNetNeeded.Properties.Resources).
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new global::System.Resources.ResourceManager("dotNetNeeded.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static string dotNetErrorMessage
        {
            get { return ResourceManager.GetString("dotNetErrorMessage"); }
        }

        internal static string dotNetRemoteLinkText
        {
            get { return ResourceManager.GetString("dotNetRemoteLinkText"); }
        }

        internal static string dotNetAlreadyThere
        {
            get { return ResourceManager.GetString("dotNetAlreadyThere"); }
        }
    }
}
