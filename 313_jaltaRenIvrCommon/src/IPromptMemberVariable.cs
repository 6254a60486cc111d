/*
 * A dynamic prompt part that also holds the name of a variable.
 */
namespace jaltaRen.Ivr.Common
{
    public interface IPromptMemberVariable : IPromptMemberDynamic
    {
        string     Variable { get; set; }
    }
}
