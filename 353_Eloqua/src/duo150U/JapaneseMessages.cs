/*
 * Holds Japanese translations of English OAuth and JWT error messages and serves them through one
 * shared static Instance. d returns the Japanese text only when the requested language equals tU.g
 * and the English message is in the table; otherwise it returns the message unchanged. Format and
 * CreateException hand Instance to tU's helpers, and JwtTokenBuilder raises its errors through
 * CreateException.
 */
using System;

namespace duo150U { 
    internal class JapaneseMessages : gl	{
        /// <summary>
        /// Keyed by the English message text, placeholders such as "{0}" included, so callers must
        /// pass the same text that is registered here.
        /// </summary>
        private XA<string, string> translations = null;

        protected internal JapaneseMessages() : base() {
            translations = new XA<string, string>();
            translations.F("Timeout. Please try again.", "タイムアウトしました。再度試してください。");
            translations.F("The verifier property must be set before calling this method.", "このメソッドを呼び出す前にVerifierプロパティを設定する必要があります。");
            translations.F("Unknown signature method.", "不明な署名方法。");
            translations.F("Cryptographic packages not available, unable to compute HMAC.", "暗号パッケージは利用不可能です。HMACを計算できません。。");
            translations.F("oauth signature must be specified.", "oauth_signatureを指定する必要があります。");
            translations.F("Unable to set the oauth signature.", "oauth_signatureを設定できません。");
            translations.F("No access token URL specified.", "アクセストークンURLは指定されていません。");
            translations.F("No client Id specified in ClientId property.", "ClientIdプロパティにクライアントIDは指定されていません。");
            translations.F("No client secret specified in ClientSecret property.", "ClientSecretプロパティにクライアントコードは指定されていません。");
            translations.F("Invalid authorization grant type.", "無効な承認許可タイプ。");
            translations.F("RefreshToken is required to refresh the access token.", "アクセストークンを更新するにはRefreshTokenが必要です。");
            translations.F("No request token URL specified.", "リクエストトークンURLは指定されていません。");
            translations.F("No authorization URL specified.", "承認URLは指定されていません。");
            translations.F("No token specified in Token property.", "Tokenプロパティにトークンは指定されていません。");
            translations.F("Invalid URL.", "無効なURL。");
            translations.F("Invalid CallbackURL '{0}'. Protocol scheme must be specified.", "無効なCallbackURL '{0}'。プロトコルスキームを指定する必要があります。");
            translations.F("Unknown JWT signature algorithm.", "不明なJWT署名アルゴリズム。");
            translations.F("The OAuth JWT Issuer, OAuth JWT Scope, OAuth JWT Audience properties must be specified.", "OAuth JWT Issuer、OAuth JWT Scope、OAuth JWT Audienceプロパティを指定する必要があります。");
            translations.F("The OAuth JWT Store Path, OAuth JWT Store Password, OAuth JWT Scope properties must be specified.", "OAuth JWT Store Path、OAuth JWT Store Password、OAuth JWT Scopeプロパティを指定する必要があります。");
            // "Invalid URL." and "Unable to set the oauth signature." are each passed to F twice,
            // the latter with a different Japanese text; which entry d returns depends on how F
            // treats an existing key.
            translations.F("Invalid URL.", "無効なURL。");
            translations.F("The RSA-SHA1 oauth signature must be specified.", "RSA-SHA1 oauth_signatureを指定する必要があります。");
            translations.F("Unable to set the oauth signature.", "OAuth署名を設定できません。");
        }
        /// <summary>
        /// Lookup happens only for the language tU.g, and a message with no entry falls back to the
        /// English text.
        /// </summary>
        public    string d(string language, string message) { 
            string result = message;
            if (language.Equals(tU.g)) { 
                string translated = translations.i(message);
                if (translated != null)
                { 
                    result = translated;
                }
            }
            return result;
        }
        public static    string Format(string message, params object[] args) { 
            string text = tU.Q(Instance, message, args);
            return text;
        }
        public static    dM CreateException(string category, string message, params object[] args) { 
            dM exception = tU.r(Instance, category, message, args);
            return exception;
        }
        /// <summary>
        /// Created during static initialization; every Format and CreateException call uses this
        /// one table.
        /// </summary>
        public static JapaneseMessages Instance = new JapaneseMessages();
    }
}
