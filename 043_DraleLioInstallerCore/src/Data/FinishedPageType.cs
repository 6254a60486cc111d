namespace DraleLio.Installer.Core.Data
{
    // Identifies the available data pages in the ConfigurationWizard UI
    public enum FinishedPageType
    {
        blank,
        ccc,
        yse,
        ignite,
        ccmweb,
        license,
        frontend,
        remote,
        authentication,
        archive,
        rotateCreds
    }
}
