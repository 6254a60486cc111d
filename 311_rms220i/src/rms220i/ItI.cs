/*
 * Opens a session and records its tokens. Oz prepares the base state, runs the Mzj authenticator
 * first when the edition is FBCRMOnline or s is set, then sends cgy.Ib() with an MLo as the
 * callback. Session values are copied into cgv unless V is set. They are then saved on the
 * context's persisted map under _persist_ keys before te is called.
 */
using System;
using EvdeFen.Sql;



namespace rms220i{
internal class ItI  :   MLN,RY
{      
 internal bool V =  false;
		/// <summary>
		/// When true, AW, AY and AP are not copied into cgv, but they are still persisted.
		/// </summary>
		public ItI(bool skipConnectionUpdate)
		{
			this.V = skipConnectionUpdate; 
		} 
/// <summary>
/// Returns null, where the other operations return an empty string.
/// </summary>
public  string Fl( ) 
{
      string result = null; 
      return result; 
}
 public  void Oz( MxH context )
{
      this.g( context );
      Mzj authenticator;
      MLo session;
      MwY persisted;
      bool flag = C.Equals( MLv.FBCRMOnline ) || this.s ;
      if( flag  )
      {
      authenticator = new Mzj( );
         // IHN.b is first seeded from the connection property for the authenticator, then replaced
         // by the authenticator's b.
         cgv.bt( IHN.b  , cgt.GetConnectionProperty(IHN.b) );
      flag = C.Equals( MLv.FBCRMOnline );
      if( flag  )
      {
      // IMx is used for FBCRMOnline, and IMF when only s holds; when both hold, the online branch
      // wins.
      authenticator.j( this.G , cgv , new IMx( ) );
      }
else {
      flag = this.s ;
      if( flag  )
      {
      authenticator.j( this.G , cgv , new IMF( ) );
      }
}
      cgv.bt( IHN.b  , authenticator.b );
      cgv.bt( IHN.c  , authenticator.p );
}
      session = new MLo( );
      ((MxM)(object)this.G).Ob( cgy.Ib( ) , cgv , ( us )session );
      persisted = context.tk( );
      persisted.tm( false  );
      flag = this.V ;
      if( !( flag )  )
      {
      flag = AC.OJ( session.t.tq( IHN.AW  ) );
      if( !( flag )  )
      {
         cgv.bt( IHN.AW  , session.t.tq( IHN.AW  ) );
      }
      flag = AC.OJ( session.t.tq( IHN.AY  ) );
      if( !( flag )  )
      {
         cgv.bt( IHN.AY  , session.t.tq( IHN.AY  ) );
      }
      flag = AC.OJ( session.t.tq( IHN.AP  ) );
      if( !( flag )  )
      {
         cgv.bt( IHN.AP  , session.t.tq( IHN.AP  ) );
      }
}
         // Security data is persisted even when empty; the other four keys are written only when
         // their value passes AC.OJ.
         persisted.bt( "_persist_sessionsecuritydata"  , session.t.tq( IHN.AP  ) );
      flag = AC.OJ( session.t.tq( IHN.lh  ) );
      if( !( flag )  )
      {
         persisted.bt( "_persist_sessionexpiredtime"  , session.t.tq( IHN.lh  ) );
      }
      flag = AC.OJ( session.t.tq( IHN.AW  ) );
      if( !( flag )  )
      {
         persisted.bt( "_persist_sessionassertionid"  , session.t.tq( IHN.AW  ) );
      }
      flag = AC.OJ( session.t.tq( IHN.AY  ) );
      if( !( flag )  )
      {
         persisted.bt( "_persist_sessionprooftoken"  , session.t.tq( IHN.AY  ) );
      }
      flag = AC.OJ( session.t.tq( IHN.AZ  ) );
      if( !( flag )  )
      {
         persisted.bt( "_persist_sessioncrmticket"  , session.t.tq( IHN.AZ  ) );
      }
      context.te( );
}
}
}
