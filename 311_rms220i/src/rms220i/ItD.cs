/*
 * Sets a record's state and status through the service request object. Oz prepares the base state,
 * then UpdateState reads the id, table, state and status. It resolves state and status against the
 * table's column metadata and sends the request with this object as the callback. Responses reach
 * F through Fk and are checked after the send. A DY raised in UpdateState is handed to i instead
 * of leaving Oz.
 */
using System;
using EvdeFen.Sql;



namespace rms220i{
internal class ItD  :   MLN,RY,
us
{
 /// <summary>
 /// Responses collected by Fk during one send; UpdateState clears it before each send and reads it
 /// afterwards.
 /// </summary>
 internal MsC F ;
        public ItD( )
        {
 this.F = new MsC( );  
        }
 public  string Fl( ) 
{
      string result = "";
      return result; 
}
 public  void Oz( MxH context )
{
      this.g( context );
      this.Q( );
      this.Q( "SetState" , bj.bbz );
try
{
      this.UpdateState( context , cgy );
}
      catch ( DY ex )
      {
      this.i( ex );
      }
}
 public  void Fk( MwY response )
{
      this.F.Add( (System.Object)response );
}
 private void UpdateState( MxH context , MLj service )
{
      IHN.V( IHN.AU  , context.tt( ) );
      IHN.V( IHN.AX  , context.tt( ) );
      IHN.V( IHN.VQ  , context.tt( ) );
      IHN.V( IHN.VX  , context.tt( ) );
      string id = context.th( IHN.AU  );
      string state = context.th( IHN.VQ  );
      string status = context.th( IHN.VX  );
      string table = D.f( context.th( IHN.AX  ) );
      string schema ;
      string catalog ;
      bH columns ;
      string stateValues ;
      string statusValues ;
      int index ;
      EvdeFen.Sql.ColumnInfo column ;
      string internalName ;
      RY request ;
      MwY response ;
      bool flag ;
try
{
      schema = cgt.GetSchemaName( );
      catalog = cgt.GetCatalogName( );
      columns = new bH ( qe.x( cgt , catalog , schema , table ) );
      stateValues = "" ;
      statusValues = "" ;
      // Keeps the Values lists of the columns whose internal names match statecode and statuscode.
      // The loop stops once both lists pass AC.OJ. For example, with statecode at index 0 and
      // statuscode at index 3, it ends after index 3.
      for( index = 0 ; index < columns.U( ) ; index++ )
      {
      column = columns.c( index );
      internalName = column.GetExtraInfo( "internalcolumnname" );
      flag = AC.tx( internalName , "statecode" );
      if( flag  )
      {
      stateValues = column.GetExtraInfo( "Values" );
      }
else {
      flag = AC.tx( internalName , "statuscode" );
      if( flag  )
      {
      statusValues = column.GetExtraInfo( "Values" );
      }
}
      flag = AC.OJ( stateValues )|| AC.OJ( statusValues );
      if( !( flag )  )
      {
      break ;
      }
      }
      // A state that fails AC.sk is looked up in the statecode Values through MLN.w, and an empty
      // result throws; status follows the same rule below.
      flag = AC.sk( state );
      if( !( flag )  )
      {
      state = MLN.w( "StateCode" , "state" , state , stateValues , null);
      flag = !AC.OJ( state );
      if( !( flag )  )
      {
      throw IMv.H( "CoreException" , "Can't get state values." );
      }
}
      flag = AC.sk( status );
      if( !( flag )  )
      {
      status = MLN.w( "StatusCode" , "status" , status , statusValues , null);
      flag = !AC.OJ( status );
      if( !( flag )  )
      {
      throw IMv.H( "CoreException" , "Can't get status values." );
      }
}
         cgv.bt( IHN.AU  , id );
         cgv.bt( IHN.e  , table );
         cgv.bt( IHN.VQ  , state );
         cgv.bt( IHN.VX  , status );
}
      catch (System.Exception ex) {
      throw IMv.H( "CoreException" , ex.Message );
}
      // Clearing F keeps responses from an earlier call out of the check below.
      this.F.Clear( );
      request = service.Im( );
      ((MxM)(object)context).Ob( request , cgv , ( us )this );
      // Responses are checked in order. Successes write success and Id to G and call te. The first
      // failure throws DY with its errormessage, after earlier outputs have already been written;
      // Oz catches that DY and passes it to i.
      for( index = 0 ; index < this.F.a( ) ; index++ )
      {
      response = (MwY)this.F.L( index );
      flag = AC.tt( response.tq( "success" ) , false );
      if( flag  )
      {
      G.hr( "success" , "true" );
      G.hr( "Id" , response.tq( "Id" ) );
      G.te( );
}
else {
      throw new DY( "CoreException" , response.tq( "errormessage" ) );
}
      }
}
}
}
