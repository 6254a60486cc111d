using System;
using System.Collections.Generic;
using System.Web;
using jaltaRen.Application.Data.RealTime.Statistics;
using jaltaRen.Framework.ContactCenterManagement;
using jaltaRen.Storage.Common.Models;
using MediaType = Elderix.DralelioConfig.Models.MediaType;
using MediaFolder = Elderix.DralelioConfig.Models.MediaFolder;
using Elderix.RenvoVik.Infrastructure;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Lookup;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.Notifications;
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers;
using jaltaRen.MCC.Server.Common;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models;

namespace Elderix.RenvoVik.Models
{
    public static partial class ModelExtensions
    {
    }
}
