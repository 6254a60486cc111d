/*
 * Native return codes. SUCCESS is 0 and every other code is negative, running from a generic
 * failure at -1 through no-events, open, shared memory, file, DTMF and port errors.
 */
namespace jaltaRen.WinForms.SoftPhone
{
	public enum PF_MiAUDIO_RC
	{
		SUCCESS = 0,
		FAILED = -1,
		NO_EVENTS = -2,
		OPEN_FAILED_ELDERIX = -3,
		OPEN_FAILED_FILE = -4,
		OPEN_FAILED_BAD_PARAM = -5,
		OPEN_FAILED_NO_MEMORY = -6,
		OPEN_FAILED_THREAD_START = -7,
		FAILED_NOT_OPEN = -8,
		FAILED_BAD_DTMF = -9,
		FAILED_WRITE_SHAREDMEM = -10,
		FAILED_READ_SHAREDMEM = -11,
		FAILED_UNKNOWN_CODEC_TYPE = -12,
		FAILED_WRITING_FILE = -13,
		FAILED_READING_FILE = -14,
		OPEN_FAILED_NOT_MIAUDIO_PORT = -15,
		DTMF_GENERATE_FAILED_BUSY = -16,
		ELDERIX_PORT_NOT_OPEN = -17,
		FAILED_NO_MIAUDIO_PORTS = -18,
	}
}
