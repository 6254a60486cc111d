/*
 * Supplies translations for the English error texts of the Analytics operations and builds errors
 * through be.w. A single Instance is created once. Its constructor fills a table keyed by the
 * exact English text, and w swaps in the stored text only for the language be.p. CreateError
 * passes Instance, the source, the English message and any arguments to be.w, and callers throw
 * the error that comes back.
 */
using dao160V;
using System;

namespace dao160V
{
  class AnalyticsMessages : Df
  {
    /// <summary>
    /// The shared object that CreateError hands to be.w with every message.
    /// </summary>
    public static AnalyticsMessages Instance = new AnalyticsMessages();
    
    /// <summary>
    /// Keys are the English message texts, {0} placeholders included; values are the texts returned
    /// for the translated language.
    /// </summary>
    private wn<string,string> translations = null;

    protected internal AnalyticsMessages()
    {
      translations = new wn<string, string>();

      // A key must match the text given to CreateError character for character; a message with no
      // entry comes back from w unchanged.
      translations.j("You must provide the OAuth access token. Refer to the help documentation to obtain the access token.", "OAuthアクセストークンを提供する必要があります。アクセストークンの取得方法については、ヘルプドキュメントを参照してください。");
      translations.j("The response from Google Analytics was null or empty.", "Google Analyticsからの応答はnullまたはemptyです。");
      translations.j("Service is null. Ensure the Service input is set in the schema file.", "サービスはnullです。Service入力がスキーマファイルに設定されていることを確認してください。");
      translations.j("The date value [{0}] could not be parsed.", "日付値[{0}]の解析でエラーがありました。");
      translations.j("You must specify a profile Id to retrieve data from a Google Analytics profile.", "Google Analyticsプロファイルからデータを取得するには、プロファイルIDを指定する必要があります。");
      translations.j("No start date specified.", "開始日は指定されていません。");
      translations.j("No end date specified.", "終了日は指定されていません。");
      translations.j("No metrics specified.", "メトリックは指定されていません。");
      translations.j("An output folder was not specified. If the OutputFolder input is not set, the Location connection property will be used.", "出力フォルダを指定する必要があります。OutputFolder入力が設定されていない場合、Location接続プロパティが使用されます。");
      translations.j("The table name is null or empty.", "テーブル名はnullまたはemptyです。");
      translations.j("An error occurred when writing to the file: {0}", "このファイルの書き込み中にエラーが発生しました：{0}");
      translations.j("No profiles found for specified profile '{0}'", "指定したプロファイル'{0}'に一致するプロファイルが見つかりませんでした。");
      translations.j("No operation specified", "操作は指定されていません。");
      translations.j("The PageSize specified in the connection is not set to a valid integer.", "接続に指定されたPageSizeは有効な値ではありません。");
      translations.j("Only one value can be set for StartDate.", "StartDateに1つの値のみが設定できます。");
      translations.j("Only one value can be set for EndDate.", "EndDateに1つの値のみが設定できます。");
      translations.j("At least one metric must be specified in the query.", "クエリに少なくとも1つのメトリックを指定する必要があります。");
      translations.j("At most ten metrics can be specified in the query.", "クエリに指定できるメトリックの最大数は10つです。");
      translations.j("At most seven dimensions can be specified in the query.", "クエリに指定できるディメンションの最大数は7つです。");
      translations.j("Unrecognized column {0}.", "認識されていない{0}列です。");
      translations.j("Value for UseDefaultMetrics connection property is not set to a valid boolean.", "UseDefaultMetrics接続プロパティに設定されている値は有効なブール値ではありません。");
      translations.j("Value for UseDefaultDimensions connection property is not set to a valid boolean.", "UseDefaultDimensions接続プロパティに設定されている値は有効なブール値ではありません。");
      translations.j("Unknown operation: {0}", "不明な操作：{0}");
      translations.j("The operator '{0}' is not supported for Dimensions.", "ディメンションは演算子'{0}'をサポートしません。");
      translations.j("The operator '{0}' is not supported for Metrics.", "メトリックは演算子'{0}'をサポートしません。");
      translations.j("Unrecognized operator in WHERE clause: '{0}'.", "WHERE句に認識されていない演算子'{0}'があります。");
      translations.j("Only 'equals' is supported for [{0}] in the WHERE clause.", "WHERE句に、[{0}]に対して'equals'のみがサポートされています。");
      translations.j("The SQL could not be parsed: {0}", "SQLの解析で内部エラーがありました：{0}");
      translations.j("Connection failed: {0}", "接続に失敗しました：{0}");
      // The entries from here on map a message to the same English text, so the translated
      // language also receives it in English.
      translations.j("(TBD)The validity time must small than 3600 in second.", "(TBD)The validity time must small than 3600 in second.");
      translations.j("The column [{0}] is not supported for filtering in the Management API.", "The column [{0}] is not supported for filtering in the Management API.");
      translations.j("ORDER BY is not supported by the Management API.", "ORDER BY is not supported by the Management API.");
    }

    /// <summary>
    /// Returns the table entry only when language equals be.p and the message has one. Any other
    /// language, or an unknown message, returns message as given, and a null language makes the
    /// Equals call throw.
    /// </summary>
    public string w(string language, string message)
    {
      string s = message;
      if (language.Equals(be.p))
      {
        string strMessage = translations.C(message);
        if (strMessage != null)
        {
          s = strMessage;
        }
      }
      return s;
    }

    /// <summary>
    /// Call sites need only a source, an English message and format arguments; args are passed on
    /// to be.w unchanged.
    /// </summary>
    public static by CreateError(string source, string message, params object[] args)
    {
      by be_x = be.w(AnalyticsMessages.Instance, source, message, args);
      return be_x;
    }
  }
}
