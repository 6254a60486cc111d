namespace Log4Brarenia
{
    /// <summary>
    /// Base class for work queued to a CommandProcessor and run on its thread.
    /// </summary>
    internal class Command
    {
        #region Data Members

        /// <summary>
        /// unique invokeID generator for commands.  
        /// </summary>
        static int _invokeID;

        /// <summary>
        /// invokeID assigned to this command instance.
        /// </summary>
        private readonly int m_invokeID;

        #endregion

        #region Public Methods

        #region Constructors

        /// <summary>
        /// Construct a command with a unique invokeID.
        /// </summary>
        public Command()
        {
            // The counter is static and shared; each instance keeps its own value from it.
            // The increment is atomic across threads.
            m_invokeID = System.Threading.Interlocked.Increment(ref _invokeID);
        }

        #endregion

        #region Data Access Methods

        /// <summary>
        /// The name of this command instance.  Specific commands should make their 
        /// information available through the command name and description.
        /// </summary>
        public virtual string name
        {
            get
            {
                return ("Generic Command");
            }
        }

        /// <summary>
        /// Gets the invoke ID.
        /// </summary>
        /// <value>The invoke ID.</value>
        public virtual int invokeID
        {
            get
            {
                return (m_invokeID);
            }
        }

        #endregion

        #region Operational Methods

        /// <summary>
        /// The ToString method returns a string which combines the command name 
        /// and the invoke ID.  You should use the specific command's name, rather 
        /// than ToString(), to present specific information about the command.
        /// </summary>
        public override string ToString()
        {
            // Example: "Log Command(7)".
            return (name + "(" + invokeID + ")");
        }

        /// <summary>
        /// Command classes override execute to do their work.
        /// </summary>
        public virtual void execute()
        {
        }

        #endregion

        #endregion
    }
}
