/*
 * Internal callback that receives a validation violation as a message string.
 */
namespace jaltaRen.DataSynchronizationEngine.Validation
{
    internal interface IValidationViolationHandler
    {
        void HandleViolation(string violationMessage);
    }
}
