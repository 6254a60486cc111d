/*
 * Prepares the attribute item that the OAuth operation hands to its client.
 * CopyConnectionAttributes fills gaps from the language service's "_connection" item.
 * MapOAuthAttributes then copies the public attribute names onto lowercase keys, so it has to run
 * second for merged values to reach those keys.
 */
using MelmeTro;
using RssFormatters;

namespace RssFormatters{
 class OAuthHelper{

		/// <summary>
		/// Does nothing when the language service has no "_connection" item.
		/// </summary>
		public static void CopyConnectionAttributes(RSBContext context, RSBItem authItem) {
			RSBLanguageService service = (RSBLanguageService)context.GetService("language.service");
			RSBItem item = service.GetItem("_connection");
			if (item != null) {
				// connectionobject is copied unconditionally, replacing any value already on
				// authItem.
				authItem.SetAttr("connectionobject", item.GetAttr("connectionobject"));

				// Each of these six attributes takes the connection's value only when Ve is true
				// for authItem's own value and false for the connection's, so an operation input
				// for which Ve is false is kept.
				if (FormatterHelpers.Ve(authItem.GetAttr("OAuthAccessToken")) && !FormatterHelpers.Ve(item.GetAttr("OAuthAccessToken"))) {
					authItem.SetAttr("OAuthAccessToken", item.GetAttr("OAuthAccessToken"));
				}
				if (FormatterHelpers.Ve(authItem.GetAttr("OAuthRefreshToken")) && !FormatterHelpers.Ve(item.GetAttr("OAuthRefreshToken"))) {
					authItem.SetAttr("OAuthRefreshToken", item.GetAttr("OAuthRefreshToken"));
				}
				if (FormatterHelpers.Ve(authItem.GetAttr("OAuthAccessTokenSecret")) && !FormatterHelpers.Ve(item.GetAttr("OAuthAccessTokenSecret"))) {
					authItem.SetAttr("OAuthAccessTokenSecret", item.GetAttr("OAuthAccessTokenSecret"));
				}
				if (FormatterHelpers.Ve(authItem.GetAttr("OAuthClientId")) && !FormatterHelpers.Ve(item.GetAttr("OAuthClientId"))) {
					authItem.SetAttr("OAuthClientId", item.GetAttr("OAuthClientId"));
				}
				if (FormatterHelpers.Ve(authItem.GetAttr("OAuthClientSecret")) && !FormatterHelpers.Ve(item.GetAttr("OAuthClientSecret"))) {
					authItem.SetAttr("OAuthClientSecret", item.GetAttr("OAuthClientSecret"));
				}
      
				if (FormatterHelpers.Ve(authItem.GetAttr("CallbackUrl")) && !FormatterHelpers.Ve(item.GetAttr("CallbackUrl"))) {
					authItem.SetAttr("CallbackUrl", item.GetAttr("CallbackUrl"));
				}
				// Ku runs last, after the six conditional copies.
				FormatterHelpers.Ku(authItem, item);
			}
		}
    
    /// <summary>
    /// Every lowercase key is set unconditionally, so any earlier value under it is replaced by
    /// what GetAttr returns for the source name.
    /// </summary>
    public static void MapOAuthAttributes(RSBItem item) {
			item.SetAttr("token", item.GetAttr("OAuthAccessToken"));
			item.SetAttr("token_secret", item.GetAttr("OAuthAccessTokenSecret"));
			item.SetAttr("authorize_url", item.GetAttr("OAuthAuthorizationUrl"));
			item.SetAttr("access_token_url", item.GetAttr("OAuthAccessTokenUrl"));
			item.SetAttr("callback_url", item.GetAttr("CallbackUrl"));
			item.SetAttr("client_id", item.GetAttr("OAuthClientId"));
			item.SetAttr("client_secret", item.GetAttr("OAuthClientSecret"));
			// grant_type starts from ResponseType and is overridden by GrantType when Ve is false
			// for it; for example, ResponseType code with GrantType REFRESH yields REFRESH.
			item.SetAttr("grant_type", item.GetAttr("ResponseType"));
			if (!FormatterHelpers.Ve(item.GetAttr("GrantType"))) {
				item.SetAttr("grant_type", item.GetAttr("GrantType"));
			}
			item.SetAttr("other_options", item.GetAttr("OtherOptions"));
			item.SetAttr("post_data", item.GetAttr("PostData"));
			item.SetAttr("refresh_token", item.GetAttr("OAuthRefreshToken"));
			item.SetAttr("request_token_url", item.GetAttr("OAuthRequestTokenUrl"));
			item.SetAttr("sign_method", item.GetAttr("SignMethod"));
			item.SetAttr("version", item.GetAttr("OAuthVersion"));
		}
	 }
}
