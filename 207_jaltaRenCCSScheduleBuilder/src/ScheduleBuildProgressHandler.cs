/*
 * Declares a callback type for reporting progress through major steps.
 */
namespace jaltaRen.CCS.ScheduleBuilder
{
    /// <summary>
    /// Passes the current and total major-step counts plus a minor-step label.
    /// </summary>
    public delegate void ScheduleBuildProgressHandler(int currentMajorStep, int totalMajorSteps, string minorStepLabel);
}
