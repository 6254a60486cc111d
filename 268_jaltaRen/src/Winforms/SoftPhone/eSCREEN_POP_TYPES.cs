namespace jaltaRen.WinForms.SoftPhone
{
    /// <summary>
    /// The enterprise's screen pop type (tblEnterpriseConfig_Enterprise.ScreenPopType, and the key of
    /// EnterpriseDataHelper.ShellScreenPopCommand): 1 pops the caller report web page, 2 runs the
    /// configured command line; the pro-serv connector is not shell-launched (outside 0–2).
    /// </summary>
    public enum eSCREEN_POP_TYPES
    {
        WebPage = 1,
        CommandLine = 2,
        ProServConnector = 3
    }
}
