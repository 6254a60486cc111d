/*
 * Checks connection settings for one recorder type by creating an instance from the recorder type
 * factory and calling its ValidateConfig with the given table. A recorder name with an empty
 * FullName, or one the factory does not know, makes the command do nothing. There is no catch
 * here, so any validation exception passes back to the caller through the data portal.
 */
using System;
using System.Data;

using jaltaRen.CallRecording;

namespace jaltaRen.Configuration.BusinessObjects.Commands
{
    [Serializable]
    public class VerifyConnectionDataCommand : Csla.CommandBase
    {
        #region Constructors

        public VerifyConnectionDataCommand(RecorderName aRecorderName, DataTable aConnectionInfo)
        {
            mRecorderName = aRecorderName;
            mConnectionInfo = aConnectionInfo;
        }

        #endregion

        #region Client/Server

        protected override void DataPortal_Execute()
        {
            // An empty full name skips validation entirely instead of failing.
            if (!String.IsNullOrEmpty(mRecorderName.FullName))
            {
                var lRecoderTypes = RecorderTypeFactory.GetRecorderTypes();
                // The factory's dictionary is keyed by RecorderName, so the lookup uses the whole
                // name object, not just FullName.
                if (lRecoderTypes.ContainsKey(mRecorderName))
                {
                    var lRecorderType = lRecoderTypes[mRecorderName];
                    // A new instance is created for each execution, and only the table is checked.
                    var lRecord = lRecorderType.CreateInstance();
                    lRecord.ValidateConfig(mConnectionInfo);
                }
            }
        }

        #endregion

        #region Fields

        private readonly RecorderName mRecorderName;
        private readonly DataTable mConnectionInfo;

        #endregion
    }
}
