/*
 * Each call to c returns a new EloquaQueryFormatter.
 */
namespace duo150U { 
    internal sealed class EloquaQueryFormatterFactory : Ut	{
        public override gP c() {
            gP formatter = new EloquaQueryFormatter();
            return formatter;
        }
    }
}
