/*
 * Holds the SX2000 settings shared by the media servers on top of the simulation settings
 * inherited from SupportSimulation: a redundancy flag, the redundant peer's IP string and a flag
 * for calculating agent ring state. The constructor passes the connection string to the base
 * class. The three values are plain read/write properties with no validation or database access
 * here.
 */
using Microsoft.VisualBasic;
using jaltaRen.Common;
using jaltaRen.Enterprise.Data;

namespace jaltaRen.Enterprise.Business
{
    /// <summary>
    /// Class that stores any SX2000 related configuration values.
    /// </summary>
    /// Since needed by the old and new Media Servers, replacing SX2000SupervisorVBasedNodes
    public abstract class BaseSX2000 : SupportSimulation
    {
        protected bool _IsRedundant;
        protected string _RedundantIP;

        protected bool _CalcRingState;
        public BaseSX2000(string ConnStr)   
            : base(ConnStr)   
        {
            // Starts as an empty string so RedundantIP reads as "" rather than null until it is
            // set, though the setter still accepts null.
            _RedundantIP = "";
        }

        public bool CalculateAgentRingState
        {
            get
            {
                return _CalcRingState;
            }
            set
            {
                _CalcRingState = value;
            }
        }

        public bool IsRedundant
        {
            set
            {
                _IsRedundant = value;
            }
            get
            {
                return _IsRedundant;
            }
        }

        public string RedundantIP
        {
            set
            {
                _RedundantIP = value;
            }
            get
            {
                return _RedundantIP;
            }
        }
    }
}
