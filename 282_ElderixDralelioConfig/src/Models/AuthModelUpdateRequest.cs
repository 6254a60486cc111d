
namespace Elderix.DralelioConfig.Models
{
    /// <summary>
    /// Bean to hold Credential update request input details for DRALELIO and SQL Credentials
    /// </summary>
    public class AuthModelUpdateRequest
    {
        /// <summary>
        /// DRALELIO Auth Model can hold possible two values of <see cref="StateAuthType"/>, Windows or Sql
        /// <seealso cref="StateAuthType.Windows"/>  
        /// <seealso cref="StateAuthType.Sql"/>  
        /// </summary>
        public string NewDralelioAuthModel { get; set; }

        /// <summary>
        /// User Name for DRALELIO Admin account
        /// </summary>
        public string DralelioAdminUserName { get; set; }

        /// <summary>
        /// Password for DRALELIO Admin account
        /// </summary>
        public string DralelioAdminPassword { get; set; }

        /// <summary>
        /// Service User Name for DRALELIO under which DRALELIO App will execute as
        /// </summary>
        public string DralelioServiceUserName { get; set; }

        /// <summary>
        /// Service Password for DRALELIO under which DRALELIO App will execute as
        /// </summary>
        public string DralelioServicePassword { get; set; }

        /// <summary>
        /// SQL Auth Model can hold possible two values of <see cref="StateAuthType"/>, Windows or Sql
        /// <seealso cref="StateAuthType.Windows"/>  
        /// <seealso cref="StateAuthType.Sql"/> 
        /// </summary>
        public string NewSqlAuthModel { get; set; }

        /// <summary>
        /// SQL Server user name, should be provided if DRALELIO connectivity mode is toggled from <see cref="StateAuthType.Windows"/> to <see cref="StateAuthType.Sql"/>
        /// </summary>
        public string SqlServerUserName { get; set; }

        /// <summary>
        /// SQL Server password, should be provided if DRALELIO connectivity mode is toggled from <see cref="StateAuthType.Windows"/> to <see cref="StateAuthType.Sql"/>
        /// </summary>
        public string SqlServerPassword { get; set; }

    }
}
