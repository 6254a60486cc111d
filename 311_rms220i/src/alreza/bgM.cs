/*
 * Holds English-to-Japanese pairs for the CRM error and status messages, and picks the Japanese
 * text when the locale argument equals rg.v. The constructor registers every pair through
 * translations.l on the single static instance LocalizedStrings. J looks a message up through
 * translations.k and falls back to the English text when the locale differs or no entry exists. T
 * passes LocalizedStrings, a detail code, the message and its arguments to rg.c, so the errors
 * raised by callers such as bgD are built with this table at hand.
 */
using System;
using System.Xml.XPath;
using System.Data.Common;
using System.Security.Cryptography.X509Certificates;

namespace alreza
{
	/// <summary>Internationalization file for DynamicsCRM</summary>
	internal class bgM : bt
	{
		/// <summary>
		/// Keys are the English texts given as the first argument to l, and J looks messages up by
		/// that same text through k, so the wording a caller passes must match a key for a
		/// translation to be found.
		/// </summary>
		private Lw<System.String, String> translations = null;

		/// <summary>
		/// The constructor is protected internal, and within the shown code its only instance is
		/// LocalizedStrings.
		/// </summary>
		protected internal bgM()
		{
			// The table replaces the null default before any pair below is registered.
			this.translations = new Lw<System.String, String>();
			
			// Each call passes the English text first and its Japanese form second; placeholders
			// such as {0} and {1} appear in both texts, so formatting the translated text takes
			// the same arguments.
			this.translations.l("The number of inputs for RelatedEntityId and RelatedEntityLogicalName must match and must be greater than 0.", "RelatedEntityIdおよびRelatedEntityLogicalNameに対して同数の入力（0以上）を行う必要があります。");
			this.translations.l("Only one entity may be related at a time in the CRM 4.0 SDK.", "CRM 4.0 SDKには、同時に1つのみの関連エンティティが存在できます。");
			this.translations.l("Internal config name and value cannot be empty.", "内部構成名および値を空にすることはできません。");
			this.translations.l("The type {0} could not be resolved.", "型{0}を解決できませんでした。");
			this.translations.l("The value of {0} must be one of the values present in the following list: {1}", "{0}の値は、以下の一覧に存在する値のいずれかである必要があります。{1}");
			this.translations.l("The Id must be specified in an update.", "IDを更新時に指定する必要があります。");
			this.translations.l("Aggregate functions cannot be used with JOIN.", "JOINに集約関数を使用できません。");
			this.translations.l("GROUP BY in the query is not supported by CRM 4.0.", "CRM 4.0は、クエリに含まれているGROUP BYをサポートしません。");
			this.translations.l("CRM 4.0 does not support more than one aggregate function.", "CRM 4.0は、1つ以上の集約関数をサポートしません。");
			this.translations.l("The column {0} does not belong to the table {1}.", "列{0}はテーブル{1}に属していません。");
			this.translations.l("The current version does not support more than two tables in a JOIN.", "現バージョンは、JOIN内に2つ以上のテーブルをサポートしません。");
			this.translations.l("The count of the parameters must be 1.", "パラメータの数は1でなければなりません。");
			this.translations.l("* is invalid for the COUNT_DISTINCT function.", "「*」は、COUNT_DISTINCT関数に対して無効です。");
			this.translations.l("The aggregate function {0} used in the query is not supported by CRM 4.0.", "CRM 4.0は、クエリに使用している集約関数{0}をサポートしません。");
			this.translations.l("The column {0} must belong to the group and the aggregate functions.", "集約関数を使用する場合、列{0}がグループに属する必要があります。");
			this.translations.l("An aggregation function (COUNT, SUM, AVG etc.) is required when using the GROUP BY clause.", "GROUP BY句を使う場合は、集合関数(COUNT, SUM, AVGなど)が１つ必要です。");
			// Quoted placeholders such as '{0}' keep their quotes in the Japanese text as well.
			this.translations.l("'{0}' is a combined primary key and cannot be used with any other comparison except '='.", "'{0}'は結合プライマリキーですが、'='以外の比較用に使用できません。");
			this.translations.l("{0} has an invalid format in the WHERE clause.", "WHERE句に指定されている{0}の形式は無効です。");
			this.translations.l("Specifying the StatusCode field in the WHERE clause is not supported.", "WHERE句にStatusCodeフィールドの指定はサポートされていません。");
			this.translations.l("An Id field must be used to submit the Lookup, Customer, and Owner columns.", "Lookup、Customer、およびOwner列を提出するには、IDフィールドを使用する必要があります。");
			this.translations.l("The data type {0} is not currently supported.", "現在、データ型{0}はサポートされていません。");
			this.translations.l("The Id must be specified to delete an entity in Dynamics CRM.", "Dynamics CRMからエントリを削除するには、IDを指定する必要があります。");
			this.translations.l("Batch UPDATE queries (UPDATE-SELECT) are not supported in CRM 4.0 and 2011.", "CRM 4.0および2011では、バッチUPDATEクエリ(UPDATE-SELECT)はサポートされていません。");
			this.translations.l("Unable to determine the name of the temporary table used to perform the bulk operation.", "バルク操作を実行するために使用される一時テーブルの名前を決定することができません。");
			this.translations.l("The ListMember table does not support the update operation", "ListMemberテーブルは、更新操作をサポートしません。");
			this.translations.l("The CampaignItem table does not support the update operation.", "CampaignItemテーブルは、更新操作をサポートしません。");
			this.translations.l("The {0} column must be specified to update an entity in Dynamics CRM.", "Dynamics CRM内のエントリを更新するには、{0}列を指定する必要があります。");
			this.translations.l("Could not update the read-only column {0}.", "読み取り専用の列{0}を更新できませんでした。");
			this.translations.l("You cannot include any other fields when updating StateCode and StatusCode.", "StateCodeおよびStatusCodeを更新するとき、他のフィールドを含むことはできません。");
			this.translations.l("No table found in this operation.", "この操作でテーブルが見つかりませんでした。");
			this.translations.l("The values do not match to the columns.", "値が列に一致しません。");
			this.translations.l("The columns in the table {0} could not be found.", "テーブル{0}内の列が見つかりませんでした。");
			this.translations.l("The insert/update could not be executed: The column {0} is read-only.", "列{0}は読み取り専用であるため、挿入/更新が実行できませんでした。");
			this.translations.l("The Id cannot be specified when inserting an entity in Dynamics CRM.", "Dynamics CRMにエントリを挿入するとき、IDは指定できません。");
			this.translations.l("The data could not be inserted: The StatusCode was specified. Update the StatusCode after the insert.", "StatusCodeが指定済みであるため、データが挿入できませんでした。挿入操作が完了後にStatusCodeを更新してください。");
			this.translations.l("The data could not be inserted: The StateCode was specified. Update the StateCode after the insert.", "StateCodeが指定済みであるため、データが挿入できませんでした。挿入操作が完了後にStateCodeを更新してください。");
			this.translations.l("The table specified in the JOIN criteria does not match the tables in the JOIN.", "JOIN内のテーブルは、JOIN基準に指定したテーブルに一致しません。");
			this.translations.l("{0} JOIN is not supported in the current version.", "現バージョンに{0} JOINがサポートされていません。");
			this.translations.l("The FetchXML specified does not correspond to the {0} table selected. Select data from the same table as the FetchXML is designed to return data from.", "指定したFetchXMLは、選択している{0}テーブルに対応しません。FetchXMLがデータを返すテーブルからデータを選択してください。");
			this.translations.l("Both the StateCode and StatusCode are required to update the object's state.", "オブジェクトの状態を更新するには、StateCodeおよびStatusCodeの両方が必要です。");
			this.translations.l("The bulk operation could not be executed: The StatusCode was specified. StatusCode and StateCode are not supported in bulk opertaions. Update the StatusCode after you insert/update the data.", "StatusCodeが指定済みであるため、バルク操作が実行できませんでした。データの挿入/更新が完了後にStatusCodeを更新してください。");
			this.translations.l("The bulk operation could not be executed: The StateCode was specified. StateCode and StatusCode are not supported in bulk opertaions. Update the StateCode after you insert/update the data.", "StateCodeが指定済みであるため、バルク操作が実行できませんでした。データの挿入/更新が完了後にStateCodeを更新してください。");
			this.translations.l("The table name was not specified.", "テーブル名が指定されていません。");
			this.translations.l("The number of inputs for Id and PrimaryKey must match.", "IDおよびプライマリキーの入力数は一致する必要があります。");
			this.translations.l("Unknown operation {0}", "不明な操作{0}です。");
			this.translations.l("Batch INSERT queries (INSERT-SELECT) aren't supported in CRM 4.0 and 2011.", "CRM 4.0および2011では、バッチINSERTクエリ(INSERT-SELECT)はサポートされていません。");
			this.translations.l("The CampaignId_Id is null or empty.", "CampaignId_Idはnullまたはemptyです。");
			this.translations.l("The EntityId is null or empty.", "EntityIdはnullまたはemptyです。");
			this.translations.l("The ListId_Id is null or empty",  "ListId_Idはnullまたはemptyです。");
			this.translations.l("The security response could not be parsed.", "セキュリティ応答が解析できませんでした。");
			this.translations.l("The URL attribute is null or empty.", "URL属性はnullまたはemptyです。");
			this.translations.l("The user attribute is null or empty", "ユーザー属性はnullまたはemptyです。");
			this.translations.l("The password attribute is null or empty", "パスワード属性はnullまたはemptyです。");
			this.translations.l("Set the '{0}' connection string property to one of the following values: CRM 4.0, CRM 2011+, CRM Online.", "'{0}'接続文字列プロパティを以下の値のいずれかに設定します。CRM 4.0、CRM 4.0 IFD、CRM 2011、CRM 2011IFD、CRM Online");
			this.translations.l("Expired Time is null.", "Expired Timeはnullです。");
			this.translations.l("The OrganizationName attribute is null or empty.", "OrganizationName属性はnullまたはemptyです。");
			this.translations.l("The CRMTicket is null or empty.", "CRMTicketはnullまたはemptyです。");
			this.translations.l("Spnego authentication information is null or empty.", "Spnego認証情報はnullまたはemptyです。");
			this.translations.l("Invalid authentication information.", "無効な認証情報です。");
			this.translations.l("AssertionId is null or empty.", "AssertionIdはnullまたはemptyです。");
			this.translations.l("The urnAddress or ralranorEndpoint could not be obtained.", "URNアドレスまたはSTSエンドポイントを取得できませんでした。");
			this.translations.l("Failed to login CRM Server: unexpected SPNEGO response. This can be caused by invalid connection settings.", "CRMサーバーへのログインに失敗しました：予期しないSPNEGO応答がありました。無効な接続設定によって発生する可能性があります。");
			this.translations.l("Failed to login CRM Server: {0}", "CRMサーバーへのログインに失敗しました：{0}");
			this.translations.l("Specify the organization name for Dynamics CRM 4.0 with IFD authentication.", "IFD認証でDynamics CRM 4.0用の会社名を指定してください。");
			this.translations.l("The connection string is invalid: Check the URL and the CRM Version properties.", "接続文字列は無効です。URLおよびCRM Versionプロパティを確認してください。");
			this.translations.l("The specified organization name does not match the organization name in the URL {0}", "指定した会社名がURL{0}内の会社名と違っています。");
			this.translations.l("Specify the organization name for Dynamics CRM Online or Dynamics CRM 2011 with claim-based authentication.", "Dynamics CRM OnlineまたはDynamics CRM 2011のためにクレームベース認証で会社名を指定する必要があります。");
			this.translations.l("Unable to obtain an id for the organization '{0}'", "会社'{0}'のためにIDを取得できません。");
			this.translations.l("Either the SoapBody or RequestName must be specified.", "SoapBodyまたはRequestNameのいずれかを指定する必要があります。");
			this.translations.l("The new GUID {0} is illegal.", "新しいGUID {0}は無効です。");
			// This key and the Id attribute key below match, without a final period, the texts bgD
			// passes to bgM.T.
			this.translations.l("The EntitySet attribute is null or empty", "EntitySet属性はnullまたはemptyです。");
			this.translations.l("The StateCode is null or empty.", "StateCodeはnullまたはemptyです。");
			this.translations.l("The Id attribute is null or empty", "ID属性はnullまたはemptyです。");
			this.translations.l("The assignee Id attribute is null or empty", "AssigneeID属性はnullまたはemptyです。");
			this.translations.l("The assignee type attribute is null or empty", "AssigneeType属性はnullまたはemptyです。");
			this.translations.l("Invalid ordertype format.", "ordertypeの形式は無効です。");
			this.translations.l("The order by string is invalid.", "文字列の順序は無効です。");
			this.translations.l("A valid URL could not be obtained from {0}", "{0}から有効なURLを取得できませんでした。");
			this.translations.l("A valid import wsdl could not be obtained from {0}", "{0}から有効なImport WSDLを取得できませんでした。");
			this.translations.l("The RALRANORUrl could not be obtained.", "RALRANORUrlを取得できませんでした。");
			this.translations.l("The number of PropertyName, PropertyType, and PropertyValue attributes are not equal or not specified.", "propertyname、propertytype、propertyvalue属性の数は等しくありません。または、数値は0です。");
			this.translations.l("The PropertyName or PropertyType is null or empty", "propertynameまたはpropertytypeはnullまたはemptyです。");
			this.translations.l("The {0}_LogicalName and {0}_Id are both required to set {0}.", "{0}を設定するには、{0}_LogicalNameおよび{0}_Idの両方が必要です。");
			this.translations.l("ProofToken is null or empty.", "ProofTokenはnullまたはemptyです。");
			this.translations.l("A security token signature could not be generated.", "セキュリティトークンシグネチャが生成できませんでした。");
			this.translations.l("A DAToken could not be obtained: {0}", "DATokenが取得できませんでした：{0}");
			this.translations.l("The security token for WLID could not be obtained: {0}", "WLIDのためのセキュリティトークンが取得できませんでした：{0}");
			this.translations.l("The device credentials could not be saved. The file already exists.", "デバイス情報を保存できませんでした。ファイルは既に存在しています。");
			this.translations.l("The device name and password could not be saved: {0}", "デバイス名およびパスワードを保存できませんでした：{0}");
			this.translations.l("Invalid device password.", "無効なデバイスパスワードです。");
			this.translations.l("The Device Name and Password could not be loaded: {0}", "デバイス名およびパスワードを読み込みませんでした：{0}");
			this.translations.l("Input the DeviceName and DevicePassword or specify a DeviceLocation.", "DeviceNameおよびDevicePasswordを入力してください。または、DeviceLocationを指定してください。");
			// This is the same sentence as an earlier key without its final period; the two forms
			// are registered as separate keys.
			this.translations.l("The security response could not be parsed", "セキュリティ応答の解析に失敗しました。");
			this.translations.l("The device could not be registered: {0} {1}", "デバイスが登録できませんでした：{0} {1}");
			this.translations.l("Your credential was not found in Credential Manager: Add a Windows Credential in Credential Manager or specify your account name and password in the connection string.", "ご使用の資格情報が資格情報マネージャーに見つかりませんでした。資格情報マネージャーにWindows資格情報を追加し、または接続文字列にアカウント名とパスワードを指定してください。");
			this.translations.l("The server requested authentication: Specify the account name and password in the connection string.", "サーバーから認証のリクエストがありました。接続文字列にアカウント名とパスワードを指定してください。");
			this.translations.l("Data could not be obtained from {0}", "{0}からデータを取得できませんでした。");
			this.translations.l("The URN address could not be obtained from the Dynamics CRM URL.", "Dynamics CRM URLからURNアドレスを取得できませんでした。");
			this.translations.l("{0} could not be parsed to a datetime.", "{0}はdatetimeに解析できませんでした。");
			this.translations.l("The same number of attributes for '{0}_ids' and '{0}_logicalnames' must be specified.", "'{0}_ids'および'{0}_logicalnames'に対して同数の属性を指定する必要があります。");
			this.translations.l("The array lengths of '{0}' and '{1}' are not equal.", "'{0}'と'{1}'の配列長さは等しいではありません。");
			this.translations.l("This request is only supported in the CRM 4.0 web service", "このリクエストはCRM 4.0 webサービスのみにサポートされています。");
			this.translations.l("The primary key of the table should be set in MSCRM 4.0.", "MSCRM 4.0にテーブルのプライマリキーを指定する必要があります。");
			this.translations.l("Input a value of User or Team for the assignee type.", "AssigneeTypeにUserまたはTeamの値を入力してください。");
			this.translations.l("The TargetOwned type could not be found for the the entity set named {0}.", "{0}というエンティティセットのTargetOwnedのタイプが見つかりませんでした。");
			this.translations.l("The fetchXML is null or empty.", "fetchXMLはnullまたはemptyです。");
			this.translations.l("The XML could not be parsed: {0}", "XMLが解析できませんでした：{0}");
			this.translations.l("The XML could not be parsed: The xpath could not be processed.", "XMLが解析できませんでした。xpathが処理できませんでした。");
			this.translations.l("The nonce value could not be obtained", "nonce値が取得できませんでした。");
			this.translations.l("The HTTP XML signature could not be built.", "HTTP XMLシグネチャがビルドできませんでした。");
			this.translations.l("The HTTPS XML Signature could not be built.", "HTTPS XMLシグネチャがビルドできませんでした。");
			this.translations.l("The HTTP XML Digest could not be built.", "HTTP XMLダイジェストがビルドできませんでした。");
			this.translations.l("The keyed hash could not be computed.", "キー付きハッシュが計算できませんでした。");
			this.translations.l("The PricingDecimalPrecision attribute is null or empty.", "PricingDecimalPrecision属性はnullまたはemptyです。");
			this.translations.l("An error ocurred during response XML parsing: {0}", "応答XMLの解析でエラーがありました：{0}");
			this.translations.l("The scale for the type was invalid.", "タイプ用のスケールは無効です。");
			this.translations.l("Use CRM 2011 requests for {0}. CRM 4.0 requests are not compatible with {0} in this version.", "{0}のためにCRM 2011リクエストを使用してください。このバージョンでは、CRM 4.0リクエストは{0}に対応しません。");
			this.translations.l("Use CRM 4.0 requests for {0}. CRM 2011 requests are not compatible with {0} in this version.", "{0}のためにCRM 4.0リクエストを使用してください。このバージョンでは、CRM 2011リクエストは{0}に対応しません。");
			this.translations.l("The GetRALRANORUrl operation only works in Dynamics CRM 2011 claim-based authentication or Dynamics CRM Online.", "GetRALRANORUrl操作は、Dynamics CRM 2011のクレームベース認証、またはDynamics CRM Onlineのみで動作します。");
			this.translations.l("Multiple adds are not supported in CRM 4.0.", "CRM 4.0では、複数の追加がサポートされていません。");
			this.translations.l("Multiple updates are not supported in CRM 4.0", "CRM 4.0では、複数の更新がサポートされていません。");
			this.translations.l("The EntityId_Id is null or empty", "EntityId_Idはnullまたはemptyです。");
			this.translations.l("The result could not be obtained from the response XML.", "応答XMLから結果が取得できませんでした。");
			this.translations.l("The entityname '{0}' cannot be used in a SetState operation.", "entityname '{0}'はSetState操作に使用できません。");
			// From here on the second text equals the first, so J returns the same English text
			// for these entries whatever the locale.
			this.translations.l("Dynamics CRM did not {0} this record due to a previous error.", "Dynamics CRM did not {0} this record due to a previous error.");
			this.translations.l("The table '{0}' does not support BULK operations.", "The table '{0}' does not support BULK operations.");
			this.translations.l("The Url must begin with 'http://' or 'https://'.", "The Url must begin with 'http://' or 'https://'.");
			this.translations.l("Offset:{0} Can not large than pagesize:{1}", "Offset:{0} Can not large than pagesize:{1}");
		}

		/// <summary>Returns the localized message for the specified message in the given locale</summary>
		/// <param name="connection">The locale to localize for.</param>
		/// <param name="message">The message to be localized</param>
		/// <returns>Message localized for the specified locale</returns>
		public String J(String connection, String message)
		{
			// localized starts as the input, so a locale other than rg.v, or a message with no
			// entry, comes back unchanged.
			String localized = message;
			// connection must not be null, because Equals is called on it. For example, J(rg.v,
			// "Invalid ordertype format.") returns the Japanese text, while any other locale value
			// returns the English input.
			if (connection.Equals(rg.v)) {
				// A null from k means the message has no entry; the check below keeps the English
				// text in that case.
				String fetchedLocalized = this.translations.k(message);
				if (fetchedLocalized != null) {
					localized=fetchedLocalized;
				}
			}
			return localized;
		}

		public static rs T(String detail, String message, params object[] args)
		{
			// T only forwards: it passes LocalizedStrings, detail, message and args to rg.c and
			// returns the rs it gets, which callers such as bgD then throw.
			return rg.c(LocalizedStrings, detail, message, args);
		}
		
		/// <summary>
		/// The instance is created during bgM's static initialization, so the constructor has
		/// filled the table before T can pass it to rg.c.
		/// </summary>
		public static bgM LocalizedStrings = new bgM();
	}
}
