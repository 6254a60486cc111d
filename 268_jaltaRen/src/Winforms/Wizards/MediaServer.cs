namespace jaltaRen.WinForms.Wizards
{
    /// <summary>
    /// Holds a media server's unique identifier and its display name.
    /// </summary>
    public class MediaServer
    {
        #region Fields -Private
        private System.Guid m_uid;
        private string m_name;
        #endregion
        #region Constructor - Public
        /// <summary>
        /// Initializes a new instance of the MediaServer class.
        /// </summary>
        public MediaServer()
        {
        }
        #endregion
        #region Properties
        /// <summary>
        /// Gets or sets the Unique identifier of the media server.
        /// </summary>
        public System.Guid Uid
        {
            get { return m_uid; }
            set { m_uid = value; }
        }

        /// <summary>
        /// Gets or sets the name of the media server.
        /// </summary>
        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }
        #endregion
        #region Overrided Methods

        public override string ToString()
        {
            // A null or empty name falls back to object.ToString, which returns the type's full
            // name, so a list never shows a blank entry.
            if ( m_name != null && m_name != string.Empty)
            {
                return m_name;
            }
            return base.ToString();
        }
        #endregion

    }
}
