/*
 * Link between an owner and an owned object, with granted rights, access status and a block
 * reason, plus calls to set, release or block ownership.
 */
namespace jaltaRen.IQInterfaces
{
    public interface ICertificate
    {
        IOwner Owner { get; }
        IOwnable Owned { get; }
        eOwnershipRights Rights { get; set; }
        eAccessStatus AccessStatus { get; }
        string BlockedReason { get; }

        void SetOwnership(IOwnable ownable);
        void ReleaseOwnership();
        void BlockOwnership(string reason);
    }
}
