/*
 * Keeps a single shared table that maps the English text of every user-facing error message to its
 * Japanese text. O picks the text to show for a language value, and v builds the error object
 * through hN.R, handing it the shared instance. Callers pass the English sentence itself as the
 * message key, so a key only finds its translation when it is reproduced exactly.
 */
using System;
using EvdeFen.NetSuite;
using EvdeFen.NetSuite.System;

namespace dno160F {
  internal class Nvo : ND {
    /// <summary>
    /// Keyed by the full English message, including punctuation and {n} placeholders; the value is
    /// the Japanese text.
    /// </summary>
    private Lt<string, string> messages = null;

    /// <summary>
    /// The shared Y instance runs this constructor during static initialization, so the table is
    /// filled before v can use Y.
    /// </summary>
    protected internal Nvo() {
      this.messages = new Lt<string, string>();
      this.messages.E("An account must be specified in order to login to NetSuite.", "NetSuite にログインするには、アカウントを指定する必要があります。");
      this.messages.E("Specify a value for {0}", " {0} に値を指定してください。");
      this.messages.E("An HTTPS URL must be used in order to connect to NetSuite Web Services.", "NetSuite Web サービスに接続するには、HTTPS URL を使用する必要があります。");
      this.messages.E("Subdirectories cannot be specified in the Web services URL. Use only the root, for example, webservices.na1.netsuite.com.", "Web サービスURL にはサブディレクトリを指定できません。ルートディレクトリのみ使用してください（例：webservices.na1.netsuite.com）。");
      this.messages.E("Specify the user, password, and account Id to authenticate to NetSuite.", "NetSuite への認証には、ユーザー、パスワード、アカウントId を指定してください。");
      this.messages.E("NetsuiteMetadataFolder must be specified.", "NetsuiteMetadataFolder を指定する必要があります。");
      this.messages.E("The URL {0} could not be parsed. The URL must end with .xsd.", "URL {0} をパースできませんでした。URL は.xsd で終わる必要があります。");
      // The Japanese text places {1} before {0}; the markers are matched by number, not by
      // position, so the reordering keeps the arguments attached to the right words.
      this.messages.E("The type {0} for element {1} was not recognized.", "エレメント {1} のタイプ {0} を認識できませんでした。");
      this.messages.E("The number of inputs for type, baseref, and internalId must all match in order to perform a GetList call.", "GetList 呼び出しを実行するには、type、baseref、およびinternalId の入力数をすべて同じにする必要があります。");
      // The "\r\n" line break and both placeholders are part of the key, so a caller must pass the
      // same layout to get the translation.
      this.messages.E("{0}\r\n Inner Exception: {1}", "{0}\r\n 内部例外: {1}");
      this.messages.E("The page size for searches must be at least 10 and can be no greater than 1000.", "検索のページサイズは、10以上1000以下でなければなりません。");
      this.messages.E("The {0} table is not defined.", " {0} テーブルは定義されていません。");
      this.messages.E("Error when reading information about the columns.", "カラム情報の読み出しエラー。");
      this.messages.E("Error when reading the table metadata.", "テーブルメタデータの読み出しエラー。");
      this.messages.E("A valid path could not be determined given the table model.", "テーブルモデルで有効なパスが決定できませんでした。");
      this.messages.E("The aggregate is not valid XML.", "アグリゲートが有効なXML ではありません。");
      this.messages.E("The name of the temporary table used to perform the bulk operation could not be determined.", "バルク操作の実行に使用するテンポラリテーブル名が判断できませんでした。");
      this.messages.E("The Location connection string property must be set. The Location is the folder where schema files are created and it must be specified to define new schemas.", "Location 接続文字列プロパティを設定する必要があります。Location はスキーマファイルが作成されるフォルダで、新しいスキーマを定義するために指定する必要があります。");
      this.messages.E("A table could not be found that matches {0}.", "{0} に一致するテーブルが見つかりませんでした。");
      this.messages.E("Only one table was requested, yet information for multiple tables was returned when searching for {0}", "1つのテーブルのみリクエストされましたが、{0} の検索時に複数のテーブルの情報が返されました。");
      this.messages.E("The table {0} is currently marked as hidden. To display child tables, set the IncludeChildTables connection property to True.", "テーブル {0} は現在非表示です。子テーブルを表示するには、IncludeChildTables 接続プロパティをTrue に設定してください。");
      this.messages.E("Enumeration values can only be retrieved from native tables in NetSuite. Enumeration information is not available for custom tables.", "列挙値はNetSuite のネイティブテーブルからのみ取得可能です。カスタムテーブルの列挙情報は使用できません。");
      this.messages.E("Both a SearchType and a SavedSearchId must be specified to execute a saved search.", "保存検索を実行するには、SearchType およびSavedSearchId を指定する必要があります。");
      this.messages.E("A TableName must be specified to retrieve column information.", "カラム情報の取得には、TableName を指定する必要があります。");
      this.messages.E("Criteria could not be specified on the {0} table when joining from the {1} table. The query is not supported in the NetSuite Web API.", "{1} テーブルからの結合時に{0} テーブルでクライテリア を指定できませんでした。クエリがNetSuite Web API でサポートされていません。");
      this.messages.E("The column {0} can only have one value specified in the criteria.", "カラム{0} はクライテリアで指定された1つの値のみ持つことができます。");
      this.messages.E("Functions can not be used to filter results at this time.", "現時点では、結果をフィルタするために関数を使用できません。");
      this.messages.E("Found two different operators when querying for {0}. All of the operators for values of {0} must be the same.", "{0} をクエリする際、2つの異なる演算子が見つかりました。すべての{0} の値の演算子は同じである必要があります。");
      this.messages.E("Unknown attribute or element {0} specified for the record reference {1}.", "レコード参照{1} に指定された不明な属性またはエレメント {0}。");
      this.messages.E("At most only two criteria may be specified for {0}.", "{0} には多くても2つのクライテリアのみ指定できます。");
      this.messages.E("Unable to convert the specified multiple criteria for the {0}. The operators must indicate a valid range.", "{0} の指定された複数のクライテリアを変換できません。演算子で有効な範囲を指定する必要があります。");
      this.messages.E("GetDeleted query must be of the form: GETDELETED FROM TABLE WHERE lastModifiedDate > DateTime and lastModifiedDate < DateTime;", "GetDeleted クエリは次の形式である必要があります: GETDELETED FROM TABLE WHERE lastModifiedDate > DateTime and lastModifiedDate < DateTime;");
      this.messages.E("Unsupported request: {0}.", "サポートされていない要求: {0}。");
      this.messages.E("The columns [{0}] may not be selected in a join query.", "結合クエリでは、カラム[{0}] を選択できない場合があります。");
      this.messages.E("The column(s) [{0}] may not be selected from NetSuite.", "このタイプのクエリでは、カラム {0} を選択できない場合があります。");
      this.messages.E("Joining with a child table is not supported.", "子テーブルとの結合はサポートされていません。");
      this.messages.E("Joins are not supported for the table {0}.", "テーブル{0} では結合はサポートされていません。");
      this.messages.E("There was a problem retrieving join metadata for the {0} table.", "{0} テーブルの結合メタデータ取得に問題がありました。");
      this.messages.E("Only LEFT OUTER joins are supported by NetSuite.", "NetSuite では左外部結合のみがサポートされています。");
      this.messages.E("Joining to a custom record table is not currently supported.", "カスタムレコードテーブルへの結合は、現在サポートされていません。");
      this.messages.E("Unable to find a way to join the {0} table to the {1} table.", "{0} テーブルを {1} テーブルに結合する方法が見つかりません。");
      this.messages.E("Unable to obtain a valid session from NetSuite.", "NetSuite から有効なセッションを取得できません。");
      this.messages.E("The connection has timed out attempting to find a valid connection to NetSuite.", "NetSuite への有効な接続を検出する試みがタイムアウトになりました。");
    }

    /// <summary>
    /// Returns the text to show for message b. Only when a equals hN.V is the table consulted, and
    /// a null lookup result falls back to b. Example: O(hN.V, "Specify a value for {0}") returns "
    /// {0} に値を指定してください。" with its leading space. Any other a, or an English text that is not in the
    /// table, returns b unchanged. No argument substitution happens here; the {n} markers pass
    /// through as they are.
    /// </summary>
    public string O(string a, string b) {
      string r = b;
      string rb;
      bool negwrwtf = !a.Equals(hN.V);
      if(!negwrwtf) {
        rb = this.messages.E(b);
        negwrwtf = rb == null;
        if(!negwrwtf) {
          r = rb;
        }
      }
      return r;
    }

    /// <summary>
    /// Builds the error object through hN.R with the shared Y instance, the caller's name a, the
    /// English message b and the substitution arguments c. The logout operation, for instance,
    /// passes "Logout" and the account message text.
    /// </summary>
    public static eS v(string a, string b, params object[] c) {
      eS re = hN.R(Y, a, b, c);
      return re;
    }

    /// <summary>
    /// A single static instance shared by v; because it is the class's only static field, its table
    /// exists from first use of the class.
    /// </summary>
    public static Nvo Y = new Nvo();
  }
}//end-package
