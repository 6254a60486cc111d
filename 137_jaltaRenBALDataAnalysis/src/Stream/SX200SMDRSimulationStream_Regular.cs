using jaltaRen.BAL.DataAnalysis.Interfaces;

namespace jaltaRen.BAL.DataAnalysis.Stream
{
    /// <summary>
    /// This simulation stream provides all the methods required to send SMDR SX200
    /// simulation packets to the ServerDriver while in simulation mode. All simulation
    /// may be done through this object directly to the Processor Object.
    /// </summary>
    public class SX200SMDRSimulationStream_Regular : BaseSMDRSimulationStream, ISX200SMDRSimulationStream
    {
        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="mediaServer">Name of the Media Server. This will be used by the Driver to 
        /// create a full path to each QueueInfo for the specified Media Server.</param>
        /// <param name="objParser">Parser to be used to process the Packets after they are sent.</param>
        public SX200SMDRSimulationStream_Regular(string mediaServer, ISMDRParser objParser)
            : base(mediaServer, objParser)
        {
        }
        #endregion

        #region Set Parties Routines

        /// <summary>
        /// Inserts the class name at the correct spot in the record.
        /// </summary>
        /// <param name="sClassName">CLass Name to be inserted into the record.</param>
        public virtual void SetClassName(string sClassName)
        {
            // Class name is overwritten in place at index 113 for 15 characters, so the record
            // must already be at least that long.
            priv_SetClassName(sClassName, 113, 15);
        }

        /// <summary>
        /// Inserts the class name at the correct spot in the record
        /// </summary>
        /// <param name="sClassName">Class Name to be inserted into the record.</param>
        /// <param name="iStart">Index in the record to start the over writing of the 
        /// CLass Name position in teh record.</param>
        /// <param name="iLength">Length to the end of the CLass Name the record.</param>
        protected void priv_SetClassName(string sClassName, int iStart, int iLength)
        {
            // Start and length are passed straight through; the subclass can reuse this with its
            // own offsets.
            InsertStringIntoRecord(sClassName, iStart, iLength);
        }
        #endregion
    }
}
