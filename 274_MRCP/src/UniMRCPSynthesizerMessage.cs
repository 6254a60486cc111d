/*
 * Managed view of a native speech synthesizer message. Every property and accessor reads or writes
 * the native object straight through the P/Invoke layer, with no managed copy, so each get or set
 * crosses into native code. Enum-typed values travel as ints and are cast on both sides. Jump
 * size, speak length, prosody rate and prosody volume each have a type getter that reports which
 * form the native value holds, plus getters and setters for each form. Wrappers built by the
 * synthesizer channel pass cMemoryOwn false, so they never own the native message.
 */
using System;
using System.Runtime.InteropServices;

/// <summary>Generic MRCP message with the speech synthesizer (SPEECHSYNTH type) type-specific properties and SWIG-generated low-level interfaces.</summary>
public class UniMRCPSynthesizerMessage : UniMRCPSynthesizerMessageBase {
  /// <summary>
  /// Native pointer typed as this class, kept apart from the upcast pointer handed to the base.
  /// </summary>
  private HandleRef swigCPtr;

  internal UniMRCPSynthesizerMessage(IntPtr cPtr, bool cMemoryOwn) : base(UniMRCPPINVOKE.UniMRCPSynthesizerMessage_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(UniMRCPSynthesizerMessage obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// The ownership flag is cleared before the throw, so a repeated call does not throw again; the
  /// handle is then left nonzero. Wrappers from UniMRCPSynthesizerChannel do not own memory and
  /// skip this branch, so they only zero the handle.
  /// </summary>
  protected override void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          throw new MethodAccessException("C++ destructor does not have public access");
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// Each string property is read from the native message on every get, and each set writes
  /// straight to the native field.
  /// </summary>
  public string speaker_profile { set { UniMRCPPINVOKE.UniMRCPSynthesizerMessage_speaker_profile_set(swigCPtr, value); } get { return UniMRCPPINVOKE.UniMRCPSynthesizerMessage_speaker_profile_get(swigCPtr); } }
  public string completion_reason { set { UniMRCPPINVOKE.UniMRCPSynthesizerMessage_completion_reason_set(swigCPtr, value); } get { return UniMRCPPINVOKE.UniMRCPSynthesizerMessage_completion_reason_get(swigCPtr); } }
  public string speech_marker { set { UniMRCPPINVOKE.UniMRCPSynthesizerMessage_speech_marker_set(swigCPtr, value); } get { return UniMRCPPINVOKE.UniMRCPSynthesizerMessage_speech_marker_get(swigCPtr); } }
  public string speech_language { set { UniMRCPPINVOKE.UniMRCPSynthesizerMessage_speech_language_set(swigCPtr, value); } get { return UniMRCPPINVOKE.UniMRCPSynthesizerMessage_speech_language_get(swigCPtr); } }
  public string fetch_hint { set { UniMRCPPINVOKE.UniMRCPSynthesizerMessage_fetch_hint_set(swigCPtr, value); } get { return UniMRCPPINVOKE.UniMRCPSynthesizerMessage_fetch_hint_get(swigCPtr); } }
  public string audio_fetch_hint { set { UniMRCPPINVOKE.UniMRCPSynthesizerMessage_audio_fetch_hint_set(swigCPtr, value); } get { return UniMRCPPINVOKE.UniMRCPSynthesizerMessage_audio_fetch_hint_get(swigCPtr); } }
  public string failed_uri { set { UniMRCPPINVOKE.UniMRCPSynthesizerMessage_failed_uri_set(swigCPtr, value); } get { return UniMRCPPINVOKE.UniMRCPSynthesizerMessage_failed_uri_get(swigCPtr); } }
  public string failed_uri_cause { set { UniMRCPPINVOKE.UniMRCPSynthesizerMessage_failed_uri_cause_set(swigCPtr, value); } get { return UniMRCPPINVOKE.UniMRCPSynthesizerMessage_failed_uri_cause_get(swigCPtr); } }
  public string lexicon_search_order { set { UniMRCPPINVOKE.UniMRCPSynthesizerMessage_lexicon_search_order_set(swigCPtr, value); } get { return UniMRCPPINVOKE.UniMRCPSynthesizerMessage_lexicon_search_order_get(swigCPtr); } }
  public string voice_name { set { UniMRCPPINVOKE.UniMRCPSynthesizerMessage_voice_name_set(swigCPtr, value); } get { return UniMRCPPINVOKE.UniMRCPSynthesizerMessage_voice_name_get(swigCPtr); } }
  /// <summary>
  /// These Boolean header values are stored natively; each get reads the current native value, not
  /// a cached one.
  /// </summary>
  public bool speak_restart { set { UniMRCPPINVOKE.UniMRCPSynthesizerMessage_speak_restart_set(swigCPtr, value); } get { return UniMRCPPINVOKE.UniMRCPSynthesizerMessage_speak_restart_get(swigCPtr); } }
  public bool load_lexicon { set { UniMRCPPINVOKE.UniMRCPSynthesizerMessage_load_lexicon_set(swigCPtr, value); } get { return UniMRCPPINVOKE.UniMRCPSynthesizerMessage_load_lexicon_get(swigCPtr); } }
  public bool kill_on_barge_in { set { UniMRCPPINVOKE.UniMRCPSynthesizerMessage_kill_on_barge_in_set(swigCPtr, value); } get { return UniMRCPPINVOKE.UniMRCPSynthesizerMessage_kill_on_barge_in_get(swigCPtr); } }
  /// <summary>
  /// The enum is sent as an int and cast back on get. A native value outside the enum still casts,
  /// giving an unnamed enum value.
  /// </summary>
  public UniMRCPSynthesizerCompletionCause completion_cause { set { UniMRCPPINVOKE.UniMRCPSynthesizerMessage_completion_cause_set(swigCPtr, (int)value); } get { return (UniMRCPSynthesizerCompletionCause)UniMRCPPINVOKE.UniMRCPSynthesizerMessage_completion_cause_get(swigCPtr); } }
  public uint voice_age { set { UniMRCPPINVOKE.UniMRCPSynthesizerMessage_voice_age_set(swigCPtr, value); } get { return UniMRCPPINVOKE.UniMRCPSynthesizerMessage_voice_age_get(swigCPtr); } }
  public uint voice_variant { set { UniMRCPPINVOKE.UniMRCPSynthesizerMessage_voice_variant_set(swigCPtr, value); } get { return UniMRCPPINVOKE.UniMRCPSynthesizerMessage_voice_variant_get(swigCPtr); } }
  public UniMRCPVoiceGender voice_gender { set { UniMRCPPINVOKE.UniMRCPSynthesizerMessage_voice_gender_set(swigCPtr, (int)value); } get { return (UniMRCPVoiceGender)UniMRCPPINVOKE.UniMRCPSynthesizerMessage_voice_gender_get(swigCPtr); } }
  /// <summary>
  /// Reports which form the jump size holds; this tells the caller whether JumpSizeNumericGet or
  /// JumpSizeTextGet applies.
  /// </summary>
  public UniMRCPSpeechLengthType JumpSizeTypeGet() {
    return (UniMRCPSpeechLengthType)UniMRCPPINVOKE.UniMRCPSynthesizerMessage_JumpSizeTypeGet(swigCPtr);
  }

  /// <summary>
  /// Returns a non-owning wrapper around the native length, so it stays valid only while this
  /// message does. A zero pointer gives null.
  /// </summary>
  public UniMRCPNumericSpeechLength JumpSizeNumericGet() {
    IntPtr cPtr = UniMRCPPINVOKE.UniMRCPSynthesizerMessage_JumpSizeNumericGet(swigCPtr);
    return (cPtr == IntPtr.Zero) ? null : new UniMRCPNumericSpeechLength(cPtr, false);
  }

  public string JumpSizeTextGet() {
    return UniMRCPPINVOKE.UniMRCPSynthesizerMessage_JumpSizeTextGet(swigCPtr);
  }

  /// <summary>
  /// Sets a numeric jump size from a length and unit in one call; the second overload takes the
  /// same data as a prebuilt wrapper.
  /// </summary>
  public void JumpSizeNumericSet(int length, UniMRCPSpeechUnit unit) {
    UniMRCPPINVOKE.UniMRCPSynthesizerMessage_JumpSizeNumericSet__SWIG_0(swigCPtr, length, (int)unit);
  }

  /// <summary>
  /// A null nsl is sent as a zero handle, and any native exception this raises is rethrown here.
  /// </summary>
  public void JumpSizeNumericSet(UniMRCPNumericSpeechLength nsl) {
    UniMRCPPINVOKE.UniMRCPSynthesizerMessage_JumpSizeNumericSet__SWIG_1(swigCPtr, UniMRCPNumericSpeechLength.getCPtr(nsl));
    if (UniMRCPPINVOKE.SWIGPendingException.Pending) throw UniMRCPPINVOKE.SWIGPendingException.Retrieve();
  }

  public void JumpSizeTextSet(string tag) {
    UniMRCPPINVOKE.UniMRCPSynthesizerMessage_JumpSizeTextSet(swigCPtr, tag);
  }

  /// <summary>
  /// Same pattern as jump size: read the type first, then the matching numeric or text getter.
  /// </summary>
  public UniMRCPSpeechLengthType SpeakLengthTypeGet() {
    return (UniMRCPSpeechLengthType)UniMRCPPINVOKE.UniMRCPSynthesizerMessage_SpeakLengthTypeGet(swigCPtr);
  }

  /// <summary>
  /// Non-owning wrapper; returns null when the native pointer is zero.
  /// </summary>
  public UniMRCPNumericSpeechLength SpeakLengthNumericGet() {
    IntPtr cPtr = UniMRCPPINVOKE.UniMRCPSynthesizerMessage_SpeakLengthNumericGet(swigCPtr);
    return (cPtr == IntPtr.Zero) ? null : new UniMRCPNumericSpeechLength(cPtr, false);
  }

  public string SpeakLengthTextGet() {
    return UniMRCPPINVOKE.UniMRCPSynthesizerMessage_SpeakLengthTextGet(swigCPtr);
  }

  public void SpeakLengthNumericSet(int length, UniMRCPSpeechUnit unit) {
    UniMRCPPINVOKE.UniMRCPSynthesizerMessage_SpeakLengthNumericSet__SWIG_0(swigCPtr, length, (int)unit);
  }

  /// <summary>
  /// Rethrows any pending native exception, as the jump size overload does.
  /// </summary>
  public void SpeakLengthNumericSet(UniMRCPNumericSpeechLength nsl) {
    UniMRCPPINVOKE.UniMRCPSynthesizerMessage_SpeakLengthNumericSet__SWIG_1(swigCPtr, UniMRCPNumericSpeechLength.getCPtr(nsl));
    if (UniMRCPPINVOKE.SWIGPendingException.Pending) throw UniMRCPPINVOKE.SWIGPendingException.Retrieve();
  }

  public void SpeakLengthTextSet(string tag) {
    UniMRCPPINVOKE.UniMRCPSynthesizerMessage_SpeakLengthTextSet(swigCPtr, tag);
  }

  /// <summary>
  /// Tells whether the rate is held as a label or as a relative value, which decides which getter
  /// below applies.
  /// </summary>
  public UniMRCPProsodyRateType ProsodyRateTypeGet() {
    return (UniMRCPProsodyRateType)UniMRCPPINVOKE.UniMRCPSynthesizerMessage_ProsodyRateTypeGet(swigCPtr);
  }

  public UniMRCPProsodyRateLabel ProsodyRateLabelGet() {
    return (UniMRCPProsodyRateLabel)UniMRCPPINVOKE.UniMRCPSynthesizerMessage_ProsodyRateLabelGet(swigCPtr);
  }

  public float ProsodyRateRelativeGet() {
    return UniMRCPPINVOKE.UniMRCPSynthesizerMessage_ProsodyRateRelativeGet(swigCPtr);
  }

  /// <summary>
  /// The label enum is passed as an int.
  /// </summary>
  public void ProsodyRateLabelSet(UniMRCPProsodyRateLabel label) {
    UniMRCPPINVOKE.UniMRCPSynthesizerMessage_ProsodyRateLabelSet(swigCPtr, (int)label);
  }

  public void ProsodyRateRelativeSet(float rate) {
    UniMRCPPINVOKE.UniMRCPSynthesizerMessage_ProsodyRateRelativeSet(swigCPtr, rate);
  }

  /// <summary>
  /// The volume can be held as a label, an absolute number or a relative value; this type says
  /// which getter applies.
  /// </summary>
  public UniMRCPProsodyVolumeType ProsodyVolumeTypeGet() {
    return (UniMRCPProsodyVolumeType)UniMRCPPINVOKE.UniMRCPSynthesizerMessage_ProsodyVolumeTypeGet(swigCPtr);
  }

  public UniMRCPProsodyVolumeLabel ProsodyVolumeLabelGet() {
    return (UniMRCPProsodyVolumeLabel)UniMRCPPINVOKE.UniMRCPSynthesizerMessage_ProsodyVolumeLabelGet(swigCPtr);
  }

  public float ProsodyVolumeNumericGet() {
    return UniMRCPPINVOKE.UniMRCPSynthesizerMessage_ProsodyVolumeNumericGet(swigCPtr);
  }

  public float ProsodyVolumeRelativeGet() {
    return UniMRCPPINVOKE.UniMRCPSynthesizerMessage_ProsodyVolumeRelativeGet(swigCPtr);
  }

  public void ProsodyVolumeLabelSet(UniMRCPProsodyVolumeLabel vol) {
    UniMRCPPINVOKE.UniMRCPSynthesizerMessage_ProsodyVolumeLabelSet(swigCPtr, (int)vol);
  }

  /// <summary>
  /// Sets an absolute volume. ProsodyVolumeRelativeSet below sets a relative one.
  /// </summary>
  public void ProsodyVolumeNumericSet(float absvol) {
    UniMRCPPINVOKE.UniMRCPSynthesizerMessage_ProsodyVolumeNumericSet(swigCPtr, absvol);
  }

  public void ProsodyVolumeRelativeSet(float relvol) {
    UniMRCPPINVOKE.UniMRCPSynthesizerMessage_ProsodyVolumeRelativeSet(swigCPtr, relvol);
  }

}
