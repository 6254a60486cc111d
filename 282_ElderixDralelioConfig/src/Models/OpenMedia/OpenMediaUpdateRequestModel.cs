using System;
using System.Web;

namespace Elderix.DralelioConfig.Models.OpenMedia
{
    using jaltaRen.Framework.ContactCenterManagement.OpenMedia.Interfaces;

    /// <summary>
    /// OpenMedia UpdateRequestModel
    /// </summary>
    public class OpenMediaUpdateRequestModel
    {
        public ActionType Action { get; set; }
    }
}
