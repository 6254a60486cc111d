/*
 * Second assign operation variant; its Ip override also uses IDe.U.
 */
namespace rms220i {
    internal class IIM: IIH  {

    protected internal override IDe Ip(IIK handler) {
    IDe client=IDe.U(this.v,handler,this.M);
    return client;
    }


    public IIM(){}

    }
}
