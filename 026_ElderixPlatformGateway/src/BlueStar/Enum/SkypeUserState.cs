// Written for this build (not in the tree): the UC presence states that a presence NOTIFY names, as
// BlustarPresenceHelper parses them (status text without spaces, ignoring case) and
// BlustarPresenceClient maps them to event causes. Unknown is the default a failed parse leaves.
namespace Elderix.PlatformGateway.BlueStar.Enum
{
    public enum SkypeUserState
    {
        Unknown,
        Available,
        Away,
        BeRightBack,
        Busy,
        DoNotDisturb,
        Inactive,
        Signedout
    }
}
