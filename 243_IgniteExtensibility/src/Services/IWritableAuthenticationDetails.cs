/*
 * Write-only counterpart of the first six IAuthenticationDetails properties, omitting sign-in
 * time, state, validity and employee id.
 */
namespace Ignite.Extensibility.Services
{
   public interface IWritableAuthenticationDetails
   {       
       string Username {  set; }
       string Password { set; }
       string ServerAddress { set; }
       bool RememberMe { set; }
       bool IsUsingWindowsAuth { set; }
       bool IsUsingSSL { set; }
   }
}
