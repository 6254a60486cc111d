using System;
using System.Data;

using Csla;

using jaltaRen.CallRecording;

namespace jaltaRen.Configuration.BusinessObjects.Commands
{
    /// <summary>
    /// Command that handles returning the default connection data for a specified recorder.
    /// </summary>
    [Serializable]
    public class GetDefaultConnectionDataCommand : CommandBase
    {
        private readonly RecorderName mRecorderName;
        private DataTable mDefaultConnectionData;

        /// <summary>
        /// Initializes a new instance of the <see cref="GetDefaultConnectionDataCommand"/> class.
        /// </summary>
        /// <param name="aRecorderName">The name of the recorder to retrieve the default connection data for.</param>
        public GetDefaultConnectionDataCommand(RecorderName aRecorderName)
        {
            mRecorderName = aRecorderName;
        }

        /// <summary>
        /// Gets the default connection data for the specified recorder.
        /// </summary>
        public DataTable DefaultConnectionData
        {
            get { return mDefaultConnectionData; }
        }

        protected override void DataPortal_Execute()
        {
            RecorderTypeCollection recorderTypes = RecorderTypeFactory.GetRecorderTypes();
            // Null is returned, not an exception, when the name is not a registered recorder type.
            mDefaultConnectionData = recorderTypes.ContainsKey(mRecorderName)
                                         ? recorderTypes[mRecorderName].CreateInstance().DefaultConnectionData()
                                         : null;
        }
    }
}
