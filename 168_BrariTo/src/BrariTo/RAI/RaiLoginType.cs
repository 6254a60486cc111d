/*
 * Login variants: Basic is zero and Extended is one.
 */
namespace BrariTo.RAI
{
    public enum RaiLoginType
    {
        Basic = 0,
        Extended
    }
}
