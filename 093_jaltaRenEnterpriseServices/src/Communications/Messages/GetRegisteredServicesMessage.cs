namespace jaltaRen.EnterpriseServices.Communications.Messages
{
	using System.Xml.Serialization;
	using jaltaRen.EnterpriseServices.Messages;

    /// <summary>
    /// A Get Registered Services Request Message
    /// </summary>
	[ XmlType(Namespace="http://www.jaltaren.com/es/2005/07/communications/messages/", TypeName="GetRegisteredServicesRequest") ]
	public class GetRegisteredServicesRequest : Request
	{
		/// <summary>
		/// Null unless set; how the service treats a missing filter is up to the service.
		/// </summary>
		private jaltaRen.EnterpriseServices.Communications.Types.ServiceFilter m_filter;

        /// <summary>
        /// Initializes a new instance of the <see cref="GetRegisteredServicesRequest"/> class.
        /// </summary>
		public GetRegisteredServicesRequest()
        {
        }

        /// <summary>
        /// Gets or sets the filter.
        /// </summary>
        /// <value>The filter.</value>
        public jaltaRen.EnterpriseServices.Communications.Types.ServiceFilter Filter
        {
            get { return m_filter; }
            set { m_filter = value; }
        }
    }

    /// <summary>
    /// A Get Registered Services Response Message
    /// </summary>
    [XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/communications/messages/", TypeName = "GetRegisteredServicesResponse")]
    public class GetRegisteredServicesResponse : Response
    {
        /// <summary>
        /// Unlike the queue response, this array is null until the service fills it.
        /// </summary>
        private jaltaRen.EnterpriseServices.Communications.Types.EndPoint[] m_services;

        /// <summary>
        /// Initializes a new instance of the <see cref="GetRegisteredServicesResponse"/> class.
        /// </summary>
        public GetRegisteredServicesResponse()
        {
        }

        /// <summary>
        /// Gets or sets the services.
        /// </summary>
        /// <value>The services.</value>
        public jaltaRen.EnterpriseServices.Communications.Types.EndPoint[] Services
        {
            get { return m_services; }
            set { m_services = value; }
        }
    }
}
