/*
 * A request body with a single Action value for an open media update.
 */
using System;
using System.Web;

namespace Elderix.DralelioConfig.Models.OpenMedia
{

    /// <summary>
    /// OpenMedia UpdateRequestModel
    /// </summary>
    public class OpenMediaUpdateRequestModel
    {
        public ActionType Action { get; set; }
    }
}
