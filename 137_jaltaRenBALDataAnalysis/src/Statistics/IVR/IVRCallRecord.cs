/*
 * Pairs a call Guid with a dirty flag as public fields.
 */
using System;

namespace jaltaRen.BAL.DataAnalysis.Statistics.IVR
{
    internal class IVRCallRecord
    {
        #region Private Variables
        public Guid CallID;
        public bool Dirty;
        #endregion
    }
}
