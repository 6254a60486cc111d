/*
 * A mutable holder for one boolean flag, which starts false until a caller sets IsSet.
 */
namespace SqlFunctions
{
    internal sealed class ParseFlags
    {
        public ParseFlags()
        {
        }

        public bool IsSet = false;
    }
}
