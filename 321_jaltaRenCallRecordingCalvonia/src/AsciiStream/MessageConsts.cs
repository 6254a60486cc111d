/*
 * Holds the field delimiter character and the CRLF message terminator.
 */
namespace jaltaRen.CallRecording.Calvonia.AsciiStream {
	internal static class MessageConsts {
		public const char cDelimiter = '~';
		public const string cMessageTerminator = "\r\n";
	}
}
