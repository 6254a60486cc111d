/*
 * Callback receiving an abandoned call's BaseRecord from the CallControl events namespace.
 */
using jaltaRen.CallControl.Events;

namespace jaltaRen.BAL.DataAnalysis.Statistics
{
    public delegate void CreateCallbackHandler(BaseRecord abandonedCallRecord);
}
