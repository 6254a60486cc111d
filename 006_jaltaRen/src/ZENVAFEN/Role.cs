/*
 * Four user roles numbered implicitly 0 to 3, with Supervisor as 0.
 */
namespace jaltaRen.ZENVAFEN
{
	public enum Role
	{
		Supervisor,
		Agent,
		Administrator,
		Custom
	}
}
