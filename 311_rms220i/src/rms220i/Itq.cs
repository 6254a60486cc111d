/*
 * ItC variant whose re builds the client with IDe.U instead of IDe.w.
 */
using EvdeFen.Sql;



namespace rms220i{
internal class Itq  :  ItC,RY,
ItN
{
 protected internal override IDe re( )
{
      IDe client = IDe.U( this.v , this.rX( ) , this.M );
      return client; 
}
}
}
