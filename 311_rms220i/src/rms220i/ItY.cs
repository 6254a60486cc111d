/*
 * Itw variant whose rr builds the client with IDe.U instead of IDe.w.
 */
using EvdeFen.Sql;



namespace rms220i{
internal class ItY  :  Itw,RY,
ItN
{
 protected internal override IDe rr( )
{
      IDe client = IDe.U( this.v , this.w( ) , this.M );
      return client; 
}
}
}
