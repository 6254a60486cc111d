/*
 * Delete operation variant that builds its client with IDe.U instead of IDe.w.
 */
namespace rms220i {
    internal class IIA: IID, RY ,ItN  {
      override protected internal IDe Iq(IIK handler) {
      IDe client=IDe.U(this.v,handler,this.M);
      return client;
    }

    public IIA(){}
    }

}
