/*
 * Holds a string J, empty by default, beside a new buo.
 */
namespace alreza
{
	internal sealed class bnF
	{
		public string J = "";

		public buo O = new buo();
	}
}
