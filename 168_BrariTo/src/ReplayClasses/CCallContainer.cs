using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;
using System.IO;
using System.IO.IsolatedStorage;
using System.Security.Cryptography;
using SpeechLib;
using Microsoft.Win32;
using System.Threading;
using g711audio;
using System.Resources;
using System.Globalization;
using System.Reflection;

namespace ReplayClasses
{
    /// <summary>
    /// This class runs in its own thread and is designed to take the REPLAY stream version, play the stream using the first audio buffer function then convert it to RAW 16 Bit audio ready for playing by the second audio buffer function.
    /// </summary>
    public class CCallContainer
    {
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        // REPLAY data type definition constants
        private const int REPLAY_DATA_TYPE = 1;
        private const int REPLAY_DATA_TYPE_CTI = 2;
        private const int REPLAY_DATA_TYPE_TIME = 3;
        private const int REPLAY_DATA_TYPE_EX = 4;
        private const int REPLAY_DATA_TYPE_CTI_EX = 5;
        private const int REPLAY_DATA_TYPE_TIME_EX = 6;

        /// <summary>
        /// Both authentication field types make CopyPreambleToBuffer parse a record count followed
        /// by records of one set size; type 2 records carry one extra signature-type byte.
        /// </summary>
        private const int RDT_AUTHENTICATION = 1;			//sets the authentication identifier for extra fields
        private const int RDT_AUTHENTICATION_2 = 2;			//sets the authentication identifier for extra fields with additional information
        /// <summary>
        /// 58 is the sum of the record parts read in CopyPreambleToBuffer: 4-byte call id, 4-byte
        /// device id, 17-byte start time and 33-byte signature. The type 2 size of 59 adds the one
        /// signature-type byte.
        /// </summary>
        private const int FIELD_LEN_CALLAUTHENTICATION = 58;		// data length in bytes for call authentication data (sizeof has undesireable result)
        private const int FIELD_LEN_CALLAUTHENTICATION_2 = 59;		// data length in bytes for call authentication data including sig type (sizeof has undesireable result)

        /// <summary>
        /// Frame header size
        /// </summary>
        private const int FRAME_HEADER_SIZE = 6;

        /// <summary>
        /// Size of data within the Frame header
        /// </summary>
        private const int FRAME_FILE_SIZE = 65536;

        /// <summary>
        /// Sizes the per-party arrays. The party number is the low four bits of the frame header
        /// word, so 0 to 15 always index inside them. The same value is also used as the 16-byte
        /// length when time strings are read or hashed.
        /// </summary>
        private const int MAX_PARTIES = 16;
        /// <summary>
        /// Replay header layout as read: start time at 0, end time at 17, 4-byte duration at 34,
        /// party-count byte at 38, extra-field count at 39 and extra data length at 43, ending at
        /// 47. The shorter form ends after the party byte, at 39.
        /// </summary>
        private const int REPLAY_HEADER_LEN = 47;
        private const int REPLAY_LA_HEADER_LEN = 39;
        /// <summary>
        /// CTI header layout as read: start time at 0, end time at 17, then the 4-byte duration,
        /// audio id, extra-field count and extra data length at 34, 38, 42 and 46, ending at 50.
        /// </summary>
        private const int CTI_HEADER_LEN = 50;
        /// <summary>
        /// Each packet inside a frame begins with 4 bytes of seconds, 2 of milliseconds and 2 of
        /// payload length.
        /// </summary>
        private const int PACKET_HEADER_SIZE = 8;			// struct pkt_time size in bytes

        #region Constant Variables

        /// <summary></summary>
        public const int STREAM_READ_ERROR = -1;
        /// <summary></summary>
        public const int NO_ERROR = 0;
        /// <summary></summary>
        public const int NO_STREAM_VERSION = 1;
        /// <summary></summary>
        public const int UNKNOWN_STREAM_VERSION = 2;
        /// <summary></summary>
        public const uint RB_PPDT_NOT_USED = 0;
        /// <summary></summary>
        public const uint RB_PPDT_RTP = 1;
        /// <summary></summary>
        public const uint RB_PPDT_ULAW = 2;
        /// <summary></summary>
        public const uint RB_PPDT_NBX_ADPCM = 3;
        /// <summary></summary>
        public const uint RB_PPDT_NBX_VOICEMAIL = 4;
        /// <summary></summary>
        public const uint RB_PPDT_RRL_GSM = 5;
        /// <summary></summary>
        public const uint RB_PPDT_ALAW = 6;
        /// <summary></summary>
        public const uint RB_PPDT_LOGI = 7;
        /// <summary></summary>
        public const uint RB_PPDT_RRL_ADPCM16 = 8;
        /// <summary></summary>
        public const uint RB_PPDT_RRL_ADPCM32 = 9;
        /// <summary></summary>
        public const uint RB_PPDT_MS_GSM = 10;
        /// <summary></summary>
        public const uint RB_PPDT_G729a = 11;
        /// <summary></summary>
        public const uint RB_PPDT_RADAR = 12;
        /// <summary></summary>
        public const uint RB_PPDT_SWAY_ADPCM = 13;
        /// <summary></summary>
        public const uint RB_PPDT_G7231 = 14;
        /// <summary></summary>
        public const uint RB_PPDT_GSM = 15;
        /// <summary></summary>
        public const uint RB_PPDT_NC_GSM = 16;
        /// <summary></summary>
        public const uint RB_PPDT_MOTOROLA = 17;
        /// <summary></summary>
        public const uint RB_PPDT_SMS = 18;
        /// <summary></summary>
        public const uint RB_PPDT_NO_AUTH = 101;
        /// <summary></summary>
        private const uint RTP_PCMU = 0;
        /// <summary></summary>
        private const uint RTP_PCMA = 8;
        /// <summary></summary>
        private const uint RTP_G729 = 18;
        /// <summary></summary>
        public const uint EXPORT_ERROR = 0xFFFFFFFF;
        /// <summary></summary>
        public const uint NO_EXPORT_IN_PROGRESS = 0;
        /// <summary></summary>
        public const uint EXPORT_IN_PROGRESS = 1;
        /// <summary></summary>
        public const uint EXPORT_COMPLETE = 2;
        /// <summary></summary>
        public const int AUDIO_BOOST_VALUE = 10;
        // <summary>m_uiSTIntroSampleCount is public so it is easy to change the intro length</summary>
        public const uint m_uiSTIntroSampleCount = 80000; // amount of time for intro: 80000 => adds 5 extra seconds to calls, assuming 8kHz w/2 channels

        /// <summary>
        /// Width of the time fields. The end time in both headers starts 17 bytes after the start
        /// time, and authentication records reserve 17 bytes for their start time.
        /// </summary>
        private const int EDANDTSIZE = 17;
        /// <summary>
        /// Bytes reserved for each stored signature in an authentication record; trailing NULs are
        /// stripped after reading.
        /// </summary>
        private const int DIGITAL_SIGNATURE_LENGTH = 33;

        private const uint ST_SPOKEN_TIME_SEGMENT = 12164;
        private const uint m_uiSamplesPerWaveGraphBufferValue = 20;

        #endregion

        /// <summary>
        /// Wav header
        /// </summary>
        public struct WAVEHEADER
        {
            public string szChunkID;

            /// <summary>
            /// Starts at 36, the 44-byte header minus the 8 bytes of ID and size. ExportCall adds
            /// each chunk's byte count, so the final value is 36 plus the data size.
            /// </summary>
            public uint uiChunkSize;
            public string szFormat;

            // Format Sub Chunk
            public string szSubChunk1ID;
            public uint uiSubChunk1Size;
            /// <summary>
            /// 1 is uncompressed PCM. ExportCall changes it to 7 for low-quality exports, which
            /// write mu-law bytes.
            /// </summary>
            public ushort usAudioFormat;

            public ushort usNumChannels;
            public uint uiSampleRate;
            public uint uiByteRate;
            /// <summary>
            /// Bytes per sample frame, channels times bytes per sample: 2 x 2 = 4 for stereo
            /// 16-bit, 1 for mono mu-law.
            /// </summary>
            public ushort usBlockAlign;
            public ushort usBitsPerSample;

            // DataSubChunk
            public string szSubChunk2ID;
            /// <summary>
            /// Byte count of the audio data. It is written as 0 first and patched when the export
            /// completes.
            /// </summary>
            public uint uiSubChunk2Size;
        }

        /// <summary>
        /// Filled from the CTI extra buffer as type, length and data triples; entries after the
        /// last well-formed field keep their default values.
        /// </summary>
        private CCallContainer.CTI_REPLAY_FIELD[] m_CTI_ReplayFields;

        /// <summary>
        /// struct holding the header information for "Live Acquire" type replays
        /// </summary>
        private struct REPLAY_HEADER
        {
            public string strCallStartTime;			// @CALLSTARTTIME
            public string strCallEndTime;			// @CALLENDTIME
            public uint uiCallDuration;			// @SECONDS
            /// <summary>
            /// Clamped to 1..16 once the header is read, and raised by CopyFrameHeaderToBuffer
            /// whenever a frame names a higher party number. The value divides remote-channel
            /// mixing and bounds the readiness scan.
            /// </summary>
            public byte byMaxParties;			// @PARTIES
            public uint uiNumofExtraFields;		// @NOOFEXTRAFIELDS
            /// <summary>
            /// Byte size of the extra-field block that follows the header. It must be non-zero,
            /// together with the field count, for the extra stage to run.
            /// </summary>
            public uint uiDataLength;			// LENGTH
        }

        /// <summary>
        /// struct holding the header information for "CTI" type replays
        /// </summary>
        private struct REPLAY_HEADER_CTI
        {
            public string strCallStartTime;			// @CALLSTARTTIME
            public string strCallEndTime;			// @CALLENDTIME
            public uint uiCallDuration;			// @SECONDS
            public uint uiAudioID;
            public uint uiNumofExtraFields;		// @NOOFEXTRAFIELDS
            public uint uiDataLength;			// LENGTH
        }

        /// <summary>
        /// struct holding the REPLAY_AUTHENTICATION_DATA
        /// </summary>
        private struct REPLAY_AUTHENTICATION_DATA
        {
            public uint uiCallID;
            public uint uiDeviceID;
            /// <summary>
            /// 17 bytes from the record with NULs removed. Its first 16 bytes are fed into the MD5
            /// hash when a segment is finalized.
            /// </summary>
            public string sStartTime;
            /// <summary>
            /// 33 bytes with NULs removed. SetCallComplete compares it as a string with the
            /// uppercase hex MD5 computed for the same segment.
            /// </summary>
            public string sSignature;

            // version 2 only fields
            public eREPLAY_AUTH_SIG_TYPE eSigType;
        }
        
        /// <summary>
        /// 
        /// </summary>
        public enum eREPLAY_AUTH_SIG_TYPE
        {
            /// <summary>
            /// Values come from casting the raw byte of a type 2 record, so 0 means standard and 1
            /// the compressed variant.
            /// </summary>
            SIG_STANDARD,
            SIG_NAS_COMPRESS
        }

        /// <summary>
        /// struct holding the CTI Replay Field
        /// </summary>
        private struct CTI_REPLAY_FIELD
        {
            /// <summary>
            /// Type and length come from the 8-byte prefix of each field; byData holds exactly
            /// uiDataLength bytes copied from after that prefix.
            /// </summary>
            public uint uiDataType;
            public uint uiDataLength;
            public byte[] byData;
        }

        /// <summary>
        /// call authentication status
        /// </summary>
        public enum CallAuthenticationStatus
        {
            /// <summary>
            /// The default, and the value set before each check in SetCallComplete. It stays
            /// Unknown when there are no signatures or the stored and computed counts differ.
            /// </summary>
            Unknown,
            Valid,
            Invalid,
            /// <summary>
            /// Used instead of Invalid when the hashes disagree and any frame header carried the
            /// suppression bit.
            /// </summary>
            AudioSuppressed
        }
        
        /// <summary>
        /// 
        /// </summary>
        private enum eSPOKEN_TIME_ITEM
        {
            /// <summary>
            /// The ten digit entries equal their digit values, so a digit indexes m_bySTSample
            /// directly. STM_SECONDS has no sample loaded and only serves as a state in
            /// PopulateSpokenTimeBuffer.
            /// </summary>
            STM_ZERO = 0,
            STM_ONE,
            STM_TWO,
            STM_THREE,
            STM_FOUR,
            STM_FIVE,
            STM_SIX,
            STM_SEVEN,
            STM_EIGHT,
            STM_NINE,
            STM_HOURS,
            STM_MINUTES,
            STM_SECONDS,
            STM_BEEP,
            /// <summary>
            /// Count of entries, used to size m_bySTSample.
            /// </summary>
            STM_MAX
        }

        /// <summary>
        /// 
        /// </summary>
        public struct ReplaySettings
        {
            /// <summary>
            /// Snapshot taken by StartExport, so an export keeps one set of choices while playback
            /// settings go on changing.
            /// </summary>
            public bool bIsHighQuality;
            public bool bMono;
            public bool bAVCSet;
            public bool bLocalMuted;
            public bool bRemoteMuted;
            public double dLocalVolume;
            public double dRemoteVolume;
            public bool bSilentSuppression;
            public bool bAudioBoost;
            public bool bSTIntroOnly;
            public bool bSTLocalChan;
            public bool bSTRemoteChan;
            public double dSTVolume;
        }

        /// <summary>
        /// 
        /// </summary>
        public struct sCallDetails
        {
            /// <summary>
            /// Numeric id used to look a detail up. The export writers map ids such as 1, 18 and 21
            /// to specific outputs.
            /// </summary>
            public int iFieldID;
            public string szFieldName;
            public string szFieldData;
        }

        /// <summary>
        /// 
        /// </summary>
        public struct CallExportAuthentication
        {
            public CCallContainer.CallAuthenticationStatus eCallAuthStatus;
            public string szRecorderHash;
            public string szCalculatedHash;
            public bool bIsLicensed;
        }

        #region Private Members

        /// <summary></summary>
        private uint m_uiStreamVersion = 0xFFFF;
        /// <summary>Struct holding the header information for "live acquire" type replay</summary>
        private REPLAY_HEADER m_ReplayHeader = new REPLAY_HEADER();
        /// <summary>Struct holding the header information for "CTI" type replay</summary>
        private REPLAY_HEADER_CTI m_ReplayHeaderCTI = new REPLAY_HEADER_CTI();
        /// <summary>
        /// Starts empty, so GetCallSignatures returns an empty array when the stream carries no
        /// authentication field.
        /// </summary>
        private REPLAY_AUTHENTICATION_DATA[] m_CallAuthentication_ExtraFields = new REPLAY_AUTHENTICATION_DATA[0];
        /// <summary>
        /// Set once any frame header reports the NC_GSM data type. The text export uses it to
        /// choose the partial-compression message.
        /// </summary>
        private bool m_bIsCompressedNASCall;
        /// <summary>
        /// Taken from the replay header for stream versions 1 and 4, and from the CTI header for 5
        /// and 6. PopulateSpokenTimeBuffer parses its first 14 characters as year, month, day,
        /// hour, minute and second.
        /// </summary>
        private string m_strDisplay_CallStartTime = "";
        private string m_strDisplay_CallEndTime = "";
        /// <summary>
        /// Adjusted while the preamble is read: 2000 is added, or it is set from the maximum or
        /// live-acquire length times 1000. SetAudioStream and CreateSpokenTimeCall overwrite it.
        /// </summary>
        private uint m_uiDisplay_CallDuration = 0;
        private byte[] m_ReplayHeaderBuffer = new byte[REPLAY_HEADER_LEN];
        private byte[] m_CTIHeaderBuffer = new byte[CTI_HEADER_LEN];
        private byte[] m_CTIExtraBuffer = null;
        private byte[] m_ReplayExtraBuffer = null;
        /// <summary>
        /// The four read flags mark preamble stages, and true means the stage is done or absent.
        /// The constructor clears only the stages the stream version carries, and each stage starts
        /// once all earlier ones are true.
        /// </summary>
        private bool m_bReplayHeaderRead = false;
        private bool m_bCTIHeaderRead = true;
        private bool m_bCTIExtraRead = true;
        private bool m_bReplayExtraRead = true;
        /// <summary>
        /// Bytes already received for each partial preamble buffer, so a header split across
        /// AddData calls resumes where the last chunk ended.
        /// </summary>
        private int m_iReplayHeaderWriteOffset = 0;
        private int m_iCTIHeaderWriteOffset = 0;
        private int m_iCTIExtraWriteOffset = 0;
        private int m_iReplayExtraWriteOffset = 0;
        /// <summary>
        /// Added to m_uiEarliestPacketTime to form the window of packet seconds that
        /// ProcessFramePackets accepts; it can be negative for CTI streams.
        /// </summary>
        private int m_iSeconds_Start = 0;					// offset seconds for multi party audio
        /// <summary>
        /// Exclusive end of that window, in the same units.
        /// </summary>
        private int m_iSeconds_End = 0;
        private CExtDandT m_ExtDandT = new CExtDandT("");
        /// <summary>
        /// Starts at the largest uint, so the first packet time seen always replaces it.
        /// </summary>
        private uint m_uiEarliestPacketTime = 0xFFFFFFFF;
        /// <summary>
        /// Routes AddData: false while any preamble stage is pending, true once frames can be read.
        /// </summary>
        private bool m_bPreambleCopied = false;
        private byte[] m_FrameHeaderBuffer = new byte[FRAME_HEADER_SIZE];
        private int m_iFrameHeaderBufWriteOffset = 0;
        /// <summary>
        /// Party of the current frame, from the low four bits of its header word. It selects the
        /// converter, the write position and the channel.
        /// </summary>
        private uint m_uiPartyNumber = 0;

        // Everything helpful from the Frame Header
        private bool m_bFirstFrame = false;
        /// <summary>
        /// Set from bit 5 of the frame header. It is cleared once the MD5 for that segment is
        /// finalized, either in ProcessFramePackets or in SetCallComplete.
        /// </summary>
        private bool m_bLastFrame = false;
        private uint m_uiDataType = 0;
        /// <summary>
        /// Remembers that an SMS frame was seen, so later frames of type NOT_USED are treated as
        /// SMS too.
        /// </summary>
        private uint m_uiObservedDataType = 0;
        private uint m_uiFrameDataLength = 0;
        private bool m_bFrameHeaderCopied = false;
        /// <summary>
        /// Sticky: once a frame header has bit 7 set, it stays true for the call and can turn an
        /// Invalid authentication into AudioSuppressed.
        /// </summary>
        private bool m_bSuppressedAudioFound = false;
        /// <summary>
        /// Loop bounds in buffer samples, already shifted past the 80000-sample intro by
        /// SetLoopReplayPositions.
        /// </summary>
        private int m_iLoopReplay_Start = 0;
        private int m_iLoopReplay_End = 0;
        /// <summary>
        /// Wall-clock start and end of the selection, used for spoken time and for the text export
        /// of a selection.
        /// </summary>
        private CExtDandT m_oLoopReplayStartTime = null;
        private CExtDandT m_oLoopReplayEndTime = null;
        private bool m_bLoopReplay = false;

        // Received frame info (max size should be header size + file size
        private byte[] m_FrameBuffer = new byte[FRAME_FILE_SIZE];
        private bool m_bFrameDataCopied = false;
        private int m_iFrameDataReceived = 0;
        /// <summary>
        /// Set by IsApplicationClosing. The parsing, export, playback and spoken-time loops test it
        /// so they can stop early.
        /// </summary>
        private bool m_bIsClosing = false;

        // Packet Time Struct
        private uint m_uiPktTimeSeconds = 0;
        private ushort m_usPktTimeMillisecs = 0;
        private ushort m_usPktLength = 0;

        // Audio Details
        private uint m_uiSampleRate = 8000;
        private ushort m_usBitsPerSample = 16;

        // Stream Details
        private MemoryStream m_PCMAudioStream;
        private MemoryStream m_PCMExportStream;
        /// <summary>
        /// Interleaved stereo 16-bit little-endian samples: sample n occupies bytes 4n to 4n+3,
        /// left channel (party 0) first and right channel (other parties) at +2. The first 80000
        /// samples (320000 bytes) are the spoken-time intro region.
        /// </summary>
        private byte[] m_byPCMBuffer;
        /// <summary>
        /// Raw SMS payload bytes, appended from every SMS packet in arrival order.
        /// </summary>
        private byte[] m_bySMSBuffer;

        // Buffer Details
        private long[] m_lNextWriteSample = new long[MAX_PARTIES];

        // Wavegraph buffers
        private bool m_bWaveGraphScrolled = false;
        
        // Replay Time
        private long m_lWGReadSample = 0;
        private long m_lWGReadySampleValue = 0;
        /// <summary>
        /// Next buffer sample to play; GetAudio and the Move methods keep it in step with the
        /// stream position.
        /// </summary>
        private long m_lReadSample = 0;
        /// <summary>
        /// Playback may not read past this sample. It is the lowest party write position, plus
        /// 80000 for stored calls, whose positions start after the intro.
        /// </summary>
        private long m_lReadySampleValue = 0;
        /// <summary>
        /// Packet second mapped to the first sample after the intro; 0 means not yet set. For live
        /// acquire it is the second at the start of the scrolling window.
        /// </summary>
        private long m_lFirstAudioSecond = 0;

        // Spoken Time Call
        private bool m_bSpokenTimeCall = false;
        /// <summary>
        /// One 16000-byte sample per spoken element (digits, hours, minutes, beep), each 8000 mono
        /// 16-bit samples.
        /// </summary>
        private byte[][] m_bySTSample = new byte[(int)eSPOKEN_TIME_ITEM.STM_MAX][];
        /// <summary>
        /// Mono 16-bit spoken-time track, half the size of the stereo PCM buffer, so buffer sample
        /// n maps to bytes 2n and 2n+1 here.
        /// </summary>
        private byte[] m_bySpokenTimeBuffer = null;
        /// <summary>
        /// Separate track built for a selection export. Index 0 is the selection's own start, with
        /// the intro first when spoken time is exported.
        /// </summary>
        private byte[] m_bySpokenTimeBufferForCallSelection;

        // Replay Info
        private bool m_bIsMono = false;
        private bool m_bAVCSet = false;
        private bool m_bLocalMuted = false;
        private bool m_bRemoteMuted = false;
        private double m_dLocalVolume = 1.0;
        private double m_dRemoteVolume = 1.0;
        private bool m_bSilentSuppression = false;
        private bool m_bAudioBoost = false;
        /// <summary>
        /// Seconds. The constructor adds 60 to the value passed in, and it sizes the buffer when
        /// the header carries no duration.
        /// </summary>
        private uint m_uiMaximumCallLength = 0;
        /// <summary>
        /// Seconds held in the scrolling live-acquire buffer; older audio is shifted out one second
        /// at a time.
        /// </summary>
        private uint m_uiLiveAcquireCallLength = 0;
        /// <summary>
        /// Percent. 100 is normal speed; any other value sends GetAudio through pitch correction
        /// outside MCR mode.
        /// </summary>
        private float m_fReplaySpeed = 100.0f;
        /// <summary>
        /// One entry per 20 buffer samples, adding |sample| / 20 for each sample written there. For
        /// live acquire the indexes start after the intro.
        /// </summary>
        private short[] m_sWaveGraphBufferLocal;
        private short[] m_sWaveGraphBufferRemote;
        private double m_dSpokenTimeVolume = 1.0;
        private bool m_bSpokenTimeLocalChan = false;
        private bool m_bSpokenTimeRemoteChan = false;
        private bool m_bSpokenTimeIntroOnly = false;
        /// <summary>
        /// 0 and 2 are stored-call replay and 1 is live acquire. Mode 2 also sets m_bMCR, which
        /// skips the wavegraph, the spoken-time intro and pitch correction.
        /// </summary>
        private uint m_uiReplayMode;
        private string m_sExportType;
        private string m_sIPAddress;
        private uint m_uiItemID;
        
        // Audio Converters
        private CAudioConverter[] m_AudioConverter = new CAudioConverter[MAX_PARTIES];
        /// <summary>
        /// Frames processed per party.
        /// </summary>
        private uint[] m_uiFrameCount = new uint[MAX_PARTIES];
        /// <summary>
        /// Values read by SetWaveHeaderDefaults. ExportCall rewrites m_iBytesPerSample and
        /// m_usBitsPerSample for the final header, and they stay that way afterwards.
        /// </summary>
        private int m_iNumChannels = 2;
        private int m_iBytesPerSample = 2;

        // Export thread details
        public Thread m_ExportCall = null;
        /// <summary>
        /// Base path without extension; .wav, .txt and .wav.xml are appended to it.
        /// </summary>
        private string m_szExportFileName;
        /// <summary>
        /// Percentage from 0 to 100, updated by GetExportData and read through GetExportProgress
        /// from another thread.
        /// </summary>
        private uint m_uiCallExportProgress;
        private uint m_uiCallExportStatus;
        /// <summary>
        /// Export read position in buffer samples. For a whole call it starts at 80000 or 0; for a
        /// selection it starts at 0, counting from the selection start.
        /// </summary>
        private long m_lExportSampleValue;
        /// <summary>
        /// Selection length in samples, plus 80000 when a spoken-time intro is exported before it.
        /// </summary>
        private long m_lSelectionCallLength = 0;
        private bool m_bUseReplaySettings;
        /// <summary>
        /// True while the intro of a selection export is being produced; no call audio is read
        /// during that time.
        /// </summary>
        private bool m_bExportingSpokenTimeForSelection = false;
        private bool m_bIsExportingCallSelection = false;
        /// <summary>
        /// Header that ExportCall writes twice: once with zero sizes and once with the final sizes
        /// and format.
        /// </summary>
        private WAVEHEADER m_waveHdr;
        private ReplaySettings m_ReplayExportSettings;

        // Sound Effects/Filters
        private bool m_bBuffering = true;
        private CVolumeEffects m_VolEffects = new CVolumeEffects();
        private CAGCEffect m_AGCEffects = new CAGCEffect();
        private CSilenceSuppression m_SilenceSuppression = new CSilenceSuppression();
        private CPitchCorrection m_PitchCorrection = new CPitchCorrection();

        // Call Authentication
        private MD5 m_MD5 = null;
        /// <summary>
        /// Hashing is only done when the constructor asks for it, and m_MD5 is only created in that
        /// case.
        /// </summary>
        private bool m_bDoCallAuthentication = false;
        /// <summary>
        /// One computed hex digest per authentication record, filled in order as segments finish.
        /// It is null until an authentication field is parsed.
        /// </summary>
        private string[] m_strComputedHashCodes = null;
        private CallAuthenticationStatus m_casCallAuthenticationStatus = CallAuthenticationStatus.Unknown;
        /// <summary>
        /// Index of the next record to finalize. Both finalizing paths check it against the record
        /// count first.
        /// </summary>
        private int m_iMD5_Counter = 0;
        /// <summary>
        /// Counts packets stored in the current frame; AddData resets it after each frame.
        /// </summary>
        private uint m_uiPacketNumber = 0;
        /// <summary>
        /// Largest backward step, in samples, allowed when a packet's timestamp falls before a
        /// party's current write position. The registry value MaxJitter replaces the default 800,
        /// which is 100 ms at 8000 Hz.
        /// </summary>
        private int m_iMaxJitter = 800;

        // Sample Resources
        private ResourceManager m_rmSampleResources = null;

        /// <summary>
        /// Set by SetCallComplete or CreateSpokenTimeCall. It lets GetAudio stop buffering and play
        /// the tail.
        /// </summary>
        private bool m_bCallComplete = false;
        /// <summary>
        /// True after SetAudioStream loads synthesized SMS speech, letting ExportCall write a WAV
        /// for an SMS. AddData clears it on every call.
        /// </summary>
        private bool m_bSMSVoice = false;

        // Culture info
        private CultureInfo m_CultureInfo = null;
        /// <summary>
        /// Localized strings for the text export.
        /// </summary>
        private ResourceManager m_ResourceManager = null;


        // MCR replay
        private bool m_bMCR = false;

        #endregion

        /// <summary>
        /// Data type of the current frame
        /// </summary>
        public uint DataType
        {
            get
            {
                // Reads 0 between frames, because CleanFrameBuffers clears the type after every
                // complete frame. It shows the last parsed header's type only while that frame's
                // data is still arriving.
                return m_uiDataType;
            }
        }

        #region Constructors

        /*!
        * \brief       Constructor for the CCallContainer class
        *
        * \param       ushort usStreamVersion: Version of the stream to be played
        * \param       bool bMono: Flag whether to make both sides play as mono
        * \param       bool bSetAVC: Flag sets whether to enable Automatic Volume Control
        * \param       bool bLocalMuted: Flag sets whether the local side will be muted on SETAVC or SETAVM, or not at all on SETMUT
        * \param       bool bRemoteMuted: Flag sets whether the remote side will be muted on SETAVC or SETAVM, or not at all on SETMUT
        * \param       long lLocalVolume: Value of volume level set in dB for the local side, unattenuated at 0
        * \param       long lRemoteVolume: Value of volume level set in dB for the remote side, unattenuated at 0
        * \param       bool bDoCallAuthentication: Flag sets whether to do call authentication or not
        * \param       bool bSilentSuppression: Flag sets whether to enable silent suppression or not
        * \param       uint uiMaximumCallLength: Value of the maximum playback length
        * \param       float fReplaySpeed: Flag setting the playback speed
        */
        public CCallContainer(
            ushort usStreamVersion, 
            bool bMono, 
            bool bSetAVC, 
            bool bLocalMuted, 
            bool bRemoteMuted, 
            double lLocalVolume, 
            double lRemoteVolume, 
            bool bDoCallAuthentication, 
            bool bSilentSuppression, 
            bool bAudioBoost, 
            uint uiMaximumCallLength, 
            float fReplaySpeed, 
            double dSpokenTimeVolume, 
            bool bSpokenTimeLocalChan, 
            bool bSpokenTimeRemoteChan,
            bool bSpokenTimeIntroOnly,
            ResourceManager rmSampleResources,
            uint ulReplayMode,
            string sExportType,
            string sIPAddress,
            UInt32 uiItemID,
            CultureInfo culture,
            ResourceManager resMgr
            )
        {
            // Clear the conversions array
            for (uint i = 0; i < MAX_PARTIES; i++)
                m_AudioConverter[i] = null;

            m_uiStreamVersion = usStreamVersion;
            m_bIsMono = bMono;
            m_bAVCSet = bSetAVC;
            m_bLocalMuted = bLocalMuted;
            m_bRemoteMuted = bRemoteMuted;
            m_dLocalVolume = lLocalVolume;
            m_dRemoteVolume = lRemoteVolume;
            m_bSilentSuppression = bSilentSuppression;
            m_bAudioBoost = bAudioBoost;
            m_bDoCallAuthentication = bDoCallAuthentication;
            // Increased the MAX call length by 60 seconds so that it will always play back the end part of the recording
            m_uiMaximumCallLength = uiMaximumCallLength + 60;
            // Live acquire keeps a 60-second window; the buffer is sized for it plus the intro
            // when the replay header is read.
            m_uiLiveAcquireCallLength = 60;
            m_fReplaySpeed = fReplaySpeed;
            m_dSpokenTimeVolume = dSpokenTimeVolume;
            m_bSpokenTimeLocalChan = bSpokenTimeLocalChan;
            m_bSpokenTimeRemoteChan = bSpokenTimeRemoteChan;
            m_bSpokenTimeIntroOnly = bSpokenTimeIntroOnly;
            m_rmSampleResources = rmSampleResources;
            m_uiReplayMode = ulReplayMode;
            m_sExportType = sExportType;
            m_sIPAddress = sIPAddress;
            m_uiItemID = uiItemID;

            // No export runs until StartExport starts the export thread.
            m_uiCallExportStatus = NO_EXPORT_IN_PROGRESS;

            // Sets the pitch corrector to the initial speed. SetReplaySpeed does the same later
            // and also resets its state.
            m_PitchCorrection.ReplaySpeed(fReplaySpeed);

            // Field initializers have already set 2 channels, 2 bytes per sample and 8000 Hz, so
            // the defaults describe stereo 16-bit PCM.
            SetWaveHeaderDefaults();

            // m_MD5 stays null when authentication is off, and every hashing call is guarded by
            // m_bDoCallAuthentication.
            if (m_bDoCallAuthentication)
                m_MD5 = MD5.Create();

            // Reads MaxJitter from the local-machine registry under the player's settings key,
            // falling back to 800 samples.
            CRegistry rguiSettings = new CRegistry();
            rguiSettings.BaseKey = Registry.LocalMachine;
            rguiSettings.SubKey = "Software\\BrariTo Recorders Limited\\Quantify Media Player";
            m_iMaxJitter = (int)rguiSettings.Read("MaxJitter", 800);

            // Set initial values to prepare for first read
            if (m_uiReplayMode == 2)
                m_bMCR = true;

            // Version 4, and version 1 in live acquire, begin directly with the replay header,
            // which matches the field defaults. Versions 5 and 6 begin with a CTI header, so that
            // stage is reopened. Any other version keeps the defaults and is read as if it began
            // with the replay header.
            if ((m_uiStreamVersion == 4) || ((m_uiStreamVersion == 1) && (m_uiReplayMode == 1)))
            {
                m_bCTIHeaderRead = true;
                m_bCTIExtraRead = true;
                m_bReplayHeaderRead = false;
                m_bReplayExtraRead = true;
            }
            else if ((m_uiStreamVersion == 5) || (m_uiStreamVersion == 6))
            {
                m_bCTIHeaderRead = false;
                m_bCTIExtraRead = true;
                m_bReplayHeaderRead = false;
                m_bReplayExtraRead = true;
            }

            m_CultureInfo = culture;

            // Sets the UI culture of the thread that constructs this object, not only of this
            // class.
            Thread.CurrentThread.CurrentUICulture = m_CultureInfo;
            // Date formatting in the export text follows the same culture.
            m_ExtDandT.SetCulture(m_CultureInfo);
            m_ResourceManager = resMgr;
        }
        #endregion

        /*!
        * \brief       ."SetWaveHeaderDefaults"simply sets all the wave header details to the default values.
        *
        * \security    None
        * \sideEffect  None
        * \reentrant   No
        */
        private void SetWaveHeaderDefaults()
        {
            // Resets every header field. An export changes format, channels and sizes, and this
            // restores them before the next export. Worked values: byte rate 8000 x 2 x 2 = 32000,
            // block align 2 x 16 / 8 = 4, and chunk size 36 for an empty data chunk.
            m_waveHdr.szChunkID = "RIFF";
            m_waveHdr.uiChunkSize = 36;
            m_waveHdr.szFormat = "WAVE";


            m_waveHdr.szSubChunk1ID = "fmt ";
            m_waveHdr.uiSubChunk1Size = 16;
            m_waveHdr.usAudioFormat = 1;					//PCM uncompressed

            m_waveHdr.usNumChannels = ((ushort)m_iNumChannels);
            m_waveHdr.uiSampleRate = m_uiSampleRate;
            m_waveHdr.uiByteRate = (uint)(m_uiSampleRate * m_iNumChannels * m_iBytesPerSample);
            m_waveHdr.usBlockAlign = ((ushort)(m_iNumChannels * (m_usBitsPerSample / 8)));
            m_waveHdr.usBitsPerSample = m_usBitsPerSample;

            m_waveHdr.szSubChunk2ID = "data";
            m_waveHdr.uiSubChunk2Size = 0;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="szExportFileName"></param>
        /// <param name="bUseReplaySettings"></param>
        /// <param name="bIsHighQuality"></param>
        /// <param name="stCallDetails"></param>
        /// <returns></returns>
        public bool StartExport(string szExportFileName, bool bUseReplaySettings, bool bIsHighQuality, ref sCallDetails[] stCallDetails)
        {
            // Stays true unless an old export file cannot be deleted; only then is the export
            // thread not started.
            bool bRetVal = true;
            m_szExportFileName = szExportFileName;
            m_bUseReplaySettings = bUseReplaySettings;

            // Fresh read of audio data from beginning to end (Could also cater for export of edited call, which would just set start and end point and copy less data)
            m_PCMExportStream = new MemoryStream(m_byPCMBuffer);

            // Set export to use the replay settings chosen or not.
            if (m_bUseReplaySettings)
            {
                m_ReplayExportSettings.bAVCSet = m_bAVCSet;
                m_ReplayExportSettings.bMono = m_bIsMono;
                m_ReplayExportSettings.bLocalMuted = m_bLocalMuted;
                m_ReplayExportSettings.bRemoteMuted = m_bRemoteMuted;
                m_ReplayExportSettings.dLocalVolume = m_dLocalVolume;
                m_ReplayExportSettings.dRemoteVolume = m_dRemoteVolume;
                m_ReplayExportSettings.bIsHighQuality = bIsHighQuality;
                m_ReplayExportSettings.bSilentSuppression = m_bSilentSuppression;
                m_ReplayExportSettings.bAudioBoost = m_bAudioBoost;

                m_ReplayExportSettings.bSTIntroOnly = m_bSpokenTimeIntroOnly;
                m_ReplayExportSettings.bSTLocalChan = m_bSpokenTimeLocalChan;
                m_ReplayExportSettings.bSTRemoteChan = m_bSpokenTimeRemoteChan;
                m_ReplayExportSettings.dSTVolume = m_dSpokenTimeVolume;
            }
            else
            {
                m_ReplayExportSettings.bAVCSet = false;
                m_ReplayExportSettings.bMono = false;
                m_ReplayExportSettings.bLocalMuted = false;
                m_ReplayExportSettings.bRemoteMuted = false;
                m_ReplayExportSettings.dLocalVolume = 1.0;
                m_ReplayExportSettings.dRemoteVolume = 1.0;
                m_ReplayExportSettings.bIsHighQuality = bIsHighQuality;
                m_ReplayExportSettings.bSilentSuppression = false;
                m_ReplayExportSettings.bAudioBoost = false;

                m_ReplayExportSettings.bSTIntroOnly = false;
                m_ReplayExportSettings.bSTLocalChan = false;
                m_ReplayExportSettings.bSTRemoteChan = false;
                m_ReplayExportSettings.dSTVolume = 1.0;
            }

            m_lExportSampleValue = 0;

            // A whole-call export without spoken time skips the intro: it starts at sample 80000,
            // which is byte 80000 x 4 = 320000.
            if (!IsExportingSpokenTime() && !m_bIsExportingCallSelection)
            {
                // Without spoken time, write from 5 seconds into file
                m_lExportSampleValue = m_uiSTIntroSampleCount;
                m_PCMExportStream.Seek((m_lExportSampleValue * 2 * 2), SeekOrigin.Begin);
            }
            else if (m_bIsExportingCallSelection)
            {
                // A selection export counts from 0 at the selection start. For example, loop
                // bounds 100000..140000 give 40000 samples and a seek to byte 400000.
                m_lSelectionCallLength = (m_iLoopReplay_End - m_iLoopReplay_Start);
                // Move to start point of selection
                m_PCMExportStream.Seek(m_iLoopReplay_Start * 2 * 2, SeekOrigin.Begin);

                // A spoken-time intro for the selection is built in its own track, and its 80000
                // samples are added to the length. The export therefore produces 80000 intro
                // samples first, then the selection.
                if (IsExportingSpokenTime())
                {
                    PopulateSpokenTimeBuffer(true);
                    m_lSelectionCallLength += m_uiSTIntroSampleCount;
                    m_bExportingSpokenTimeForSelection = true;
                }
            }

            try
            {
                // Removes files left by an earlier export. File.Delete ignores missing files but
                // throws when the directory does not exist, and that case is only logged.
                File.Delete(m_szExportFileName + ".wav");
                File.Delete(m_szExportFileName + ".txt");
                File.Delete(m_szExportFileName + ".wav.xml");
            }
            catch (UnauthorizedAccessException)
            {
                log.Error("The file you are trying to overwrite is being used by another application, or is set to Read-Only.");
                bRetVal = false;
            }
            catch (DirectoryNotFoundException)
            {
                log.Warn("No previous export file found to delete");
            }

            if (bRetVal)
            {
                // The text details file is written for WAV exports with at least one detail.
                // Analytics exports get the XML metadata file instead, even with no details.
                if ((m_sExportType.ToLower() == "wav") && (stCallDetails.Length > 0))
                    WriteExportCallDetailsToTXTFile(szExportFileName, ref stCallDetails);
                else if (m_sExportType.ToLower() == "analytics")
                    WriteExportCallDetailsToXMLFile(szExportFileName, ref stCallDetails);

                // The export runs on its own thread; callers poll GetExportStatus and
                // GetExportProgress.
                m_ExportCall = new Thread(ExportCall);
                m_ExportCall.CurrentUICulture = m_CultureInfo;
                //IsBackground is set so that when the export thread is running the application will close without issue.
                m_ExportCall.IsBackground = true;
                m_ExportCall.Start();
            }

            return bRetVal;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public bool IsSMS()
        {
            if (m_uiDataType == RB_PPDT_SMS)
                return true;

            return false;
        }

        /// <summary>
        /// Tests if external spoken time sample are selected to be exported
        /// </summary>
        /// <returns></returns>
        private bool IsExportingSpokenTime()
        {
            bool bRetVal = false;
            if (m_ReplayExportSettings.bSTLocalChan || m_ReplayExportSettings.bSTRemoteChan)
            {
                bRetVal = true;
            }

            return bRetVal;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public bool HaveAudio()
        {
            if (m_PCMAudioStream.Length > m_uiSTIntroSampleCount * 2 * 2)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 
        /// </summary>
        private void ExportCall()
        {
            // Non-SMS calls always export audio. An SMS exports audio only when SetAudioStream has
            // loaded synthesized speech.
            if ((m_uiDataType != RB_PPDT_SMS) || m_bSMSVoice)
            {
                // Noise occurred if these weren't set during export
                // Clear header details then set ready for writing
                SetWaveHeaderDefaults();
                byte[] exportData;
                Stream fileStream = null;
                // Progress and status are read by other threads while this loop runs.
                m_uiCallExportProgress = 0;
                m_uiCallExportStatus = EXPORT_IN_PROGRESS;

                try
                {
                    // OpenOrCreate keeps existing content, which StartExport has already tried to
                    // delete; FileShare.None locks the file for the length of the export.
                    fileStream = new FileStream(m_szExportFileName + ".wav", FileMode.OpenOrCreate, FileAccess.Write, FileShare.None);
                }
                catch (Exception)
                {
                    // If the file cannot be opened, the export is marked failed and the companion
                    // detail files are removed.
                    m_uiCallExportStatus = EXPORT_ERROR;

                    if (fileStream != null)
                    {
                        fileStream.Close();
                    }

                    try
                    {
                        File.Delete(m_szExportFileName + ".txt");
                        File.Delete(m_szExportFileName + ".wav.xml");
                    }
                    catch (Exception)
                    {
                    }
                }
                finally
                {
                    // Wave Header is written at the beginning and written again with the final sizes
                    // once all the data has been exported
                    m_waveHdr.uiSubChunk2Size = 0;
                    // The finally block also runs after a failed open; WriteWaveHeader then fails,
                    // sets EXPORT_ERROR, and the write loop below never starts. Otherwise the
                    // 44-byte placeholder leaves the file position where the audio data begins.
                    WriteWaveHeader(fileStream);

                    // Runs until GetExportData marks the export complete, a write fails, or the
                    // application closes.
                    while (m_uiCallExportStatus == EXPORT_IN_PROGRESS && !m_bIsClosing)
                    {
                        // 400 samples per chunk: 50 ms at 8000 Hz, or 1600 bytes before mono or
                        // mu-law conversion.
                        exportData = GetExportData(200 * 2);

                        try
                        {
                            fileStream.Write(exportData, 0, exportData.Length);
                        }
                        catch
                        {
                            // A write failure marks the export failed and removes the partial WAV
                            // and the detail files.
                            m_uiCallExportStatus = EXPORT_ERROR;

                            if (fileStream != null)
                            {
                                fileStream.Close();
                            }

                            File.Delete(m_szExportFileName + ".wav");
                            File.Delete(m_szExportFileName + ".txt");
                            File.Delete(m_szExportFileName + ".wav.xml");
                        }
                        finally
                        {
                            // The sizes grow by each chunk's length whether or not the write
                            // succeeded.
                            m_waveHdr.uiSubChunk2Size += (uint)exportData.Length;
                            m_waveHdr.uiChunkSize += (uint)exportData.Length;
                        }
                    }

                    // Details need to be updated accordingly for converted export - high quality is no conversion, all other is mu-law
                    if (m_uiCallExportStatus == EXPORT_COMPLETE)
                    {
                        // The final header fields follow the conversions GetExportData applied:
                        // mono keeps one channel, and low quality writes one mu-law byte per
                        // sample.
                        if (m_ReplayExportSettings.bMono == true)
                        {
                            m_waveHdr.usNumChannels = 1;
                        }
                        else
                        {
                            m_waveHdr.usNumChannels = 2;
                        }

                        if (m_ReplayExportSettings.bIsHighQuality)
                        {
                            m_usBitsPerSample = 16;
                            m_iBytesPerSample = 2;
                        }
                        else
                        {
                            // Format tag 7 is mu-law in WAV headers.
                            m_waveHdr.usAudioFormat = 7;
                            m_usBitsPerSample = 8;
                            m_iBytesPerSample = 1;
                        }

                        // For example, stereo high quality gives 8000 x 2 x 2 = 32000 bytes/s with
                        // align 4, and mono low quality gives 8000 x 1 x 1 = 8000 bytes/s with
                        // align 1.
                        m_waveHdr.uiByteRate = (uint)(m_uiSampleRate * m_waveHdr.usNumChannels * m_iBytesPerSample);
                        m_waveHdr.usBlockAlign = (ushort)(m_waveHdr.usNumChannels * (m_usBitsPerSample / 8));
                        m_waveHdr.usBitsPerSample = m_usBitsPerSample;

                        //Write wav header again with final count
                        WriteWaveHeader(fileStream);

                        // Clears the selection flag, so the next export covers the whole call
                        // unless the caller sets the flag again.
                        SetCallExportSelectionFlag(false);
                    }

                    if (fileStream != null)
                    {
                        fileStream.Close();
                    }
                }
            }
            else
            {
                // An SMS with no synthesized audio exports only its detail file, so the WAV is
                // removed and the export reported complete.
                File.Delete(m_szExportFileName + ".wav");
                m_uiCallExportStatus = EXPORT_COMPLETE;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="numSamples"></param>
        /// <returns></returns>
        private byte[] GetExportData(long numSamples)
        {
            // Copy data from buffer, spoken time audio add, etc
            bool bSuppression = false;
            long lSamplesToRead = 0;
            long lBytesToRead = 0;
            byte[] exportData;

            // Repeats while silence suppression removes the chunk just read, so only the last
            // chunk of a run of suppressed ones is returned.
            do
            {
                // Samples to read is the MIN of the requested amount and what is left of the buffer
                if (!m_bIsExportingCallSelection)
                {
                    // Reads at most up to the ready point. For example, export at 479800 with
                    // ready at 480000 reads 200 samples, and the equality test below then
                    // completes the export.
                    lSamplesToRead = Math.Min(numSamples, (m_lReadySampleValue - m_lExportSampleValue));
                }
                else
                {
                    // During the selection intro, each chunk stops at sample 80000, so the switch
                    // to call audio happens exactly at the end of the intro.
                    if (m_bExportingSpokenTimeForSelection)
                    {
                        //In case of exporting spoken time of selection needed
                        lSamplesToRead = Math.Min(numSamples, (m_uiSTIntroSampleCount - m_lExportSampleValue));
                    }
                    else
                    {
                        // After the intro, reads up to the selection length, which includes the
                        // 80000 intro samples when spoken time is exported.
                        lSamplesToRead = Math.Min(numSamples, (m_lSelectionCallLength - m_lExportSampleValue));
                    }
                }

                // 4 bytes per stereo 16-bit sample.
                lBytesToRead = lSamplesToRead * 2 * 2;

                exportData = new byte[lBytesToRead];
                // No call audio is read while the selection intro is produced, so the chunk starts
                // as silence and the export stream stays at the selection start.
                if (!m_bExportingSpokenTimeForSelection)
                {
                    m_PCMExportStream.Read(exportData, 0, (int)exportData.Length);
                }

                // Same as for play back
                if (m_ReplayExportSettings.bAVCSet)
                {
                    // AGC works on the stereo chunk in place; boost then multiplies both channels
                    // by 10.
                    m_AGCEffects.AddEffect(exportData, m_ReplayExportSettings.bMono, m_ReplayExportSettings.bLocalMuted, m_ReplayExportSettings.bRemoteMuted);
                    if (m_ReplayExportSettings.bAudioBoost)
                    {
                        m_VolEffects.ApplyEffect(exportData, 10, 10, m_ReplayExportSettings.bMono, false);
                    }
                }
                else
                {
                    double dLocalVolume = m_ReplayExportSettings.dLocalVolume;
                    double dRemoteVolume = m_ReplayExportSettings.dRemoteVolume;

                    // Muting is done by giving that channel a gain of 0.
                    if (m_ReplayExportSettings.bLocalMuted)
                    {
                        dLocalVolume = 0.0;
                    }
                    if (m_ReplayExportSettings.bRemoteMuted)
                    {
                        dRemoteVolume = 0.0;
                    }
                    // Boost multiplies the chosen gains, e.g. 0.5 becomes 5.0.
                    if (m_ReplayExportSettings.bAudioBoost)
                    {
                        dLocalVolume *= 10;
                        dRemoteVolume *= 10;
                    }

                    m_VolEffects.ApplyEffect(exportData, dLocalVolume, dRemoteVolume, m_ReplayExportSettings.bMono, false);
                }

                // Same as for play back - except here we mix spoken time audio if needed.
                if (m_ReplayExportSettings.bSTLocalChan || m_ReplayExportSettings.bSTRemoteChan)
                {
                    // No spoken-time mixing in MCR mode (replay mode 2).
                    if (!m_bMCR)
                    {
                        short StartPosLeft = 0;
                        short StartPosRight = 2;
                        // With intro-only set, mixing stops once the export position reaches
                        // sample 80000.
                        if (!m_ReplayExportSettings.bSTIntroOnly || (m_ReplayExportSettings.bSTIntroOnly && m_lExportSampleValue < m_uiSTIntroSampleCount))
                        {
                            for (long l = 0; l < lSamplesToRead; l++)
                            {
                                short lBufferValueST;
                                
                                if (m_bIsExportingCallSelection)
                                {
                                    // Spoken-time tracks are mono 16-bit, so sample n is at byte
                                    // 2n. The selection track is indexed from the selection start,
                                    // the call track from buffer sample 0.
                                    lBufferValueST = (short)(BitConverter.ToInt16(m_bySpokenTimeBufferForCallSelection, (int)((m_lExportSampleValue + l) * 2)) * m_ReplayExportSettings.dSTVolume);
                                }
                                else
                                {
                                    lBufferValueST = (short)(BitConverter.ToInt16(m_bySpokenTimeBuffer, (int)((m_lExportSampleValue + l) * 2)) * m_ReplayExportSettings.dSTVolume);
                                }

                                if (m_ReplayExportSettings.bSTLocalChan)
                                {
                                    // Averages the call sample and the scaled spoken-time sample
                                    // on the left channel. Halving keeps the sum in 16-bit range,
                                    // and the clamp holds it within -32767..32767.
                                    short lPostMixLocal = (short)((BitConverter.ToInt16(exportData, (int)StartPosLeft) + lBufferValueST) / 2);

                                    if (lPostMixLocal < -32767)
                                    {
                                        lPostMixLocal = -32767;
                                    }
                                    else if (lPostMixLocal > 32767)
                                    {
                                        lPostMixLocal = 32767;
                                    }

                                    Array.Copy(BitConverter.GetBytes(lPostMixLocal), 0, exportData, StartPosLeft, 2);
                                }

                                if (m_ReplayExportSettings.bSTRemoteChan)
                                {
                                    // The same mix for the right channel, two bytes into each
                                    // 4-byte frame.
                                    short lPostMixRemote = (short)((BitConverter.ToInt16(exportData, (int)StartPosRight) + lBufferValueST) / 2);

                                    if (lPostMixRemote < -32767)
                                    {
                                        lPostMixRemote = -32767;
                                    }
                                    else if (lPostMixRemote > 32767)
                                    {
                                        lPostMixRemote = 32767;
                                    }

                                    Array.Copy(BitConverter.GetBytes(lPostMixRemote), 0, exportData, StartPosRight, 2);
                                }

                                // Move on to the next stereo frame.
                                StartPosLeft += 4;
                                StartPosRight += 4;
                            }
                        }
                    }
                }

                // Same as for play back
                if (m_ReplayExportSettings.bSilentSuppression)
                {
                    // SuppressAudio reports whether this chunk counts as silence; true repeats the
                    // loop with the next chunk.
                    bSuppression = m_SilenceSuppression.SuppressAudio(exportData, (int)lBytesToRead);
                }

                m_lExportSampleValue += lSamplesToRead;
                if (!m_bIsExportingCallSelection)
                {
                    // Percent done, e.g. 240000 of 480000 samples gives 50.
                    m_uiCallExportProgress = (uint)((100 * m_lExportSampleValue) / m_lReadySampleValue);
                }
                else
                {
                    m_uiCallExportProgress = (uint)((100 * m_lExportSampleValue) / m_lSelectionCallLength);
                }

                // Completion uses exact equality, which the Min limits above are sure to reach.
                if (!m_bIsExportingCallSelection && (m_lExportSampleValue == m_lReadySampleValue))
                {
                    m_uiCallExportStatus = EXPORT_COMPLETE;
                }
                else if (m_bIsExportingCallSelection && (m_lExportSampleValue == m_lSelectionCallLength))
                {
                    m_uiCallExportStatus = EXPORT_COMPLETE;
                }
                else if (m_bIsExportingCallSelection && m_bExportingSpokenTimeForSelection && (m_lExportSampleValue == m_uiSTIntroSampleCount))
                {
                    m_bExportingSpokenTimeForSelection = false;
                }

            } while ((bSuppression) && (m_uiCallExportStatus != EXPORT_COMPLETE) && !m_bIsClosing);

            // Added for stereo to mono conversion - currently writes two bytes left, two bytes right
            byte[] byMuLawStream;
            byte[] audioBuffer;
            // A mono export keeps only the first (left) 2 bytes of each 4-byte frame, e.g. 1600
            // bytes become 800.
            if (m_ReplayExportSettings.bMono == true)
            {
                //copy every 2 bytes

                int i = 0;
                audioBuffer = new byte[lBytesToRead / 2];
                for (int x = 0; x < lBytesToRead; x += 4)
                {
                    System.Array.Copy(exportData, x, audioBuffer, i, 2);
                    i += 2;
                }
            }
            else
            {
                audioBuffer = new byte[lBytesToRead];
                exportData.CopyTo(audioBuffer, 0);
            }

            //the buffer is squashed down to 8 bit
            if (m_ReplayExportSettings.bIsHighQuality)
            {	//connect straight to wave file - 16 bits per sample
                // High quality passes the 16-bit samples through unchanged.
                exportData = new byte[audioBuffer.Length];
                audioBuffer.CopyTo(exportData, 0);
            }
            else
            {
                // Low quality replaces the data with the output of MuLawEncoder; the final header
                // then declares format 7 at 8 bits.
                byMuLawStream = MuLawEncoder.MuLawEncode(audioBuffer);
                exportData = new byte[byMuLawStream.Length];
                byMuLawStream.CopyTo(exportData, 0);
            }

            return exportData;
        }

        // Write wav header to file
        private void WriteWaveHeader(Stream fileStream)
        {
            Stream ms = null;

            try
            {
                // 44 bytes: RIFF id and size, WAVE id, fmt id and size 16, the 16 format bytes,
                // then the data id and size.
                byte[] byHdr = new byte[44];	// Wav header should only be 44 bytes length

                ms = new MemoryStream(byHdr);
                ms.Write(Encoding.ASCII.GetBytes(m_waveHdr.szChunkID), 0, 4);
                ms.Write(BitConverter.GetBytes(m_waveHdr.uiChunkSize), 0, 4);
                ms.Write(Encoding.ASCII.GetBytes(m_waveHdr.szFormat), 0, 4);
                ms.Write(Encoding.ASCII.GetBytes(m_waveHdr.szSubChunk1ID), 0, 4);
                ms.Write(BitConverter.GetBytes(m_waveHdr.uiSubChunk1Size), 0, 4);
                ms.Write(BitConverter.GetBytes(m_waveHdr.usAudioFormat), 0, 2);
                ms.Write(BitConverter.GetBytes(m_waveHdr.usNumChannels), 0, 2);
                ms.Write(BitConverter.GetBytes(m_waveHdr.uiSampleRate), 0, 4);
                ms.Write(BitConverter.GetBytes(m_waveHdr.uiByteRate), 0, 4);
                ms.Write(BitConverter.GetBytes(m_waveHdr.usBlockAlign), 0, 2);
                ms.Write(BitConverter.GetBytes(m_waveHdr.usBitsPerSample), 0, 2);
                ms.Write(Encoding.ASCII.GetBytes(m_waveHdr.szSubChunk2ID), 0, 4);
                ms.Write(BitConverter.GetBytes(m_waveHdr.uiSubChunk2Size), 0, 4);

                // Always writes at the start of the file. After the first call the position is 44,
                // where the audio data follows.
                fileStream.Position = 0;
                fileStream.Write(byHdr, 0, byHdr.Length);
            }
            catch
            {
                // Any failure, including a null stream after a failed open, marks the export as
                // failed.
                m_uiCallExportStatus = EXPORT_ERROR;
            }
            finally
            {
                if (ms != null)
                {
                    ms.Close();
                }
            }
        }

        /// <summary>
        /// The function returns a uint which is equal to the percentage progress of the export.
        /// </summary>
        /// <returns></returns>
        public uint GetExportProgress()
        {
            return m_uiCallExportProgress;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public uint GetExportStatus()
        {
            return m_uiCallExportStatus;
        }

        /// <summary>
        /// When
        /// this function returns a value of CCallContainer::StreamReadError the replay document can assume that 
        /// the recording has stopped and all data has been read. This situation can occur during live acquisition
        /// and the document should check for new data being available.
        /// The main purpose of this function is to take the stream data in quantize audio format and convert to RAW audio format
        /// ready for the second audio buffer func..
        /// </summary>
        /// <param name="dataArray"></param>
        /// <returns></returns>
        public int AddData(byte[] dataArray)
        {
            int iAddResult = 0;
            // Cleared on every chunk, so an SMS exports audio only if SetAudioStream has run since
            // the last chunk.
            m_bSMSVoice = false;

            // 0xFFFF is the field default and means no stream version was given.
            if (m_uiStreamVersion.Equals(0xFFFF))
            {
                iAddResult = NO_STREAM_VERSION;
                return iAddResult;
            }
            else
            {
                // In replay mode 0 only versions 4, 5 and 6 are accepted; the other modes accept
                // any version.
                if ((m_uiStreamVersion < 4 || m_uiStreamVersion > 6) && (m_uiReplayMode == 0))
                {
                    iAddResult = UNKNOWN_STREAM_VERSION;
                    return iAddResult;
                }
            }

            //Create the stream object using the passed stream  as working memory
            Stream pDataStream = new MemoryStream(dataArray);

            //check the stream length to see if we are at the end of the stream
            while ((iAddResult == NO_ERROR) && (pDataStream.Position < pDataStream.Length) && !m_bIsClosing)
            {
                // A state machine over the stream: the preamble stages come first, then, for each
                // frame, its header and then its data. Each step reads only what is available, so
                // a frame or header split across chunks resumes on the next call.
                if (!m_bPreambleCopied)
                {
                    CopyPreambleToBuffer(pDataStream);
                }
                else if (!m_bFrameHeaderCopied)
                {
                    CopyFrameHeaderToBuffer(pDataStream);
                }
                else
                {
                    CopyFrameDataToBuffer(pDataStream);

                    // A complete frame is decoded, counted for its party, and its buffers are
                    // cleared before the next header is read.
                    if (m_bFrameDataCopied)
                    {
                        ProcessFramePackets();
                        // Counted against the party of the frame just processed, before
                        // CleanFrameBuffers resets the party number.
                        m_uiFrameCount[m_uiPartyNumber]++;
                        CleanFrameBuffers();
                        m_uiPacketNumber = 0;
                    }
                    else if (pDataStream.Position < pDataStream.Length)
                    {
                        // If the data is still incomplete while bytes remain, the frame cannot be
                        // read, e.g. one with a declared length over 65536. Parsing then stops
                        // with STREAM_READ_ERROR.
                        iAddResult = STREAM_READ_ERROR;
                    }
                }
            }					// End of While Loop

            // NO_ERROR when the chunk was consumed, possibly leaving a partial header or frame for
            // the next call.
            return iAddResult;
        }

        /// <summary>
        /// This method should be called to do initial processing of stream (when the preamble has been copied).
        /// This is called internally by the AddData method.
        /// This loads the header and extra field details for CTI,"live acquire" and normal replay call types into the buffers.
        /// </summary>
        /// <param name="dataStream"></param>
        private void CopyPreambleToBuffer(Stream dataStream)
        {
            // The stages run in order within one call, so a chunk holding the whole preamble is
            // consumed in a single pass.
            int iGetBytes = 0;

            // CTI header stage, opened only for versions 5 and 6.
            if (!m_bCTIHeaderRead)
            {
                // attempt to read CTI Header buffer
                iGetBytes = dataStream.Read(m_CTIHeaderBuffer, m_iCTIHeaderWriteOffset, m_CTIHeaderBuffer.Length - m_iCTIHeaderWriteOffset);

                // see if total amount received matches CTI header buffer length
                if ((m_iCTIHeaderWriteOffset + iGetBytes) == CTI_HEADER_LEN)
                {
                    // The times are read as 16-byte ASCII strings at offsets 0 and 17.
                    m_ReplayHeaderCTI.strCallStartTime = Encoding.ASCII.GetString(m_CTIHeaderBuffer, 0, MAX_PARTIES);
                    m_ReplayHeaderCTI.strCallEndTime = Encoding.ASCII.GetString(m_CTIHeaderBuffer, EDANDTSIZE, MAX_PARTIES);
                    m_ReplayHeaderCTI.uiCallDuration = BitConverter.ToUInt32(m_CTIHeaderBuffer, 34);
                    m_ReplayHeaderCTI.uiAudioID = BitConverter.ToUInt32(m_CTIHeaderBuffer, 38);
                    m_ReplayHeaderCTI.uiNumofExtraFields = BitConverter.ToUInt32(m_CTIHeaderBuffer, 42);
                    m_ReplayHeaderCTI.uiDataLength = BitConverter.ToUInt32(m_CTIHeaderBuffer, 46);

                    // A non-zero length opens the CTI extra stage, with a buffer of exactly that
                    // size.
                    if (m_ReplayHeaderCTI.uiDataLength > 0)
                    {
                        m_bCTIExtraRead = false;
                        m_CTIExtraBuffer = new byte[m_ReplayHeaderCTI.uiDataLength];
                    }

                    m_bCTIHeaderRead = true;
                }
                else
                {
                    // The header is incomplete: remember how much arrived and wait for the next
                    // chunk.
                    m_iCTIHeaderWriteOffset += iGetBytes;
                }
            }

            // CTI extra stage. It can run in the same call, right after the header completes.
            if ((!m_bCTIExtraRead) && (m_bCTIHeaderRead))
            {
                // attempt to read CTI Header extra buffer
                iGetBytes = dataStream.Read(m_CTIExtraBuffer, m_iCTIExtraWriteOffset, m_CTIExtraBuffer.Length - m_iCTIExtraWriteOffset);

                // see if total amount received matches CTI extra buffer length
                if ((m_iCTIExtraWriteOffset + iGetBytes) == m_ReplayHeaderCTI.uiDataLength)
                {
                    // every field carries at least an 8 byte type and length prefix
                    uint uiFieldCount = Math.Min(m_ReplayHeaderCTI.uiNumofExtraFields, (uint)(m_CTIExtraBuffer.Length / 8));
                    // The declared count is capped by how many 8-byte prefixes fit; e.g. 10 fields
                    // in a 20-byte block allow at most 2.
                    m_CTI_ReplayFields = new CTI_REPLAY_FIELD[uiFieldCount];
                    int iOffset = 0;

                    for (int i = 0; i < uiFieldCount; i++)
                    {
                        // Stops when there is no room left for another prefix.
                        if (iOffset + 8 > m_CTIExtraBuffer.Length)
                            break;

                        uint uiFieldType = BitConverter.ToUInt32(m_CTIExtraBuffer, iOffset);
                        uint uiFieldLength = BitConverter.ToUInt32(m_CTIExtraBuffer, iOffset + 4);

                        // Stops when a field's length runs past the end of the block, leaving the
                        // remaining entries unfilled.
                        if (uiFieldLength > m_CTIExtraBuffer.Length - iOffset - 8)
                            break;

                        m_CTI_ReplayFields[i].uiDataType = uiFieldType;
                        m_CTI_ReplayFields[i].uiDataLength = uiFieldLength;

                        m_CTI_ReplayFields[i].byData = new byte[m_CTI_ReplayFields[i].uiDataLength];

                        Array.Copy(m_CTIExtraBuffer, (iOffset + 8), m_CTI_ReplayFields[i].byData, 0, m_CTI_ReplayFields[i].uiDataLength);

                        // The next field starts after this field's prefix and data.
                        iOffset += 8 + (int)m_CTI_ReplayFields[i].uiDataLength;
                    }

                    m_bCTIExtraRead = true;
                }
                else
                {
                    m_iCTIExtraWriteOffset += iGetBytes;
                }
            }

            // Replay header stage, reached once both CTI stages are done or absent.
            if ((m_bCTIExtraRead) && (m_bCTIHeaderRead) && (!m_bReplayHeaderRead))
            {
                iGetBytes = dataStream.Read(m_ReplayHeaderBuffer, m_iReplayHeaderWriteOffset, m_ReplayHeaderBuffer.Length - m_iReplayHeaderWriteOffset);

                // Accepts the full 47-byte header, or 39 bytes as the shorter form without
                // extra-field count and length; the read always asks for up to 47.
                int iTotalGetBytes = m_iReplayHeaderWriteOffset + iGetBytes;
                if (iTotalGetBytes == REPLAY_HEADER_LEN || iTotalGetBytes == REPLAY_LA_HEADER_LEN)
                {
                    // assign values in struct
                    // use encoding to ensure a termating character is present
                    m_ReplayHeader.strCallStartTime = Encoding.ASCII.GetString(m_ReplayHeaderBuffer, 0, MAX_PARTIES);
                    m_ReplayHeader.strCallEndTime = Encoding.ASCII.GetString(m_ReplayHeaderBuffer, EDANDTSIZE, MAX_PARTIES);
                    m_ReplayHeader.uiCallDuration = BitConverter.ToUInt32(m_ReplayHeaderBuffer, 34);
                    m_ReplayHeader.byMaxParties = m_ReplayHeaderBuffer[38];

                    // Extra-field details are read only from the full header in replay modes 0 and
                    // 2. Otherwise they stay 0 and the preamble ends with this stage.
                    if (iTotalGetBytes == REPLAY_HEADER_LEN)
                        if (m_uiReplayMode == 0 || m_uiReplayMode == 2)
                        {
                            m_ReplayHeader.uiNumofExtraFields = BitConverter.ToUInt32(m_ReplayHeaderBuffer, 39);
                            m_ReplayHeader.uiDataLength = BitConverter.ToUInt32(m_ReplayHeaderBuffer, 43);
                        }

                    // The party count is clamped to 1..16; e.g. 0 becomes 1 and 20 becomes 16.
                    if (m_ReplayHeader.byMaxParties < 2) // mono with max parties 0 was failing
                    {
                        m_ReplayHeader.byMaxParties = 1;
                    }
                    else if (m_ReplayHeader.byMaxParties > MAX_PARTIES)
                    {
                        m_ReplayHeader.byMaxParties = MAX_PARTIES;
                    }

                    // For compliance replay, m_iSeconds_Start is the amount ms to take at the start of the call (offsetting the file)
                    // For compliance replay, m_iSeconds_End is the amount of ms to take at the end of the call (not the amount to remove or offset the file)
                    if ((m_uiStreamVersion == 4) || (m_uiStreamVersion == 1))
                    {
                        m_iSeconds_Start = 0;

                        // For 'Live Acquire' this should be the whole call duration
                        if (m_uiDisplay_CallDuration != 0)
                        {
                            // When m_uiDisplay_CallDuration is already non-zero, the window end is
                            // the header duration plus 2000; otherwise it is the maximum call
                            // length.
                            m_iSeconds_End = ((int)m_ReplayHeader.uiCallDuration + 2000);
                        }
                        else
                        {
                            m_iSeconds_End = (int)m_uiMaximumCallLength;
                        }

                        m_strDisplay_CallStartTime = m_ReplayHeader.strCallStartTime;
                        m_strDisplay_CallEndTime = m_ReplayHeader.strCallEndTime;
                        m_uiDisplay_CallDuration = m_ReplayHeader.uiCallDuration;
                    }
                    else if ((m_uiStreamVersion == 5) || (m_uiStreamVersion == 6))
                    {
                        // Versions 5 and 6 place the window relative to the CTI start, using the
                        // difference between the two start times.
                        CExtDandT startTime = new CExtDandT(m_ReplayHeader.strCallStartTime);
                        CExtDandT cti_startTime = new CExtDandT(m_ReplayHeaderCTI.strCallStartTime);

                        m_iSeconds_Start = startTime.Difference(cti_startTime, true);
                        // The hundredths times 10 are added before dividing; e.g. CTI duration
                        // 65000 with 50 hundredths gives (65000 + 500) / 1000 + 1 = 66.
                        int iDuration = (int)(((long)m_ReplayHeaderCTI.uiCallDuration + (cti_startTime.GetHundredths() * AUDIO_BOOST_VALUE)) / 1000) + 1;

                        // A zero duration falls back to the maximum call length.
                        if (m_ReplayHeaderCTI.uiCallDuration == 0)
                        {
                            iDuration = (int)m_uiMaximumCallLength;
                        }

                        // A positive offset moves the end out by the offset. A negative offset
                        // smaller than the duration keeps the duration as the end. Otherwise the
                        // end is 0 and the window admits no packets. E.g. start -3 with duration
                        // 66 gives [-3, 66).
                        if (m_iSeconds_Start > 0)
                        {
                            m_iSeconds_End = m_iSeconds_Start + iDuration;
                        }
                        else if (Math.Abs(m_iSeconds_Start) < iDuration)
                        {
                            m_iSeconds_End = iDuration;
                        }
                        else
                        {
                            m_iSeconds_End = (0);
                        }

                        // Versions 5 and 6 show the CTI times and duration rather than the replay
                        // header's.
                        m_strDisplay_CallStartTime = m_ReplayHeaderCTI.strCallStartTime;
                        m_strDisplay_CallEndTime = m_ReplayHeaderCTI.strCallEndTime;
                        m_uiDisplay_CallDuration = m_ReplayHeaderCTI.uiCallDuration;
                    }

                    log.InfoFormat("'Preamble' start time is: {0}", m_strDisplay_CallStartTime);
                    log.InfoFormat("'Preamble' end time is: {0}", m_strDisplay_CallEndTime);
                    log.InfoFormat("'Preamble' call duration is:  {0}", m_uiDisplay_CallDuration);
                    log.InfoFormat("'Preamble' max parties is: {0}", m_ReplayHeader.byMaxParties);

                    uint uiBytes = 0;
                    int iWGBufferSize = 0;
                    // Set aside memory for the various Stream objects

                    if (m_uiReplayMode == 0 || m_uiReplayMode == 2)
                    {
                        // Stored calls size the buffer from the duration plus 2000, at 8 samples
                        // per unit, plus the 80000 intro samples, at 4 bytes each. E.g. 30000
                        // becomes 32000, and (256000 + 80000) x 4 = 1344000 bytes.
                        if (m_uiDisplay_CallDuration != 0)
                        {
                            m_uiDisplay_CallDuration += 2000;
                            uiBytes = ((m_uiDisplay_CallDuration * 8) + m_uiSTIntroSampleCount) * 2 * 2;
                        }
                        else
                        {
                            // Without a duration, the maximum length in seconds is used: (seconds
                            // x 8000 + 80000) x 4 bytes.
                            m_uiDisplay_CallDuration = (m_uiMaximumCallLength * 1000);
                            uiBytes = ((m_uiMaximumCallLength * m_uiSampleRate) + m_uiSTIntroSampleCount) * 2 * 2;
                        }

                        // Length in milliseconds divided by 20 gives a wavegraph of one second is 50 (8000 bytes per second) Wavegraph allows zoom later
                        if (!m_bMCR)
                        {
                            // One wavegraph entry per 20 samples; e.g. 32000 x 8 / 20 = 12800
                            // entries.
                            iWGBufferSize = (int)(m_uiDisplay_CallDuration * 8 / 20);
                        }
                    }
                    else
                    {
                        // Live acquire: (60 x 8000 + 80000) x 4 = 2240000 bytes and a duration of
                        // 60000, giving 24000 wavegraph entries.
                        uiBytes = ((m_uiLiveAcquireCallLength * m_uiSampleRate) + m_uiSTIntroSampleCount) * 2 * 2;
                        m_uiDisplay_CallDuration = (m_uiLiveAcquireCallLength * 1000);
                        
                        if (!m_bMCR)
                        {
                            iWGBufferSize = (int)(m_uiDisplay_CallDuration * 8 / 20);
                        }
                    }

                    // The main buffer is replaced by a larger one only when StoreCallAudio must
                    // shift audio forward; writes past its end are dropped.
                    m_byPCMBuffer = new byte[uiBytes];					// Main buffer
                    // Half the stereo size, since the spoken-time track is mono 16-bit over the
                    // same number of samples.
                    m_bySpokenTimeBuffer = new byte[uiBytes / 2];		// Spoken time buffer
                    
                    if (!m_bMCR)
                    {
                        // No wavegraph in MCR mode. StoreCallAudio checks m_bMCR before touching
                        // these arrays, and live acquire (mode 1) never sets it.
                        m_sWaveGraphBufferLocal = new short[iWGBufferSize];		// Wavegraph buffer
                        m_sWaveGraphBufferRemote = new short[iWGBufferSize];	// Wavegraph buffer 
                    }

                    // Create Audio stream - ensure counter doesn't go out of scope
                    m_PCMAudioStream = new MemoryStream(m_byPCMBuffer);

                    // Stored calls: audio becomes ready from sample 80000, the end of the intro
                    // region.
                    if ((m_uiReplayMode == 0) || (m_uiReplayMode == 2))
                    {
                        // The first 5 seconds is dedicated to spoken time intro sample
                        // For each second, there are 8000 samples = 16000 bytes for mono, 32000 bytes for dual channel.
                        m_lReadySampleValue = m_uiSTIntroSampleCount;
                        // With spoken time, playback starts at 0 to play the intro, except in MCR
                        // mode, which starts after it. Without spoken time it starts at 80000,
                        // byte 320000.
                        if (m_bSpokenTimeLocalChan || m_bSpokenTimeRemoteChan)
                        {
                            if (!m_bMCR)
                            {
                                m_lReadSample = 0;
                            }
                            else
                            {
                                m_lReadSample = m_uiSTIntroSampleCount;
                                m_PCMAudioStream.Seek(m_lReadSample * 2 * 2, SeekOrigin.Begin);
                            }
                        }
                        else
                        {
                            // If spoken time is off, start to replay after the first 5 sec
                            m_lReadSample = m_uiSTIntroSampleCount;
                            m_PCMAudioStream.Seek(m_lReadSample * 2 * 2, SeekOrigin.Begin);
                        }

                        // The intro and the 10-second repeats are built once here, from the
                        // display start time.
                        if (!m_bMCR)
                        {
                            // Populate spoken time buffer
                            // true => create spoken time buffer with a 5sec intro
                            PopulateSpokenTimeBuffer(true);
                        }
                    }
                    else
                    {
                        // This is for live acquire - spoken time intro is not populated, instead 
                        // we have live recording at the beginning (5 sec), start to capture call from the 6th sec
                        m_lReadySampleValue = ((m_uiLiveAcquireCallLength - 1) * m_uiSampleRate) + m_uiSTIntroSampleCount;
                        // Live acquire starts reading, readiness and every party's writing at (60
                        // - 1) x 8000 + 80000 = 552000, which is 59 seconds into the window.
                        log.InfoFormat("Initialising m_lReadySampleValue to {0}", m_lReadySampleValue);
                        m_lReadSample = m_lReadySampleValue;
                        for (uint i = 0; i < m_ReplayHeader.byMaxParties; i++)
                        {
                            m_lNextWriteSample[i] = m_lReadySampleValue;
                        }

                        m_PCMAudioStream.Seek(m_lReadSample * 2 * 2, SeekOrigin.Begin);
                    }

                    // Replay extra fields exist only when both count and length are non-zero;
                    // otherwise the preamble is complete now.
                    if ((m_ReplayHeader.uiNumofExtraFields > 0) && (m_ReplayHeader.uiDataLength > 0))
                    {
                        if (m_ReplayHeader.uiDataLength > 0)
                        {
                            m_bReplayExtraRead = false;
                            m_ReplayExtraBuffer = new byte[m_ReplayHeader.uiDataLength];
                        }
                    }
                    else
                    {
                        //if the num of extra fields is 0 set the preamble as being copied
                        //to avoid going through the rest of this code
                        m_bPreambleCopied = true;
                    }

                    // The replay header stage is done; the extra stage, if opened above, runs next
                    // in this same call.
                    m_bReplayHeaderRead = true;
                }
                else
                {
                    m_iReplayHeaderWriteOffset += iGetBytes;
                }
            }

            // Replay extra stage: reads each field's 4-byte type and 4-byte length, parsing
            // authentication records and skipping other fields.
            if ((m_bCTIExtraRead) && (m_bCTIHeaderRead) && (m_bReplayHeaderRead) && (!m_bReplayExtraRead))
            {
                iGetBytes = dataStream.Read(m_ReplayExtraBuffer, m_iReplayExtraWriteOffset, m_ReplayExtraBuffer.Length - m_iReplayExtraWriteOffset);

                if ((m_iReplayExtraWriteOffset + iGetBytes) == m_ReplayHeader.uiDataLength)
                {
                    
                    int uiCurrentExtraField = 0;
                    for (int iExtraField = 0; iExtraField < m_ReplayHeader.uiNumofExtraFields; iExtraField++)
                    {
                        // Stops when no 8-byte prefix fits.
                        if (uiCurrentExtraField + 8 > m_ReplayExtraBuffer.Length)
                            break;

                        uint uiBraritoDataType = BitConverter.ToUInt32(m_ReplayExtraBuffer, uiCurrentExtraField);
                        uiCurrentExtraField += 4;

                        uint uiDataLength = BitConverter.ToUInt32(m_ReplayExtraBuffer, uiCurrentExtraField);
                        uiCurrentExtraField += 4;

                        //are we dealing with call authentication
                        if (uiBraritoDataType == RDT_AUTHENTICATION || uiBraritoDataType == RDT_AUTHENTICATION_2)
                        {
                            // An authentication field needs at least its 4-byte record count.
                            if (uiCurrentExtraField + 4 > m_ReplayExtraBuffer.Length)
                                break;

                            //get the no of call authentication fields
                            uint uiNoOfAuthenticationFields = BitConverter.ToUInt32(m_ReplayExtraBuffer, uiCurrentExtraField);
                            uiCurrentExtraField += 4;

                            // Bytes that all records need, computed in 64 bits so a large count
                            // cannot wrap; e.g. 3 type 2 records need 3 x 59 = 177 bytes.
                            long lAuthFieldLen = (long)uiNoOfAuthenticationFields * ((uiBraritoDataType == RDT_AUTHENTICATION_2) ? FIELD_LEN_CALLAUTHENTICATION_2 : FIELD_LEN_CALLAUTHENTICATION);

                            //Check we have enough data, otherwise the call is not authenticated
                            if ((m_ReplayExtraBuffer.Length - uiCurrentExtraField) >= lAuthFieldLen)
                            {
                                // Records are parsed only when enough data is present. Otherwise
                                // the signatures stay empty and SetCallComplete leaves the status
                                // Unknown.
                                m_CallAuthentication_ExtraFields = new REPLAY_AUTHENTICATION_DATA[uiNoOfAuthenticationFields];

                                //foreach populated field
                                for (int iLoop = 0; iLoop < uiNoOfAuthenticationFields; iLoop++)
                                {
                                    m_CallAuthentication_ExtraFields[iLoop].uiCallID = BitConverter.ToUInt32(m_ReplayExtraBuffer, uiCurrentExtraField);
                                    uiCurrentExtraField += 4;

                                    m_CallAuthentication_ExtraFields[iLoop].uiDeviceID = BitConverter.ToUInt32(m_ReplayExtraBuffer, uiCurrentExtraField);
                                    uiCurrentExtraField += 4;

                                    // 17-byte start time with NULs removed.
                                    m_CallAuthentication_ExtraFields[iLoop].sStartTime = Encoding.ASCII.GetString(m_ReplayExtraBuffer, uiCurrentExtraField, EDANDTSIZE).Replace("\0", "");
                                    uiCurrentExtraField += EDANDTSIZE;

                                    // 33-byte signature with NULs removed.
                                    m_CallAuthentication_ExtraFields[iLoop].sSignature = Encoding.ASCII.GetString(m_ReplayExtraBuffer, uiCurrentExtraField, DIGITAL_SIGNATURE_LENGTH).Replace("\0", "");
                                    uiCurrentExtraField += DIGITAL_SIGNATURE_LENGTH;

                                    //version 2 only fields
                                    if (uiBraritoDataType == RDT_AUTHENTICATION_2)
                                    {
                                        // Type 2 records end with one byte, cast to
                                        // eREPLAY_AUTH_SIG_TYPE.
                                        m_CallAuthentication_ExtraFields[iLoop].eSigType = (eREPLAY_AUTH_SIG_TYPE)m_ReplayExtraBuffer[uiCurrentExtraField];
                                        uiCurrentExtraField++;
                                    }
                                }

                                //allocate memory for md5 hash codes
                                m_strComputedHashCodes = new string[uiNoOfAuthenticationFields];
                            }
                        }
                        else
                        {
                            // Other fields are skipped by their declared length, capped at the
                            // buffer end so the prefix check above ends the loop.
                            uiCurrentExtraField = (int)Math.Min((long)uiCurrentExtraField + uiDataLength, m_ReplayExtraBuffer.Length);
                        }
                    }

                    // The preamble is done; AddData moves on to frames.
                    m_bReplayExtraRead = true;
                    m_bPreambleCopied = true;
                }
                else
                {
                    // Extra block still incomplete: remember the bytes received and wait for the
                    // next chunk.
                    m_iReplayExtraWriteOffset += iGetBytes;
                }
            }
        }
 
       /// <summary>
        /// 
        /// </summary>
        /// <param name="dataStream"></param>
        /// <returns></returns>
        private int CopyFrameHeaderToBuffer(Stream dataStream)
        {
            int iBytesRead = 0;

            // Reads only the bytes still missing from the 6-byte header.
            if (m_iFrameHeaderBufWriteOffset < m_FrameHeaderBuffer.Length)
            {
                iBytesRead = dataStream.Read(m_FrameHeaderBuffer, m_iFrameHeaderBufWriteOffset, m_FrameHeaderBuffer.Length - m_iFrameHeaderBufWriteOffset);

                //Once we know we have enough bytes for the frame header, extract the details from the frame header and 
                //set it as copied.
                if (m_iFrameHeaderBufWriteOffset + iBytesRead >= FRAME_HEADER_SIZE)
                {
                    // Header word bits: 0-3 party, 4 first frame, 5 last frame, 7 suppressed
                    // audio, 8-15 data type; bytes 2-5 hold the data length. E.g. word 0x0231
                    // gives party 1, first and last frame set, and data type 2 (ULAW).
                    m_uiPartyNumber = ((uint)BitConverter.ToUInt16(m_FrameHeaderBuffer, 0) & 0x0F);
                    m_bFirstFrame = (((BitConverter.ToUInt16(m_FrameHeaderBuffer, 0) & 0x10) >> 4) > 0);
                    m_bLastFrame = (((BitConverter.ToUInt16(m_FrameHeaderBuffer, 0) & 0x20) >> 4) > 0);
                    m_uiDataType = ((uint)BitConverter.ToUInt16(m_FrameHeaderBuffer, 0) & 0xFF00) >> 8;
                    m_uiFrameDataLength = BitConverter.ToUInt32(m_FrameHeaderBuffer, 2);

                    if (m_uiDataType == RB_PPDT_SMS)
                    {
                        m_uiObservedDataType = RB_PPDT_SMS;
                    }
                    else if (m_uiDataType == RB_PPDT_NOT_USED && m_uiObservedDataType == RB_PPDT_SMS)
                    {
                        m_uiDataType = RB_PPDT_SMS;
                    }

                    // Suppression is looked for only until the first frame that reports it.
                    if (!m_bSuppressedAudioFound)
                    {
                        m_bSuppressedAudioFound = (((BitConverter.ToUInt16(m_FrameHeaderBuffer, 0) & 0x80) >> 4) > 0);

                        if (m_bSuppressedAudioFound)
                            log.Info("Audio suppression for this call detected.");
                    }

                    if (m_uiDataType == RB_PPDT_NC_GSM)
                    {
                        m_bIsCompressedNASCall = true;
                    }

                    //if the party number is greater than maxparties, then update maxparties
                    if (m_uiPartyNumber >= m_ReplayHeader.byMaxParties)
                    {
                        // A party number at or above the header's count raises the count; e.g.
                        // party 3 with a count of 2 makes it 4.
                        m_ReplayHeader.byMaxParties = (byte)(m_uiPartyNumber + 1);
                    }

                    m_bFrameHeaderCopied = true;
                }
            }

            // The offset keeps growing here; CleanFrameBuffers resets it after the frame's data is
            // processed.
            if (iBytesRead > 0)
            {
                m_iFrameHeaderBufWriteOffset += iBytesRead;
            }
            else
            {
                iBytesRead = 0;
            }
            return iBytesRead;
        }

        /// <summary>
        ///  for version 4 and 5 streams attempt to read the data portion of the frame
        /// </summary>
        /// <param name="dataStream"></param>
        private void CopyFrameDataToBuffer(Stream dataStream)
        {
            int iBytesRead = 0;

            // Frames longer than m_FrameBuffer are not read at all, so they never complete.
            if(m_uiFrameDataLength > 0 && m_uiFrameDataLength <= m_FrameBuffer.Length)			
            {
                // Reads only the bytes still missing, so a frame split across chunks is assembled
                // in place.
                iBytesRead = dataStream.Read(m_FrameBuffer, m_iFrameDataReceived, (int)m_uiFrameDataLength - m_iFrameDataReceived);

                if(iBytesRead > 0)
                {
                    m_iFrameDataReceived += iBytesRead;
                }
            }

            // A zero-length frame is complete at once.
            if(m_iFrameDataReceived == m_uiFrameDataLength)
            {
                m_bFrameDataCopied = true;
            }
        }

        /// <summary>
        /// Clean the buffers of the data just read.
        /// </summary>
        private void CleanFrameBuffers()
        {
            //Clear out the buffers and positions so it is safe to reuse the buffers for another frame
            Array.Clear(m_FrameHeaderBuffer, 0, m_FrameHeaderBuffer.Length);
            // Clears the whole 64 KB data buffer, not only the bytes used. The first-frame and
            // last-frame flags are left for ProcessFramePackets and SetCallComplete.
            Array.Clear(m_FrameBuffer, 0, m_FrameBuffer.Length);
            m_iFrameHeaderBufWriteOffset = 0;
            m_uiPartyNumber = 0;
            m_uiDataType = 0;
            m_bFrameHeaderCopied = false;
            m_uiFrameDataLength = 0;
            m_iFrameDataReceived = 0;
            m_bFrameDataCopied = false;
            m_iFrameDataReceived = 0;
        }

        // routine prepares packets of data within a frame and converts them to 16 bit PCM
        private bool ProcessFramePackets()
        {
            // Becomes false when a packet header or payload would run past the received frame
            // data; the remaining bytes are then dropped with the frame.
            bool boolReturn = true;
            int iPositionIndex = 0;
            int iDataLengthToUse	= 0;
            int iActualDataBytes    = 0;

            //if this is the first frame and we're doing call authentication
            //set the md5 class
            if(m_bFirstFrame && m_bDoCallAuthentication) 
            {
                //clear and create
                m_MD5.Clear();
                // A first-frame flag starts a new MD5 for the next authentication segment.
                m_MD5 = MD5.Create();
                m_bFirstFrame = false;
            }

            //while we still have some data left to read (frame data), extract the required data
            while(boolReturn && iPositionIndex < m_iFrameDataReceived && !m_bIsClosing)
            {
                //see if our buffer has enough data to let us get the correct number of bytes required for a pkt_time structure
                if((iPositionIndex + PACKET_HEADER_SIZE) <= m_iFrameDataReceived)
                {
                    //first four bytes defines the seconds elapsed since 1.1.1970
                    m_uiPktTimeSeconds = BitConverter.ToUInt32(m_FrameBuffer, iPositionIndex);

                    //next two bytes defines the milliseconds
                    m_usPktTimeMillisecs = BitConverter.ToUInt16(m_FrameBuffer, iPositionIndex + 4);

                    //finally the last two bytes (no 6 and 7) defines the length of the audio given to follow 
                    m_usPktLength = BitConverter.ToUInt16(m_FrameBuffer, iPositionIndex + 6);	// max 572 bytes

                    //keep track of the data start position
                    iDataLengthToUse = iPositionIndex;

                    //increment by 8, 4 bytes for seconds, 2 bytes for milliseconds, 2 bytes for packet length field
                    iPositionIndex += PACKET_HEADER_SIZE;

                    // Calculate actual data bytes that we should have in the frame
                    iActualDataBytes = iPositionIndex + m_usPktLength;

                    //if the buffer has enough data to satisfy the packet length, process this packet
                    if(iActualDataBytes <= m_iFrameDataReceived)
                    {
                        //process the multiparty streams and create the call authentication signatures
                        if(m_bDoCallAuthentication && m_uiDataType != RB_PPDT_NO_AUTH)
                            m_MD5.TransformBlock(m_FrameBuffer, iDataLengthToUse, m_usPktLength + PACKET_HEADER_SIZE, null, 0);

                        // m_uiEarliestPacketTime is used to subtract sample counts during audio assembly of data from multiple streams
                        // Now altered to be the earliest packet time from all packets
                        if ((m_lNextWriteSample[m_uiPartyNumber] == 0) || (m_uiReplayMode == 1))
                        {
                            // In stored replay, only a party that has not yet written (write
                            // position 0) can lower the earliest time; in live acquire every
                            // packet can.
                            if (m_uiPktTimeSeconds < m_uiEarliestPacketTime)
                            {
                                m_uiEarliestPacketTime = m_uiPktTimeSeconds;
                            }
                        }

                        //if the seconds from 1.1.1970 is greater than m_uiEarliestPacketTime +m_iSeconds_Start && less  
                        //than m_uiEarliestPacketTime + m_iSeconds_End, process the packet content
                        if (m_uiPktTimeSeconds >= (m_uiEarliestPacketTime + m_iSeconds_Start) && m_uiPktTimeSeconds < (m_uiEarliestPacketTime + m_iSeconds_End))
                        {
                            // Only packets inside the window are decoded; e.g. earliest 1000,
                            // start 0 and end 66 accept seconds 1000 to 1065. The hashing above
                            // covers every complete packet of non-NO_AUTH frames, inside the
                            // window or not.
                            ProcessPacketContent(iPositionIndex);
                        }

                        //increment the index by the length of data in the packet (set in pkt_time field bytes 6 and 7) 
                        iPositionIndex += m_usPktLength;
                    }
                    else
                    {
                        // The payload runs past the received data, so parsing of this frame stops.
                        boolReturn = false;
                    }
                }
                else
                {
                    boolReturn = false;
                }
            }

            //if its the last frame of a call and we're doing authentication
            if(m_bLastFrame && m_bDoCallAuthentication && (m_strComputedHashCodes != null) && (m_iMD5_Counter < m_strComputedHashCodes.Length))
            {
                //get the call authentication data from replay header - append it to call
                //then close and get the md5 hash code
                //as their are multiple blocks of call data the index is used to get the hash code from the replay header part of 
                //the stream
                REPLAY_AUTHENTICATION_DATA stReplayAuthenticationData = m_CallAuthentication_ExtraFields[m_iMD5_Counter];
                // Finishing a segment appends 16 bytes of the record's ASCII start time and its
                // 4-byte device id to the packet hash, then closes the hash with an empty final
                // block.
                m_MD5.TransformBlock(Encoding.ASCII.GetBytes(stReplayAuthenticationData.sStartTime), 0, MAX_PARTIES, null, 0);
                m_MD5.TransformBlock(BitConverter.GetBytes(stReplayAuthenticationData.uiDeviceID), 0, 4, null, 0);
                m_MD5.TransformFinalBlock(BitConverter.GetBytes(stReplayAuthenticationData.uiDeviceID), 0, 0);

                // The digest as uppercase hex without dashes, 32 characters, which is the form
                // compared with the stored signatures.
                m_strComputedHashCodes[m_iMD5_Counter] = BitConverter.ToString(m_MD5.Hash).Replace("-", "");
                // Cleared so the segment is finalized once; if this frame is never processed,
                // SetCallComplete finalizes the segment instead.
                m_bLastFrame = false;
                m_iMD5_Counter++;
            }

            return boolReturn;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="obj"></param>
        /// <param name="memStream"></param>
        private void WriteStructureToStream<T>(T obj, ref MemoryStream memStream) where T : struct
        {
            // Marshals the struct to unmanaged memory and copies its bytes out. For SMSWAVEHEADER,
            // with packing 1 and 4-byte arrays, this gives 44 bytes.
            int iSize = Marshal.SizeOf(typeof(T));
            byte[] aBuffer = new byte[iSize];

            IntPtr ptrData = Marshal.AllocHGlobal(iSize);
            Marshal.StructureToPtr(obj, ptrData, false);
            Marshal.Copy(ptrData, aBuffer, 0, iSize);
            Marshal.FreeHGlobal(ptrData);

            memStream.Write(aBuffer, 0, iSize);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="iFrameOffset"></param>
        private void ProcessPacketContent(int iFrameOffset)
        {
            // Counts the packets stored in this frame; AddData zeroes it after each frame.
            m_uiPacketNumber++;
            if (m_uiDataType != RB_PPDT_SMS)
            {
                // convert data into a 16 bit PCM format byte array
                byte[] PacketContentArray = new byte[m_usPktLength];
                Array.Copy(m_FrameBuffer, iFrameOffset, PacketContentArray, 0, m_usPktLength);

                short[] i16DecodedAudioBuffer = null;

                // One converter per party, replaced when the party's data type changes, so decoder
                // state carries over between that party's packets.
                if (m_AudioConverter[m_uiPartyNumber] == null || m_AudioConverter[m_uiPartyNumber].GetAudioType() != m_uiDataType)
                    m_AudioConverter[m_uiPartyNumber] = new CAudioConverter(m_uiDataType);

                m_AudioConverter[m_uiPartyNumber].InputData(PacketContentArray, (uint)PacketContentArray.Length);
                // CheckOutput reports decoded bytes; halving gives the number of 16-bit samples to
                // read.
                i16DecodedAudioBuffer = new short[m_AudioConverter[m_uiPartyNumber].CheckOutput() / 2];

                m_AudioConverter[m_uiPartyNumber].ReadOutput(ref i16DecodedAudioBuffer, (uint)(i16DecodedAudioBuffer.Length * 2));

                // Modes 0 and 2 place audio by timestamp in the whole-call buffer; mode 1 places
                // it in the scrolling live window.
                if (i16DecodedAudioBuffer.Length > 0)
                {
                    if ((m_uiReplayMode == 0) || (m_uiReplayMode == 2))
                        StoreCallAudio(i16DecodedAudioBuffer);
                    else if (m_uiReplayMode == 1)
                        StoreLiveAcquireAudio(i16DecodedAudioBuffer);
                }
                else if ((m_uiReplayMode == 0) || (m_uiReplayMode == 2))
                {
                    // An empty decode still runs StoreCallAudio, so the first-packet bookkeeping
                    // and readiness are updated.
                    StoreCallAudio(new short[0]);
                }
            }
            else
            {
                byte[] PacketContentArray = new byte[m_usPktLength];
                Array.Copy(m_FrameBuffer, iFrameOffset, PacketContentArray, 0, m_usPktLength);

                log.WarnFormat("Processing {0}bytes of SMS data...", m_usPktLength);
                
                if (m_bySMSBuffer == null)
                {
                    m_bySMSBuffer = new byte[0];
                }

                if (PacketContentArray.Length > 0)
                {
                    if (m_bySMSBuffer == null)
                    {
                        m_bySMSBuffer = new byte[0];
                    }

                    // Grows the SMS buffer by copying into a new array one packet longer; e.g. 20
                    // bytes held plus a 10-byte packet give 30.
                    int iSMSBufferLength = m_bySMSBuffer.Length + m_usPktLength;
                    int iSMSBufferWritePos = m_bySMSBuffer.Length;
                    byte[] bySMSBufferCopy = new byte[iSMSBufferLength];
                    m_bySMSBuffer.CopyTo(bySMSBufferCopy, 0);
                    m_bySMSBuffer = bySMSBufferCopy;
                    Array.Copy(PacketContentArray, 0, m_bySMSBuffer, iSMSBufferWritePos, m_usPktLength);
                }
            }
        }

        /// <summary>
        /// 
        /// This routine stores the decoded packet data in a memory stream
        /// </summary>
        /// <param name="i16DecodedAudioBuffer"></param>
        /// <returns></returns>
        private long StoreCallAudio(short[] i16DecodedAudioBuffer)
        {
            // The 320000-byte intro region by which every stored position is offset.
            int iVariableBytesToFix = (int)m_uiSTIntroSampleCount * 2 * 2;
            long lMilliSeconds = m_usPktTimeMillisecs;

            // The first packet should start at 5 seconds into the call, due to SpokenTime added
            // If a packet arrives earlier than when the first packet should start, adjust the buffer pointers
            if (m_lNextWriteSample[m_uiPartyNumber] == 0)
            {
                // The first packet of any party sets the second mapped to the start of call audio.
                if (m_lFirstAudioSecond == 0)
                {
                    m_lFirstAudioSecond = m_uiPktTimeSeconds;
                }
				else if (m_uiPktTimeSeconds < m_lFirstAudioSecond && m_lNextWriteSample[m_uiPartyNumber] == 0)
				{
					// A party whose first packet comes before that second moves all stored audio
					// later by the difference; e.g. 2 seconds shifts 2 x 8000 x 4 = 64000 bytes.
					int iTimeAdjust = (int)(m_lFirstAudioSecond - m_uiPktTimeSeconds);
					int iByteAdjust = iTimeAdjust * (int)m_uiSampleRate * 2 * 2;
					long lBiggestByte = 0;
					long lBytesHolding = 0;

					// Get the biggest number from the party store positions
					for(uint i = 0; i < MAX_PARTIES; i++)
					{
						// The highest write position across parties bounds the bytes to move: (max
						// + 1) x 4.
						lBiggestByte = Math.Max(lBiggestByte, m_lNextWriteSample[i]);
					}

					// Work out the bytes to copy
					lBytesHolding = (lBiggestByte + 1) * 2 * 2;

					// Check there are bytes within the array to be moved
					if (lBytesHolding + iByteAdjust + iVariableBytesToFix > m_byPCMBuffer.Length)
					{
                        // If the shifted audio would run past the buffer, a larger copy replaces
                        // it, and the playback stream is rebuilt over the copy at the same read
                        // position.
                        log.Warn("Second party audio is before first. Reshuffling buffer by " + lBytesHolding + " bytes");
						byte[] byTempCopyForBigger = new byte[lBytesHolding + iByteAdjust + iVariableBytesToFix];
						Array.Copy(m_byPCMBuffer,byTempCopyForBigger,m_byPCMBuffer.Length);
						m_byPCMBuffer = byTempCopyForBigger;
						m_PCMAudioStream = new MemoryStream(m_byPCMBuffer);
						m_PCMAudioStream.Seek(m_lReadSample * 2 * 2, SeekOrigin.Begin);
					}

					// Move the received packets forward as we got earlier timestamped audio later
					Array.Copy(m_byPCMBuffer,iVariableBytesToFix,m_byPCMBuffer,iVariableBytesToFix + iByteAdjust,lBytesHolding);

					// Clear the newly cleared space
					Array.Clear(m_byPCMBuffer,iVariableBytesToFix,iByteAdjust);

					// Take note of the second the packet refers to
					m_lFirstAudioSecond = m_uiPktTimeSeconds;
                    log.Info("First audio is now " + Convert.ToString(m_lFirstAudioSecond));
                    
                    // Move the party write positions as we added silence at the start of the call
					for(uint i = 0; i < MAX_PARTIES; i++)
					{
						// Parties that have written move forward by the added samples; parties
						// still at 0 wait for their first packet.
						if (m_lNextWriteSample[i] != 0)
						{
							m_lNextWriteSample[i] += (iTimeAdjust * m_uiSampleRate);
						}
					}

					// 20 samples per WGB entry - 8000 samples in a second
					long lShift = ((iTimeAdjust * m_uiSampleRate) / 20);

					// Wavegraph entries shift by samples / 20; e.g. 2 seconds = 16000 / 20 = 800
					// entries.
					if (!m_bMCR)
					{
						// Move everything. Enough already.
						Array.Copy(m_sWaveGraphBufferLocal, 0,m_sWaveGraphBufferLocal, lShift, m_sWaveGraphBufferLocal.Length - lShift);
						// Clean the start
						Array.Clear(m_sWaveGraphBufferLocal,0,(int)lShift);

						// Same for remote
						Array.Copy(m_sWaveGraphBufferRemote, 0,m_sWaveGraphBufferRemote, lShift, m_sWaveGraphBufferRemote.Length - lShift);
						// Clean the start
						Array.Clear(m_sWaveGraphBufferRemote,0,(int)lShift);
					}
				}
               
            }

            // Calculate from first packet - sampling rate in audio, millisecond/milliseconds from header
            long lNextSampleToWrite = ((m_uiPktTimeSeconds - m_lFirstAudioSecond) * m_uiSampleRate) + ((lMilliSeconds * 16) / 125);

            // Avoid overwriting, but prevent overlaps as best we can

            if (lNextSampleToWrite < m_lNextWriteSample[m_uiPartyNumber])
            {
                // The target computed above is the seconds since the reference x 8000, plus
                // milliseconds x 16 / 125 (that is, x 8). E.g. 2 s 250 ms gives 18000. If the
                // target falls behind where this party already wrote, the step back is capped at
                // m_iMaxJitter: write position 20000 with target 18000 gives 19200 with the
                // default 800, while a gap of 800 or less continues at 20000.
                if (m_lNextWriteSample[m_uiPartyNumber] - lNextSampleToWrite > m_iMaxJitter)
                {
                    lNextSampleToWrite = m_lNextWriteSample[m_uiPartyNumber] - m_iMaxJitter;
                }
                else
                {
                    lNextSampleToWrite = m_lNextWriteSample[m_uiPartyNumber];
                }

                // Cannot go before the start of call audio.
                if (lNextSampleToWrite < 0)
                    lNextSampleToWrite = 0;
            }

            // Take the sample value and X2 this might be more than file size (especially for the wav 16bit case @ 16bits per sample)
            long lActualPositionToWrite = (lNextSampleToWrite) * 2;

            //double up for mono and also as we're writing 16 bit data.
            if (m_uiPartyNumber > 0)
            {
                // Other parties go to the right channel, 2 bytes after the left. E.g. sample 18000
                // for party 1 gives (36000 + 1) x 2 = 72002, before the intro offset is added.
                lActualPositionToWrite++;
            }

            lActualPositionToWrite *= 2;

            //insert the decoded audio into the pcm buffer
            for (uint i = 0; i < i16DecodedAudioBuffer.Length; i++)
            {
                short uiBufferValue = 0;
                //Shift the position of data writing past the spoken time intro sample
                long lWritePosition = lActualPositionToWrite + iVariableBytesToFix;

                // Samples that would land past the buffer are dropped and do not advance the write
                // position.
                if ((lWritePosition < m_byPCMBuffer.Length - 2) && (lWritePosition >= 0))
                {
                    //write data (moved from being done per party, now done per data sample)
                    if (m_uiPartyNumber > 0)
                    {
                        // Each non-zero party adds its sample divided by (parties - 1) to the
                        // right channel; e.g. with 3 parties, each adds half.
                        short iBufferValue = i16DecodedAudioBuffer[i];
                        // Clamps -32768 to -32767.
                        if (iBufferValue < -32767)
                        {
                            iBufferValue = -32767;
                        }

                        uiBufferValue = BitConverter.ToInt16(m_byPCMBuffer, (int)lWritePosition);
                        uiBufferValue = (short)(uiBufferValue + (short)(iBufferValue / (m_ReplayHeader.byMaxParties - 1)));

                        if (uiBufferValue < -32767)
                        {
                            uiBufferValue = -32767;
                        }

                        // Adds this sample's share to the wavegraph entry for its 20-sample block.
                        if (!m_bMCR && (lNextSampleToWrite / 20 < m_sWaveGraphBufferRemote.Length))
                        {
                            m_sWaveGraphBufferRemote[lNextSampleToWrite / 20] += (short)((Math.Abs(iBufferValue) / (m_ReplayHeader.byMaxParties - 1)) / 20);
                        }
                    }
                    else
                    {
                        // Party 0 overwrites the left channel without mixing.
                        uiBufferValue = i16DecodedAudioBuffer[i];
                        if (uiBufferValue < -32767)
                        {
                            uiBufferValue = -32767;
                        }

                        if (!m_bMCR && (lNextSampleToWrite / 20 < m_sWaveGraphBufferLocal.Length))
                        {
                            m_sWaveGraphBufferLocal[lNextSampleToWrite / 20] += (short)((Math.Abs(uiBufferValue) / 20));
                        }
                    }

                    if (lWritePosition < m_byPCMBuffer.Length)
                    {
                        byte[] bySampleData = BitConverter.GetBytes(uiBufferValue);
                        Array.Copy(bySampleData, 0, m_byPCMBuffer, lWritePosition, bySampleData.Length);

                        //increment the actual positon from original 16bit to dual channel shorts (4bytes total)
                        lActualPositionToWrite += bySampleData.Length * 2;
                        //a new sample was parsed so the next write sample needs an increment.
                        lNextSampleToWrite++;
                    }
                }
            }
            
            // record the next sample position to write to
            m_lNextWriteSample[m_uiPartyNumber] = lNextSampleToWrite;
            //obtain the lowest next write sample.
            long lTempSampleRecovery = -1;

            // Keeps the readiness scan within the per-party arrays.
            if (m_ReplayHeader.byMaxParties > MAX_PARTIES)
                m_ReplayHeader.byMaxParties = MAX_PARTIES;

            // Readiness follows the slowest party; a counted party that has never written holds it
            // at the intro end.
            for (uint i = 0; i < m_ReplayHeader.byMaxParties; i++)
            {
                if (lTempSampleRecovery == -1)
                {
                    lTempSampleRecovery = m_lNextWriteSample[i];
                }
                else if (m_lNextWriteSample[i] < lTempSampleRecovery)
                {
                    lTempSampleRecovery = m_lNextWriteSample[i];
                }
            }

            // The positions here exclude the intro, so 80000 is added to get the buffer position.
            m_lReadySampleValue = lTempSampleRecovery + m_uiSTIntroSampleCount;	// Add 5 second Spoken Time setting offset

            return 0;
        }

        /// <summary>
        /// Scrolls the live acquire audio and wavegraph buffers back by one second, leaving silence at the end
        /// </summary>
        public void InsertLiveAcquireSilence()
        {
            // Shifts everything after the intro back one second (32000 bytes), silences the last
            // second, and moves the read position back, with the same lower bound as
            // StoreLiveAcquireAudio.
            int iNeededBytes = (int)m_uiSTIntroSampleCount * 2 * 2;

            // Resets the reference, so the next live packet sets it again.
            m_lFirstAudioSecond = 0;

            // Move the first second forward as we will have a fresh one in a second
            Array.Copy(m_byPCMBuffer, iNeededBytes + (m_uiSampleRate * 2 * 2), m_byPCMBuffer, iNeededBytes, m_byPCMBuffer.Length - iNeededBytes - (m_uiSampleRate * 2 * 2));
            Array.Clear(m_byPCMBuffer, m_byPCMBuffer.Length - (int)(m_uiSampleRate * 2 * 2), (int)(m_uiSampleRate * 2 * 2));
            
            // Move audio start one second towards 0
            m_lReadSample -= m_uiSampleRate;

            // Never reads into the intro region.
            if (m_lReadSample < m_uiSTIntroSampleCount)
            {
                m_lReadSample = m_uiSTIntroSampleCount;
            }

            // Avoid overrun on messed up seek value
            m_PCMAudioStream.Seek(m_lReadSample * 2 * 2, SeekOrigin.Begin);

            // 8000 / 20 = 400, 1 second of audio
            // Move everything back one second
            Array.Copy(m_sWaveGraphBufferLocal, 400, m_sWaveGraphBufferLocal, 0, m_sWaveGraphBufferLocal.Length - 400);
            // Clean the end
            Array.Clear(m_sWaveGraphBufferLocal, m_sWaveGraphBufferLocal.Length - 400, 400);

            // Same for remote
            Array.Copy(m_sWaveGraphBufferRemote, 400, m_sWaveGraphBufferRemote, 0, m_sWaveGraphBufferRemote.Length - 400);
            // Clean the end
            Array.Clear(m_sWaveGraphBufferRemote, m_sWaveGraphBufferRemote.Length - 400, 400);

            // Signals GetWavegraphUpdated that the graph moved.
            m_bWaveGraphScrolled = true;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="i16DecodedAudioBuffer"></param>
        /// <returns></returns>
        private long StoreLiveAcquireAudio(short[] i16DecodedAudioBuffer)
        {
            int iNeededBytes = (int)m_uiSTIntroSampleCount * 2 * 2;
            long lMilliSeconds = m_usPktTimeMillisecs;
            bool bBoundAdjust = false;

            // The first packet sets the reference to its second minus 60 plus 2, so it lands 58
            // seconds into the window; e.g. packet 1000 gives 942.
            if (m_lFirstAudioSecond == 0)
            {
                m_lFirstAudioSecond = m_uiPktTimeSeconds - m_uiLiveAcquireCallLength + 2;	// Cater for SpokenTime Sample
            }

            // Take this length, divide by samples per second and take from the live acquisition second write check
            int iTimeNeeded = (int)Math.Ceiling((double)i16DecodedAudioBuffer.Length / (double)m_iBytesPerSample / (double)m_uiSampleRate);

            // Scrolls one second at a time while the packet would fall within the last iTimeNeeded
            // seconds of the window. iTimeNeeded is the decoded length in seconds, rounded up, so
            // a 160-sample packet gives 1. E.g. reference 942 and packet 1001: 59 >= 59 scrolls
            // once, then 58 stops.
            while (((m_uiPktTimeSeconds - m_lFirstAudioSecond) >= (m_uiLiveAcquireCallLength - iTimeNeeded)) && !m_bIsClosing)
            {
                log.Info("Scrolling by 1 second");
                // Move it on
                m_lFirstAudioSecond++;

                // Move the first second forward as we will have a fresh one in a second
                Array.Copy(m_byPCMBuffer, iNeededBytes + (m_uiSampleRate * 2 * 2), m_byPCMBuffer, iNeededBytes, m_byPCMBuffer.Length - iNeededBytes - (m_uiSampleRate * 2 * 2));
            
                // The read and ready positions move back with the audio, but not below the intro
                // end.
                m_lReadSample -= m_uiSampleRate;
                m_lReadySampleValue -= m_uiSampleRate;

                if (m_lReadSample < m_uiSTIntroSampleCount)
                {
                    m_lReadSample = m_uiSTIntroSampleCount;
                }

                if (m_lReadySampleValue < m_uiSTIntroSampleCount)
                {
                    m_lReadySampleValue = m_uiSTIntroSampleCount;
                }

                // Every party's write position moves back one second as well.
                for (uint i = 0; i < m_ReplayHeader.byMaxParties; i++)
                {
                    m_lNextWriteSample[i] -= m_uiSampleRate;

                    if (m_lNextWriteSample[i] < m_uiSTIntroSampleCount)
                    {
                        m_lNextWriteSample[i] = m_uiSTIntroSampleCount;
                    }
                }

                // Avoid corruption by clearing the original end back to silence
                Array.Clear(m_byPCMBuffer, m_byPCMBuffer.Length - (int)(m_uiSampleRate * 2 * 2), (int)(m_uiSampleRate * 2 * 2));

                // Avoid overrun on messed up seek value
                m_PCMAudioStream.Seek(m_lReadSample * 2 * 2, SeekOrigin.Begin);

                // 8000 / 20 = 400, 1 second of audio
                // Move everything back one second
                Array.Copy(m_sWaveGraphBufferLocal, 400, m_sWaveGraphBufferLocal, 0, m_sWaveGraphBufferLocal.Length - 400);
                // Clean the end
                Array.Clear(m_sWaveGraphBufferLocal, m_sWaveGraphBufferLocal.Length - 400, 400);

                // Same for remote
                Array.Copy(m_sWaveGraphBufferRemote, 400, m_sWaveGraphBufferRemote, 0, m_sWaveGraphBufferRemote.Length - 400);
                // Clean the end
                Array.Clear(m_sWaveGraphBufferRemote, m_sWaveGraphBufferRemote.Length - 400, 400);

                m_bWaveGraphScrolled = true;
            }

            // Target sample: seconds into the window x 8000, plus milliseconds x 16 / 125. E.g. 58
            // s 500 ms gives 464000 + 4000 = 468000, plus 80000 for the intro, which is 548000.
            long lNextSampleToWrite = (((m_uiPktTimeSeconds - m_lFirstAudioSecond) * m_uiSampleRate)) + ((lMilliSeconds * 16) / 125);
            // Move the audio for the extended intro
            lNextSampleToWrite += m_uiSTIntroSampleCount;

            // Avoid overwriting, but prevent overlaps as best we can

            if (lNextSampleToWrite < m_lNextWriteSample[m_uiPartyNumber])
            {
                // The same jitter cap as StoreCallAudio, but never below the intro end.
                if (m_lNextWriteSample[m_uiPartyNumber] - lNextSampleToWrite > m_iMaxJitter)
                {
                    lNextSampleToWrite = m_lNextWriteSample[m_uiPartyNumber] - m_iMaxJitter;
                }
                else
                {
                    lNextSampleToWrite = m_lNextWriteSample[m_uiPartyNumber];
                }

                if (lNextSampleToWrite < m_uiSTIntroSampleCount)
                    lNextSampleToWrite = m_uiSTIntroSampleCount;
            }

            // Take the sample value and X2 this might be more than file size (especially for the wav 16bit case @ 16bits per sample)
            long lActualPositionToWrite = (lNextSampleToWrite) * 2;

            //double up for mono and also as we're writing 16 bit data.
            if (m_uiPartyNumber > 0)
            {
                // Other parties go to the right channel.
                lActualPositionToWrite++;
            }

            lActualPositionToWrite *= 2;
            short uiBufferValue = 0;

            for (uint i = 0; i < i16DecodedAudioBuffer.Length; i++)
            {
                //write data (moved from being done per party, now done per data sample)
                if ((lActualPositionToWrite < m_byPCMBuffer.Length - 2))
                {
                    if (m_uiPartyNumber > 0)
                    {
                        // Mixes into the right channel scaled by 1/(parties - 1), as for stored
                        // calls.
                        uiBufferValue = BitConverter.ToInt16(m_byPCMBuffer, (int)lActualPositionToWrite);
                        uiBufferValue = (short)(uiBufferValue + (short)(i16DecodedAudioBuffer[i] / (m_ReplayHeader.byMaxParties - 1)));

                        if (uiBufferValue < -32767)
                        {
                            uiBufferValue = -32767;
                        }

                        // Wavegraph indexes exclude the intro, so 80000 is subtracted before
                        // dividing by 20.
                        if (((lNextSampleToWrite - 80000) / 20) < m_sWaveGraphBufferRemote.Length)
                        {
                            m_sWaveGraphBufferRemote[(lNextSampleToWrite - 80000) / 20] += (short)(Math.Abs(uiBufferValue) / (m_ReplayHeader.byMaxParties - 1) / 20);
                        }

                    }
                    else
                    {
                        // Party 0 overwrites the left channel.
                        uiBufferValue = i16DecodedAudioBuffer[i];

                        if (uiBufferValue < -32767)
                        {
                            uiBufferValue = -32767;
                        }

                        if (((lNextSampleToWrite - 80000) / 20) < m_sWaveGraphBufferLocal.Length)
                        {
                            m_sWaveGraphBufferLocal[(lNextSampleToWrite - 80000) / 20] += (short)(Math.Abs(uiBufferValue) / 20);
                        }
                    }

                    if (lActualPositionToWrite < m_byPCMBuffer.Length)
                    {
                        byte[] bySampleData = BitConverter.GetBytes(uiBufferValue);
                        Array.Copy(bySampleData, 0, m_byPCMBuffer, lActualPositionToWrite, bySampleData.Length);
                        lActualPositionToWrite += ((bySampleData.Length * 2));
                        lNextSampleToWrite++;
                    }
                }
                else
                {
                    // Logged once per packet when samples fall off the end.
                    if (!bBoundAdjust)
                    {
                        log.Error("Off the End of buffer");
                        bBoundAdjust = true;
                    }
                }
            }
            
            //obtain the lowest next write sample.
            long lTempSampleRecovery = -1;
            // Readiness is the lowest party position. These positions already include the intro,
            // so nothing is added.
            m_lNextWriteSample[m_uiPartyNumber] = lNextSampleToWrite;

            for (uint i = 0; i < m_ReplayHeader.byMaxParties; i++)
            {
                if (lTempSampleRecovery == -1)
                {
                    lTempSampleRecovery = m_lNextWriteSample[i];
                }
                else if (m_lNextWriteSample[i] < lTempSampleRecovery)
                {
                    lTempSampleRecovery = m_lNextWriteSample[i];
                }
            }

            m_lReadySampleValue = lTempSampleRecovery;

            return 0;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public byte[] GetSMS()
        {
            // Returns a copy, so callers cannot change the collected SMS bytes.
            byte[] bySMSBufferCopy = new byte[m_bySMSBuffer.Length];
            m_bySMSBuffer.CopyTo(bySMSBufferCopy, 0);

            log.Warn("Returning SMS data...");

            return bySMSBufferCopy;
        }

        /// <summary>
        /// This function should be used for playback i.e., it will return the decoded RAW 16 bit PCM audio samples.
        /// This function will ALWAYS need to be called frequently (at least/include once every 330 msecs).
        /// </summary>
        /// <param name="lNumOutputSamples"></param>
        /// <param name="byOutputBuffer"></param>
        /// <returns></returns>
        public long GetAudio(long lNumOutputSamples, out byte[] byOutputBuffer)
        {
            // Set when silence suppression removes the output; the outer loop then reads more.
            bool bSuppress = false;
            // Output bytes for stereo 16-bit, 4 per sample.
            long lOutputBufferSize = lNumOutputSamples * 2 * 2;
            long lByteSamplesRead = 0;

            do
            {
                // A fresh zeroed output each pass, so unfilled parts are silence.
                byOutputBuffer = new byte[lOutputBufferSize];

                uint lGenSamples = 0;
                // Fills the output until the requested count is generated, buffering starts, or
                // the application closes.
                do	// Generate required samples
                {
                    // Calculate samples to read
                    long lSamplesToRead = lNumOutputSamples;
                    // Off normal speed (and outside MCR), only a tenth is read per pass; e.g. a
                    // request of 800 reads 80. Pitch correction reports how many output samples
                    // each pass produced.
                    if (m_fReplaySpeed != 100f && !m_bMCR)
                    {
                        lSamplesToRead = lNumOutputSamples / 10;
                    }

                    // Check to see if we're attempting to read outside of our play area
                    //
                    // If so, move pointers back to the start of the play area
                    if ((m_bLoopReplay) && (m_lReadSample >= m_iLoopReplay_End) && (!m_bMCR && !m_bSpokenTimeCall))
                    {
                        // Loop playback jumps back to the selection start and resets suppression
                        // and pitch state.
                        m_lReadSample = m_iLoopReplay_Start;
                        m_PCMAudioStream.Seek(m_lReadSample * 2 * 2, SeekOrigin.Begin);
                        m_SilenceSuppression.CancelSuppression();
                        m_PitchCorrection.Reinitialize();
                    }

                    // Samples available for this pass, not bytes: the lesser of the request and
                    // ready minus read.
                    lByteSamplesRead = Math.Min(lSamplesToRead, (m_lReadySampleValue - m_lReadSample));

                    // Temporary fix for CTI Huge audio delays
                    if (m_bBuffering)
                    {
                        // Wait until 1 seconds worth is available before attempting to normalise press stop
                        if ((m_lReadySampleValue - m_lReadSample) >= (m_uiSampleRate * m_fReplaySpeed / 100) || m_bCallComplete == true)
                        {
                            // Buffering ends once a second of audio at the current speed is ready
                            // (8000 samples at 100, 4000 at 50) or once the call is complete.
                            log.Info("Finished buffering audio data");
                            m_bBuffering = false;
                        }
                    }
                    else
                    {
                        // Check if the internal buffer has reached the end of available audio, and the call hasn't finished.
                        if (lByteSamplesRead < lSamplesToRead && !m_bCallComplete)
                        {
                            // Buffer is empty, need to switch on buffering for new data
                            log.Info("All data provided, buffering again");
                            // An underrun before the call completes switches back to buffering; no
                            // audio is gathered on this pass and the loops end.
                            m_bBuffering = true;
                        }
                    }

                    // Don't gather audio for processing into replay buffer until we've buffered successfully
                    if (!m_bBuffering)
                    {
                        long lBytesToRead = lByteSamplesRead * 2 * 2;
                        byte[] byTempStorage = new byte[lBytesToRead];

                        // Sort out silence retrieve
                        if (lByteSamplesRead != 0)
                        {
                            // A spoken-time call has no recorded audio, so only the spoken-time
                            // track is mixed into silence.
                            if (!m_bSpokenTimeCall)
                            {
                                m_PCMAudioStream.Read(byTempStorage, 0, (int)lBytesToRead);

                                if (m_bAVCSet)
                                {
                                    // AGC works on the stereo block in place; boost then
                                    // multiplies both channels by 10.
                                    m_AGCEffects.AddEffect(byTempStorage, m_bIsMono, m_bLocalMuted, m_bRemoteMuted);
                                    if (m_bAudioBoost)
                                    {
                                        m_VolEffects.ApplyEffect(byTempStorage, 10, 10, m_bIsMono, false);
                                    }
                                }
                                else
                                {
                                    // Without AVC, each channel gets its own gain, set to 0 when
                                    // muted and multiplied by 10 with boost.
                                    double dLocalVolume = m_dLocalVolume;
                                    double dRemoteVolume = m_dRemoteVolume;

                                    if (m_bLocalMuted)
                                    {
                                        dLocalVolume = 0.0;
                                    }
                                    if (m_bRemoteMuted)
                                    {
                                        dRemoteVolume = 0.0;
                                    }

                                    if (m_bAudioBoost)
                                    {
                                        dLocalVolume *= 10;
                                        dRemoteVolume *= 10;
                                    }

                                    // Spoken SMS audio uses the local volume on both sides
                                    if (m_uiDataType == 18)
                                    {
                                        // Data type 18 is RB_PPDT_SMS.
                                        dRemoteVolume = dLocalVolume;
                                    }

                                    m_VolEffects.ApplyEffect(byTempStorage, dLocalVolume, dRemoteVolume, m_bIsMono, false);
                                }
                            }

                            // Spoken time: Need to see whether we have reached the 5 sec limit to check for discrepancy
                            // as we have started at 5 sec mark for replay of call.
                            if (!m_bMCR || m_bSpokenTimeCall)
                            {
                                if ((m_bSpokenTimeLocalChan ||  m_bSpokenTimeRemoteChan))
                                {
                                    // With intro-only set, mixing happens just while reading the
                                    // first 80000 samples.
                                    if (!m_bSpokenTimeIntroOnly || m_lReadSample < 80000)
                                    {
                                        short StartPosLeft = 0;
                                        short StartPosRight = 2;
                                        for (long l = 0; l < lByteSamplesRead; l++)
                                        {
                                            // The spoken-time sample for the same buffer position,
                                            // scaled by its volume.
                                            short lBufferValue = (short)(BitConverter.ToInt16(m_bySpokenTimeBuffer, (int)(((m_lReadSample + l) * 2))) * m_dSpokenTimeVolume);

                                            // Post Mix
                                            if (m_bSpokenTimeLocalChan)
                                            {
                                                // Averages the call and spoken-time samples on the
                                                // left, clamped within -32767..32767.
                                                short lPostMixLocal = (short)((BitConverter.ToInt16(byTempStorage, StartPosLeft) + lBufferValue) / 2);
                                                if (lPostMixLocal < -32767)
                                                {
                                                    lPostMixLocal = -32767;
                                                }
                                                else if (lPostMixLocal > 32767)
                                                {
                                                    lPostMixLocal = 32767;
                                                }

                                                Array.Copy(BitConverter.GetBytes(lPostMixLocal), 0, byTempStorage, StartPosLeft, 2);
                                            }

                                            if (m_bSpokenTimeRemoteChan)
                                            {
                                                // The same mix for the right channel.
                                                short lPostMixRight = (short)((BitConverter.ToInt16(byTempStorage, StartPosRight) + lBufferValue) / 2);
                                                if (lPostMixRight < -32767)
                                                {
                                                    lPostMixRight = -32767;
                                                }
                                                else if (lPostMixRight > 32767)
                                                {
                                                    lPostMixRight = 32767;
                                                }

                                                Array.Copy(BitConverter.GetBytes(lPostMixRight), 0, byTempStorage, StartPosRight, 2);
                                            }

                                            StartPosLeft += 4;
                                            StartPosRight += 4;
                                        }
                                    }
                                }
                            }

                            // Outside MCR the read position advances by the samples read. In MCR
                            // mode it does not change here, although the stream position moves
                            // with each read.
                            if (!m_bMCR)
                            {
                                m_lReadSample += lByteSamplesRead;
                            }
                        }
                        else
                        {
                            // Using empty as silence as we are at end of buffer, and waiting is done.
                            byTempStorage = new byte[lSamplesToRead * 2 * 2];
                        }

                        // Pitch correction appends into the output after the samples already
                        // generated and returns how many it added.
                        if ((m_fReplaySpeed != 100.0) && (!m_bMCR))
                        {
                            // Adjust pitch!!!
                            lGenSamples += m_PitchCorrection.ProcessSamples(byTempStorage, ref byOutputBuffer, lGenSamples);
                        }
                        else
                        {
                            // At normal speed one pass fills the request, with silence where fewer
                            // samples were available.
                            Array.Copy(byTempStorage, byOutputBuffer, byTempStorage.Length);
                            lGenSamples = (uint)lSamplesToRead;
                        }
                    }
                    else
                    {
                        // Waiting for enough audio to start buffering
                        log.Info("Buffering audio data");
                    }
                } while (lGenSamples < lNumOutputSamples && m_bBuffering == false && !m_bIsClosing); // Do Loop to gather itself up to buffer size

                // Suppression judges the whole output buffer; when it removes it, the outer loop
                // reads again as long as more audio is ready.
                if (m_bSilentSuppression && !m_bMCR)
                {
                    bSuppress = m_SilenceSuppression.SuppressAudio(byOutputBuffer, (int)lOutputBufferSize);
                }
            } while ((bSuppress == true && ((m_lReadSample < m_lReadySampleValue && m_bMCR == false) || (((m_lReadSample + lByteSamplesRead) < m_lReadySampleValue && m_bMCR == true)))) && (m_bBuffering == false && !m_bIsClosing));

            // Returns the read position in buffer samples, including the intro offset.
            return m_lReadSample;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="bIncludeIntro"></param>
        private void PopulateSpokenTimeBuffer(bool bIncludeIntro)
        {
            bool bComplete = false;
            uint uiAdjustSecondForExport = 0;
            // With an intro, the first 160000 bytes (80000 mono samples) hold ten 16000-byte
            // slots: hour digits, 'hours', minute digits, 'minutes', second digits and two beeps.
            uint uiSTPosition = (uint)(bIncludeIntro ? 160000 : 0);

            DateTime oTime;
            
            if (m_bIsExportingCallSelection)
            {
                // A selection uses its own zeroed track sized in mono samples: the selection
                // length, plus 80000 when spoken time is exported, at 2 bytes each.
                string startTime = m_oLoopReplayStartTime.RawExtDAndTString;
               
                int iSelectionLength = m_iLoopReplay_End - m_iLoopReplay_Start;
                if (IsExportingSpokenTime())
                {
                    iSelectionLength += (int)m_uiSTIntroSampleCount;
                }
                m_bySpokenTimeBufferForCallSelection = new byte[iSelectionLength * 2];
                Array.Clear(m_bySpokenTimeBufferForCallSelection, 0, m_bySpokenTimeBufferForCallSelection.Length);

                // Selection length from the wall-clock end minus start. It is used below, like the
                // call duration, to decide whether a partial segment fits.
                uiAdjustSecondForExport = (uint)(m_oLoopReplayEndTime - m_oLoopReplayStartTime);
                // Parses the first 14 characters as year, month, day, hour, minute and second.
                oTime = new DateTime(Convert.ToInt32(startTime.Substring(0, 4)), Convert.ToInt32(startTime.Substring(4, 2)), Convert.ToInt32(startTime.Substring(6, 2)), Convert.ToInt32(startTime.Substring(8, 2)), Convert.ToInt32(startTime.Substring(10, 2)), Convert.ToInt32(startTime.Substring(12, 2)));
            }
            else
            {
                // Clears the call track before writing.
                Array.Clear(m_bySpokenTimeBuffer, 0, m_bySpokenTimeBuffer.Length);
                oTime = new DateTime(Convert.ToInt32(m_strDisplay_CallStartTime.Substring(0, 4)), Convert.ToInt32(m_strDisplay_CallStartTime.Substring(4, 2)), Convert.ToInt32(m_strDisplay_CallStartTime.Substring(6, 2)), Convert.ToInt32(m_strDisplay_CallStartTime.Substring(8, 2)), Convert.ToInt32(m_strDisplay_CallStartTime.Substring(10, 2)), Convert.ToInt32(m_strDisplay_CallStartTime.Substring(12, 2)));
            }
             
            // Each slot is 16000 bytes. No sample is allocated for STM_SECONDS, which is only a
            // state.
            m_bySTSample[(int)eSPOKEN_TIME_ITEM.STM_ZERO] = new byte[16000];
            m_bySTSample[(int)eSPOKEN_TIME_ITEM.STM_ONE] = new byte[16000];
            m_bySTSample[(int)eSPOKEN_TIME_ITEM.STM_TWO] = new byte[16000];
            m_bySTSample[(int)eSPOKEN_TIME_ITEM.STM_THREE] = new byte[16000];
            m_bySTSample[(int)eSPOKEN_TIME_ITEM.STM_FOUR] = new byte[16000];
            m_bySTSample[(int)eSPOKEN_TIME_ITEM.STM_FIVE] = new byte[16000];
            m_bySTSample[(int)eSPOKEN_TIME_ITEM.STM_SIX] = new byte[16000];
            m_bySTSample[(int)eSPOKEN_TIME_ITEM.STM_SEVEN] = new byte[16000];
            m_bySTSample[(int)eSPOKEN_TIME_ITEM.STM_EIGHT] = new byte[16000];
            m_bySTSample[(int)eSPOKEN_TIME_ITEM.STM_NINE] = new byte[16000];
            m_bySTSample[(int)eSPOKEN_TIME_ITEM.STM_HOURS] = new byte[16000];
            m_bySTSample[(int)eSPOKEN_TIME_ITEM.STM_MINUTES] = new byte[16000];
            m_bySTSample[(int)eSPOKEN_TIME_ITEM.STM_BEEP] = new byte[16000];

            // Missing resources leave that slot silent.
            CopyST_Sample("zero_pcm", ref m_bySTSample[(int)eSPOKEN_TIME_ITEM.STM_ZERO]);
            CopyST_Sample("one_pcm", ref m_bySTSample[(int)eSPOKEN_TIME_ITEM.STM_ONE]);
            CopyST_Sample("two_pcm", ref m_bySTSample[(int)eSPOKEN_TIME_ITEM.STM_TWO]);
            CopyST_Sample("threepcm", ref m_bySTSample[(int)eSPOKEN_TIME_ITEM.STM_THREE]);
            CopyST_Sample("four_pcm", ref m_bySTSample[(int)eSPOKEN_TIME_ITEM.STM_FOUR]);
            CopyST_Sample("five_pcm", ref m_bySTSample[(int)eSPOKEN_TIME_ITEM.STM_FIVE]);
            CopyST_Sample("six_pcm", ref m_bySTSample[(int)eSPOKEN_TIME_ITEM.STM_SIX]);
            CopyST_Sample("sevenpcm", ref m_bySTSample[(int)eSPOKEN_TIME_ITEM.STM_SEVEN]);
            CopyST_Sample("eightpcm", ref m_bySTSample[(int)eSPOKEN_TIME_ITEM.STM_EIGHT]);
            CopyST_Sample("nine_pcm", ref m_bySTSample[(int)eSPOKEN_TIME_ITEM.STM_NINE]);
            CopyST_Sample("hourspcm", ref m_bySTSample[(int)eSPOKEN_TIME_ITEM.STM_HOURS]);
            CopyST_Sample("mins_pcm", ref m_bySTSample[(int)eSPOKEN_TIME_ITEM.STM_MINUTES]);
            CopyST_Sample("beep_pcm", ref m_bySTSample[(int)eSPOKEN_TIME_ITEM.STM_BEEP]);

            eSPOKEN_TIME_ITEM eCurrentItem = eSPOKEN_TIME_ITEM.STM_HOURS;
            // The digits index the sample array directly; e.g. 14:37:05 gives hours 1 and 4,
            // minutes 3 and 7, and seconds 0 and 5.
            ushort uiTops = (ushort)(oTime.Hour / 10);
            ushort uiBottoms = (ushort)(oTime.Hour % 10);
            // Runs only with an intro. Each case fills its slots and moves to the next state,
            // ending with the beeps.
            while (!bComplete && !m_bIsClosing && bIncludeIntro)
            {
                switch (eCurrentItem)
                {
                    case eSPOKEN_TIME_ITEM.STM_HOURS:
                        {
                            // Hour slots at bytes 0, 16000 and 32000.
                            Array.Copy(m_bySTSample[uiTops], 0, (m_bIsExportingCallSelection ? m_bySpokenTimeBufferForCallSelection : m_bySpokenTimeBuffer), (int)(uiSTPosition - 160000), 16000);
                            Array.Copy(m_bySTSample[uiBottoms], 0, (m_bIsExportingCallSelection ? m_bySpokenTimeBufferForCallSelection : m_bySpokenTimeBuffer), (int)(uiSTPosition - 144000), 16000);
                            Array.Copy(m_bySTSample[(int)eSPOKEN_TIME_ITEM.STM_HOURS], 0, (m_bIsExportingCallSelection ? m_bySpokenTimeBufferForCallSelection : m_bySpokenTimeBuffer), (int)(uiSTPosition - 128000), 16000);
                            eCurrentItem = eSPOKEN_TIME_ITEM.STM_MINUTES;

                            uiTops = (ushort)(oTime.Minute / 10);
                            uiBottoms = (ushort)(oTime.Minute % 10);
                            
                            break;
                        }
                    case eSPOKEN_TIME_ITEM.STM_MINUTES:
                        {
                            // Minute slots at 48000, 64000 and 80000; the intro sample count
                            // serves here as the byte offset 80000.
                            Array.Copy(m_bySTSample[uiTops], 0, (m_bIsExportingCallSelection ? m_bySpokenTimeBufferForCallSelection : m_bySpokenTimeBuffer), (int)(uiSTPosition - 112000), 16000);
                            Array.Copy(m_bySTSample[uiBottoms], 0, (m_bIsExportingCallSelection ? m_bySpokenTimeBufferForCallSelection : m_bySpokenTimeBuffer), (int)(uiSTPosition - 96000), 16000);
                            Array.Copy(m_bySTSample[(int)eSPOKEN_TIME_ITEM.STM_MINUTES], 0, (m_bIsExportingCallSelection ? m_bySpokenTimeBufferForCallSelection : m_bySpokenTimeBuffer), (int)(uiSTPosition - m_uiSTIntroSampleCount), 16000);
                            eCurrentItem = eSPOKEN_TIME_ITEM.STM_SECONDS;

                            uiTops = (ushort)(oTime.Second / 10);
                            uiBottoms = (ushort)(oTime.Second % 10);

                            break;
                        }
                    case eSPOKEN_TIME_ITEM.STM_SECONDS:
                        {
                            // Second slots at 96000 and 112000.
                            Array.Copy(m_bySTSample[uiTops], 0, (m_bIsExportingCallSelection ? m_bySpokenTimeBufferForCallSelection : m_bySpokenTimeBuffer), (int)(uiSTPosition - 64000), 16000);
                            Array.Copy(m_bySTSample[uiBottoms], 0, (m_bIsExportingCallSelection ? m_bySpokenTimeBufferForCallSelection : m_bySpokenTimeBuffer), (int)(uiSTPosition - 48000), 16000);
                            eCurrentItem = eSPOKEN_TIME_ITEM.STM_BEEP;

                            break;
                        }
                    case eSPOKEN_TIME_ITEM.STM_BEEP:
                        {
                            // Two beeps at 128000 and 144000, ending at byte 160000, the end of
                            // the intro.
                            Array.Copy(m_bySTSample[(int)eSPOKEN_TIME_ITEM.STM_BEEP], 0, (m_bIsExportingCallSelection ? m_bySpokenTimeBufferForCallSelection : m_bySpokenTimeBuffer), (int)(uiSTPosition - 32000), 16000);
                            Array.Copy(m_bySTSample[(int)eSPOKEN_TIME_ITEM.STM_BEEP], 0, (m_bIsExportingCallSelection ? m_bySpokenTimeBufferForCallSelection : m_bySpokenTimeBuffer), (int)(uiSTPosition - 16000), 16000);
                            bComplete = true;
                            break;
                        }
                }
            }

            // Continue to populate Spoken Time Buffer with repeats every 10 seconds
            if ((!m_bIsExportingCallSelection && m_bySpokenTimeBuffer.Length > uiSTPosition) || (m_bIsExportingCallSelection && m_bySpokenTimeBufferForCallSelection.Length > uiSTPosition))
            {
                // The repeats announce each 10-second boundary of call time after the start, each
                // ending with a beep at the boundary.
                eCurrentItem = eSPOKEN_TIME_ITEM.STM_SECONDS;
                uiTops = (ushort)(oTime.Second / 10);
                uiBottoms = (ushort)(oTime.Second % 10);

                // Calculate number of 10 second repeats - set counter
                // Always snap to next lowest entry of 10 or 20 seconds in a 30 second period
                // E.g. 0 => 0, 10 => 11, 20 => 21, 30 => 1, 40 => 11, 50 => 21
                ushort uiToAdjust = (ushort)(10 - uiBottoms);
                long lCurrentRecord = 0;
                if (!m_bIsExportingCallSelection)
                {
                    // Counts the full 10-second segments after the partial one that reaches the
                    // next boundary. E.g. 512000 bytes after the intro with seconds 05: (512000 -
                    // 5 x 16000) / 160000 = 2.
                    lCurrentRecord = ((m_bySpokenTimeBuffer.Length - uiSTPosition) - (uiToAdjust * 16000)) / 160000;
                    // When the start second ends in 0, one more segment is counted if space
                    // remains after the first ten seconds.
                    if (uiToAdjust == 10 && (m_bySpokenTimeBuffer.Length - uiSTPosition - (uiToAdjust * 16000)) > 0)
                    {
                        lCurrentRecord++;
                    }
                }
                else
                {
                    lCurrentRecord = ((m_bySpokenTimeBufferForCallSelection.Length - uiSTPosition) - (uiToAdjust * 16000)) / 160000;
                    if (uiToAdjust == 10 && (m_bySpokenTimeBufferForCallSelection.Length - uiSTPosition - (uiToAdjust * 16000)) > 0)
                    {
                        lCurrentRecord++;
                    }
                }

                // Initialise string offset for a second or first 10 seconds
                uint uiToMove = (uint)(uiSTPosition + (16000 * uiToAdjust));
                // With fewer than 4 seconds to the next ten, the first boundary announced is the
                // one after it; e.g. a start of :07 announces :20 first, while a start of :05
                // announces :10.
                if (uiToAdjust < 4)
                {
                    oTime = oTime.AddSeconds(20 - uiBottoms);
                }
                else
                {
                    oTime = oTime.AddSeconds(10 - uiBottoms);
                }
                uiTops = (ushort)(oTime.Second / 10);
                uiBottoms = 0;

                // If the assumed extra is a full 10, copy this instead, otherwise 0 the string and use the original entry
                if ((uiToAdjust > 3))
                {
                    // A partial segment is announced only if the call (or selection) lasts at
                    // least that many seconds x 1000.
                    if ((!m_bIsExportingCallSelection && m_uiDisplay_CallDuration >= (uiToAdjust * 1000)) || (m_bIsExportingCallSelection && uiAdjustSecondForExport >= (uiToAdjust * 1000)))
                    {
                        // With uiBottoms at 0, this tests whether the boundary's tens digit is
                        // non-zero; a boundary at :00 is left to the loop, which announces the
                        // full time.
                        if (uiTops + uiBottoms > 0)
                        {
                            if (uiToAdjust != 10)
                            {
                                // Announces the boundary's seconds so they end exactly at it. E.g.
                                // start :05: uiToMove = 160000 + 5 x 16000 = 240000, digits at
                                // 192000 and 208000, and the beep at 224000.
                                Array.Copy(m_bySTSample[uiTops], 0, (m_bIsExportingCallSelection ? m_bySpokenTimeBufferForCallSelection : m_bySpokenTimeBuffer), ((uiToMove - 48000)), 16000);
                                Array.Copy(m_bySTSample[uiBottoms], 0, (m_bIsExportingCallSelection ? m_bySpokenTimeBufferForCallSelection : m_bySpokenTimeBuffer), ((uiToMove - 32000)), 16000);
                                Array.Copy(m_bySTSample[(int)eSPOKEN_TIME_ITEM.STM_BEEP], 0, (m_bIsExportingCallSelection ? m_bySpokenTimeBufferForCallSelection : m_bySpokenTimeBuffer), ((uiToMove - 16000)), 16000);
                                // Moves to the next boundary, 10 seconds and 160000 bytes on.
                                oTime = oTime.AddSeconds(10 - uiBottoms);
                                uiToMove += 160000;
                                uiTops = (ushort)(oTime.Second / 10);
                            }
                        }
                        else
                        {
                            // If we're doing a 10 second segment, use the repeat format
                            if (uiToAdjust < 8)
                            {
                                // Advances past this boundary without announcing it: 10 seconds
                                // and 160000 bytes on.
                                oTime = oTime.AddSeconds(10);
                                uiToMove += 160000;
                                uiTops = (ushort)(oTime.Second / 10);
                            }
                        }
                    }
                    else
                    {
                        // Skip pass the minute - call not long enough
                        uiToMove += 160000;
                    }
                }
                else
                {
                    // Skip pass the minute - less than 5 seconds to add
                    uiToMove += 160000;
                }

                bool bSorted = false;
                long l = 0;
                // Each iteration fills one 10-second segment. Segments ending at :00 announce the
                // whole time over several passes before the counter advances.
                while (l < lCurrentRecord && !m_bIsClosing)
                {
                    //only update items at these times
                    if ((oTime.Second == 0) && (eCurrentItem == eSPOKEN_TIME_ITEM.STM_SECONDS))
                    {
                        eCurrentItem = eSPOKEN_TIME_ITEM.STM_HOURS;
                        uiTops = (ushort)(oTime.Hour / 10); 
                        uiBottoms = (ushort)(oTime.Hour % 10);
                    }

                    switch (eCurrentItem)
                    {
                        // Full time in the segment before a minute boundary: the hour digits and
                        // word run from 128000 to 96000 bytes before it.
                        case eSPOKEN_TIME_ITEM.STM_HOURS:
                            {
                                Array.Copy(m_bySTSample[uiTops], 0, (m_bIsExportingCallSelection ? m_bySpokenTimeBufferForCallSelection : m_bySpokenTimeBuffer), ((uiToMove - 128000)), 16000);
                                Array.Copy(m_bySTSample[uiBottoms], 0, (m_bIsExportingCallSelection ? m_bySpokenTimeBufferForCallSelection : m_bySpokenTimeBuffer), ((uiToMove - 112000)), 16000);
                                Array.Copy(m_bySTSample[(int)eSPOKEN_TIME_ITEM.STM_HOURS], 0, (m_bIsExportingCallSelection ? m_bySpokenTimeBufferForCallSelection : m_bySpokenTimeBuffer), ((uiToMove - 96000)), 16000);
                                eCurrentItem = eSPOKEN_TIME_ITEM.STM_MINUTES;

                                uiTops = (ushort)(oTime.Minute / 10);
                                uiBottoms = (ushort)(oTime.Minute % 10);

                                break;
                            }
                        case eSPOKEN_TIME_ITEM.STM_MINUTES:
                            {
                                // Minute digits and word, from 80000 to 48000 bytes before the
                                // boundary.
                                Array.Copy(m_bySTSample[uiTops], 0, (m_bIsExportingCallSelection ? m_bySpokenTimeBufferForCallSelection : m_bySpokenTimeBuffer), ((uiToMove - m_uiSTIntroSampleCount)), 16000);
                                Array.Copy(m_bySTSample[uiBottoms], 0, (m_bIsExportingCallSelection ? m_bySpokenTimeBufferForCallSelection : m_bySpokenTimeBuffer), ((uiToMove - 64000)), 16000);
                                Array.Copy(m_bySTSample[(int)eSPOKEN_TIME_ITEM.STM_MINUTES], 0, (m_bIsExportingCallSelection ? m_bySpokenTimeBufferForCallSelection : m_bySpokenTimeBuffer), ((uiToMove - 48000)), 16000);
                                eCurrentItem = eSPOKEN_TIME_ITEM.STM_BEEP;

                                uiTops = (ushort)(oTime.Second / 10);
                                uiBottoms = (ushort)(oTime.Second % 10);

                                break;
                            }
                        case eSPOKEN_TIME_ITEM.STM_SECONDS:
                            {
                                // Other boundaries: the seconds digits and a beep in the last
                                // 48000 bytes.
                                Array.Copy(m_bySTSample[uiTops], 0, (m_bIsExportingCallSelection ? m_bySpokenTimeBufferForCallSelection : m_bySpokenTimeBuffer), ((uiToMove - 48000)), 16000);
                                Array.Copy(m_bySTSample[uiBottoms], 0, (m_bIsExportingCallSelection ? m_bySpokenTimeBufferForCallSelection : m_bySpokenTimeBuffer), ((uiToMove - 32000)), 16000);
                                Array.Copy(m_bySTSample[(int)eSPOKEN_TIME_ITEM.STM_BEEP], 0, (m_bIsExportingCallSelection ? m_bySpokenTimeBufferForCallSelection : m_bySpokenTimeBuffer), ((uiToMove - 16000)), 16000);
                                bSorted = true;
                                break;
                            }
                        case eSPOKEN_TIME_ITEM.STM_BEEP:
                            {
                                // Two beeps close a full-time announcement, and the state returns
                                // to seconds.
                                Array.Copy(m_bySTSample[(int)eSPOKEN_TIME_ITEM.STM_BEEP], 0, (m_bIsExportingCallSelection ? m_bySpokenTimeBufferForCallSelection : m_bySpokenTimeBuffer), ((uiToMove - 32000)), 16000);
                                Array.Copy(m_bySTSample[(int)eSPOKEN_TIME_ITEM.STM_BEEP], 0, (m_bIsExportingCallSelection ? m_bySpokenTimeBufferForCallSelection : m_bySpokenTimeBuffer), ((uiToMove - 16000)), 16000);
                                eCurrentItem = eSPOKEN_TIME_ITEM.STM_SECONDS;
                                bSorted = true;
                                break;
                            }
                    }

                    if (bSorted)
                    {
                        // Advance one segment: 10 seconds and 160000 bytes.
                        oTime = oTime.AddSeconds(10);
                        uiToMove = (uint)(uiToMove + 160000);
                        uiTops = (ushort)(oTime.Second / 10);
                        uiBottoms = (ushort)(oTime.Second % 10);
                        bSorted = false;
                        l++;
                    }
                }
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="resourceName"></param>
        /// <param name="byArrayPopulate"></param>
        private void CopyST_Sample(string resourceName, ref byte[] byArrayPopulate)
        {
            // Without a resource manager the slot stays silent.
            if (m_rmSampleResources != null)
            {
                try
                {
                    byte[] TempCopy = (byte[])m_rmSampleResources.GetObject(resourceName);
                    // Copies 12164 bytes to offset 3836, filling the end of the slot (3836 + 12164
                    // = 16000), so each element ends flush with its slot. A missing or short
                    // resource throws, and the slot is left silent.
                    Array.Copy(TempCopy, 0, byArrayPopulate, 3836, 12164);
                }
                catch
                {
                    // Empty buffer cannot have been found.  Skip it.
                }
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sWaveGraphLocal"></param>
        /// <param name="sWaveGraphRemote"></param>
        /// <returns></returns>
        public long GetGraphData(out short[] sWaveGraphLocal, out short[] sWaveGraphRemote)
        {
            long lWGReadyVal = 0;

            // The entry reached by ready audio: ready samples minus the intro, over 20; e.g. ready
            // 480000 gives 20000.
            lWGReadyVal = (m_lReadySampleValue - 80000) / 20;

            // Returns copies, so callers get a snapshot.
            sWaveGraphLocal = new short[m_sWaveGraphBufferLocal.Length];
            sWaveGraphRemote = new short[m_sWaveGraphBufferRemote.Length];
            m_sWaveGraphBufferLocal.CopyTo(sWaveGraphLocal, 0);
            m_sWaveGraphBufferRemote.CopyTo(sWaveGraphRemote, 0);

            return lWGReadyVal;

        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="szExportCDFileName"></param>
        /// <param name="stCallDetails"></param>
        public void WriteExportCallDetailsToXMLFile(string szExportCDFileName, ref sCallDetails[] stCallDetails)
        {
            // Writes one Property element per detail present; the caller gives the base file name.
            TextWriter twWriter = new StreamWriter(szExportCDFileName + ".wav.xml");

            twWriter.WriteLine("<?xml version=" + '"' + "1.0" + '"' + " encoding=" + '"' + "utf-8" + '"' + "?>");
            // Root element carrying the constant metadata namespace.
            twWriter.WriteLine("<Metadata xmlns=" + '"' + "http://www.nexidia.com/2005/schemas/Metadata" + '"' + ">");

            // The start time and field 14 are formatted through the shared CExtDandT; a missing
            // field is formatted from an empty string.
            m_ExtDandT.SetString(GetCallDetails(1, stCallDetails));
            string strStartTime = m_ExtDandT.GetFormattedString(true);

            m_ExtDandT.SetString(GetCallDetails(14, stCallDetails));
            string strUDFdate1 = m_ExtDandT.GetFormattedString(true);
 
            if (IsFieldIDPresent(1, stCallDetails))
            {
                twWriter.WriteLine(GetPropertyLine("CallDateTime", strStartTime));
            }

            if (IsFieldIDPresent(19, stCallDetails))
            {
                twWriter.WriteLine(GetPropertyLine("Extension", GetCallDetails(19, stCallDetails)));
            }

            if (IsFieldIDPresent(126, stCallDetails))
            {
                twWriter.WriteLine(GetPropertyLine("AgentName", GetCallDetails(126, stCallDetails)));
            }

            if (IsFieldIDPresent(125, stCallDetails))
            {
                twWriter.WriteLine(GetPropertyLine("AgentId", GetCallDetails(125, stCallDetails)));
            }

            if (IsFieldIDPresent(23, stCallDetails))
            {
                twWriter.WriteLine(GetPropertyLine("Group", GetCallDetails(23, stCallDetails)));
            }

            // Direction 1 maps to 2, 2 to 3, and anything else to 4.
            if (IsFieldIDPresent(21, stCallDetails))
            {
                string szCallDirection = GetCallDetails(21, stCallDetails);
                string szOutCallDir = "0";

                if(szCallDirection == "1")
                {
                    szOutCallDir = "2";
                } 
                else if(szCallDirection == "2")
                {
                    szOutCallDir = "3";
                } 
                else
                {
                    szOutCallDir = "4";
                }

                twWriter.WriteLine(GetPropertyLine("CallDirection", szOutCallDir));
            }

            // The presence of field 18 gates two properties: the first writes the address passed
            // to the constructor, the second the field's own value.
            if (IsFieldIDPresent(18, stCallDetails))
            {
                twWriter.WriteLine(GetPropertyLine("UDFvarchar1", m_sIPAddress));		// Hardware ID
            }

            if (IsFieldIDPresent(18, stCallDetails))
            {
                twWriter.WriteLine(GetPropertyLine("UDFvarchar2", GetCallDetails(18, stCallDetails)));	// IP Address
            }

            if (IsFieldIDPresent(24, stCallDetails))
            {
                twWriter.WriteLine(GetPropertyLine("UDFvarchar3", GetCallDetails(24, stCallDetails)));
            }

            if (IsFieldIDPresent(20, stCallDetails))
            {
                twWriter.WriteLine(GetPropertyLine("UDFvarchar4", GetCallDetails(20, stCallDetails)));
            }

            if ((IsFieldIDPresent(34, stCallDetails)))
            {
                twWriter.WriteLine(GetPropertyLine("UDFvarchar5", GetCallDetails(34, stCallDetails)));
            }

            if ((IsFieldIDPresent(35, stCallDetails)))
            {
                twWriter.WriteLine(GetPropertyLine("UDFvarchar6", GetCallDetails(35, stCallDetails)));
            }

            if ((IsFieldIDPresent(36, stCallDetails)))
            {
                twWriter.WriteLine(GetPropertyLine("UDFvarchar7", GetCallDetails(36, stCallDetails)));
            }

            if ((IsFieldIDPresent(37, stCallDetails)))
            {
                twWriter.WriteLine(GetPropertyLine("UDFvarchar8", GetCallDetails(37, stCallDetails)));
            }

            if ((IsFieldIDPresent(38, stCallDetails)))
            {
                twWriter.WriteLine(GetPropertyLine("UDFvarchar9", GetCallDetails(38, stCallDetails)));
            }

            if ((IsFieldIDPresent(120, stCallDetails)))
            {
                twWriter.WriteLine(GetPropertyLine("UDFvarchar10", GetCallDetails(120, stCallDetails)));
            }

            if ((IsFieldIDPresent(121, stCallDetails)))
            {
                twWriter.WriteLine(GetPropertyLine("UDFvarchar11", GetCallDetails(121, stCallDetails)));
            }

            // Always written, from the item id given to the constructor.
            twWriter.WriteLine(GetPropertyLine("UDFint1", m_uiItemID.ToString()));	// ID audit
            if(IsFieldIDPresent(26, stCallDetails))
            {
                twWriter.WriteLine(GetPropertyLine("UDFint2", GetCallDetails(26, stCallDetails)));
            }

            if (IsFieldIDPresent(122, stCallDetails))
            {
                twWriter.WriteLine(GetPropertyLine("UDFint3", GetCallDetails(122, stCallDetails)));
            }

            if ((IsFieldIDPresent(14, stCallDetails)))
            {
                twWriter.WriteLine(GetPropertyLine("UDFdate1", strUDFdate1));
            }

            // The SMS text is the raw SMS bytes, one character per byte.
            if (m_uiDataType == RB_PPDT_SMS)
            {
                string sSMS = "";
                for (int i = 0; i < m_bySMSBuffer.Length; i++)
                {
                    sSMS += (char)m_bySMSBuffer[i];
                }
                twWriter.WriteLine(GetPropertyLine("SMSText", sSMS));
            }

            twWriter.WriteLine("</Metadata>");

            twWriter.Close();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="iID"></param>
        /// <param name="stCallDetails"></param>
        /// <returns></returns>
        private string GetCallDetails(int iID, sCallDetails[] stCallDetails)
        {
            // The first matching field's data, or an empty string when it is absent.
            string szFieldValue = "";

            for (int i = 0; i < stCallDetails.Length; i++)
            {
                if (stCallDetails[i].iFieldID == iID)
                {
                    szFieldValue = stCallDetails[i].szFieldData;
                    break;
                }
            }

            return szFieldValue;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sName"></param>
        /// <param name="sValue"></param>
        /// <returns></returns>
        private string GetPropertyLine(string sName, string sValue)
        {
            string szPropertyLine = "";

            // The value is escaped for XML with SecurityElement.Escape; the name is written as
            // given.
            szPropertyLine = "<Property" + " " + "Name=" + '"' + sName + '"' + " " + "Value=" + '"' + System.Security.SecurityElement.Escape(sValue) + '"' + " " + "/>";

            return szPropertyLine;
        }

        /// <summary>
        /// This method will return true if given field is present in the array
        /// </summary>
        /// <param name="iID"></param>
        /// <param name="stCallDetails"></param>
        /// <returns></returns>
        public bool IsFieldIDPresent(int iID, sCallDetails[] stCallDetails)
        {
            // Linear scan; true at the first field with the id.
            bool bReturnValue = false;

            for (int i = 0; i < stCallDetails.Length; i++)
            {
                if (stCallDetails[i].iFieldID == iID)
                {
                    bReturnValue = true;
                    break;
                }
            }

            return bReturnValue;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="szExportCDFileName"></param>
        /// <param name="stCallDetails"></param>
        public void WriteExportCallDetailsToTXTFile(string szExportCDFileName, ref sCallDetails[] stCallDetails)
        {
            // Writes the title, call times, optional selection span, details, authentication,
            // export settings and spoken-time settings, each section underlined with '='.
            TextWriter twWriter = new StreamWriter(szExportCDFileName + ".txt");
            // Dash filler
            string sSpaceGen = "";

            // The call times come from the display strings set while the preamble was read.
            m_ExtDandT.SetString(GetCallStartTime());
            string szCallStartTime = m_ExtDandT.GetFormattedString(false);

            m_ExtDandT.SetString(GetCallEndTime());
            string szCallEndTime = m_ExtDandT.GetFormattedString(false);

            string szCallExportDetails = m_ResourceManager.GetString("IDS_CALL_EXPORT", m_CultureInfo);
            twWriter.WriteLine(szCallExportDetails);
            // An underline as long as the title.
            twWriter.WriteLine(string.Format("{0}", sSpaceGen.PadRight(szCallExportDetails.Length, '=')));
            twWriter.WriteLine("");
            twWriter.WriteLine(m_ResourceManager.GetString("IDS_CALL_EXPORT_START_TIME", m_CultureInfo) + ":" + "   " + szCallStartTime);
            twWriter.WriteLine(m_ResourceManager.GetString("IDS_CALL_EXPORT_END_TIME", m_CultureInfo) + ":" + "   " + szCallEndTime);

            // If the call has been selected with a START and END time, write it
            if (m_bIsExportingCallSelection)
            {
                string szSelectedStartTime = m_oLoopReplayStartTime.GetFormattedString(false);
                string szSelectedEndTime = m_oLoopReplayEndTime.GetFormattedString(false);
                // Selection duration in seconds, printed as a TimeSpan; e.g. 95 prints as
                // 00:01:35.
                int iSelectedTimeSpanSeconds = m_oLoopReplayStartTime.Difference(m_oLoopReplayEndTime,false);
                TimeSpan szSpan = TimeSpan.FromSeconds((double)iSelectedTimeSpanSeconds);

                twWriter.WriteLine(m_ResourceManager.GetString("IDS_CALL_SELECTION_EXPORT_START_TIME", m_CultureInfo) + ":" + "   " + szSelectedStartTime);
                twWriter.WriteLine(m_ResourceManager.GetString("IDS_CALL_SELECTION_EXPORT_END_TIME", m_CultureInfo) + ":" + "   " + szSelectedEndTime);
                twWriter.WriteLine(m_ResourceManager.GetString("IDS_CALL_SELECTION_EXPORT_DURATION", m_CultureInfo) + ":" + "   " + szSpan.ToString());
            }


            int iSize = stCallDetails.Length;

            // Start and end time details are skipped by matching their localized names, since they
            // were printed above. Field 21 prints a localized direction for 1, 2 and 3; field 18
            // is left out of selection exports.
            for (uint i = 0; i < (uint)iSize; i++)
            {
                if (stCallDetails[i].szFieldName != m_ResourceManager.GetString("IDS_CALL_EXPORT_START_TIME", m_CultureInfo) && stCallDetails[i].szFieldName != m_ResourceManager.GetString("IDS_CALL_EXPORT_END_TIME",m_CultureInfo))
                {
                    if (stCallDetails[i].iFieldID == 21)
                    {
                        if (stCallDetails[i].szFieldData == "1")
                        {
                            twWriter.WriteLine(stCallDetails[i].szFieldName + ": " + m_ResourceManager.GetString("IDS_CALL_EXPORT_INCOMING", m_CultureInfo));
                        }
                        else if (stCallDetails[i].szFieldData == "2")
                        {
                            twWriter.WriteLine(stCallDetails[i].szFieldName + ": " + m_ResourceManager.GetString("IDS_CALL_EXPORT_OUTGOING", m_CultureInfo));
                        }
                        else if (stCallDetails[i].szFieldData == "3")
                        {
                            twWriter.WriteLine(stCallDetails[i].szFieldName + ": " + m_ResourceManager.GetString("IDS_CALL_EXPORT_TURRET", m_CultureInfo));
                        }
                        else
                        {
                            twWriter.WriteLine(stCallDetails[i].szFieldName + ": " + m_ResourceManager.GetString("IDS_CALL_EXPORT_UNKNOWN", m_CultureInfo));
                        }
                    }
                    else
                    {
                        // Hide IP Address from User
                        if (!m_bIsExportingCallSelection || stCallDetails[i].iFieldID != 18)
                            twWriter.WriteLine(stCallDetails[i].szFieldName + ": " + stCallDetails[i].szFieldData);
                    }
                }

            }

            sSpaceGen = "";
            twWriter.WriteLine("");
            twWriter.WriteLine("");

            // The authentication section shows the status SetCallComplete last computed.
            if (m_bDoCallAuthentication)
            {
                szCallExportDetails = m_ResourceManager.GetString("IDS_CALL_EXPORT_AUTH_TITLE", m_CultureInfo);
                twWriter.WriteLine(szCallExportDetails);
                twWriter.WriteLine(string.Format("{0}", sSpaceGen.PadRight(szCallExportDetails.Length, '=')));
                twWriter.WriteLine("");

                // Valid: lists the computed digests.
                if (GetCallAuthenticationStatus() == CallAuthenticationStatus.Valid)
                {
                    twWriter.WriteLine(m_ResourceManager.GetString("IDS_CALL_EXPORT_AUTH_DESC", m_CultureInfo) + ":");
                    twWriter.WriteLine("");

                    WritesSignaturesStringToFile(GetMD5HashCodes(), twWriter);
                }
                else if (GetCallAuthenticationStatus() == CallAuthenticationStatus.Invalid)
                {
                    // Compressed NAS calls whose first signature is standard get the
                    // partial-compression message and only the stored signatures.
                    if (IsCompressedNASCall() && GetCallSignatureType(0) == eREPLAY_AUTH_SIG_TYPE.SIG_STANDARD)
                    {
                        twWriter.WriteLine(m_ResourceManager.GetString("IDS_CALL_EXPORT_PARTIAL_COMP", m_CultureInfo));
                        twWriter.WriteLine("");
                        twWriter.WriteLine(m_ResourceManager.GetString("IDS_CALL_EXPORT_DIGITAL_SIG", m_CultureInfo) + ":");
                        twWriter.WriteLine("");

                        WritesSignaturesStringToFile(GetCallSignatures(), twWriter);
                    }
                    else
                    {
                        // Otherwise both the stored and the computed signatures are listed for
                        // comparison.
                        twWriter.WriteLine(m_ResourceManager.GetString("IDS_CALL_EXPORT_CALL_UNAUTHENTIC", m_CultureInfo));
                        twWriter.WriteLine("");
                        twWriter.WriteLine(m_ResourceManager.GetString("IDS_CALL_EXPORT_DIGITAL_SIG", m_CultureInfo) + ":");
                        twWriter.WriteLine("");

                        WritesSignaturesStringToFile(GetCallSignatures(), twWriter);

                        twWriter.WriteLine("");
                        twWriter.WriteLine(m_ResourceManager.GetString("IDS_CALL_EXPORT_CALC_DIGITAL_SIG", m_CultureInfo) + ":");
                        twWriter.WriteLine("");

                        WritesSignaturesStringToFile(GetMD5HashCodes(), twWriter);
                    }
                }
                else if (GetCallAuthenticationStatus() == CallAuthenticationStatus.Unknown)
                {
                    // Unknown: no signatures, or stored and computed counts differ.
                    twWriter.WriteLine(m_ResourceManager.GetString("IDS_CALL_EXPORT_COULDNT_AUTHENTICATE", m_CultureInfo));
                    twWriter.WriteLine(m_ResourceManager.GetString("IDS_NO_DIGITAL_SIGNATURE_FOR_CALL", m_CultureInfo));
                }

                twWriter.WriteLine("");
                twWriter.WriteLine("");
            }

            sSpaceGen = "";
            // The settings section shows the export snapshot, not the current playback settings.
            szCallExportDetails = m_ResourceManager.GetString("IDS_CALL_EXPORT_SETTINGS", m_CultureInfo);
            twWriter.WriteLine(szCallExportDetails);
            twWriter.WriteLine(string.Format("{0}", sSpaceGen.PadRight(szCallExportDetails.Length, '=')));
            twWriter.WriteLine("");
            twWriter.WriteLine(m_ReplayExportSettings.bIsHighQuality ? m_ResourceManager.GetString("IDS_CALL_EXPORT_EXPORTED_AS_HIGH", m_CultureInfo) : m_ResourceManager.GetString("IDS_CALL_EXPORT_EXPORTED_AS_LOW", m_CultureInfo));
            twWriter.WriteLine(m_ReplayExportSettings.bMono ? m_ResourceManager.GetString("IDS_CALL_AUDIO_MONO", m_CultureInfo) : m_ResourceManager.GetString("IDS_CALL_AUDIO_STEREO", m_CultureInfo));
            twWriter.WriteLine(m_ReplayExportSettings.bAVCSet ? m_ResourceManager.GetString("IDS_AUTOMATIC_VOLUME_CONTROL_ON", m_CultureInfo) : m_ResourceManager.GetString("IDS_AUTOMATIC_VOLUME_CONTROL_OFF", m_CultureInfo));
            // Even AVC doesn't mean VOL or MUT aren't set....
            if (!m_ReplayExportSettings.bAVCSet)
            {
                // Without AVC, volumes print as a percent rounded to one decimal; e.g. 0.755 gives
                // 75.5%.
                if (m_ReplayExportSettings.bLocalMuted)
                {
                    twWriter.WriteLine(m_ResourceManager.GetString("IDS_LOCAL_AUDIO_MUTED", m_CultureInfo) + ".");
                }
                else
                {
                    twWriter.WriteLine(m_ResourceManager.GetString("IDS_LOCAL_AUDIO_VOLUME", m_CultureInfo) + " " + Math.Round((100.0 * m_ReplayExportSettings.dLocalVolume), 1) + "%" + ".");
                }
                if (m_ReplayExportSettings.bRemoteMuted)
                {
                    twWriter.WriteLine(m_ResourceManager.GetString("IDS_REMOTE_AUDIO_MUTED", m_CultureInfo) + ".");
                }
                else
                {
                    twWriter.WriteLine(m_ResourceManager.GetString("IDS_REMOTE_AUDIO_VOLUME", m_CultureInfo) + " " + Math.Round((100.0 * m_ReplayExportSettings.dRemoteVolume), 1) + "%" + ".");
                }

            }
            else
            {
                // With AVC, only the mute states are printed.
                twWriter.WriteLine(m_ReplayExportSettings.bLocalMuted ? m_ResourceManager.GetString("IDS_LOCAL_AUDIO_MUTED", m_CultureInfo) : m_ResourceManager.GetString("IDS_LOCAL_AUDIO_NOT_MUTED", m_CultureInfo));
                twWriter.WriteLine(m_ReplayExportSettings.bRemoteMuted ? m_ResourceManager.GetString("IDS_REMOTE_AUDIO_MUTED", m_CultureInfo) : m_ResourceManager.GetString("IDS_REMOTE_AUDIO_NOT_MUTED", m_CultureInfo));
                    
            }
            twWriter.WriteLine(m_ReplayExportSettings.bSilentSuppression ? m_ResourceManager.GetString("IDS_SILENCE_SUPPRESSION_ON", m_CultureInfo) : m_ResourceManager.GetString("IDS_SILENCE_SUPPRESSION_OFF", m_CultureInfo));
            twWriter.WriteLine(m_ReplayExportSettings.bAudioBoost ? m_ResourceManager.GetString("IDS_AUDIO_BOOST_ON", m_CultureInfo) : m_ResourceManager.GetString("IDS_AUDIO_BOOST_OFF", m_CultureInfo));

            sSpaceGen = "";
            twWriter.WriteLine("");
            twWriter.WriteLine("");
            szCallExportDetails = m_ResourceManager.GetString("IDS_SPOKEN_TIME", m_CultureInfo);
            twWriter.WriteLine(szCallExportDetails);
            twWriter.WriteLine(string.Format("{0}", sSpaceGen.PadRight(szCallExportDetails.Length, '=')));
            twWriter.WriteLine("");

            // Spoken-time details print only when a channel is on and replay settings were used;
            // otherwise the off message is printed.
            if ((m_ReplayExportSettings.bSTLocalChan || m_ReplayExportSettings.bSTRemoteChan) && m_bUseReplaySettings == true)
            {
                twWriter.WriteLine(m_ReplayExportSettings.bSTLocalChan ? m_ResourceManager.GetString("IDS_SPOKEN_TIME_PLAYING_LOCAL", m_CultureInfo) : m_ResourceManager.GetString("IDS_SPOKEN_TIME_NOT_PLAYING_LOCAL", m_CultureInfo));
                twWriter.WriteLine(m_ReplayExportSettings.bSTRemoteChan ? m_ResourceManager.GetString("IDS_SPOKEN_TIME_PLAYING_REMOTE", m_CultureInfo) : m_ResourceManager.GetString("IDS_SPOKEN_TIME_NOT_PLAYING_REMOTE", m_CultureInfo));
                twWriter.WriteLine(m_ReplayExportSettings.bSTIntroOnly ? m_ResourceManager.GetString("IDS_SPOKEN_TIME_INTRO_SELECTED", m_CultureInfo) : m_ResourceManager.GetString("IDS_SPOKEN_TIME_INTRO_NOT_SELECTED", m_CultureInfo));
                twWriter.WriteLine(m_ResourceManager.GetString("IDS_SPOKEN_TIME_VOLUME", m_CultureInfo) + " " + Math.Round((100.0 * m_ReplayExportSettings.dSTVolume), 1) + "%" + ".");
            }
            else
            {
                twWriter.WriteLine(m_ResourceManager.GetString("IDS_SPOKEN_TIME_OFF", m_CultureInfo));
            }

            twWriter.Close();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sSignatures"></param>
        /// <param name="twWriter"></param>
        private void WritesSignaturesStringToFile(string[] sSignatures, TextWriter twWriter)
        {
            // One signature per line.
            for (int i = 0; i < sSignatures.Length; i++)
            {
                twWriter.WriteLine(sSignatures[i]);
            }
        }

        #region Settings

        /// <summary>
        /// 
        /// </summary>
        /// <param name="iLoopReplay_Start"></param>
        /// <param name="iLoopReplay_End"></param>
        /// <param name="bIsForExport"></param>
        public void SetLoopReplayPositions(int iLoopReplay_Start, int iLoopReplay_End, bool bIsForExport)
        {
            // Caller positions exclude the intro, so 80000 is added; e.g. 0..160000 becomes
            // 80000..240000.
            m_iLoopReplay_Start = ((int)iLoopReplay_Start) + (int)m_uiSTIntroSampleCount;
            m_iLoopReplay_End = ((int)iLoopReplay_End) + (int)m_uiSTIntroSampleCount;

            // Clamped to the intro end below and to the buffer's sample count (bytes / 4) above.
            if (m_iLoopReplay_Start < (int)m_uiSTIntroSampleCount)
            {
                m_iLoopReplay_Start =(int)m_uiSTIntroSampleCount;
            }

            if (m_iLoopReplay_End > m_byPCMBuffer.Length / 2 / 2)
            {
                m_iLoopReplay_End = m_byPCMBuffer.Length / 2 / 2;
            }

            // Export selections store the bounds without turning on loop playback.
            if (!bIsForExport)
            {
                SetLoopReplayFlag(iLoopReplay_Start, iLoopReplay_End);
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="lLoopReplay_StartTime"></param>
        /// <param name="lLoopReplay_EndTime"></param>
        public void SetLoopReplayTime(long lLoopReplay_StartTime, long lLoopReplay_EndTime)
        {
            // The selection's wall-clock times are the call start plus the given offsets, through
            // CExtDandT addition.
            CExtDandT oCallStartTime = new CExtDandT(m_strDisplay_CallStartTime);
            m_oLoopReplayStartTime = oCallStartTime + lLoopReplay_StartTime;
            m_oLoopReplayEndTime = oCallStartTime + lLoopReplay_EndTime;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="iLoopReplay_Start"></param>
        /// <param name="iLoopReplay_End"></param>
        private void SetLoopReplayFlag(long iLoopReplay_Start, long iLoopReplay_End)
        {
            // Tested on the caller's unshifted values; 0 and 0 turns looping off.
            if ((iLoopReplay_Start == 0) && (iLoopReplay_End == 0))
            {
                m_bLoopReplay = false;
            }
            else
            {
                m_bLoopReplay = true;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="bValue"></param>
        public void SetCallExportSelectionFlag(bool bValue)
        {
            // Set before StartExport to export only the selection; ExportCall clears it when an
            // export completes.
            m_bIsExportingCallSelection = bValue;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="fReplaySpeed"></param>
        public void SetReplaySpeed(float fReplaySpeed)
        {
            // Reinitialize clears the pitch-correction state after the new speed is set.
            m_fReplaySpeed = fReplaySpeed;
            m_PitchCorrection.ReplaySpeed(fReplaySpeed);
            m_PitchCorrection.Reinitialize();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="bAudioBoost"></param>
        public void SetAudioBoost(bool bAudioBoost)
        {
            // These playback settings take effect on the next GetAudio pass; an export already
            // started uses its own snapshot.
            m_bAudioBoost = bAudioBoost;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="bSilentSuppression"></param>
        public void SetSilentSuppression(bool bSilentSuppression)
        {
            m_bSilentSuppression = bSilentSuppression;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="bMono"></param>
        public void SetMono(bool bMono)
        {
            m_bIsMono = bMono;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="bSetAVC"></param>
        public void SetAVC(bool bSetAVC)
        {
            m_bAVCSet = bSetAVC;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="bLocal"></param>
        /// <param name="dVolumeLevel"></param>
        public void SetVolume(bool bLocal, double dVolumeLevel)
        {
            if (bLocal)
                m_dLocalVolume = dVolumeLevel;
            else
                m_dRemoteVolume = dVolumeLevel;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="bLocal"></param>
        /// <param name="bMute"></param>
        public void SetMute(bool bLocal, bool bMute)
        {
            if (bLocal)
                m_bLocalMuted = bMute;
            else
                m_bRemoteMuted = bMute;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="bSpokenTimeLocalChan"></param>
        public void SetSpokenTimeLocalChannel(bool bSpokenTimeLocalChan)
        {
            // Turning spoken time off on both channels while the read position is in the intro
            // jumps to sample 80000 and resets suppression and pitch state.
            m_bSpokenTimeLocalChan = bSpokenTimeLocalChan;
            if (m_bSpokenTimeLocalChan == false && m_bSpokenTimeRemoteChan == false && m_lReadSample < m_uiSTIntroSampleCount)
            {
                m_lReadSample = m_uiSTIntroSampleCount;

                // Avoid overrun on messed up seek value
                m_PCMAudioStream.Seek(m_lReadSample * 2 * 2, SeekOrigin.Begin);
                m_SilenceSuppression.CancelSuppression();
                m_PitchCorrection.Reinitialize();
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="bSpokenTimeRemoteChan"></param>
        public void SetSpokenTimeRemoteChannel(bool bSpokenTimeRemoteChan)
        {
            // The same rule as SetSpokenTimeLocalChannel.
            m_bSpokenTimeRemoteChan = bSpokenTimeRemoteChan;
            if (m_bSpokenTimeLocalChan == false && m_bSpokenTimeRemoteChan == false && m_lReadSample < m_uiSTIntroSampleCount)
            {
                m_lReadSample = m_uiSTIntroSampleCount;

                // Avoid overrun on messed up seek value
                m_PCMAudioStream.Seek(m_lReadSample * 2 * 2, SeekOrigin.Begin);
                m_SilenceSuppression.CancelSuppression();
                m_PitchCorrection.Reinitialize();
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="bSpokenTimeIntroOnly"></param>
        public void SetSpokenTimeIntroOnly(bool bSpokenTimeIntroOnly)
        {
            m_bSpokenTimeIntroOnly = bSpokenTimeIntroOnly;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="dVolumeLevel"></param>
        public void SetSpokenTimeVolume(double dVolumeLevel)
        {
            m_dSpokenTimeVolume = dVolumeLevel;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="bValue"></param>
        public void IsApplicationClosing(bool bValue)
        {
            // True makes the parsing, playback, export and spoken-time loops stop at their next
            // check.
            m_bIsClosing = bValue;
        }

        #endregion

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public long GetWavegraphReadPosition()
        {
            return m_lWGReadSample;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public long GetWaveGraphReadyValue()
        {
            return m_lWGReadySampleValue;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="lSampleValues"></param>
        public void UpdateWavegraphReadPosition(long lSampleValues)
        {
            // Advances the wavegraph read position, never past the ready value.
            m_lWGReadSample += lSampleValues;
            if (m_lWGReadSample > m_lWGReadySampleValue)
            {
                m_lWGReadSample = m_lWGReadySampleValue;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public long MoveToStart()
        {
            // Starts at sample 0 only when the intro can be heard (replay mode 0, spoken time on,
            // not MCR); otherwise starts at 80000.
            if ((m_uiReplayMode == 0) && (m_bSpokenTimeLocalChan || m_bSpokenTimeRemoteChan) && !m_bMCR)
            {
                m_lReadSample = 0;
            }
            else
            {
                m_lReadSample = m_uiSTIntroSampleCount;
            }

            // Avoid overrun on messed up seek value
            m_PCMAudioStream.Seek(m_lReadSample * 2 * 2, SeekOrigin.Begin);
            // Seeking resets silence suppression and pitch correction, as every move does.
            m_SilenceSuppression.CancelSuppression();
            m_PitchCorrection.Reinitialize();
            return m_lReadSample;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public long MoveToEnd()
        {
            // Moves to the last ready sample; live acquire backs off one second (8000 samples).
            m_lReadSample = m_lReadySampleValue;

            if (m_uiReplayMode == 1)	//Live Acquire is open ended
            {
                m_lReadSample -= m_uiSampleRate;
            }

            // Avoid overrun on messed up seek value
            m_PCMAudioStream.Seek(m_lReadSample * 2 * 2, SeekOrigin.Begin);

            m_SilenceSuppression.CancelSuppression();
            m_PitchCorrection.Reinitialize();
            return m_lReadSample;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="lNumSamples"></param>
        /// <returns></returns>
        public long MoveReplayPosition(long lNumSamples)
        {
            // Forward moves are clamped at the ready point.
            if ((m_lReadSample + lNumSamples) > m_lReadySampleValue)
            {
                m_lReadSample = m_lReadySampleValue;
            }
            else
            {
                //the readsample counter is within bounds of the read sample value
                //check if the new value will be < than 5 second current replay time when preparing
                //spoken time mix
                long lSpokenTimeAdditionalTime = 0;
                // The lower bound is 80000 when the intro cannot be played (live acquire, spoken
                // time off, or MCR) and 0 otherwise. E.g. read 85000 moved by -10000 gives 75000
                // with spoken time on and 80000 with it off.
                if (m_uiReplayMode == 1 || (!m_bSpokenTimeLocalChan && !m_bSpokenTimeRemoteChan) || m_bMCR)
                {
                    lSpokenTimeAdditionalTime = m_uiSTIntroSampleCount;
                }

                if ((m_lReadSample + lNumSamples) < lSpokenTimeAdditionalTime)
                {
                    m_lReadSample = lSpokenTimeAdditionalTime;
                }
                else
                {
                    m_lReadSample += lNumSamples;
                }
            }

            // Avoid overrun on messed up seek value
            m_PCMAudioStream.Seek(m_lReadSample * 2 * 2, SeekOrigin.Begin);
            m_SilenceSuppression.CancelSuppression();
            m_PitchCorrection.Reinitialize();
            return m_lReadSample;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public bool PreambleAvailable()
        {
            // True once the headers and every extra field have been parsed.
            return m_bPreambleCopied;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public string GetCallStartTime()
        {
            return m_strDisplay_CallStartTime;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public string GetCallEndTime()
        {
            return m_strDisplay_CallEndTime;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public uint GetCallDuration()
        {
            return m_uiDisplay_CallDuration;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public byte GetMaxParties()
        {
            // Can grow as frames name higher parties.
            return m_ReplayHeader.byMaxParties;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public uint GetStreamVersion()
        {
            return (m_uiStreamVersion);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public bool GetWavegraphUpdated()
        {
            // Read-and-clear: reports each scroll once.
            bool bReturnVal = m_bWaveGraphScrolled;
            m_bWaveGraphScrolled = false;

            return bReturnVal;
        }

        /// <summary>
        /// 
        /// </summary>
        public void SetCallComplete()
        {
            // Only stored-call modes 0 and 2 finish here; live acquire keeps scrolling.
            if ((m_uiReplayMode == 0) || (m_uiReplayMode == 2))
            {
                if (m_uiDataType == RB_PPDT_SMS)
                {
                    // SMS calls drop the PCM buffer and replace it with synthesized speech of the
                    // collected text.
                    m_PCMAudioStream.SetLength(0);
                    m_byPCMBuffer = new byte[0];
                    m_lReadSample = 0;
                    //when replaying an IMS notification, m_uiDisplay_CallDuration can contain previously replayed 
                    //valid call duration value from one of the calls e.g. 39. Hence, this value must be cleared before
                    //replaying IMS notifications, otherwise length of the IMS notification is shown as the length of
                    //the call.
                    m_uiDisplay_CallDuration = 0;

                    // Failures anywhere in synthesis are caught and ignored, leaving the SMS
                    // without audio.
                    try
                    {
                        // A SpeechLib voice renders into a memory stream at 8 kHz 16-bit stereo,
                        // the same layout as the PCM buffer.
                        SpVoice spVoice = new SpVoice();
                        SpMemoryStream spStream = new SpMemoryStream();
                        
                        spStream.Format.Type = SpeechAudioFormatType.SAFT8kHz16BitStereo;
                        
                        spVoice.AudioOutputStream = spStream;

                        string sSMS = "";
                        // Keeps bytes 32 and above plus line feeds; other control bytes are
                        // dropped before speaking.
                        for (int i = 0; i < m_bySMSBuffer.Length; i++)
                        {
                            if (m_bySMSBuffer[i] >= 32 || m_bySMSBuffer[i] == 10)
                            {
                                sSMS += (char)m_bySMSBuffer[i];
                            }
                        }

                        spVoice.Speak(sSMS, SpeechVoiceSpeakFlags.SVSFDefault);

                        // Waits with no time limit for the speech to finish.
                        spVoice.WaitUntilDone(-1);
                        SpWaveFormatEx waveFormatEx = spStream.Format.GetWaveFormatEx();

                        SMSWAVEHEADER header = new SMSWAVEHEADER();
                        header = SMSWAVEHEADER.Create();
                        header.byChunkID = Encoding.ASCII.GetBytes("RIFF");
                        header.byFormat = Encoding.ASCII.GetBytes("WAVE");
                        header.bySubChunk1ID = Encoding.ASCII.GetBytes("fmt ");
                        header.bySubChunk2ID = Encoding.ASCII.GetBytes("data");

                        // The header fields come from the stream's actual wave format.
                        header.uiByteRate = (uint)(waveFormatEx.AvgBytesPerSec);
                        header.usAudioFormat = (ushort)(waveFormatEx.FormatTag);
                        header.usBitsPerSample = (ushort)(waveFormatEx.BitsPerSample);
                        header.usBlockAlign = (ushort)(waveFormatEx.BlockAlign);
                        header.usNumChannels = (ushort)(waveFormatEx.Channels);
                        header.uiSampleRate = (uint)(waveFormatEx.SamplesPerSec);
                        header.uiSubChunk1Size = 16;
                        // Seeking to the end returns the stream length, which is used as the data
                        // size.
                        header.uiSubChunk2Size = (uint)Convert.ToInt32(spStream.Seek(0, SpeechStreamSeekPositionType.SSSPTRelativeToEnd).ToString());
                        header.uiChunkSize = 40 + header.uiSubChunk2Size;

                        MemoryStream msTemp = new MemoryStream();

                        // The header bytes go first in the temporary stream.
                        WriteStructureToStream<SMSWAVEHEADER>(header, ref msTemp);

                        spStream.Seek(0, SpeechStreamSeekPositionType.SSSPTRelativeToStart);
                        System.Runtime.InteropServices.ComTypes.IStream iStream = (System.Runtime.InteropServices.ComTypes.IStream)spStream;
                        System.Runtime.InteropServices.ComTypes.STATSTG iStreamStats;
                        System.IntPtr outPointer = new System.IntPtr(0);
                        // Stat gives the stream size, so the whole rendered stream is read in one
                        // call.
                        iStream.Stat(out iStreamStats, 0);
                        byte[] buffer = new byte[iStreamStats.cbSize];
                        iStream.Read(buffer, (int)iStreamStats.cbSize, outPointer);


                        // The audio is written from byte 320000; MemoryStream fills the gap after
                        // the header with zeros.
                        msTemp.Seek(320000, SeekOrigin.Begin);

                        msTemp.Write(buffer, 0, (int)iStreamStats.cbSize);
                        // SetAudioStream copies the data, so the temporary stream can be disposed
                        // afterwards.
                        SetAudioStream(msTemp);

                        msTemp.Dispose();
                    }
                    catch (System.Exception)
                    {
                    }

                }
                else
                {
                    // Copy counter so that any new requests don't push this beyond the final position in the file
                    m_lReadySampleValue = m_byPCMBuffer.Length / 2 / 2;
                    // Every party's write position is set to the same end point, so the readiness
                    // minimum covers the whole buffer.
                    for (uint i = 0; i < m_ReplayHeader.byMaxParties; i++)
                    {
                        m_lNextWriteSample[i] = m_lReadySampleValue;
                    }
                }

                // Lets GetAudio leave buffering and play to the end.
                m_bCallComplete = true;
                // Reset before recomputing, so it stays Unknown when the checks below cannot run.
                m_casCallAuthenticationStatus = CallAuthenticationStatus.Unknown;

                if (m_bDoCallAuthentication)
                {
                    //cater for last authentication signature
                    if (m_bLastFrame && (m_strComputedHashCodes != null) && (m_iMD5_Counter < m_strComputedHashCodes.Length))
                    {
                        // m_bLastFrame is still set only when ProcessFramePackets has not
                        // finalized the last segment, so that hash is finished here in the same
                        // way.
                        REPLAY_AUTHENTICATION_DATA stReplayAuthenticationData = m_CallAuthentication_ExtraFields[m_iMD5_Counter];
                        m_MD5.TransformBlock(Encoding.ASCII.GetBytes(stReplayAuthenticationData.sStartTime), 0, MAX_PARTIES, null, 0);
                        m_MD5.TransformBlock(BitConverter.GetBytes(stReplayAuthenticationData.uiDeviceID), 0, 4, null, 0);
                        m_MD5.TransformFinalBlock(BitConverter.GetBytes(stReplayAuthenticationData.uiDeviceID), 0, 0);

                        m_strComputedHashCodes[m_iMD5_Counter] = BitConverter.ToString(m_MD5.Hash).Replace("-", "");
                        m_iMD5_Counter++;
                    }

                    // Checked only when both lists are non-empty and of equal length.
                    if ((GetCallSignatures().Length > 0) && (GetMD5HashCodes().Length > 0) && (GetCallSignatures().Length == GetMD5HashCodes().Length))
                    {
                        bool bAuthenticatePass = true;
                        m_casCallAuthenticationStatus = CallAuthenticationStatus.Invalid;

                        // Each stored signature must equal the computed digest at the same index,
                        // compared as case-sensitive strings.
                        for (int i = 0; i < GetCallSignatures().Length; i++)
                        {
                            if (GetCallSignatures()[i] != GetMD5HashCodes()[i])
                            {
                                bAuthenticatePass = false;
                                break;
                            }
                        }

                        if (bAuthenticatePass)
                        {
                            m_casCallAuthenticationStatus = CallAuthenticationStatus.Valid;
                        }
                        else
                        {
                            // Implementation for audio suppression on audit page
                            if (m_bSuppressedAudioFound)
                            {
                                // A mismatch on a call whose frames reported suppression is
                                // reported as AudioSuppressed rather than Invalid.
                                m_casCallAuthenticationStatus = CallAuthenticationStatus.AudioSuppressed;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="iSTLength"></param>
        /// <param name="bIncludeIntro"></param>
        /// <param name="lIntroSampleOffset"></param>
        public void CreateSpokenTimeCall(CExtDandT startTime, CExtDandT endTime, int iSTLength, bool bIncludeIntro, long lIntroSampleOffset)
        {
            // Builds a call with no recorded audio: GetAudio mixes only the spoken-time track
            // while m_bSpokenTimeCall is set.
            m_bSpokenTimeCall = true;
            m_strDisplay_CallStartTime = startTime.RawExtDAndTString;

            m_uiDisplay_CallDuration = (uint)((endTime - startTime));

            // iSTLength is in stereo bytes, so halving gives the mono track. E.g. 640000 gives
            // 320000 bytes, and ready = 640000 / 4 = 160000 samples.
            m_bySpokenTimeBuffer = new byte[iSTLength / 2];
            PopulateSpokenTimeBuffer(bIncludeIntro);
            m_lReadSample = lIntroSampleOffset;
            m_lReadySampleValue = iSTLength / 2 / 2;
            // Marked complete, so GetAudio never waits for more data.
            m_bCallComplete = true;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public string[] GetMD5HashCodes()
        {
            // Null until an authentication field is parsed; entries stay null until their segment
            // is finalized.
            return m_strComputedHashCodes;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public string[] GetCallSignatures()
        {
            // One stored signature per parsed record; empty when none were parsed.
            string[] strCallSignatures = new string[m_CallAuthentication_ExtraFields.Length];

            for (int i = 0; i < m_CallAuthentication_ExtraFields.Length; i++)
            {
                strCallSignatures[i] = m_CallAuthentication_ExtraFields[i].sSignature;
            }

            return strCallSignatures;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public CallAuthenticationStatus GetCallAuthenticationStatus()
        {
            return m_casCallAuthenticationStatus;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public eREPLAY_AUTH_SIG_TYPE GetCallSignatureType(uint index)
        {
            eREPLAY_AUTH_SIG_TYPE eSigType = eREPLAY_AUTH_SIG_TYPE.SIG_STANDARD;

            // Out-of-range indexes report the standard type.
            if (index < m_CallAuthentication_ExtraFields.Length)
            {
                eSigType = m_CallAuthentication_ExtraFields[index].eSigType;
            }

            return eSigType;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public bool IsCompressedNASCall()
        {
            return m_bIsCompressedNASCall;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public bool IsCallComplete()
        {
            return m_bCallComplete;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public long GetReadPosition()
        {
            return m_lReadSample;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="Stream"></param>
        public void SetAudioStream(Stream Stream)
        {
            // The source must be a MemoryStream; SetCallComplete passes a header followed by audio
            // from byte 320000.
            Stream.Seek(0, SeekOrigin.Begin);
            m_PCMAudioStream.Dispose();
            // Replaces the playback stream with a growable copy of the source.
            m_PCMAudioStream = new MemoryStream();
            MemoryStream memStreamPtr = (MemoryStream)Stream;
            memStreamPtr.WriteTo(m_PCMAudioStream);

            byte[] end = new byte[32000 * 2]; // 2 SECS
            // Appends 64000 zero bytes, two seconds of stereo 16-bit silence at 32000 bytes per
            // second.
            m_PCMAudioStream.Write(end, 0, end.Length);

            m_PCMAudioStream.Seek(0, SeekOrigin.Begin);
            // The PCM array holds the stream minus its first 48 bytes; the read fills all but its
            // last 48 bytes, which stay zero.
            m_byPCMBuffer = new byte[m_PCMAudioStream.Length - 48];
            Stream.Seek(48, SeekOrigin.Begin);
            Stream.Read(m_byPCMBuffer, 0, m_byPCMBuffer.Length - 48);

            // Local and remote wavegraphs are sized from the array length minus 48 and 320000, one
            // entry per 20 four-byte samples.
            m_sWaveGraphBufferLocal = new short[(m_byPCMBuffer.Length - 48 - 320000) / 4 / 20];
            m_sWaveGraphBufferRemote = new short[(m_byPCMBuffer.Length - 48 - 320000) / 4 / 20];
            // Reading starts at array index 320048 and steps 4 bytes per sample.
            int iCurrentPos = 320048;
            int iScaleCounter = 0;
            int iStoreCounter = 0;
            int iValue = 0;
            while (iStoreCounter < m_sWaveGraphBufferLocal.Length)
            {
                if (iCurrentPos < m_byPCMBuffer.Length)
                {
                    // Little-endian left-channel sample: low byte plus high byte x 256.
                    short TempShort = (short)(m_byPCMBuffer[iCurrentPos]);
                    TempShort = (short)(TempShort + (m_byPCMBuffer[iCurrentPos + 1] * 256));
                    iValue += TempShort;
                }
                iCurrentPos += 4;
                ++iScaleCounter;
                // Every 20 samples, the running value is divided by 20 and stored.
                if (iScaleCounter == 20)
                {
                    iValue = iValue / 20;
                    m_sWaveGraphBufferLocal[iStoreCounter] = (short)iValue;
                    ++iStoreCounter;
                    iScaleCounter = 0;
                }
            }

            // Duration from the audio bytes after the intro: bytes / 4 samples / 8; e.g. 384000
            // bytes give 12000.
            m_uiDisplay_CallDuration = (uint)((m_byPCMBuffer.Length - 48 - 320000) / 4 / 8);
            // The ready point covers the whole new stream in 4-byte samples.
            m_lReadySampleValue = (m_PCMAudioStream.Length - 48) / 4;// Divide by 4 for samples with length of X seconds

            // Lets ExportCall write a WAV for this SMS.
            m_bSMSVoice = true;

            // Playback starts at the intro end or at 0, as MoveToStart decides.
            MoveToStart();
        }

        /// <summary>
        /// Sequential layout with packing 1 and 4-byte arrays marshals to the 44-byte WAV header
        /// order.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        private struct SMSWAVEHEADER
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public byte[] byChunkID;

            public uint uiChunkSize;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public byte[] byFormat;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public byte[] bySubChunk1ID;
            public uint uiSubChunk1Size;
            public ushort usAudioFormat;
            public ushort usNumChannels;
            public uint uiSampleRate;
            public uint uiByteRate;
            public ushort usBlockAlign;
            public ushort usBitsPerSample;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public byte[] bySubChunk2ID;
            public uint uiSubChunk2Size;

            /// <summary>
            /// Allocates each ID array at its declared 4 bytes, which marshalling requires.
            /// </summary>
            public static SMSWAVEHEADER Create()
            {
                return new SMSWAVEHEADER()
                {
                    byChunkID = new byte[4],
                    byFormat = new byte[4],
                    bySubChunk1ID = new byte[4],
                    bySubChunk2ID = new byte[4]
                };
            }
        }
    }
}
