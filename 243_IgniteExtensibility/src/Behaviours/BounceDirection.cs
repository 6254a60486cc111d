/*
 * Four directions, numbered 0 to 3 clockwise starting from Left.
 */
namespace Ignite.Extensibility.Behaviours
{
    public enum BounceDirection
    {
        Left    = 0,
        Up      = 1,
        Right   = 2,
        Down    = 3,
    }
}
