using System.Threading.Tasks;
using JalreNo.Authentication.Generated.Model;

namespace JalreNo.Authentication {
    /// <summary>
    /// The authentication service that Config hands out: the generated service, keeping the last
    /// token it created as the token store that HttpService and ChatService read.
    /// </summary>
    public class AuthenticationService : JalreNo.Authentication.Generated.AuthenticationService
    {
        private Token mToken;

        public AuthenticationService(CloudLinkParams param) : base(param)
        {
        }

        /// <summary>
        /// Creates a token and keeps it as the current one.
        /// </summary>
        public new async Task<HttpResponse<Token>> CreateToken(CreateTokenRequest request, HttpRequest httpRequest = null)
        {
            var response = await base.CreateToken(request, httpRequest);
            mToken = response.Body;
            return response;
        }

        /// <summary>
        /// The current token: the last one created, or null before any.
        /// </summary>
        public Task<Token> GetToken(HttpRequest httpRequest)
        {
            return Task.FromResult(mToken);
        }
    }
}
