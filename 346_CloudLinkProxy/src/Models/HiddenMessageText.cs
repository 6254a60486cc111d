/*
 * Both texts begin with a space, so joining them needs no separator.
 */
namespace CloudLinkProxy.Models
{
    public static class HiddenMessageText
    {
        public const string JustLeft = " just left";
        public const string JustJoined = " just joined";
    }
}
