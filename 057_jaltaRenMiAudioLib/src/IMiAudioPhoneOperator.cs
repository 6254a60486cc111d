namespace jaltaRen.MiAudioLib
{
    /// <summary>
    /// This should be implemented at the instance level of the MiAudioPhone class.
    /// These methods will provide very low level control over the operator at hand.
    /// </summary>
    interface IMiAudioPhoneOperator
    {
        /// <summary>
        /// Returns the API result code so callers can tell whether playback started.
        /// </summary>
        PF_MiAUDIO_RC PlayPrompt(string filename);
        /// <summary>
        /// Overload that takes a delay and a mask file in addition to the prompt file.
        /// </summary>
        PF_MiAUDIO_RC PlayPrompt(string filename, int delay, string maskFileName);
        void StopPlayback();
        void Record(string filename);
        void StopRecording();
        void PressPrimeLineButton();
        void PressCancelButton();
        /// <summary>
        /// Sends a single dial character for one key press.
        /// </summary>
        void PressDigit(char cDigit);
    }
}
