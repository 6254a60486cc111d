namespace BrariTo.RAI.Resources {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class strings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal strings() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("BrariTo.RAI.Resources.strings", typeof(strings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string IDE_ARCHIVE_MEDIA_NO_LONGER_AVAILABLE {
            get {
                return ResourceManager.GetString("IDE_ARCHIVE_MEDIA_NO_LONGER_AVAILABLE", resourceCulture);
            }
        }
        
        public static string IDS_ANNOTATION {
            get {
                return ResourceManager.GetString("IDS_ANNOTATION", resourceCulture);
            }
        }
        
        public static string IDS_ANNOTATION_ERROR_DESC {
            get {
                return ResourceManager.GetString("IDS_ANNOTATION_ERROR_DESC", resourceCulture);
            }
        }
        
        public static string IDS_ANNOTATION_ERROR_TITLE {
            get {
                return ResourceManager.GetString("IDS_ANNOTATION_ERROR_TITLE", resourceCulture);
            }
        }
        
        public static string IDS_ANNOTATION_FIELD_NAME {
            get {
                return ResourceManager.GetString("IDS_ANNOTATION_FIELD_NAME", resourceCulture);
            }
        }
        
        public static string IDS_ANNOTATION_TOOLTIP {
            get {
                return ResourceManager.GetString("IDS_ANNOTATION_TOOLTIP", resourceCulture);
            }
        }
        
        public static string IDS_ARCHIVE_MEDIA_REQUEST_QUEUED {
            get {
                return ResourceManager.GetString("IDS_ARCHIVE_MEDIA_REQUEST_QUEUED", resourceCulture);
            }
        }
        
        public static string IDS_ARCHIVE_MEDIA_TO_MANY_REQUESTS {
            get {
                return ResourceManager.GetString("IDS_ARCHIVE_MEDIA_TO_MANY_REQUESTS", resourceCulture);
            }
        }
        
        public static string IDS_AUDIO_BOOST {
            get {
                return ResourceManager.GetString("IDS_AUDIO_BOOST", resourceCulture);
            }
        }
        
        public static string IDS_AUDIO_BOOST_OFF {
            get {
                return ResourceManager.GetString("IDS_AUDIO_BOOST_OFF", resourceCulture);
            }
        }
        
        public static string IDS_AUDIO_BOOST_ON {
            get {
                return ResourceManager.GetString("IDS_AUDIO_BOOST_ON", resourceCulture);
            }
        }
        
        public static string IDS_AUDIO_EFFECTS_TOOLTIP {
            get {
                return ResourceManager.GetString("IDS_AUDIO_EFFECTS_TOOLTIP", resourceCulture);
            }
        }
        
        public static string IDS_AUTHENTICATION_TOOLTIP {
            get {
                return ResourceManager.GetString("IDS_AUTHENTICATION_TOOLTIP", resourceCulture);
            }
        }
        
        public static string IDS_AUTO_VOLUME {
            get {
                return ResourceManager.GetString("IDS_AUTO_VOLUME", resourceCulture);
            }
        }
        
        public static string IDS_AUTOMATIC_VOLUME_CONTROL_OFF {
            get {
                return ResourceManager.GetString("IDS_AUTOMATIC_VOLUME_CONTROL_OFF", resourceCulture);
            }
        }
        
        public static string IDS_AUTOMATIC_VOLUME_CONTROL_ON {
            get {
                return ResourceManager.GetString("IDS_AUTOMATIC_VOLUME_CONTROL_ON", resourceCulture);
            }
        }
        
        public static string IDS_CALCULATED_DIGITAL_SIG {
            get {
                return ResourceManager.GetString("IDS_CALCULATED_DIGITAL_SIG", resourceCulture);
            }
        }
        
        public static string IDS_CALL {
            get {
                return ResourceManager.GetString("IDS_CALL", resourceCulture);
            }
        }
        
        public static string IDS_CALL_AUDIO_MONO {
            get {
                return ResourceManager.GetString("IDS_CALL_AUDIO_MONO", resourceCulture);
            }
        }
        
        public static string IDS_CALL_AUDIO_STEREO {
            get {
                return ResourceManager.GetString("IDS_CALL_AUDIO_STEREO", resourceCulture);
            }
        }
        
        public static string IDS_CALL_AUTHENTIC {
            get {
                return ResourceManager.GetString("IDS_CALL_AUTHENTIC", resourceCulture);
            }
        }
        
        public static string IDS_CALL_COMPRESSED {
            get {
                return ResourceManager.GetString("IDS_CALL_COMPRESSED", resourceCulture);
            }
        }
        
        public static string IDS_CALL_EXPORT {
            get {
                return ResourceManager.GetString("IDS_CALL_EXPORT", resourceCulture);
            }
        }
        
        public static string IDS_CALL_EXPORT_AUTH_DESC {
            get {
                return ResourceManager.GetString("IDS_CALL_EXPORT_AUTH_DESC", resourceCulture);
            }
        }
        
        public static string IDS_CALL_EXPORT_AUTH_TITLE {
            get {
                return ResourceManager.GetString("IDS_CALL_EXPORT_AUTH_TITLE", resourceCulture);
            }
        }
        
        public static string IDS_CALL_EXPORT_CALC_DIGITAL_SIG {
            get {
                return ResourceManager.GetString("IDS_CALL_EXPORT_CALC_DIGITAL_SIG", resourceCulture);
            }
        }
        
        public static string IDS_CALL_EXPORT_CALL_UNAUTHENTIC {
            get {
                return ResourceManager.GetString("IDS_CALL_EXPORT_CALL_UNAUTHENTIC", resourceCulture);
            }
        }
        
        public static string IDS_CALL_EXPORT_COULDNT_AUTHENTICATE {
            get {
                return ResourceManager.GetString("IDS_CALL_EXPORT_COULDNT_AUTHENTICATE", resourceCulture);
            }
        }
        
        public static string IDS_CALL_EXPORT_DIGITAL_SIG {
            get {
                return ResourceManager.GetString("IDS_CALL_EXPORT_DIGITAL_SIG", resourceCulture);
            }
        }
        
        public static string IDS_CALL_EXPORT_END_TIME {
            get {
                return ResourceManager.GetString("IDS_CALL_EXPORT_END_TIME", resourceCulture);
            }
        }
        
        public static string IDS_CALL_EXPORT_EXPORTED_AS_HIGH {
            get {
                return ResourceManager.GetString("IDS_CALL_EXPORT_EXPORTED_AS_HIGH", resourceCulture);
            }
        }
        
        public static string IDS_CALL_EXPORT_EXPORTED_AS_LOW {
            get {
                return ResourceManager.GetString("IDS_CALL_EXPORT_EXPORTED_AS_LOW", resourceCulture);
            }
        }
        
        public static string IDS_CALL_EXPORT_INCOMING {
            get {
                return ResourceManager.GetString("IDS_CALL_EXPORT_INCOMING", resourceCulture);
            }
        }
        
        public static string IDS_CALL_EXPORT_OUTGOING {
            get {
                return ResourceManager.GetString("IDS_CALL_EXPORT_OUTGOING", resourceCulture);
            }
        }
        
        public static string IDS_CALL_EXPORT_PARTIAL_COMP {
            get {
                return ResourceManager.GetString("IDS_CALL_EXPORT_PARTIAL_COMP", resourceCulture);
            }
        }
        
        public static string IDS_CALL_EXPORT_PROGRESS {
            get {
                return ResourceManager.GetString("IDS_CALL_EXPORT_PROGRESS", resourceCulture);
            }
        }
        
        public static string IDS_CALL_EXPORT_SETTINGS {
            get {
                return ResourceManager.GetString("IDS_CALL_EXPORT_SETTINGS", resourceCulture);
            }
        }
        
        public static string IDS_CALL_EXPORT_START_TIME {
            get {
                return ResourceManager.GetString("IDS_CALL_EXPORT_START_TIME", resourceCulture);
            }
        }
        
        public static string IDS_CALL_EXPORT_TITLE {
            get {
                return ResourceManager.GetString("IDS_CALL_EXPORT_TITLE", resourceCulture);
            }
        }
        
        public static string IDS_CALL_EXPORT_TURRET {
            get {
                return ResourceManager.GetString("IDS_CALL_EXPORT_TURRET", resourceCulture);
            }
        }
        
        public static string IDS_CALL_EXPORT_UNKNOWN {
            get {
                return ResourceManager.GetString("IDS_CALL_EXPORT_UNKNOWN", resourceCulture);
            }
        }
        
        public static string IDS_CALL_IS {
            get {
                return ResourceManager.GetString("IDS_CALL_IS", resourceCulture);
            }
        }
        
        public static string IDS_CALL_SELECTION_EXPORT_DURATION {
            get {
                return ResourceManager.GetString("IDS_CALL_SELECTION_EXPORT_DURATION", resourceCulture);
            }
        }
        
        public static string IDS_CALL_SELECTION_EXPORT_END_TIME {
            get {
                return ResourceManager.GetString("IDS_CALL_SELECTION_EXPORT_END_TIME", resourceCulture);
            }
        }
        
        public static string IDS_CALL_SELECTION_EXPORT_START_TIME {
            get {
                return ResourceManager.GetString("IDS_CALL_SELECTION_EXPORT_START_TIME", resourceCulture);
            }
        }
        
        public static string IDS_CALL_UNAUTHENTIC {
            get {
                return ResourceManager.GetString("IDS_CALL_UNAUTHENTIC", resourceCulture);
            }
        }
        
        public static string IDS_CALL_UNAVAILABLE {
            get {
                return ResourceManager.GetString("IDS_CALL_UNAVAILABLE", resourceCulture);
            }
        }
        
        public static string IDS_CANCEL_BUTTON {
            get {
                return ResourceManager.GetString("IDS_CANCEL_BUTTON", resourceCulture);
            }
        }
        
        public static string IDS_CANNOT_AUTHENTICATE {
            get {
                return ResourceManager.GetString("IDS_CANNOT_AUTHENTICATE", resourceCulture);
            }
        }
        
        public static string IDS_CANNOT_LIVE_ACQUIRE {
            get {
                return ResourceManager.GetString("IDS_CANNOT_LIVE_ACQUIRE", resourceCulture);
            }
        }
        
        public static string IDS_CANNOT_LIVE_ACQUIRE_THIS {
            get {
                return ResourceManager.GetString("IDS_CANNOT_LIVE_ACQUIRE_THIS", resourceCulture);
            }
        }
        
        public static string IDS_CANNOT_REPLAY_CALL {
            get {
                return ResourceManager.GetString("IDS_CANNOT_REPLAY_CALL", resourceCulture);
            }
        }
        
        public static string IDS_CANNOT_REPLAY_THIS_CALL {
            get {
                return ResourceManager.GetString("IDS_CANNOT_REPLAY_THIS_CALL", resourceCulture);
            }
        }
        
        public static string IDS_CANT_DEL_PREV_EXPORT_FILE {
            get {
                return ResourceManager.GetString("IDS_CANT_DEL_PREV_EXPORT_FILE", resourceCulture);
            }
        }
        
        public static string IDS_CANT_DET_CALLS_REPLAY {
            get {
                return ResourceManager.GetString("IDS_CANT_DET_CALLS_REPLAY", resourceCulture);
            }
        }
        
        public static string IDS_CHANNEL_NAME {
            get {
                return ResourceManager.GetString("IDS_CHANNEL_NAME", resourceCulture);
            }
        }
        
        public static string IDS_CHANNEL_TEXT {
            get {
                return ResourceManager.GetString("IDS_CHANNEL_TEXT", resourceCulture);
            }
        }
        
        public static string IDS_COMMS_ERROR {
            get {
                return ResourceManager.GetString("IDS_COMMS_ERROR", resourceCulture);
            }
        }
        
        public static string IDS_COMPANY_NAME {
            get {
                return ResourceManager.GetString("IDS_COMPANY_NAME", resourceCulture);
            }
        }
        
        public static string IDS_CONFIGURE_LOGGING {
            get {
                return ResourceManager.GetString("IDS_CONFIGURE_LOGGING", resourceCulture);
            }
        }
        
        public static string IDS_CONTACT_ADMIN {
            get {
                return ResourceManager.GetString("IDS_CONTACT_ADMIN", resourceCulture);
            }
        }
        
        public static string IDS_COPYRIGHT {
            get {
                return ResourceManager.GetString("IDS_COPYRIGHT", resourceCulture);
            }
        }
        
        public static string IDS_COPYRIGHT_YEAR {
            get {
                return ResourceManager.GetString("IDS_COPYRIGHT_YEAR", resourceCulture);
            }
        }
        
        public static string IDS_DATA_TRANSFER_IN_PROGRESS {
            get {
                return ResourceManager.GetString("IDS_DATA_TRANSFER_IN_PROGRESS", resourceCulture);
            }
        }
        
        public static string IDS_DELETE_CALL {
            get {
                return ResourceManager.GetString("IDS_DELETE_CALL", resourceCulture);
            }
        }
        
        public static string IDS_DELETE_CALL_DESC {
            get {
                return ResourceManager.GetString("IDS_DELETE_CALL_DESC", resourceCulture);
            }
        }
        
        public static string IDS_DELETE_CALL_ERROR_DESC {
            get {
                return ResourceManager.GetString("IDS_DELETE_CALL_ERROR_DESC", resourceCulture);
            }
        }
        
        public static string IDS_DELETE_CALL_ERROR_TITLE {
            get {
                return ResourceManager.GetString("IDS_DELETE_CALL_ERROR_TITLE", resourceCulture);
            }
        }
        
        public static string IDS_DELETE_CALL_TOOLTIP {
            get {
                return ResourceManager.GetString("IDS_DELETE_CALL_TOOLTIP", resourceCulture);
            }
        }
        
        public static string IDS_DELETE_THIS_CALL {
            get {
                return ResourceManager.GetString("IDS_DELETE_THIS_CALL", resourceCulture);
            }
        }
        
        public static string IDS_DIGITAL_SIG_FROM_RECORDER {
            get {
                return ResourceManager.GetString("IDS_DIGITAL_SIG_FROM_RECORDER", resourceCulture);
            }
        }
        
        public static string IDS_DIGITAL_SIG_UNAVAILABLE {
            get {
                return ResourceManager.GetString("IDS_DIGITAL_SIG_UNAVAILABLE", resourceCulture);
            }
        }
        
        public static string IDS_ERROR_CODE {
            get {
                return ResourceManager.GetString("IDS_ERROR_CODE", resourceCulture);
            }
        }
        
        public static string IDS_ERROR_EXPORTING_CALL {
            get {
                return ResourceManager.GetString("IDS_ERROR_EXPORTING_CALL", resourceCulture);
            }
        }
        
        public static string IDS_EXPORT_CALL {
            get {
                return ResourceManager.GetString("IDS_EXPORT_CALL", resourceCulture);
            }
        }
        
        public static string IDS_EXPORT_ERROR {
            get {
                return ResourceManager.GetString("IDS_EXPORT_ERROR", resourceCulture);
            }
        }
        
        public static string IDS_EXPORT_ERROR_DESC {
            get {
                return ResourceManager.GetString("IDS_EXPORT_ERROR_DESC", resourceCulture);
            }
        }
        
        public static string IDS_EXPORT_ERROR_TITLE {
            get {
                return ResourceManager.GetString("IDS_EXPORT_ERROR_TITLE", resourceCulture);
            }
        }
        
        public static string IDS_EXPORT_TOOLTIP {
            get {
                return ResourceManager.GetString("IDS_EXPORT_TOOLTIP", resourceCulture);
            }
        }
        
        public static string IDS_FAILED_WORKSPACE_CALL_RETRIEVAL {
            get {
                return ResourceManager.GetString("IDS_FAILED_WORKSPACE_CALL_RETRIEVAL", resourceCulture);
            }
        }
        
        public static string IDS_FILE_WRITE_ERROR_DESC {
            get {
                return ResourceManager.GetString("IDS_FILE_WRITE_ERROR_DESC", resourceCulture);
            }
        }
        
        public static string IDS_FULL_CALL {
            get {
                return ResourceManager.GetString("IDS_FULL_CALL", resourceCulture);
            }
        }
        
        public static string IDS_HQ_AUDIO {
            get {
                return ResourceManager.GetString("IDS_HQ_AUDIO", resourceCulture);
            }
        }
        
        public static string IDS_INSUFF_REPLAY_LICENSES_AVAILABLE {
            get {
                return ResourceManager.GetString("IDS_INSUFF_REPLAY_LICENSES_AVAILABLE", resourceCulture);
            }
        }
        
        public static string IDS_INTRO_ONLY {
            get {
                return ResourceManager.GetString("IDS_INTRO_ONLY", resourceCulture);
            }
        }
        
        public static string IDS_INVALID_REPLAY_MODE {
            get {
                return ResourceManager.GetString("IDS_INVALID_REPLAY_MODE", resourceCulture);
            }
        }
        
        public static string IDS_LIVE_ACQUIRE {
            get {
                return ResourceManager.GetString("IDS_LIVE_ACQUIRE", resourceCulture);
            }
        }
        
        public static string IDS_LIVE_ACQUIRE_TOOLTIP {
            get {
                return ResourceManager.GetString("IDS_LIVE_ACQUIRE_TOOLTIP", resourceCulture);
            }
        }
        
        public static string IDS_LIVE_ACQUIRE_UNAVAILABLE {
            get {
                return ResourceManager.GetString("IDS_LIVE_ACQUIRE_UNAVAILABLE", resourceCulture);
            }
        }
        
        public static string IDS_LOCAL_AUDIO_MUTED {
            get {
                return ResourceManager.GetString("IDS_LOCAL_AUDIO_MUTED", resourceCulture);
            }
        }
        
        public static string IDS_LOCAL_AUDIO_NOT_MUTED {
            get {
                return ResourceManager.GetString("IDS_LOCAL_AUDIO_NOT_MUTED", resourceCulture);
            }
        }
        
        public static string IDS_LOCAL_AUDIO_VOLUME {
            get {
                return ResourceManager.GetString("IDS_LOCAL_AUDIO_VOLUME", resourceCulture);
            }
        }
        
        public static string IDS_LOCAL_CHANNEL {
            get {
                return ResourceManager.GetString("IDS_LOCAL_CHANNEL", resourceCulture);
            }
        }
        
        public static string IDS_LOGIN_EXPIRED {
            get {
                return ResourceManager.GetString("IDS_LOGIN_EXPIRED", resourceCulture);
            }
        }
        
        public static string IDS_LOGIN_EXPIRED_DESC {
            get {
                return ResourceManager.GetString("IDS_LOGIN_EXPIRED_DESC", resourceCulture);
            }
        }
        
        public static string IDS_LQ_AUDIO {
            get {
                return ResourceManager.GetString("IDS_LQ_AUDIO", resourceCulture);
            }
        }
        
        public static string IDS_MCR_ERROR {
            get {
                return ResourceManager.GetString("IDS_MCR_ERROR", resourceCulture);
            }
        }
        
        public static string IDS_MONO {
            get {
                return ResourceManager.GetString("IDS_MONO", resourceCulture);
            }
        }
        
        public static string IDS_MULTIPLE_SIGNATURES {
            get {
                return ResourceManager.GetString("IDS_MULTIPLE_SIGNATURES", resourceCulture);
            }
        }
        
        public static string IDS_MULTIPLE_WAV_EXPORT {
            get {
                return ResourceManager.GetString("IDS_MULTIPLE_WAV_EXPORT", resourceCulture);
            }
        }
        
        public static string IDS_NAS_UNAVAILABLE {
            get {
                return ResourceManager.GetString("IDS_NAS_UNAVAILABLE", resourceCulture);
            }
        }
        
        public static string IDS_NO_AUDIO_DEVICE_FOUND {
            get {
                return ResourceManager.GetString("IDS_NO_AUDIO_DEVICE_FOUND", resourceCulture);
            }
        }
        
        public static string IDS_NO_DIGITAL_SIGNATURE_FOR_CALL {
            get {
                return ResourceManager.GetString("IDS_NO_DIGITAL_SIGNATURE_FOR_CALL", resourceCulture);
            }
        }
        
        public static string IDS_NO_LIVE_ACQUIRE_PERMISSIONS {
            get {
                return ResourceManager.GetString("IDS_NO_LIVE_ACQUIRE_PERMISSIONS", resourceCulture);
            }
        }
        
        public static string IDS_NO_REPLAY_PERMISSION {
            get {
                return ResourceManager.GetString("IDS_NO_REPLAY_PERMISSION", resourceCulture);
            }
        }
        
        public static string IDS_NO_SOUNDCARD_FOUND {
            get {
                return ResourceManager.GetString("IDS_NO_SOUNDCARD_FOUND", resourceCulture);
            }
        }
        
        public static string IDS_NOT_AUTHENTICATED {
            get {
                return ResourceManager.GetString("IDS_NOT_AUTHENTICATED", resourceCulture);
            }
        }
        
        public static string IDS_OF {
            get {
                return ResourceManager.GetString("IDS_OF", resourceCulture);
            }
        }
        
        public static string IDS_OK_BUTTON {
            get {
                return ResourceManager.GetString("IDS_OK_BUTTON", resourceCulture);
            }
        }
        
        public static string IDS_OPEN_CALL_EXCEPTION {
            get {
                return ResourceManager.GetString("IDS_OPEN_CALL_EXCEPTION", resourceCulture);
            }
        }
        
        public static string IDS_PERMISSIONS_FAULT {
            get {
                return ResourceManager.GetString("IDS_PERMISSIONS_FAULT", resourceCulture);
            }
        }
        
        public static string IDS_PLAYING {
            get {
                return ResourceManager.GetString("IDS_PLAYING", resourceCulture);
            }
        }
        
        public static string IDS_PLUGIN_SUSPENDED {
            get {
                return ResourceManager.GetString("IDS_PLUGIN_SUSPENDED", resourceCulture);
            }
        }
        
        public static string IDS_RECORDER_NOT_LICENSED {
            get {
                return ResourceManager.GetString("IDS_RECORDER_NOT_LICENSED", resourceCulture);
            }
        }
        
        public static string IDS_REMOTE_AUDIO_MUTED {
            get {
                return ResourceManager.GetString("IDS_REMOTE_AUDIO_MUTED", resourceCulture);
            }
        }
        
        public static string IDS_REMOTE_AUDIO_NOT_MUTED {
            get {
                return ResourceManager.GetString("IDS_REMOTE_AUDIO_NOT_MUTED", resourceCulture);
            }
        }
        
        public static string IDS_REMOTE_AUDIO_VOLUME {
            get {
                return ResourceManager.GetString("IDS_REMOTE_AUDIO_VOLUME", resourceCulture);
            }
        }
        
        public static string IDS_REMOTE_CHANNEL {
            get {
                return ResourceManager.GetString("IDS_REMOTE_CHANNEL", resourceCulture);
            }
        }
        
        public static string IDS_REPLAY_DISABLED {
            get {
                return ResourceManager.GetString("IDS_REPLAY_DISABLED", resourceCulture);
            }
        }
        
        public static string IDS_REPLAY_SPEED {
            get {
                return ResourceManager.GetString("IDS_REPLAY_SPEED", resourceCulture);
            }
        }
        
        public static string IDS_REPLAY_SPEED_TOOLTIP {
            get {
                return ResourceManager.GetString("IDS_REPLAY_SPEED_TOOLTIP", resourceCulture);
            }
        }
        
        public static string IDS_SELECTION_ONLY {
            get {
                return ResourceManager.GetString("IDS_SELECTION_ONLY", resourceCulture);
            }
        }
        
        public static string IDS_SEQUENTIAL_REPLAY_TOOLTIP {
            get {
                return ResourceManager.GetString("IDS_SEQUENTIAL_REPLAY_TOOLTIP", resourceCulture);
            }
        }
        
        public static string IDS_SILENCE_SUPPRESSION {
            get {
                return ResourceManager.GetString("IDS_SILENCE_SUPPRESSION", resourceCulture);
            }
        }
        
        public static string IDS_SILENCE_SUPPRESSION_OFF {
            get {
                return ResourceManager.GetString("IDS_SILENCE_SUPPRESSION_OFF", resourceCulture);
            }
        }
        
        public static string IDS_SILENCE_SUPPRESSION_ON {
            get {
                return ResourceManager.GetString("IDS_SILENCE_SUPPRESSION_ON", resourceCulture);
            }
        }
        
        public static string IDS_SINGLE_WAV_EXPORT {
            get {
                return ResourceManager.GetString("IDS_SINGLE_WAV_EXPORT", resourceCulture);
            }
        }
        
        public static string IDS_SPOKEN_TIME {
            get {
                return ResourceManager.GetString("IDS_SPOKEN_TIME", resourceCulture);
            }
        }
        
        public static string IDS_SPOKEN_TIME_INTRO_NOT_SELECTED {
            get {
                return ResourceManager.GetString("IDS_SPOKEN_TIME_INTRO_NOT_SELECTED", resourceCulture);
            }
        }
        
        public static string IDS_SPOKEN_TIME_INTRO_SELECTED {
            get {
                return ResourceManager.GetString("IDS_SPOKEN_TIME_INTRO_SELECTED", resourceCulture);
            }
        }
        
        public static string IDS_SPOKEN_TIME_NOT_PLAYING_LOCAL {
            get {
                return ResourceManager.GetString("IDS_SPOKEN_TIME_NOT_PLAYING_LOCAL", resourceCulture);
            }
        }
        
        public static string IDS_SPOKEN_TIME_NOT_PLAYING_REMOTE {
            get {
                return ResourceManager.GetString("IDS_SPOKEN_TIME_NOT_PLAYING_REMOTE", resourceCulture);
            }
        }
        
        public static string IDS_SPOKEN_TIME_OFF {
            get {
                return ResourceManager.GetString("IDS_SPOKEN_TIME_OFF", resourceCulture);
            }
        }
        
        public static string IDS_SPOKEN_TIME_PLAYING_LOCAL {
            get {
                return ResourceManager.GetString("IDS_SPOKEN_TIME_PLAYING_LOCAL", resourceCulture);
            }
        }
        
        public static string IDS_SPOKEN_TIME_PLAYING_REMOTE {
            get {
                return ResourceManager.GetString("IDS_SPOKEN_TIME_PLAYING_REMOTE", resourceCulture);
            }
        }
        
        public static string IDS_SPOKEN_TIME_TOOLTIP {
            get {
                return ResourceManager.GetString("IDS_SPOKEN_TIME_TOOLTIP", resourceCulture);
            }
        }
        
        public static string IDS_SPOKEN_TIME_VOLUME {
            get {
                return ResourceManager.GetString("IDS_SPOKEN_TIME_VOLUME", resourceCulture);
            }
        }
        
        public static string IDS_STEREO {
            get {
                return ResourceManager.GetString("IDS_STEREO", resourceCulture);
            }
        }
        
        public static string IDS_SUPPRESSED_AUDIO {
            get {
                return ResourceManager.GetString("IDS_SUPPRESSED_AUDIO", resourceCulture);
            }
        }
        
        public static string IDS_TOO_MANY_SR_CALLS {
            get {
                return ResourceManager.GetString("IDS_TOO_MANY_SR_CALLS", resourceCulture);
            }
        }
        
        public static string IDS_TRANSFER_IN_PROGRESS {
            get {
                return ResourceManager.GetString("IDS_TRANSFER_IN_PROGRESS", resourceCulture);
            }
        }
        
        public static string IDS_TXT_FILES {
            get {
                return ResourceManager.GetString("IDS_TXT_FILES", resourceCulture);
            }
        }
        
        public static string IDS_UNKNOWN {
            get {
                return ResourceManager.GetString("IDS_UNKNOWN", resourceCulture);
            }
        }
        
        public static string IDS_USE_REPLAY_SETTINGS {
            get {
                return ResourceManager.GetString("IDS_USE_REPLAY_SETTINGS", resourceCulture);
            }
        }
        
        public static string IDS_VERSION {
            get {
                return ResourceManager.GetString("IDS_VERSION", resourceCulture);
            }
        }
        
        public static string IDS_VOLUME {
            get {
                return ResourceManager.GetString("IDS_VOLUME", resourceCulture);
            }
        }
        
        public static string IDS_WAITING_FOR_DATA {
            get {
                return ResourceManager.GetString("IDS_WAITING_FOR_DATA", resourceCulture);
            }
        }
        
        public static string IDS_WAV_FILES {
            get {
                return ResourceManager.GetString("IDS_WAV_FILES", resourceCulture);
            }
        }
        
        public static string IDS_WAVEGRAPH_TOOLTIP {
            get {
                return ResourceManager.GetString("IDS_WAVEGRAPH_TOOLTIP", resourceCulture);
            }
        }
        
        public static string IDS_ZOOM {
            get {
                return ResourceManager.GetString("IDS_ZOOM", resourceCulture);
            }
        }
    }
}
