namespace Elderix.DralelioConfig.Models
{
    // The health report stands in 091's Elderix.RenvoVik.Models; this service returns the same.
    public class ServerStatusModel : Elderix.RenvoVik.Models.ServerStatusModel { }
}
