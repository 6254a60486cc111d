/*
 * Holds one command's attribute values for listing. With Name "Foo", Arguments "<id>", Description
 * "Bar" and Group "G", ToString gives "Foo <id> - Bar (Group: G)".
 */
namespace Elderix.Routing.Diagnostics.Commands
{
    public class CommandMetaData
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public string Arguments { get; set; }
        public string Group { get; set; }
        /// <summary>
        /// ToString
        /// </summary>
        /// <returns>formatted command meta data</returns>
        public override string ToString()
        {
            return string.Format("{0} {1} - {2} (Group: {3})", this.Name, this.Arguments, this.Description, this.Group);
        }
    }
}
