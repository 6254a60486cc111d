namespace jaltaRen.MiTAI.MiTAIEngineLib.Throttle
{
    /// <summary>
    /// Allows all commands just to flow through the pipe. It effectively does nothing more than the default behavior.
    /// </summary>
    public class WideOpenThrottle : CommandThrottle
    {
        public WideOpenThrottle()
        {
        }

        /// <summary>
        /// Returns at once, so commands are never delayed.
        /// </summary>
        public void WaitForThrottle()
        {
            
        }
    }
}
