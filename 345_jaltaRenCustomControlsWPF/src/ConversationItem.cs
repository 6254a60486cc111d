/*
 * Holds the state of one conversation: its id and subject, flags for whether it was accepted,
 * docked or failed to dock, and the window wrapper tied to it. Properties pass straight through to
 * their backing fields with no checks or change notification. Both constructors start every field
 * at an empty string, false or null.
 */
namespace jaltaRen.CustomControls.WPF
{
    public class ConversationItem
    {
        private string _Id;
        private string _Subject;
        private bool _IsAccepted;
        private bool _IsDocked;
        /// <summary>
        /// Nothing in this class keeps this flag and the docked flag consistent, so both can be
        /// true at once.
        /// </summary>
        private bool _IsDockingError;
        private WindowWrapper _WindowWrapper;

        #region Getter/Setter methods
        public string Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        public string Subject
        {
            get { return _Subject; }
            set { _Subject = value; }
        }

        public bool IsAccepted
        {
            get { return _IsAccepted; }
            set { _IsAccepted = value; }
        }

        public bool IsDocked
        {
            get { return _IsDocked; }
            set { _IsDocked = value; }
        }

        public bool IsDockingError
        {
            get { return _IsDockingError; }
            set { _IsDockingError = value; }
        }

        public WindowWrapper WindowWrapper
        {
            get { return _WindowWrapper; }
            set { _WindowWrapper = value; }
        }
        #endregion

        /// <summary>
        /// Constructor for Conversation Item
        /// </summary>
        public ConversationItem()
        {
            // Empty strings rather than null keep Id and Subject non-null until a setter assigns
            // null.
            _Id = string.Empty;
            _Subject = string.Empty;
            _IsAccepted = false;
            _IsDocked = false;
            _IsDockingError = false;
            this.WindowWrapper = null;
        }

        /// <summary>
        /// Constructor for Conversation Item
        /// </summary>
        /// <param name="Id">string conversation id</param>
        public ConversationItem(string Id)
            : this()
        {
            // Runs after the parameterless constructor, so it overwrites the empty id; a null
            // argument is stored as null.
            _Id = Id;
        }

    }
}
