/*
 * Data holder for report delivery details: an SMTP server, a user's names and ID, local printing
 * choices and an e-mail address, all as settable auto-properties.
 */
using System;
using System.ServiceModel;

namespace jaltaRen.EnterpriseServices.Management.Types
{
    public class ReportIdentity
    {
        public SMTPServer SMTPServer { get; set; }
        public String Name { get; set; }
        public String LastName { get; set; }
        public Guid UserID { get; set; }
        public Boolean PrintLocally { get; set; }
        public String PreferredPrinter { get; set; }
        public Int32 UseEmpEmailForReportDistribution { get; set; }
        public String Email { get; set; } 
    }
}
