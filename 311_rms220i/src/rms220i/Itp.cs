/*
 * Reads the edition from a connection's properties and builds the service object used for
 * requests. g maps the edition text to one of three MLv values, and Q tells whether the text names
 * an IFD edition. B combines both with the InternetFacingDeployment flag to choose MLR, MLe or
 * MLb.
 */
using System;
using EvdeFen.Sql;



namespace rms220i{
internal class Itp 
{
 public static  MLv g( IDataConnection connection )
{
      // AC.tB falls back to "CRM2011+" when the property gives nothing usable. The value is then
      // lowercased and its spaces removed before each MCp.T comparison; for example, "CRM 2013
      // IFD" becomes "crm2013ifd".
      string version = AC.tB( connection.GetConnectionProperty( IHN.Vm  ) , "CRM2011+" );
      version = version.ToLower( ).Replace( " " , "" );
      MLv result ;
      bool match = MCp.T( version , "CRM4.0" );
      if( match  )
      {
      result = MLv.FBCRM4;
}
else {
      match = MCp.T( version , "CRM2011+" );
      if( match  )
      {
      result = MLv.FBCRM2011Plus;
}
else {
      match = MCp.T( version , "CRMOnline" );
      if( match  )
      {
      result = MLv.FBCRMOnline;
}
else {
      // Both online names give FBCRMOnline.
      match = MCp.T( version , "CRMOnlineOffice365" );
      if( match  )
      {
      result = MLv.FBCRMOnline;
}
else {
      // Every 2011, 2013 and 2015 name, with or without IFD, gives FBCRM2011Plus; the IFD form
      // matters only to Q and B.
      match = MCp.T( version , "CRM2011" );
      if( match  )
      {
      result = MLv.FBCRM2011Plus;
}
else {
      match = MCp.T( version , "CRM2013" );
      if( match  )
      {
      result = MLv.FBCRM2011Plus;
}
else {
      match = MCp.T( version , "CRM2015" );
      if( match  )
      {
      result = MLv.FBCRM2011Plus;
}
else {
      match = MCp.T( version , "CRM2011IFD" );
      if( match  )
      {
      result = MLv.FBCRM2011Plus;
}
else {
      match = MCp.T( version , "CRM2013IFD" );
      if( match  )
      {
      result = MLv.FBCRM2011Plus;
}
else {
      match = MCp.T( version , "CRM2015IFD" );
      if( match  )
      {
      result = MLv.FBCRM2011Plus;
}
else {
      // The {0} placeholder is filled with the edition property name.
      throw IMv.H( "CoreException" , "Set the '{0}' connection string property to one of the following values: CRM 4.0, CRM 2011+, CRM Online." , IHN.Vm );
}
}
}
}
}
}
}
}
}
}
      return result; 
}
 public static  bool Q( IDataConnection connection )
{
      string version = AC.tB( connection.GetConnectionProperty( IHN.Vm  ) , "CRM2011+" );
      version = version.ToLower( ).Replace( " " , "" );
      bool result ;
      // True only for the three IFD names; B consults it when the explicit flag is false.
      bool match = MCp.T( version , "CRM2011IFD" );
      if( match  )
      {
      result = true ;
}
else {
      match = MCp.T( version , "CRM2013IFD" );
      if( match  )
      {
      result = true ;
}
else {
      match = MCp.T( version , "CRM2015IFD" );
      if( match  )
      {
      result = true ;
}
else {
      result = false ;
}
}
}
      return result; 
}
 public static  MLj B( IDataConnection connection )
{
      MLv version = Itp.g( connection );
      bool isIfd = AC.tt( connection.GetConnectionProperty( "InternetFacingDeployment"  ) , false );
      bool useIfd ;
      bool flag;
      string endpoint ;
      string account ;
      MLj service ;
      MLj result ;
      // An explicit InternetFacingDeployment of true wins (false is passed as the default);
      // otherwise Q decides from the edition name.
      flag = isIfd;
      if( !(flag) )
      {
      isIfd = Itp.Q( connection );
}
      useIfd = isIfd ;
      endpoint = connection.GetConnectionProperty( IHN.f  );
      account = connection.GetConnectionProperty( IHN.X  );
      service = null ;
      // g returns only these three values or throws, so every path either sets service or throws;
      // FBCRM4 is rejected with DY.
      switch ( version ) {
      case MLv.FBCRM4:
throw new DY( "CoreException" , "Unsupported Version" );
      case MLv.FBCRM2011Plus:
      flag = useIfd;
      if( flag  )
      {
      // For example, "CRM 2015 IFD" yields FBCRM2011Plus with Q true, so MLR is built; "CRM 2015"
      // without the flag yields MLe.
      service = new MLR( endpoint , account );
}
else {
      service = new MLe( endpoint , account );
}
      break ;
      case MLv.FBCRMOnline:
      service = new MLb( endpoint , account );
      break ;
      }
      result = service;
      return result; 
}
}
}
