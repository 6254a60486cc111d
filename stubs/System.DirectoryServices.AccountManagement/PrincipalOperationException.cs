// Stand-in for System.DirectoryServices.AccountManagement under Mono (see the .csproj): the Windows
// account store is not rebuilt. It holds the exception type that InstantAdmin's Main catches, so
// that Main loads; nothing here throws it.
namespace System.DirectoryServices.AccountManagement
{
    public abstract class PrincipalException : SystemException
    {
        protected PrincipalException() { }
        protected PrincipalException(string message) : base(message) { }
    }

    public class PrincipalOperationException : PrincipalException
    {
        public PrincipalOperationException() { }
        public PrincipalOperationException(string message) : base(message) { }
    }
}
