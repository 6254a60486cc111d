using jaltaRen.BAL.DataAnalysis.Interfaces;

namespace jaltaRen.BAL.DataAnalysis.Stream
{
    /// <summary>
    /// This simulation stream provides all the methods required to send SMDR SX200
    /// simulation packets to the ServerDriver while in simulation mode. All simulation
    /// may be done through this object directly to the Processor Object.
    /// </summary>
    /// <remarks>
    /// Extended SMDR folder.
    /// </remarks>
    public class SX200SMDRSimulationStream_Ext : SX200SMDRSimulationStream_Regular, ISX200SMDRSimulationStream
    {
        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="mediaServer">Name of the Media Server. This will be used by the Driver to 
        /// create a full path to each QueueInfo for the specified Media Server.</param>
        /// <param name="parser">Parser to be used to process the Packets after they are sent.</param>
        public SX200SMDRSimulationStream_Ext(string mediaServer, ISMDRParser parser)
            : base(mediaServer, parser)
        { }
        #endregion

        #region Set Parties Routines

        /// <summary>
        /// Inserts the calling party at the correct spot in the record.
        /// </summary>
        /// <param name="sCallingParty">Calling party to be inserted into the record.</param>
        public override void SetCallingParty(string sCallingParty)
        {
            // Calling party field in the extended layout starts at index 23 and is 5 characters
            // wide, overriding the regular layout's position.
            priv_SetCallingParty(sCallingParty, 23, 5);
        }

        /// <summary>
        /// Inserts the called party at the correct spot in the record.
        /// </summary>
        /// <param name="sCalledParty">Called party to be inserted into the record.</param>
        public override void SetCalledParty(string sCalledParty)
        {
            // Called party occupies 5 characters from index 61 in the extended layout; keep these
            // offsets in step with what the parser reads.
            priv_SetCalledParty(sCalledParty, 61, 5);
        }

        /// <summary>
        /// Inserts the third party at the correct spot in the record.
        /// </summary>
        /// <param name="sThirdParty">Third party to be inserted into the record.</param>
        public override void SetThirdParty(string sThirdParty)
        {
            // Third party follows the called party block at index 67, again 5 characters wide.
            priv_SetThirdParty(sThirdParty, 67, 5);
        }
        #endregion
    }
}
