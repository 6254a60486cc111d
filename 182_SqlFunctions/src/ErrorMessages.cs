using System;
using System.Linq;

namespace SqlFunctions {
	/// <summary>
	/// The class handles various error messages in the adapter.
	/// </summary>
	internal class ErrorMessages : ConnectorBase {
		// Holds the sring to search for.
		private EntryMap<string, string> ctq = null;

		/// <summary>
		/// Initializes a new instance of the ErrorMessages class.
		/// </summary>
		protected internal ErrorMessages() {
			// Keys are the English message texts exactly as callers pass them, so any change to a
			// caller's text must be mirrored here or the lookup misses.
			ctq = new EntryMap<string, string>();
			// Each entry pairs an English key with its Japanese text; placeholders such as {0}
			// must stay in both so formatting with the same args works.
			ctq.Ji("Either a User and Password or an OAuth Access Token must be set to retrieve data from Google Analytics.", "Google Analyticsからデータを取得するには、ユーザーとパスワード、またはOAuthアクセストークンのいずれかを設定する必要があります。");
			ctq.Ji("The authorization token could not be retrieved.", "承認トークンが取得できませんでした。");
			ctq.Ji("The response from Google Analytics was null or empty.", "Google Analyticsからの応答はnullまたはemptyです。");
			ctq.Ji("Service is null. Ensure the Service input is set in the schema file.", "サービスはnullです。Service入力がスキーマファイルに設定されていることを確認してください。");
			ctq.Ji("Authentication failed. Reenter your credentials.", "認証に失敗しました。認証情報を再入力してください。");
			ctq.Ji("Authentication failed: {0}", "認証に失敗しました：{0}");
			ctq.Ji("The date value [{0}] could not be parsed.", "日付値[{0}]の解析でエラーがありました。");
			ctq.Ji("Both the OAuth Client Id and Client Secret must be specified.", "OAuthClientIdおよびOAuthClientSecretの両方を指定する必要があります。");
			ctq.Ji("You must specify a profile Id to retrieve data from a Google Analytics profile.", "Google Analyticsプロファイルからデータを取得するには、プロファイルIDを指定する必要があります。");
			ctq.Ji("No start date specified.", "開始日は指定されていません。");
			ctq.Ji("No end date specified.", "終了日は指定されていません。");
			ctq.Ji("No metrics specified.", "メトリックは指定されていません。");
			ctq.Ji("An output folder was not specified. If the OutputFolder input is not set, the Location connection property will be used.", "出力フォルダを指定する必要があります。OutputFolder入力が設定されていない場合、Location接続プロパティが使用されます。");
			ctq.Ji("The table name is null or empty.", "テーブル名はnullまたはemptyです。");
			ctq.Ji("An error occurred when writing to the file: {0}", "このファイルの書き込み中にエラーが発生しました：{0}");
			ctq.Ji("No profiles found for specified profile '{0}'", "指定したプロファイル'{0}'に一致するプロファイルが見つかりませんでした。");
			ctq.Ji("No operation specified", "操作は指定されていません。");
			ctq.Ji("The PageSize specified in the connection is not set to a valid integer.", "接続に指定されたPageSizeは有効な値ではありません。");
			ctq.Ji("Only one value can be set for StartDate.", "StartDateに1つの値のみが設定できます。");
			ctq.Ji("Only one value can be set for EndDate.", "EndDateに1つの値のみが設定できます。");
			ctq.Ji("At least one metric must be specified in the query.", "クエリに少なくとも1つのメトリックを指定する必要があります。");
			ctq.Ji("At most ten metrics can be specified in the query.", "クエリに指定できるメトリックの最大数は10つです。");
			ctq.Ji("At most seven dimensions can be specified in the query.", "クエリに指定できるディメンションの最大数は7つです。");
			ctq.Ji("Unrecognized column {0}.", "認識されていない{0}列です。");
			ctq.Ji("Value for UseDefaultMetrics connection property is not set to a valid boolean.", "UseDefaultMetrics接続プロパティに設定されている値は有効なブール値ではありません。");
			ctq.Ji("Value for UseDefaultDimensions connection property is not set to a valid boolean.", "UseDefaultDimensions接続プロパティに設定されている値は有効なブール値ではありません。");
			ctq.Ji("Unknown operation: {0}", "不明な操作：{0}");
			ctq.Ji("The operator '{0}' is not supported for Dimensions.", "ディメンションは演算子'{0}'をサポートしません。");
			ctq.Ji("The operator '{0}' is not supported for Metrics.", "メトリックは演算子'{0}'をサポートしません。");
			ctq.Ji("Unrecognized operator in WHERE clause: '{0}'.", "WHERE句に認識されていない演算子'{0}'があります。");
			ctq.Ji("Only 'equals' is supported for [{0}] in the WHERE clause.", "WHERE句に、[{0}]に対して'equals'のみがサポートされています。");
			ctq.Ji("The SQL could not be parsed: {0}", "SQLの解析で内部エラーがありました：{0}");
			ctq.Ji("Connection failed: {0}", "接続に失敗しました：{0}");
		}

		/// <summary>
		/// Searches the input string and return the string that needs to be displayed for the set language.
		/// </summary>
		/// <param name="lang"><see cref="System.String"/> The language flag.</param>
		/// <param name="langinput"><see cref="System.String"/> The value to look up.</param>
		/// <returns><see cref="System.String"/> The string to display for the language.</returns>
		public string Localize(string lang, string langinput) {
			// Starts from the input so that unknown keys and any language other than the alternate
			// one fall back to the English text unchanged.
			string _texttodisplay = langinput;
			string _langtext;
			// Throws if lang is null, because Equals is called on it; the caller must always pass
			// a language flag.
			if (lang.Equals(MessageCatalog.AlternateLanguage)) {
				_langtext = ctq.JY(langinput);
				// A null from the lookup means there is no entry for this key, so the English text
				// is kept rather than returning null.
				if (_langtext != null) {
					_texttodisplay = _langtext;
				}
			}
			return _texttodisplay;
		}

		/// <summary>
		/// Returns the message for the set language.
		/// </summary>
		/// <param name="msg"><see cref="System.String"/> The message to look up.</param>
		/// <param name="args"><see cref="System.Object"/> Args used to format the text.</param>
		/// <returns><see cref="System.String"/> The message text.</returns>
		public static string FormatMessage(string msg, params object[] args) {
			// Goes through the shared Instance so lookups always use the table built in the
			// constructor.
			string _msg = MessageCatalog.GetMessage(ErrorMessages.Instance, msg, args);
			return _msg;
		}

		/// <summary>
		/// Returns the exception for the set language.
		/// </summary>
		/// <param name="errorNumber"><see cref="System.String"/> The error number.</param>
		/// <param name="texterrorkey"><see cref="System.String"/> The error message to look up.</param>
		/// <param name="args"><see cref="System.Object"/> Args used to format the text.</param>
		/// <returns><see cref="ScriptException"/> The exception.</returns>
		public static ScriptException CreateException(string errorNumber, string texterrorkey, params object[] args) {
			// The errorNumber is passed through untouched; only the message text is localized.
			ScriptException _exception = MessageCatalog.CreateException(ErrorMessages.Instance, errorNumber, texterrorkey, args);
			return _exception;
		}

		/// <summary>
		/// This is the object used to support localization.
		/// </summary>
		/// <value>ErrorMessages</value>
		public static ErrorMessages Instance = new ErrorMessages();
	}
}
