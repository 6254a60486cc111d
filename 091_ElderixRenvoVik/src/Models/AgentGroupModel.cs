/*
 * Describes an agent group by its voice media server reference, held as a string, and one enable
 * flag per media type.
 */
namespace Elderix.RenvoVik.Models
{
    public class AgentGroupModel : DeviceModelBase
    {
        public string VoiceMediaServerRefId { get; set; }

        public bool IsVoiceEnabled { get; set; }

        public bool IsEmailEnabled { get; set; }

        public bool IsChatEnabled { get; set; }

        public bool IsSmsEnabled { get; set; }

        public bool IsOpenMediaEnabled { get; set; }
    }
}
