/*
 * Queue summary serialized as lower-case id, name and reporting; the low Order values put these
 * ahead of properties without an explicit order.
 */
using Newtonsoft.Json;
using System;

namespace Elderix.RenvoVik.Models.OpenMedia
{
  public class OpenMediaQueueModel : Resource
  {
    [JsonProperty(PropertyName = "id", Order = -998)]
    public Guid Id { get; set; }
    [JsonProperty(PropertyName = "name", Order = -997)]
    public string Name { get; set; }
    [JsonProperty(PropertyName = "reporting", Order = -996)]
    public string Reporting { get; set; }
  }
}
