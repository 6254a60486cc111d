namespace jaltaRen.Forecasting
{
    /// <summary>
    /// The media types that the forecast in hand holds data for (written for this build from the
    /// modification dialogs, its callers): a media type it lacks cannot be chosen in them.
    /// </summary>
    public class MediaType
    {
        public bool HasVoice { get; set; }
        public bool HasEmail { get; set; }
        public bool HasChat { get; set; }
        public bool HasSMS { get; set; }
        public bool HasOpenMedia { get; set; }
    }
}
