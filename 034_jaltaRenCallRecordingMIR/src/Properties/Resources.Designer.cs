namespace jaltaRen.CallRecording.MIR.Properties
{
    /// <summary>
    /// The strings ConnectionInfo and MIRRecorder show, read from Properties/Resources.resx.
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("jaltaRen.CallRecording.MIR.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static string InvalidConnectionInformation { get { return ResourceManager.GetString("InvalidConnectionInformation"); } }

        internal static string Password { get { return ResourceManager.GetString("Password"); } }

        internal static string PBXID { get { return ResourceManager.GetString("PBXID"); } }

        internal static string RecorderServer { get { return ResourceManager.GetString("RecorderServer"); } }

        internal static string TracerWebServicesUrl { get { return ResourceManager.GetString("TracerWebServicesUrl"); } }

        internal static string UserName { get { return ResourceManager.GetString("UserName"); } }
    }
}
