namespace DraleLio.Installer.Core.Data
{
    /// <summary>
    /// A system check's outcome: the errors and warnings the prerequisite tasks reported and the
    /// log that holds them, handed from the validation page to the review page.
    /// Written from its callers: the class was in no file.
    /// </summary>
    public class SystemCheckData : BaseData
    {
        public string LogFile { get; set; }
        public int NumOfErrors { get; set; }
        public int NumOfWarnings { get; set; }
    }
}
