namespace jaltaRen.Configuration.EnterpriseServices.Reporting.Types
{
	using System;
    using System.Xml.Serialization;
    using System.Runtime.Serialization;
   
	#region Forecast Data Changed Event Args
    /// <summary>
    /// define the ForecastDataChanged event's event arguments
    /// </summary>
	[Serializable]
	[XmlTypeAttribute(Namespace="http://www.jaltaren.com/es/2005/07/reporting/types/")]
	[DataContract()]
	public class ForecastDataChangedEventArgs : EventArgs
	{
		#region Member Variables
        /// <summary>
        /// Start Date
        /// </summary>
		private System.DateTime m_startDate = new System.DateTime();
        /// <summary>
        /// End Date
        /// </summary>
        private System.DateTime m_endDate = new System.DateTime();
        /// <summary>
        /// schedule
        /// </summary>
        private System.Guid m_schedule = new System.Guid();		

		#endregion

		#region Constructor

        /// <summary>
        /// default constructor for WCF
        /// </summary>
		public ForecastDataChangedEventArgs(){}

		#endregion

		#region Properties

        /// <summary>
        /// Start Date
        /// </summary>
        [DataMember()]
		public System.DateTime StartDate
		{
		    // Returns DateTime.MinValue with Kind Unspecified when no value was set, since the
		    // field starts as new DateTime(); callers cannot tell an unset start from a real one.
		    get { return m_startDate; }
			set	{ m_startDate = value;}
		}

        /// <summary>
        /// End Date
        /// </summary>
        [DataMember()]
        public System.DateTime EndDate
		{
		    // No check ties this to StartDate, so an end earlier than the start is stored as
		    // given.
		    get { return m_endDate; }
			set	{ m_endDate = value;}
		}
        /// <summary>
        /// schedule
        /// </summary>
        [DataMember()]
        public System.Guid Schedule
		{
            // Guid.Empty when unset, because the field starts as new Guid(); DataContract
            // serialization sends that value rather than omitting it.
            get { return m_schedule; }
            set	{ m_schedule = value; }
		}
		#endregion
	}
	#endregion
}
