/*
 * Wizard controller that passes file conversion requests straight to its FileConversionState:
 * listing media servers, running a conversion for a source directory and node, and finishing.
 */
using Microsoft.ApplicationBlocks.UIProcess;
using jaltaRen.WinForms.Wizards.States;

namespace jaltaRen.WinForms.Wizards.Controllers
{
    public class FileConversionController : ControllerBase
    {
        #region Constructors
        public FileConversionController( Navigator navigator )
            : base( navigator ) { }
        #endregion

        #region Protected Properties
        /// <summary>
        /// As in the other wizard controllers, a state of another type gives null here, and every
        /// method would then throw.
        /// </summary>
        protected new FileConversionState State
        {
            get
            {
                return base.State as FileConversionState;
            }
        }
        #endregion

        #region Public Methods
        public void GetMediaServers()
        {
            State.GetMediaServers();
        }

        public void FinshProcessFileConversion()
        {
            State.FinshProcessFileConversion();
        }

        public void ProcessFileConversion( string sourceDir, string nodeID )
        {
            State.ProcessFileConversion( sourceDir , nodeID );
        }

        #endregion

    }
}
