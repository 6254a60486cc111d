/*
 * Carries a command's name, description, argument hint and group as plain settable values.
 */
namespace Ccmwa.Commands
{
    public class CommandMetaData
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public string Arguments { get; set; }
        public string Group { get; set; }
    }
}
