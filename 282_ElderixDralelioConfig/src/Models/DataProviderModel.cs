/*
 * Describes a database connection: its database type, server and database names, and either
 * credentials or a URL. Required marks the type, server name and database name for data-annotation
 * validation.
 */
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using System.ComponentModel.DataAnnotations;

namespace Elderix.DralelioConfig.Models
{
    public class DataProviderModel : ModelBase
    {
        [Required]
        public jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Databases.DatabaseType Type { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public string Url { get; set; }
        [Required]
        public string ServerName { get; set; }
        [Required]
        public string DatabaseName { get; set; }
        /// <summary>
        /// Nullable, so an unset value stays distinct from false.
        /// </summary>
        public bool? UseWindowsAuth { get; set; }
    }
}
