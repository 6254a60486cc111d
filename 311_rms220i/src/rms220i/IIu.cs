/*
 * Another list member removal variant using IDe.U in its rm override.
 */
namespace rms220i {
    internal class IIu: IIb, RY ,ItN  {

    protected internal override IDe rm() {
      IDe client=IDe.U(this.v,IIK.B(this),this.M);
      return client;
    }

    public IIu(){}

    }
}
