/*
 * Internal enum naming two call recording request kinds: TagCall, EndCall.
 */
namespace jaltaRen.Services.EnterpriseServer
{
    enum CallRecordingRequestTypes
    {
        TagCall,
        EndCall
    }
}
