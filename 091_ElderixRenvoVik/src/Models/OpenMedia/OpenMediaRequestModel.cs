/*
 * Incoming request for a new open media item, shown in the help pages as OpenMediaRequest. Every
 * property is marked Optional, and VariableData carries free key-value pairs.
 */
using Elderix.DralelioConfig.Areas.HelpPage.ModelDescriptions;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Web;

namespace Elderix.RenvoVik.Models.OpenMedia
{
  [ModelName("OpenMediaRequest")]
  public class OpenMediaRequestModel
  {
    [Info("Optional")]
    public string TargetUri { get; set; }
    [Info("Optional")]
    public bool TargetUriEmbedded { get; set; }
    /// <summary>
    /// The Url attribute rejects a malformed address during model validation but lets a null value
    /// through.
    /// </summary>
    [Url, Info("Optional")]
    public string PreviewUrl { get; set; }
    [Info("Optional")]
    public string Id { get; set; }
    [Url, Info("Optional")]
    public string HistoryUrl { get; set; }
    [Info("Optional")]
    public string Tenant { get; set; }
    [Info("Optional")]
    public string Queue { get; set; }
    [Info("Optional")]
    public string From { get; set; }
    [Info("Optional")]
    public string To { get; set; }
    [Info("Optional")]
    public string Subject { get; set; }
    [Info("Optional")]
    public IDictionary<string, string> VariableData { get; set; }
  }
}
