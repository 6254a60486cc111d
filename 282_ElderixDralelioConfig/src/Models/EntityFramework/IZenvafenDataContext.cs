/*
 * Data context contract, bound per request in the kernel. It exposes five table sets: callback
 * requests and the area code, country, region and country prefix configuration. SaveChanges writes
 * pending edits and returns an int.
 */
using System.ComponentModel.DataAnnotations;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;

using jaltaRen.Framework.ContactCenterManagement.DataTransferObjects;

namespace Elderix.DralelioConfig.Models.EntityFramework
{
    public interface IZenvafenDataContext
    {
        IDbSet<tblAction_VWM_CallbackRequest> tblAction_VWM_CallbackRequest { get; set; }

        IDbSet<tblConfig_AreaCityCode> tblConfig_AreaCityCode { get; set; }

        IDbSet<tblConfig_Country> tblConfig_Country { get; set; }

        IDbSet<tblConfig_Region> tblConfig_Region { get; set; }

	    IDbSet<tblConfig_CountryPrefix> tblConfig_CountryPrefix { get; set; }

        int SaveChanges();
    }
}
