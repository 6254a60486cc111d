/*
 * Another raw request batch variant using IDe.U in its Il override.
 */
namespace rms220i {
    internal class IIw: IIg  {
    protected internal override IDe Il(IIK handler) {
      IDe client=IDe.U(this.v,handler,this.M);
      return client;
    }

    public IIw(){}

    }
}
