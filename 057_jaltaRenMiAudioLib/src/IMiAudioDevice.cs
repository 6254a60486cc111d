namespace jaltaRen.MiAudioLib
{
    /// <summary>
    /// This is our generic audio device that is backed by the MiAudio API.
    /// </summary>
    interface IMiAudioDevice
    {
        /// <summary>
        /// PFPhoneID and MiNETID are separate identifiers exposed side by side.
        /// </summary>
        int PFPhoneID { get; }
        int MiNETID { get; }
        string DN { get; }
        string IPGateway { get; }
        string IPGateway2 { get; }
        string RegistrationAccessCode { get; }
        string ReplacementAccessCode { get; }

        /// <summary>
        /// The last status snapshot read from the MiAudio API.
        /// </summary>
        PF_MiAUDIO_STATUS Status { get; }

        bool OpenPhone();
        bool ClosePhone();
        /// <summary>
        /// Reopens the phone, for cases such as after a configuration change.
        /// </summary>
        void ReopenPhone();
    }
}
