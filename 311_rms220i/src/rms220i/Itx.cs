/*
 * ItF variant whose IA builds the client with IDe.U instead of IDe.w.
 */
using EvdeFen.Sql;



namespace rms220i{
internal class Itx  :  ItF,RY,
ItN
{
 protected internal override IDe IA( IIK handler )
{
      IDe client = IDe.U( this.v , handler , this.M );
      return client; 
}
}
}
