/*
 * Media server model that adds only an explicit empty constructor.
 */
namespace Elderix.DralelioConfig.Models
{
    public class VoiceMediaServerModel : MediaServerModel
    {
        public VoiceMediaServerModel()
        {
        }
    }
}
