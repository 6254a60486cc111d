using System;
using System.Collections.Generic;

using Csla;

using jaltaRen.CallRecording;

namespace jaltaRen.Configuration.BusinessObjects.Commands
{
    /// <summary>
    /// Command that returns the available types of recorders.
    /// </summary>
    [Serializable]
    public class GetAvailableRecordersCommand : CommandBase
    {
        private List<RecorderName> mAvailableRecorders;

        /// <summary>
        /// Gets a list of the recorders that are currently available.
        /// </summary>
        public List<RecorderName> AvailableRecorders
        {
            get { return mAvailableRecorders; }
        }

        protected override void DataPortal_Execute()
        {
            // The blank entry is always first, so a picker can offer "no recorder" ahead of the
            // registered types.
            mAvailableRecorders = new List<RecorderName> { RecorderName.Blank() };

            // The other entries follow in the order the factory collection enumerates its values.
            foreach (RecorderType recorderType in RecorderTypeFactory.GetRecorderTypes().Values)
            {
                mAvailableRecorders.Add(recorderType.Name);
            }
        }
    }
}
