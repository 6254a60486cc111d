// Plain stand-in for the UniMRCP client library (native code with its SWIG C# binding) that 274's
// wrappers and MRCPClient call: the entry points the wrappers use and the base classes they derive
// from. The native client is not installed on this machine: every call fails as a missing native
// library does (MRCPClient stays uninitialised and the devices skip speech). Only called members.
using System;
using System.Runtime.InteropServices;

class UniMRCPPINVOKE
{
  internal static DllNotFoundException NotInstalled()
  {
    return new DllNotFoundException("The UniMRCP client library is not installed on this machine.");
  }

  /// <summary>No native call runs, so none leaves an exception pending.</summary>
  public class SWIGPendingException
  {
    public static bool Pending => false;
    public static Exception Retrieve() => null;
  }

  public static IntPtr UniMRCPRecognizerChannel_CreateMessage__SWIG_0(HandleRef a0, int a1, bool a2) => throw NotInstalled();
  public static IntPtr UniMRCPRecognizerChannel_CreateMessage__SWIG_1(HandleRef a0, int a1) => throw NotInstalled();
  public static bool UniMRCPRecognizerChannel_OnMessageReceive(HandleRef a0, HandleRef a1) => throw NotInstalled();
  public static bool UniMRCPRecognizerChannel_OnMessageReceiveSwigExplicitUniMRCPRecognizerChannel(HandleRef a0, HandleRef a1) => throw NotInstalled();
  public static IntPtr UniMRCPRecognizerChannel_SWIGUpcast(IntPtr a0) => throw NotInstalled();
  public static void UniMRCPRecognizerChannel_director_connect(HandleRef a0, UniMRCPRecognizerChannel.SwigDelegateUniMRCPRecognizerChannel_0 a1, UniMRCPRecognizerChannel.SwigDelegateUniMRCPRecognizerChannel_1 a2, UniMRCPRecognizerChannel.SwigDelegateUniMRCPRecognizerChannel_2 a3, UniMRCPRecognizerChannel.SwigDelegateUniMRCPRecognizerChannel_3 a4) => throw NotInstalled();
  public static void UniMRCPRecognizerMessageBase_AddProperty(HandleRef a0, int a1) => throw NotInstalled();
  public static void UniMRCPRecognizerMessageBase_AddPropertyName(HandleRef a0, int a1) => throw NotInstalled();
  public static bool UniMRCPRecognizerMessageBase_CheckProperty(HandleRef a0, int a1) => throw NotInstalled();
  public static int UniMRCPRecognizerMessageBase_GetEventID(HandleRef a0) => throw NotInstalled();
  public static int UniMRCPRecognizerMessageBase_GetMethodID(HandleRef a0) => throw NotInstalled();
  public static void UniMRCPRecognizerMessageBase_LazyAddProperty(HandleRef a0, int a1) => throw NotInstalled();
  public static void UniMRCPRecognizerMessageBase_RemoveProperty(HandleRef a0, int a1) => throw NotInstalled();
  public static IntPtr UniMRCPRecognizerMessageBase_SWIGUpcast(IntPtr a0) => throw NotInstalled();
  public static IntPtr UniMRCPRecognizerMessage_SWIGUpcast(IntPtr a0) => throw NotInstalled();
  public static bool UniMRCPRecognizerMessage_cancel_if_queue_get(HandleRef a0) => throw NotInstalled();
  public static void UniMRCPRecognizerMessage_cancel_if_queue_set(HandleRef a0, bool a1) => throw NotInstalled();
  public static bool UniMRCPRecognizerMessage_clear_dtmf_buffer_get(HandleRef a0) => throw NotInstalled();
  public static void UniMRCPRecognizerMessage_clear_dtmf_buffer_set(HandleRef a0, bool a1) => throw NotInstalled();
  public static int UniMRCPRecognizerMessage_completion_cause_get(HandleRef a0) => throw NotInstalled();
  public static void UniMRCPRecognizerMessage_completion_cause_set(HandleRef a0, int a1) => throw NotInstalled();
  public static string UniMRCPRecognizerMessage_completion_reason_get(HandleRef a0) => throw NotInstalled();
  public static void UniMRCPRecognizerMessage_completion_reason_set(HandleRef a0, string a1) => throw NotInstalled();
  public static float UniMRCPRecognizerMessage_confidence_threshold_get(HandleRef a0) => throw NotInstalled();
  public static void UniMRCPRecognizerMessage_confidence_threshold_set(HandleRef a0, float a1) => throw NotInstalled();
  public static uint UniMRCPRecognizerMessage_dtmf_buffer_time_get(HandleRef a0) => throw NotInstalled();
  public static void UniMRCPRecognizerMessage_dtmf_buffer_time_set(HandleRef a0, uint a1) => throw NotInstalled();
  public static uint UniMRCPRecognizerMessage_dtmf_interdigit_timeout_get(HandleRef a0) => throw NotInstalled();
  public static void UniMRCPRecognizerMessage_dtmf_interdigit_timeout_set(HandleRef a0, uint a1) => throw NotInstalled();
  public static char UniMRCPRecognizerMessage_dtmf_term_char_get(HandleRef a0) => throw NotInstalled();
  public static void UniMRCPRecognizerMessage_dtmf_term_char_set(HandleRef a0, char a1) => throw NotInstalled();
  public static uint UniMRCPRecognizerMessage_dtmf_term_timeout_get(HandleRef a0) => throw NotInstalled();
  public static void UniMRCPRecognizerMessage_dtmf_term_timeout_set(HandleRef a0, uint a1) => throw NotInstalled();
  public static bool UniMRCPRecognizerMessage_early_no_match_get(HandleRef a0) => throw NotInstalled();
  public static void UniMRCPRecognizerMessage_early_no_match_set(HandleRef a0, bool a1) => throw NotInstalled();
  public static string UniMRCPRecognizerMessage_failed_uri_cause_get(HandleRef a0) => throw NotInstalled();
  public static void UniMRCPRecognizerMessage_failed_uri_cause_set(HandleRef a0, string a1) => throw NotInstalled();
  public static string UniMRCPRecognizerMessage_failed_uri_get(HandleRef a0) => throw NotInstalled();
  public static void UniMRCPRecognizerMessage_failed_uri_set(HandleRef a0, string a1) => throw NotInstalled();
  public static uint UniMRCPRecognizerMessage_hotword_max_duration_get(HandleRef a0) => throw NotInstalled();
  public static void UniMRCPRecognizerMessage_hotword_max_duration_set(HandleRef a0, uint a1) => throw NotInstalled();
  public static uint UniMRCPRecognizerMessage_hotword_min_duration_get(HandleRef a0) => throw NotInstalled();
  public static void UniMRCPRecognizerMessage_hotword_min_duration_set(HandleRef a0, uint a1) => throw NotInstalled();
  public static string UniMRCPRecognizerMessage_input_type_get(HandleRef a0) => throw NotInstalled();
  public static void UniMRCPRecognizerMessage_input_type_set(HandleRef a0, string a1) => throw NotInstalled();
  public static string UniMRCPRecognizerMessage_input_waveform_uri_get(HandleRef a0) => throw NotInstalled();
  public static void UniMRCPRecognizerMessage_input_waveform_uri_set(HandleRef a0, string a1) => throw NotInstalled();
  public static string UniMRCPRecognizerMessage_interpret_text_get(HandleRef a0) => throw NotInstalled();
  public static void UniMRCPRecognizerMessage_interpret_text_set(HandleRef a0, string a1) => throw NotInstalled();
  public static string UniMRCPRecognizerMessage_media_type_get(HandleRef a0) => throw NotInstalled();
  public static void UniMRCPRecognizerMessage_media_type_set(HandleRef a0, string a1) => throw NotInstalled();
  public static uint UniMRCPRecognizerMessage_n_best_list_length_get(HandleRef a0) => throw NotInstalled();
  public static void UniMRCPRecognizerMessage_n_best_list_length_set(HandleRef a0, uint a1) => throw NotInstalled();
  public static bool UniMRCPRecognizerMessage_new_audio_channel_get(HandleRef a0) => throw NotInstalled();
  public static void UniMRCPRecognizerMessage_new_audio_channel_set(HandleRef a0, bool a1) => throw NotInstalled();
  public static uint UniMRCPRecognizerMessage_no_input_timeout_get(HandleRef a0) => throw NotInstalled();
  public static void UniMRCPRecognizerMessage_no_input_timeout_set(HandleRef a0, uint a1) => throw NotInstalled();
  public static string UniMRCPRecognizerMessage_recognition_mode_get(HandleRef a0) => throw NotInstalled();
  public static void UniMRCPRecognizerMessage_recognition_mode_set(HandleRef a0, string a1) => throw NotInstalled();
  public static uint UniMRCPRecognizerMessage_recognition_timeout_get(HandleRef a0) => throw NotInstalled();
  public static void UniMRCPRecognizerMessage_recognition_timeout_set(HandleRef a0, uint a1) => throw NotInstalled();
  public static string UniMRCPRecognizerMessage_recognizer_context_block_get(HandleRef a0) => throw NotInstalled();
  public static void UniMRCPRecognizerMessage_recognizer_context_block_set(HandleRef a0, string a1) => throw NotInstalled();
  public static bool UniMRCPRecognizerMessage_save_waveform_get(HandleRef a0) => throw NotInstalled();
  public static void UniMRCPRecognizerMessage_save_waveform_set(HandleRef a0, bool a1) => throw NotInstalled();
  public static float UniMRCPRecognizerMessage_sensitivity_level_get(HandleRef a0) => throw NotInstalled();
  public static void UniMRCPRecognizerMessage_sensitivity_level_set(HandleRef a0, float a1) => throw NotInstalled();
  public static uint UniMRCPRecognizerMessage_speech_complete_timeout_get(HandleRef a0) => throw NotInstalled();
  public static void UniMRCPRecognizerMessage_speech_complete_timeout_set(HandleRef a0, uint a1) => throw NotInstalled();
  public static uint UniMRCPRecognizerMessage_speech_incomplete_timeout_get(HandleRef a0) => throw NotInstalled();
  public static void UniMRCPRecognizerMessage_speech_incomplete_timeout_set(HandleRef a0, uint a1) => throw NotInstalled();
  public static string UniMRCPRecognizerMessage_speech_language_get(HandleRef a0) => throw NotInstalled();
  public static void UniMRCPRecognizerMessage_speech_language_set(HandleRef a0, string a1) => throw NotInstalled();
  public static float UniMRCPRecognizerMessage_speed_vs_accuracy_get(HandleRef a0) => throw NotInstalled();
  public static void UniMRCPRecognizerMessage_speed_vs_accuracy_set(HandleRef a0, float a1) => throw NotInstalled();
  public static bool UniMRCPRecognizerMessage_start_input_timers_get(HandleRef a0) => throw NotInstalled();
  public static void UniMRCPRecognizerMessage_start_input_timers_set(HandleRef a0, bool a1) => throw NotInstalled();
  public static bool UniMRCPRecognizerMessage_ver_buffer_utterance_get(HandleRef a0) => throw NotInstalled();
  public static void UniMRCPRecognizerMessage_ver_buffer_utterance_set(HandleRef a0, bool a1) => throw NotInstalled();
  public static string UniMRCPRecognizerMessage_waveform_uri_get(HandleRef a0) => throw NotInstalled();
  public static void UniMRCPRecognizerMessage_waveform_uri_set(HandleRef a0, string a1) => throw NotInstalled();
  public static IntPtr UniMRCPRecorderChannel_CreateMessage__SWIG_0(HandleRef a0, int a1, bool a2) => throw NotInstalled();
  public static IntPtr UniMRCPRecorderChannel_CreateMessage__SWIG_1(HandleRef a0, int a1) => throw NotInstalled();
  public static bool UniMRCPRecorderChannel_OnMessageReceive(HandleRef a0, HandleRef a1) => throw NotInstalled();
  public static bool UniMRCPRecorderChannel_OnMessageReceiveSwigExplicitUniMRCPRecorderChannel(HandleRef a0, HandleRef a1) => throw NotInstalled();
  public static IntPtr UniMRCPRecorderChannel_SWIGUpcast(IntPtr a0) => throw NotInstalled();
  public static void UniMRCPRecorderChannel_director_connect(HandleRef a0, UniMRCPRecorderChannel.SwigDelegateUniMRCPRecorderChannel_0 a1, UniMRCPRecorderChannel.SwigDelegateUniMRCPRecorderChannel_1 a2, UniMRCPRecorderChannel.SwigDelegateUniMRCPRecorderChannel_2 a3, UniMRCPRecorderChannel.SwigDelegateUniMRCPRecorderChannel_3 a4) => throw NotInstalled();
  public static void UniMRCPRecorderMessageBase_AddProperty(HandleRef a0, int a1) => throw NotInstalled();
  public static void UniMRCPRecorderMessageBase_AddPropertyName(HandleRef a0, int a1) => throw NotInstalled();
  public static bool UniMRCPRecorderMessageBase_CheckProperty(HandleRef a0, int a1) => throw NotInstalled();
  public static int UniMRCPRecorderMessageBase_GetEventID(HandleRef a0) => throw NotInstalled();
  public static int UniMRCPRecorderMessageBase_GetMethodID(HandleRef a0) => throw NotInstalled();
  public static void UniMRCPRecorderMessageBase_LazyAddProperty(HandleRef a0, int a1) => throw NotInstalled();
  public static void UniMRCPRecorderMessageBase_RemoveProperty(HandleRef a0, int a1) => throw NotInstalled();
  public static IntPtr UniMRCPRecorderMessageBase_SWIGUpcast(IntPtr a0) => throw NotInstalled();
  public static IntPtr UniMRCPRecorderMessage_SWIGUpcast(IntPtr a0) => throw NotInstalled();
  public static bool UniMRCPRecorderMessage_capture_on_speech_get(HandleRef a0) => throw NotInstalled();
  public static void UniMRCPRecorderMessage_capture_on_speech_set(HandleRef a0, bool a1) => throw NotInstalled();
  public static int UniMRCPRecorderMessage_completion_cause_get(HandleRef a0) => throw NotInstalled();
  public static void UniMRCPRecorderMessage_completion_cause_set(HandleRef a0, int a1) => throw NotInstalled();
  public static string UniMRCPRecorderMessage_completion_reason_get(HandleRef a0) => throw NotInstalled();
  public static void UniMRCPRecorderMessage_completion_reason_set(HandleRef a0, string a1) => throw NotInstalled();
  public static string UniMRCPRecorderMessage_failed_uri_cause_get(HandleRef a0) => throw NotInstalled();
  public static void UniMRCPRecorderMessage_failed_uri_cause_set(HandleRef a0, string a1) => throw NotInstalled();
  public static string UniMRCPRecorderMessage_failed_uri_get(HandleRef a0) => throw NotInstalled();
  public static void UniMRCPRecorderMessage_failed_uri_set(HandleRef a0, string a1) => throw NotInstalled();
  public static uint UniMRCPRecorderMessage_final_silence_get(HandleRef a0) => throw NotInstalled();
  public static void UniMRCPRecorderMessage_final_silence_set(HandleRef a0, uint a1) => throw NotInstalled();
  public static uint UniMRCPRecorderMessage_max_time_get(HandleRef a0) => throw NotInstalled();
  public static void UniMRCPRecorderMessage_max_time_set(HandleRef a0, uint a1) => throw NotInstalled();
  public static string UniMRCPRecorderMessage_media_type_get(HandleRef a0) => throw NotInstalled();
  public static void UniMRCPRecorderMessage_media_type_set(HandleRef a0, string a1) => throw NotInstalled();
  public static bool UniMRCPRecorderMessage_new_audio_channel_get(HandleRef a0) => throw NotInstalled();
  public static void UniMRCPRecorderMessage_new_audio_channel_set(HandleRef a0, bool a1) => throw NotInstalled();
  public static uint UniMRCPRecorderMessage_no_input_timeout_get(HandleRef a0) => throw NotInstalled();
  public static void UniMRCPRecorderMessage_no_input_timeout_set(HandleRef a0, uint a1) => throw NotInstalled();
  public static string UniMRCPRecorderMessage_record_uri_get(HandleRef a0) => throw NotInstalled();
  public static void UniMRCPRecorderMessage_record_uri_set(HandleRef a0, string a1) => throw NotInstalled();
  public static float UniMRCPRecorderMessage_sensitivity_level_get(HandleRef a0) => throw NotInstalled();
  public static void UniMRCPRecorderMessage_sensitivity_level_set(HandleRef a0, float a1) => throw NotInstalled();
  public static bool UniMRCPRecorderMessage_start_input_timers_get(HandleRef a0) => throw NotInstalled();
  public static void UniMRCPRecorderMessage_start_input_timers_set(HandleRef a0, bool a1) => throw NotInstalled();
  public static uint UniMRCPRecorderMessage_trim_length_get(HandleRef a0) => throw NotInstalled();
  public static void UniMRCPRecorderMessage_trim_length_set(HandleRef a0, uint a1) => throw NotInstalled();
  public static bool UniMRCPRecorderMessage_ver_buffer_utterance_get(HandleRef a0) => throw NotInstalled();
  public static void UniMRCPRecorderMessage_ver_buffer_utterance_set(HandleRef a0, bool a1) => throw NotInstalled();
  public static bool UniMRCPStreamRxBuffered_AddData(HandleRef a0, byte[] a1, uint a2) => throw NotInstalled();
  public static void UniMRCPStreamRxBuffered_Flush(HandleRef a0) => throw NotInstalled();
  public static bool UniMRCPStreamRxBuffered_ReadFrame(HandleRef a0) => throw NotInstalled();
  public static IntPtr UniMRCPStreamRxBuffered_SWIGUpcast(IntPtr a0) => throw NotInstalled();
  public static bool UniMRCPStreamRxBuffered_SendDTMF(HandleRef a0, char a1) => throw NotInstalled();
  public static void UniMRCPStreamRxBuffered_director_connect(HandleRef a0, UniMRCPStreamRxBuffered.SwigDelegateUniMRCPStreamRxBuffered_0 a1) => throw NotInstalled();
  public static void UniMRCPStreamRxFile_Close(HandleRef a0) => throw NotInstalled();
  public static IntPtr UniMRCPStreamRxFile_SWIGUpcast(IntPtr a0) => throw NotInstalled();
  public static void UniMRCPStreamRxFile_director_connect(HandleRef a0, UniMRCPStreamRxFile.SwigDelegateUniMRCPStreamRxFile_0 a1, UniMRCPStreamRxFile.SwigDelegateUniMRCPStreamRxFile_1 a2) => throw NotInstalled();
  public static void UniMRCPStreamRxMemory_Close(HandleRef a0) => throw NotInstalled();
  public static void UniMRCPStreamRxMemory_OnEndOfPlayback(HandleRef a0) => throw NotInstalled();
  public static void UniMRCPStreamRxMemory_OnEndOfPlaybackSwigExplicitUniMRCPStreamRxMemory(HandleRef a0) => throw NotInstalled();
  public static bool UniMRCPStreamRxMemory_ReadFrame(HandleRef a0) => throw NotInstalled();
  public static void UniMRCPStreamRxMemory_Rewind(HandleRef a0) => throw NotInstalled();
  public static IntPtr UniMRCPStreamRxMemory_SWIGUpcast(IntPtr a0) => throw NotInstalled();
  public static void UniMRCPStreamRxMemory_SetMemory__SWIG_0(HandleRef a0, byte[] a1, uint a2, bool a3, int a4, bool a5) => throw NotInstalled();
  public static void UniMRCPStreamRxMemory_SetMemory__SWIG_1(HandleRef a0, byte[] a1, uint a2, bool a3, int a4) => throw NotInstalled();
  public static void UniMRCPStreamRxMemory_SetMemory__SWIG_2(HandleRef a0, byte[] a1, uint a2, bool a3) => throw NotInstalled();
  public static void UniMRCPStreamRxMemory_SetMemory__SWIG_3(HandleRef a0, byte[] a1, uint a2) => throw NotInstalled();
  public static void UniMRCPStreamRxMemory_SetPaused(HandleRef a0, bool a1) => throw NotInstalled();
  public static void UniMRCPStreamRxMemory_director_connect(HandleRef a0, UniMRCPStreamRxMemory.SwigDelegateUniMRCPStreamRxMemory_0 a1, UniMRCPStreamRxMemory.SwigDelegateUniMRCPStreamRxMemory_1 a2) => throw NotInstalled();
  public static uint UniMRCPStreamRx_GetDataSize(HandleRef a0) => throw NotInstalled();
  public static void UniMRCPStreamRx_OnClose(HandleRef a0) => throw NotInstalled();
  public static void UniMRCPStreamRx_OnCloseSwigExplicitUniMRCPStreamRx(HandleRef a0) => throw NotInstalled();
  public static bool UniMRCPStreamRx_ReadFrame(HandleRef a0) => throw NotInstalled();
  public static bool UniMRCPStreamRx_ReadFrameSwigExplicitUniMRCPStreamRx(HandleRef a0) => throw NotInstalled();
  public static bool UniMRCPStreamRx_SendDTMF(HandleRef a0, char a1) => throw NotInstalled();
  public static void UniMRCPStreamRx_SetData(HandleRef a0, byte[] a1, uint a2) => throw NotInstalled();
  public static void UniMRCPStreamRx_director_connect(HandleRef a0, UniMRCPStreamRx.SwigDelegateUniMRCPStreamRx_0 a1, UniMRCPStreamRx.SwigDelegateUniMRCPStreamRx_1 a2) => throw NotInstalled();
  public static char UniMRCPStreamTx_GetDTMF(HandleRef a0) => throw NotInstalled();
  public static void UniMRCPStreamTx_GetData(HandleRef a0, byte[] a1, uint a2) => throw NotInstalled();
  public static uint UniMRCPStreamTx_GetDataSize(HandleRef a0) => throw NotInstalled();
  public static bool UniMRCPStreamTx_HasAudio(HandleRef a0) => throw NotInstalled();
  public static void UniMRCPStreamTx_OnClose(HandleRef a0) => throw NotInstalled();
  public static void UniMRCPStreamTx_OnCloseSwigExplicitUniMRCPStreamTx(HandleRef a0) => throw NotInstalled();
  public static bool UniMRCPStreamTx_WriteFrame(HandleRef a0) => throw NotInstalled();
  public static bool UniMRCPStreamTx_WriteFrameSwigExplicitUniMRCPStreamTx(HandleRef a0) => throw NotInstalled();
  public static void UniMRCPStreamTx_director_connect(HandleRef a0, UniMRCPStreamTx.SwigDelegateUniMRCPStreamTx_0 a1, UniMRCPStreamTx.SwigDelegateUniMRCPStreamTx_1 a2) => throw NotInstalled();
  public static IntPtr UniMRCPSynthesizerChannel_CreateMessage__SWIG_0(HandleRef a0, int a1, bool a2) => throw NotInstalled();
  public static IntPtr UniMRCPSynthesizerChannel_CreateMessage__SWIG_1(HandleRef a0, int a1) => throw NotInstalled();
  public static bool UniMRCPSynthesizerChannel_OnMessageReceive(HandleRef a0, HandleRef a1) => throw NotInstalled();
  public static bool UniMRCPSynthesizerChannel_OnMessageReceiveSwigExplicitUniMRCPSynthesizerChannel(HandleRef a0, HandleRef a1) => throw NotInstalled();
  public static IntPtr UniMRCPSynthesizerChannel_SWIGUpcast(IntPtr a0) => throw NotInstalled();
  public static void UniMRCPSynthesizerChannel_director_connect(HandleRef a0, UniMRCPSynthesizerChannel.SwigDelegateUniMRCPSynthesizerChannel_0 a1, UniMRCPSynthesizerChannel.SwigDelegateUniMRCPSynthesizerChannel_1 a2, UniMRCPSynthesizerChannel.SwigDelegateUniMRCPSynthesizerChannel_2 a3, UniMRCPSynthesizerChannel.SwigDelegateUniMRCPSynthesizerChannel_3 a4) => throw NotInstalled();
  public static void UniMRCPSynthesizerMessageBase_AddProperty(HandleRef a0, int a1) => throw NotInstalled();
  public static void UniMRCPSynthesizerMessageBase_AddPropertyName(HandleRef a0, int a1) => throw NotInstalled();
  public static bool UniMRCPSynthesizerMessageBase_CheckProperty(HandleRef a0, int a1) => throw NotInstalled();
  public static int UniMRCPSynthesizerMessageBase_GetEventID(HandleRef a0) => throw NotInstalled();
  public static int UniMRCPSynthesizerMessageBase_GetMethodID(HandleRef a0) => throw NotInstalled();
  public static void UniMRCPSynthesizerMessageBase_LazyAddProperty(HandleRef a0, int a1) => throw NotInstalled();
  public static void UniMRCPSynthesizerMessageBase_RemoveProperty(HandleRef a0, int a1) => throw NotInstalled();
  public static IntPtr UniMRCPSynthesizerMessageBase_SWIGUpcast(IntPtr a0) => throw NotInstalled();
  public static IntPtr UniMRCPSynthesizerMessage_JumpSizeNumericGet(HandleRef a0) => throw NotInstalled();
  public static void UniMRCPSynthesizerMessage_JumpSizeNumericSet__SWIG_0(HandleRef a0, int a1, int a2) => throw NotInstalled();
  public static void UniMRCPSynthesizerMessage_JumpSizeNumericSet__SWIG_1(HandleRef a0, HandleRef a1) => throw NotInstalled();
  public static string UniMRCPSynthesizerMessage_JumpSizeTextGet(HandleRef a0) => throw NotInstalled();
  public static void UniMRCPSynthesizerMessage_JumpSizeTextSet(HandleRef a0, string a1) => throw NotInstalled();
  public static int UniMRCPSynthesizerMessage_JumpSizeTypeGet(HandleRef a0) => throw NotInstalled();
  public static int UniMRCPSynthesizerMessage_ProsodyRateLabelGet(HandleRef a0) => throw NotInstalled();
  public static void UniMRCPSynthesizerMessage_ProsodyRateLabelSet(HandleRef a0, int a1) => throw NotInstalled();
  public static float UniMRCPSynthesizerMessage_ProsodyRateRelativeGet(HandleRef a0) => throw NotInstalled();
  public static void UniMRCPSynthesizerMessage_ProsodyRateRelativeSet(HandleRef a0, float a1) => throw NotInstalled();
  public static int UniMRCPSynthesizerMessage_ProsodyRateTypeGet(HandleRef a0) => throw NotInstalled();
  public static int UniMRCPSynthesizerMessage_ProsodyVolumeLabelGet(HandleRef a0) => throw NotInstalled();
  public static void UniMRCPSynthesizerMessage_ProsodyVolumeLabelSet(HandleRef a0, int a1) => throw NotInstalled();
  public static float UniMRCPSynthesizerMessage_ProsodyVolumeNumericGet(HandleRef a0) => throw NotInstalled();
  public static void UniMRCPSynthesizerMessage_ProsodyVolumeNumericSet(HandleRef a0, float a1) => throw NotInstalled();
  public static float UniMRCPSynthesizerMessage_ProsodyVolumeRelativeGet(HandleRef a0) => throw NotInstalled();
  public static void UniMRCPSynthesizerMessage_ProsodyVolumeRelativeSet(HandleRef a0, float a1) => throw NotInstalled();
  public static int UniMRCPSynthesizerMessage_ProsodyVolumeTypeGet(HandleRef a0) => throw NotInstalled();
  public static IntPtr UniMRCPSynthesizerMessage_SWIGUpcast(IntPtr a0) => throw NotInstalled();
  public static IntPtr UniMRCPSynthesizerMessage_SpeakLengthNumericGet(HandleRef a0) => throw NotInstalled();
  public static void UniMRCPSynthesizerMessage_SpeakLengthNumericSet__SWIG_0(HandleRef a0, int a1, int a2) => throw NotInstalled();
  public static void UniMRCPSynthesizerMessage_SpeakLengthNumericSet__SWIG_1(HandleRef a0, HandleRef a1) => throw NotInstalled();
  public static string UniMRCPSynthesizerMessage_SpeakLengthTextGet(HandleRef a0) => throw NotInstalled();
  public static void UniMRCPSynthesizerMessage_SpeakLengthTextSet(HandleRef a0, string a1) => throw NotInstalled();
  public static int UniMRCPSynthesizerMessage_SpeakLengthTypeGet(HandleRef a0) => throw NotInstalled();
  public static string UniMRCPSynthesizerMessage_audio_fetch_hint_get(HandleRef a0) => throw NotInstalled();
  public static void UniMRCPSynthesizerMessage_audio_fetch_hint_set(HandleRef a0, string a1) => throw NotInstalled();
  public static int UniMRCPSynthesizerMessage_completion_cause_get(HandleRef a0) => throw NotInstalled();
  public static void UniMRCPSynthesizerMessage_completion_cause_set(HandleRef a0, int a1) => throw NotInstalled();
  public static string UniMRCPSynthesizerMessage_completion_reason_get(HandleRef a0) => throw NotInstalled();
  public static void UniMRCPSynthesizerMessage_completion_reason_set(HandleRef a0, string a1) => throw NotInstalled();
  public static string UniMRCPSynthesizerMessage_failed_uri_cause_get(HandleRef a0) => throw NotInstalled();
  public static void UniMRCPSynthesizerMessage_failed_uri_cause_set(HandleRef a0, string a1) => throw NotInstalled();
  public static string UniMRCPSynthesizerMessage_failed_uri_get(HandleRef a0) => throw NotInstalled();
  public static void UniMRCPSynthesizerMessage_failed_uri_set(HandleRef a0, string a1) => throw NotInstalled();
  public static string UniMRCPSynthesizerMessage_fetch_hint_get(HandleRef a0) => throw NotInstalled();
  public static void UniMRCPSynthesizerMessage_fetch_hint_set(HandleRef a0, string a1) => throw NotInstalled();
  public static bool UniMRCPSynthesizerMessage_kill_on_barge_in_get(HandleRef a0) => throw NotInstalled();
  public static void UniMRCPSynthesizerMessage_kill_on_barge_in_set(HandleRef a0, bool a1) => throw NotInstalled();
  public static string UniMRCPSynthesizerMessage_lexicon_search_order_get(HandleRef a0) => throw NotInstalled();
  public static void UniMRCPSynthesizerMessage_lexicon_search_order_set(HandleRef a0, string a1) => throw NotInstalled();
  public static bool UniMRCPSynthesizerMessage_load_lexicon_get(HandleRef a0) => throw NotInstalled();
  public static void UniMRCPSynthesizerMessage_load_lexicon_set(HandleRef a0, bool a1) => throw NotInstalled();
  public static bool UniMRCPSynthesizerMessage_speak_restart_get(HandleRef a0) => throw NotInstalled();
  public static void UniMRCPSynthesizerMessage_speak_restart_set(HandleRef a0, bool a1) => throw NotInstalled();
  public static string UniMRCPSynthesizerMessage_speaker_profile_get(HandleRef a0) => throw NotInstalled();
  public static void UniMRCPSynthesizerMessage_speaker_profile_set(HandleRef a0, string a1) => throw NotInstalled();
  public static string UniMRCPSynthesizerMessage_speech_language_get(HandleRef a0) => throw NotInstalled();
  public static void UniMRCPSynthesizerMessage_speech_language_set(HandleRef a0, string a1) => throw NotInstalled();
  public static string UniMRCPSynthesizerMessage_speech_marker_get(HandleRef a0) => throw NotInstalled();
  public static void UniMRCPSynthesizerMessage_speech_marker_set(HandleRef a0, string a1) => throw NotInstalled();
  public static uint UniMRCPSynthesizerMessage_voice_age_get(HandleRef a0) => throw NotInstalled();
  public static void UniMRCPSynthesizerMessage_voice_age_set(HandleRef a0, uint a1) => throw NotInstalled();
  public static int UniMRCPSynthesizerMessage_voice_gender_get(HandleRef a0) => throw NotInstalled();
  public static void UniMRCPSynthesizerMessage_voice_gender_set(HandleRef a0, int a1) => throw NotInstalled();
  public static string UniMRCPSynthesizerMessage_voice_name_get(HandleRef a0) => throw NotInstalled();
  public static void UniMRCPSynthesizerMessage_voice_name_set(HandleRef a0, string a1) => throw NotInstalled();
  public static uint UniMRCPSynthesizerMessage_voice_variant_get(HandleRef a0) => throw NotInstalled();
  public static void UniMRCPSynthesizerMessage_voice_variant_set(HandleRef a0, uint a1) => throw NotInstalled();
  public static void delete_UniMRCPRecognizerChannel(HandleRef a0) => throw NotInstalled();
  public static void delete_UniMRCPRecorderChannel(HandleRef a0) => throw NotInstalled();
  public static void delete_UniMRCPStreamRx(HandleRef a0) => throw NotInstalled();
  public static void delete_UniMRCPStreamRxBuffered(HandleRef a0) => throw NotInstalled();
  public static void delete_UniMRCPStreamRxFile(HandleRef a0) => throw NotInstalled();
  public static void delete_UniMRCPStreamRxMemory(HandleRef a0) => throw NotInstalled();
  public static void delete_UniMRCPStreamTx(HandleRef a0) => throw NotInstalled();
  public static void delete_UniMRCPSynthesizerChannel(HandleRef a0) => throw NotInstalled();
  public static IntPtr new_UniMRCPRecognizerChannel(HandleRef a0, HandleRef a1) => throw NotInstalled();
  public static IntPtr new_UniMRCPRecorderChannel(HandleRef a0, HandleRef a1) => throw NotInstalled();
  public static IntPtr new_UniMRCPStreamRx() => throw NotInstalled();
  public static IntPtr new_UniMRCPStreamRxBuffered() => throw NotInstalled();
  public static IntPtr new_UniMRCPStreamRxFile__SWIG_0(string a0, uint a1, int a2, bool a3) => throw NotInstalled();
  public static IntPtr new_UniMRCPStreamRxFile__SWIG_1(string a0, uint a1, int a2) => throw NotInstalled();
  public static IntPtr new_UniMRCPStreamRxFile__SWIG_2(string a0, uint a1) => throw NotInstalled();
  public static IntPtr new_UniMRCPStreamRxFile__SWIG_3(string a0) => throw NotInstalled();
  public static IntPtr new_UniMRCPStreamRxMemory__SWIG_0(byte[] a0, uint a1, bool a2, int a3, bool a4) => throw NotInstalled();
  public static IntPtr new_UniMRCPStreamRxMemory__SWIG_1(byte[] a0, uint a1, bool a2, int a3) => throw NotInstalled();
  public static IntPtr new_UniMRCPStreamRxMemory__SWIG_2(byte[] a0, uint a1, bool a2) => throw NotInstalled();
  public static IntPtr new_UniMRCPStreamRxMemory__SWIG_3(byte[] a0, uint a1) => throw NotInstalled();
  public static IntPtr new_UniMRCPStreamTx() => throw NotInstalled();
  public static IntPtr new_UniMRCPSynthesizerChannel(HandleRef a0, HandleRef a1) => throw NotInstalled();
}

/// <summary>
/// What every wrapper over a native object holds: the pointer, its ownership and Dispose. No native
/// object can be made here, so the pointer stays zero.
/// </summary>
public abstract class UniMRCPNativeObject : IDisposable
{
  protected bool swigCMemOwn;
  private HandleRef swigCPtr;

  internal UniMRCPNativeObject(IntPtr cPtr, bool cMemoryOwn)
  {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(UniMRCPNativeObject obj)
  {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  public void Dispose()
  {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing)
  {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }
}

public class UniMRCPClient : UniMRCPNativeObject
{
  public UniMRCPClient(string root_dir, bool detached) : base(IntPtr.Zero, true) { throw UniMRCPPINVOKE.NotInstalled(); }
  public static void StaticInitialize(string root_dir, UniMRCPLogPriority log_prio, UniMRCPLogOutput log_out, string log_file) { throw UniMRCPPINVOKE.NotInstalled(); }
  public static void StaticDeinitialize() { throw UniMRCPPINVOKE.NotInstalled(); }
  public void Destroy() { throw UniMRCPPINVOKE.NotInstalled(); }
}

public class UniMRCPClientSession : UniMRCPNativeObject
{
  public UniMRCPClientSession(UniMRCPClient client, string profile) : base(IntPtr.Zero, true) { throw UniMRCPPINVOKE.NotInstalled(); }
  public virtual bool OnUpdate(UniMRCPSigStatusCode status) { throw UniMRCPPINVOKE.NotInstalled(); }
  public virtual bool OnTerminate(UniMRCPSigStatusCode status) { throw UniMRCPPINVOKE.NotInstalled(); }
  public virtual bool OnTerminateEvent() { throw UniMRCPPINVOKE.NotInstalled(); }
  public string GetID() { throw UniMRCPPINVOKE.NotInstalled(); }
}

public class UniMRCPClientChannel : UniMRCPNativeObject
{
  internal UniMRCPClientChannel(IntPtr cPtr, bool cMemoryOwn) : base(cPtr, cMemoryOwn) { }
  public virtual bool OnAdd(UniMRCPSigStatusCode status) { throw UniMRCPPINVOKE.NotInstalled(); }
  public virtual bool OnRemove(UniMRCPSigStatusCode status) { throw UniMRCPPINVOKE.NotInstalled(); }
  public virtual bool OnTerminateEvent() { throw UniMRCPPINVOKE.NotInstalled(); }
}

public class UniMRCPMessage : UniMRCPNativeObject
{
  internal UniMRCPMessage(IntPtr cPtr, bool cMemoryOwn) : base(cPtr, cMemoryOwn) { }
  public string content_type { set { throw UniMRCPPINVOKE.NotInstalled(); } get { throw UniMRCPPINVOKE.NotInstalled(); } }
  public string content_id { set { throw UniMRCPPINVOKE.NotInstalled(); } get { throw UniMRCPPINVOKE.NotInstalled(); } }
  public string logging_tag { set { throw UniMRCPPINVOKE.NotInstalled(); } get { throw UniMRCPPINVOKE.NotInstalled(); } }
  public UniMRCPMessageType GetMsgType() { throw UniMRCPPINVOKE.NotInstalled(); }
  public UniMRCPStatusCode GetStatusCode() { throw UniMRCPPINVOKE.NotInstalled(); }
  public UniMRCPRequestState GetRequestState() { throw UniMRCPPINVOKE.NotInstalled(); }
  public string GetBody() { throw UniMRCPPINVOKE.NotInstalled(); }
  public void SetBody(string body) { throw UniMRCPPINVOKE.NotInstalled(); }
  public void SetBody(byte[] body) { throw UniMRCPPINVOKE.NotInstalled(); }
  public bool Send() { throw UniMRCPPINVOKE.NotInstalled(); }
}

public class UniMRCPAudioTermination : UniMRCPNativeObject
{
  public UniMRCPAudioTermination(UniMRCPClientSession session) : base(IntPtr.Zero, true) { throw UniMRCPPINVOKE.NotInstalled(); }
  public virtual UniMRCPStreamTx OnStreamOpenTx(bool enabled, byte payload_type, string name, string format, byte channels, uint freq) { throw UniMRCPPINVOKE.NotInstalled(); }
  public virtual UniMRCPStreamRx OnStreamOpenRx(bool enabled, byte payload_type, string name, string format, byte channels, uint freq) { throw UniMRCPPINVOKE.NotInstalled(); }
  public void AddCapability(string codec, UniMRCPSampleRate rates) { throw UniMRCPPINVOKE.NotInstalled(); }
  public void SetDirection(UniMRCPStreamDirection dir) { throw UniMRCPPINVOKE.NotInstalled(); }
  public void EnableDTMFGenerator() { throw UniMRCPPINVOKE.NotInstalled(); }
  public void EnableDTMFDetector() { throw UniMRCPPINVOKE.NotInstalled(); }
}

public class UniMRCPNumericSpeechLength : UniMRCPNativeObject
{
  internal UniMRCPNumericSpeechLength(IntPtr cPtr, bool cMemoryOwn) : base(cPtr, cMemoryOwn) { }
}
