/*
 * Placeholder tokens wrapped in double angle brackets and written in lower case. ShowDayOfWeek,
 * for example, is "<<showdayofweek>>" with no separators.
 */
namespace CloudLinkProxy.Models
{
    public static class Variable
    {
        public const string Email = "<<email>>";
        public const string Queue = "<<queue>>";
        public const string Subject = "<<subject>>";
        public const string Name = "<<name>>";
        public const string Username = "<<username>>";
        public const string ShowDayOfWeek = "<<showdayofweek>>";
        public const string Language = "<<language>>";
    }
}
