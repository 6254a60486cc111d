/*
 * Lists keep-alive reasons; only Unknown, with value zero, is defined.
 */
namespace jaltaRen.CallRecording.Calvonia.TracerWebServices {
	public enum KeepAliveReasonEnum {
		Unknown = 0,
	}
}
