/*
 * Another campaign item removal variant using IDe.U in its rv override.
 */
namespace rms220i {
    internal class IIe: IIj, RY ,ItN  {

      protected internal override IDe rv(){
      IDe client=IDe.U(this.v,IIK.B(this),this.M);
      return client;
    }

    public IIe(){}

    }
}
