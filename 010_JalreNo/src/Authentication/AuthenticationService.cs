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

        /// <summary>
        /// The claims of the given token (GET /token with the token as bearer).
        /// </summary>
        public async Task<Claims> WhoAmI(Token token)
        {
            var request = new HttpRequest();
            request.HeaderParams["Authorization"] = "Bearer " + token.AccessToken;
            return (await GetClaims(new GetClaimsRequest(), request)).Body;
        }

        /// <summary>
        /// Makes the given token the one that later calls use.
        /// </summary>
        public Task<Token> SetToken(Token token)
        {
            mToken = token;
            return Task.FromResult(mToken);
        }

        /// <summary>
        /// Forgets the token, so later calls go without one.
        /// </summary>
        public Task Logout()
        {
            mToken = null;
            return Task.CompletedTask;
        }
    }
}
