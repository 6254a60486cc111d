/*
 * Update request body that carries only the Action to apply to an open media item.
 */
using ActionType = Elderix.DralelioConfig.Models.OpenMedia.ActionType;
using System;
using System.Web;

namespace Elderix.RenvoVik.Models.OpenMedia
{
  public class OpenMediaUpdateRequestModel
  {
    public ActionType Action { get; set; }
  }
}
