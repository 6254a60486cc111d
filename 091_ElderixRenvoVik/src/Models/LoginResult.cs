/*
 * Records whether the voice and multimedia license checks failed, and derives from them an allowed
 * flag, an error flag and an error reason name.
 */
using ErrorReason = Elderix.DralelioConfig.Models.ErrorReason;
namespace Elderix.RenvoVik.Models
{
    public class LoginResult
    {
        private bool voiceFailed;
        private bool multimediaFailed;

        public bool VoiceFailed
        {
            get => this.voiceFailed;
            set => this.voiceFailed = value;
        }

        public bool MultimediaFailed
        {
            get => this.multimediaFailed;
            set => this.multimediaFailed = value;
        }

        /// <summary>
        /// Returns the ErrorReason member name for the failing combination: both failed gives
        /// NoVoiceAndMultimediaAgentLicense, voice only gives NoVoiceAgentLicense, and multimedia
        /// only gives NoMultimediaAgentLicense. With neither failed it returns an empty string.
        /// </summary>
        public string GetErrorReason
        {
            get
            {
                var r = "";

                if (!VoiceFailed && !MultimediaFailed) return r;

                if (VoiceFailed && MultimediaFailed)
                    r = ErrorReason.NoVoiceAndMultimediaAgentLicense.ToString();
                else if (VoiceFailed && !MultimediaFailed)
                    r = ErrorReason.NoVoiceAgentLicense.ToString();
                else if (!VoiceFailed && MultimediaFailed)
                    r = ErrorReason.NoMultimediaAgentLicense.ToString();
                return r;
            }
        }

        /// <summary>
        /// Allowed and DisplayError are always opposites.
        /// </summary>
        public bool Allowed => !this.VoiceFailed && !this.MultimediaFailed;
        public bool DisplayError => this.VoiceFailed || this.MultimediaFailed;

        /// <summary>
        /// Starts with both checks not failed, so a new result is allowed.
        /// </summary>
        public LoginResult()
        {
            this.VoiceFailed = false;
            this.MultimediaFailed = false;
        }
    }
}
