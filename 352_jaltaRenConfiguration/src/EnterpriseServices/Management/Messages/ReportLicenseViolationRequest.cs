/*
 * Reports a license violation: its type, the employee it concerns and the date it happened. All
 * three are Order 1 data members, so they are written alphabetically as DateOfViolation,
 * EmployeeID and then ViolationType.
 */
using System;
using jaltaRen.Configuration.EnterpriseServices.Messages;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace jaltaRen.Configuration.EnterpriseServices.Management.Messages
{
    [XmlType( Namespace = "http://www.jaltaren.com/es/2005/07/management/messages/", TypeName = "ReportLicenseViolationRequest" ) ]
    [DataContract]
    [KnownType( typeof( ViolationType ) )]
    public class ReportLicenseViolationRequest : Request
    {
        #region	Constructors

        /// <summary>
        /// Starts from NoViolation and an empty Guid, so an unfilled request names no violation and
        /// no employee. DateOfViolation is left at DateTime.MinValue.
        /// </summary>
        public ReportLicenseViolationRequest()
            : base()
        {
            m_ViolationType = jaltaRen.Configuration.EnterpriseServices.Management.Types.ViolationType.NoViolation;
            m_EmployeeID = Guid.Empty;
        }
        #endregion //Constructors

        #region Message Data

        private ViolationType m_ViolationType;
        [DataMember( Order = 1 )]
        public jaltaRen.Configuration.EnterpriseServices.Management.Types.ViolationType ViolationType
        {
            get
            {
                return m_ViolationType;
            }
            set
            {
                m_ViolationType = value;
            }
        }

        private Guid m_EmployeeID;
        /// <summary>
        /// The new modifier hides the inherited member of the same name. Code that holds this
        /// message as a Request reaches the base member, not this one, so set this property through
        /// the derived type.
        /// </summary>
        [DataMember( Order = 1 )]
        public new Guid EmployeeID
        {
            get
            {
                return m_EmployeeID;
            }
            set
            {
                m_EmployeeID = value;
            }
        }
        
        private DateTime m_DateOfViolation;
        [DataMember( Order = 1 )]
        public DateTime DateOfViolation
        {
            get
            {
                return m_DateOfViolation;
            }
            set
            {
                m_DateOfViolation = value;
            }
        }

        #endregion //Message Data
    }
}
