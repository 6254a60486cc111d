/*
 * Translates error texts into Japanese and builds the error values thrown across this code. The
 * single shared instance Q fills dictionary A with English message texts as keys and their
 * translations as values. h returns the translation when lang equals iR.M and A holds the exact
 * text; otherwise it returns the text unchanged. e and J pass Q with their arguments to iR.N and
 * iR.J.
 */
namespace rfo160R {
	using System;

	internal class DwT : DJ {
		/// <summary>
		/// Created once, when DwT is first used; e and J always pass this instance.
		/// </summary>
		public static DwT Q = new DwT();

		/// <summary>
		/// Keys must match the caller's text character for character, including placeholders such
		/// as {0}, so a template matches but a formatted message does not. Texts with no key, such
		/// as the 'objecttype' message in Dwn, come back untranslated.
		/// </summary>
		private uv<string, string> A = null;

		protected internal DwT() {
			A = new uv<string, string>();
			A.R("The 'objectname' input attribute must be specified.", "'objectname'入力属性を指定する必要があります。");
			A.R("The 'convertedstatus' input attribute must be specified.", "'convertedstatus'入力属性を指定する必要があります。");
			A.R("The 'leadid' input attribute must be specified.", "'leadid'入力属性を指定する必要があります。");
			A.R("The 'ownerid' input attribute must be specified.", "'ownerid'入力属性を指定する必要があります。");
			A.R("Unable to login. Please check the Login Url.", "ログインできません。ログインUrlをご確認ください。");
			A.R("Invalid action type.", "無効なアクションタイプです。");
			A.R("Login failed: You must provide a user and password to login.", "ログインに失敗しました。ユーザー名・パスワードを入力する必要があります。");
			A.R("The number of input rows does not match the number of input id's! Please make sure that there is an id for each updated row.", "入力行の数が入力IDの数と一致していません！更新した各行に対してIDが存在していることをご確認ください。");
			A.R("The count of fileData does not match with count of fileAttachments.", "fileDataの数がfileAttachmentsの数と一致していません。");
			A.R("Server URL or Session ID are not defined.", "Server URLまたはSession IDが定義されていません。");
			A.R("You must set an ExternalIdColumn to perform an Upsert action.", "Upsert操作を実行するには、ExternalIdColumnを設定する必要があります。");
			A.R("Invalid action. Action must be either insert, update, upsert, or delete.", "無効なアクションです。挿入、更新、upsert、削除のアクションタイプのみが使用できます。");
			A.R("The 'id' input attribute must be specified.", "'id'入力属性を指定する必要があります。");
			A.R("The input attribute 'objectname' must be specified.", "'objectname'入力属性を指定する必要があります。");
			A.R("Get authentication cookies failed, please check your username and password.", "認証クッキーの取得に失敗しました。ユーザー名・パスワードをご確認ください。");
			A.R("The 'startdate' or 'enddate' input attribute must be specified.", "'startdate'または'enddate'入力属性を指定する必要があります。");
			A.R("The response received from Salesforce was invalid. XPath: {0}", "Salesforceから受信された応答が無効です。 XPath: {0}");
			A.R("The 'query' input attribute must be specified.", "'query'入力属性を指定する必要があります。");
			A.R("The 'querylocator' input attribute must be specified.", "'querylocator'入力属性を指定する必要があります。");
			A.R("{0} The description was: {1}", "{0} 説明：{1}");
			A.R("Could not understand the response from Salesforce! Try to enable logging for more information.", "Salesforceからの応答が理解できません！詳細については、ログ機能を有効にしてください。");
			A.R("Internal MelmeTro error: ctx is null in call to ExecSoapService", "内部RSSBusエラー：ctxはExecSoapServiceへの呼び出しにnullです。");
			A.R("Unable to process SOAP response, conversion from byte to string failed.", "SOAP応答が処理できません。バイトから文字列への変換に失敗しました。");
			// From here on, each entry maps a text to the same English text, so h returns those
			// unchanged even when lang matches.
			A.R("An output folder was not specified. If the OutputFolder input is not set, the Location connection property will be used.", "An output folder was not specified. If the OutputFolder input is not set, the Location connection property will be used.");
			A.R("The table name is null or empty.", "The table name is null or empty.");
			A.R("An error occurred when writing to the file: {0}", "An error occurred when writing to the file: {0}");
			A.R("Login failed: You must provide the OAuth Token Endpoint for SSO authentication.", "Login failed: You must provide the OAuth Token Endpoint for SSO authentication.");
			A.R("Login failed: '{0}' is not a supported Identity Provider.", "Login failed: '{0}' is not a supported Identity Provider.");
			A.R("SSO Login failed: '{0}'.", "SSO Login failed: '{0}'.");
			A.R("Failed to get SAMLReponse Assertion: '{0}'", "Failed to get SAMLReponse Assertion: '{0}'");
			A.R("Failed to get Access Token: '{0}'", "Failed to get Access Token: '{0}'");
			A.R("Failed to access Identity Url: '{0}'", "Failed to access Identity Url: '{0}'");
			A.R("Failed to parse report filter [{0}].", "Failed to parse report filter [{0}].");
		}

		public string h(String lang, String errorTextIn) {
			string toReturn = errorTextIn;
			// lang must not be null, since Equals is called on it; a null lang throws
			// NullReferenceException.
			if (lang.Equals(iR.M)) {
				String tempKey = A.B(errorTextIn);
				if (tempKey != null) {
					toReturn = tempKey;
				}
			}
			return (toReturn);
		}

		#region Public Static

		public static string e(String format, params object[] args) {
			return iR.N(Q, format, args);
		}

		/// <summary>
		/// errorNumber is a category text such as "QueryException" or "500". Callers such as Dwu
		/// pass a template like "{0} The description was: {1}" together with its values in args.
		/// </summary>
		public static iB J(string errorNumber, string errorText, params object[] args) {
			return iR.J(Q, errorNumber, errorText, args);
		}
		#endregion Public Static
	}
}
