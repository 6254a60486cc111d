/*
 * Entity Framework context over five tables, implementing the shared data-context interface that
 * SaveChangesSafe works on.
 */
using IZenvafenDataContext = Elderix.DralelioConfig.Models.EntityFramework.IZenvafenDataContext;
using jaltaRen.Framework.ContactCenterManagement.DataTransferObjects;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;

namespace Elderix.RenvoVik.Models.EntityFramework
{
  public class ZENVAFENDataEntities : DbContext, IZenvafenDataContext
  {
    public ZENVAFENDataEntities()
      : base("name=ZENVAFENDataEntities")
    {
      // The option is appended directly after the configured server string with no separator, so
      // that string must already end with a semicolon; it replaces the string from the named
      // config entry.
      string connectionString = string.Format("{0}MultipleActiveResultSets=True", jaltaRen.BAL.Settings.Server.ConnectionString);
      Database.Connection.ConnectionString = connectionString;
    }

    protected override void OnModelCreating(DbModelBuilder modelBuilder)
    {
      // Stops Entity Framework from building the model from these classes by Code First
      // convention.
      throw new UnintentionalCodeFirstException();
    }

    public IDbSet<tblAction_VWM_CallbackRequest> tblAction_VWM_CallbackRequest { get; set; }
    public IDbSet<tblConfig_AreaCityCode> tblConfig_AreaCityCode { get; set; }
    public IDbSet<tblConfig_Country> tblConfig_Country { get; set; }
    public IDbSet<tblConfig_Region> tblConfig_Region { get; set; }
    public IDbSet<tblConfig_CountryPrefix> tblConfig_CountryPrefix { get; set; }
  }
}
