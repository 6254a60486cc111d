namespace jaltaRen.MCC.Server.Common.Elasticsearch.Helpers
{
	//Defines the data of the powershell output event
    public class PowershellOutputEventArgs : System.EventArgs
	{
        /// <summary>
        /// One output item, already converted to text.
        /// </summary>
        public string Output { get; set; }
	}
}
