using System;
using System.Data;
using jaltaRen.Common;
using Microsoft.VisualBasic;

namespace jaltaRen.Enterprise.Business
{

    /// <summary>
    /// Collects the properties used to simulate a PBX for MediaManager
    /// </summary>
    public class SupportSimulation : Node
    {
        private bool _RunInSimMode = false;
        private bool _SimISLiveMiTAI = false;
        private int _RunForPBXDays;
        private int _RunAtMultiplier;
        /// <summary>
        /// Time-of-day values are plain integers whose unit and format are not set here; FillMe
        /// copies them straight from the database columns.
        /// </summary>
        private int _SimStartTime = 0;
        private int _SimEndTime;


        /// <summary>
        /// Gets or sets a flag indicating if the MediaManager is to run its calls and agent Station State thru the simulator script.
        /// </summary>
        public bool RunInSimMode
        {
            get
            {
                return _RunInSimMode;
            }
            set
            {
                _RunInSimMode = value;
            }
        }

        /// <summary>
        /// Gets or sets a flag indicating whether this is the live MiTAI simulation or the one running via SAGE simulation
        /// </summary>
        public bool SimIsLiveMiTAI
        {
            get
            {
                return _SimISLiveMiTAI;
            }
            set
            {
                _SimISLiveMiTAI = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating for how many PBX days to run the simulation.
        /// </summary>
        public int RunForThisManyPBXDays
        {
            get
            {
                return _RunForPBXDays;
            }
            set
            {
                _RunForPBXDays = value;
            }
        }

        /// <summary>
        /// Gets or sets a multiplier by which to speed up the simulation
        /// </summary>
        public int RunSimAtThisMultiplier
        {
            get
            {
                return _RunAtMultiplier;
            }
            set
            {
                _RunAtMultiplier = value;
            }
        }

        /// <summary>
        /// Gets or sets the time to start the simulation each morning (PBX Time)
        /// </summary>
        public int SimStartTime
        {
            get
            {
                return _SimStartTime;
            }
            set
            {
                _SimStartTime = value;
            }
        }

        /// <summary>
        /// Gets or sets the time to end the simulation (PBX Time)
        /// </summary>
        public int SimEndTime
        {
            get
            {
                return _SimEndTime;
            }
            set
            {
                _SimEndTime = value;
            }
        }

        public SupportSimulation(string connectionString)
            : base(connectionString)
        {
        }

        /// <summary>
        /// Loads the simulation columns from the first row, after the base Node fields. A null
        /// table leaves every field unchanged, and an empty table changes only what base.FillMe
        /// sets.
        /// </summary>
        protected override void FillMe(DataTable vData)
        {
            if (vData != null)
            {
                base.FillMe(vData);
                if (vData.Rows.Count > 0)
                {
                    DataTable tbl = vData;
                    // These five columns are required, so a missing one throws an
                    // ArgumentException. A DBNull value makes Convert throw an
                    // InvalidCastException.
                    _RunInSimMode = Convert.ToBoolean(vData.Rows[0]["RunInSimulationMode"]);
                    _RunForPBXDays = Convert.ToInt32(vData.Rows[0]["RunSimulationForThisManyPBXDays"]);
                    _RunAtMultiplier = Convert.ToInt32(vData.Rows[0]["RunSimulationSpeedAtThisMultiplier"]);
                    _SimStartTime = Convert.ToInt32(vData.Rows[0]["RunSimulationStartTime"]);
                    _SimEndTime = Convert.ToInt32(vData.Rows[0]["RunSimulationEndTime"]);
                    // This column is optional and read only when present. When it is absent,
                    // _SimISLiveMiTAI keeps its earlier value, which is false unless it was set
                    // before.
                    if (tbl.Columns.Contains("RunSimulationMiTAIIsConnected"))
                        _SimISLiveMiTAI = Convert.ToBoolean(vData.Rows[0]["RunSimulationMiTAIIsConnected"]);
                }
            }
        }
    }
}
