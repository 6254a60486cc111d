/*
 * Abstract handler base that holds an IIK parser; subclasses implement rz, G and C.
 */
using rms220i;namespace rms220i {




 internal   abstract class IDK : Hb, Ht, z
{
	protected internal IIK V;


	protected internal   IDK(IIK parser)
	{
		this.V = parser;
	}

	public abstract DY rz();

	public abstract void G(int id);

	public abstract void C(int id);
}

}
