/*
 * Site settings: time zone, language, an optional mail server reference, storage path and whether
 * agent greetings are enabled.
 */
using Elderix.DralelioConfig.Areas.HelpPage.ModelDescriptions;
using System;

namespace Elderix.RenvoVik.Models
{
  public class SiteModel : ModelBase
  {
    public string TimeZone { get; set; }
    public string Language { get; set; }
    public Guid? MailServerRefId { get; set; }
    public string StoragePath { get; set; }
    public bool IsAgentGreetingEnabled { get; set; }
  }
}
