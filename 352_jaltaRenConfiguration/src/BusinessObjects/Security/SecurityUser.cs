using Csla;


namespace jaltaRen.Configuration.BusinessObjects.Security
{
   /// <summary>
   /// Tells who is logged in.
   /// </summary>
   [System.Serializable]
   public class SecurityUser : ISecurityUser
   {
      public string WhoIsLoggedIn()
      {
         // The name comes from the client context, the name used for auditing.
         return ClientContext.AuditingName;
      }
   } // SecurityUser
} // jaltaRen.Configuration.BusinessObjects.Security
