/*
 * An Entity Framework database-first context that exposes five table sets through
 * IZenvafenDataContext. The constructor first names a configured connection string. It then
 * replaces the store connection string with the application's server connection string plus
 * MultipleActiveResultSets=True.
 */
namespace Elderix.DralelioConfig.Models.EntityFramework
{
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    using jaltaRen.BAL;
    using jaltaRen.Framework.ContactCenterManagement.DataTransferObjects;

    public class ZENVAFENDataEntities : DbContext, IZenvafenDataContext
    {
        public ZENVAFENDataEntities()
            : base("name=ZENVAFENDataEntities")
        {
            // The option is appended with no separator, so the server connection string must be
            // empty or end with a semicolon.
            string connectionString = string.Format(@"{0}MultipleActiveResultSets=True", jaltaRen.BAL.Settings.Server.ConnectionString);
            this.Database.Connection.ConnectionString = connectionString;
        }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Throwing here stops Code First model building, so the context works only with a
            // model taken from the named connection's metadata.
            throw new UnintentionalCodeFirstException();
        }

        public IDbSet<tblAction_VWM_CallbackRequest> tblAction_VWM_CallbackRequest { get; set; }
        public IDbSet<tblConfig_AreaCityCode> tblConfig_AreaCityCode { get; set; }
        public IDbSet<tblConfig_Country> tblConfig_Country { get; set; }
        public IDbSet<tblConfig_Region> tblConfig_Region { get; set; }
        public IDbSet<tblConfig_CountryPrefix> tblConfig_CountryPrefix { get; set; }
    }
}
