namespace Elderix.RenvoVik.Controllers
{
	/// <summary>
	/// This controller handles Employee-specific service calls.
	/// </summary>
	public partial class EmployeeController : BaseConfigApiController
	{
		/// <summary>
		/// Holds an agent's call-recording flags; being a struct, each assignment copies it.
		/// </summary>
		private struct MIRRecordingState
		{
			public bool SupportsRecording;
			public bool CanRecord;
			public bool IsRecording;
		}
	}
}
