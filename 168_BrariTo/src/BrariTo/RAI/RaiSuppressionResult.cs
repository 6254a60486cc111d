/*
 * Possible outcomes of a suppression request; zero means Unknown.
 */
namespace BrariTo.RAI
{
    public enum RaiSuppressionResult
    {
        Unknown = 0,
        Failed,
        Started,
        Stopped,
        MaxSuppressionCountReached
    }
}
