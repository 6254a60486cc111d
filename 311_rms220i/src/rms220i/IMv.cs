/*
 * Holds a single table that maps English error texts to Japanese ones, and builds DY errors
 * through the pu helpers. Every IMv.H and IMv.V call passes the shared instance T, so they all
 * share the one table filled by the constructor. The u method uses that table: it returns the
 * stored text only when the requested language equals pu.F and the lookup gives a value that AC.OJ
 * does not flag. In every other case it returns the message unchanged. Keys are unformatted texts
 * whose placeholders such as {0} stay in place. They match the message strings that callers such
 * as IMK pass to H.
 */
using rms220i.b;
using System;
using System.Data.CData.SSDLQ;
using System.Data.CData.SSDLW;
using System.Data.CData.SSDLY;
using System.Linq;

namespace rms220i
{
	internal class IMv : HF
	{
		/// <summary>
		/// Created when the type is first initialized. H and V always pass this instance, so the
		/// table below is built once and shared by every caller.
		/// </summary>
		public static IMv T = new IMv();

		protected internal IMv()
		{
			// The field initializer has already set R to null before this body runs. This
			// assignment replaces it, so every entry added here lives on the one table owned by T.
			this.R = new Hzs<string, string>();
			// Each call adds a pair: the English text as the key and the Japanese text as the
			// value. Keys keep their placeholders unformatted, so lookups use the raw message
			// rather than the formatted output.
			this.R.d("The number of inputs for RelatedEntityId and RelatedEntityLogicalName must match and must be greater than 0.", "RelatedEntityIdおよびRelatedEntityLogicalNameに対して同数の入力（0以上）を行う必要があります。");
			this.R.d("Only one entity may be related at a time in the CRM 4.0 SDK.", "CRM 4.0 SDKには、同時に1つのみの関連エンティティが存在できます。");
			this.R.d("Internal config name and value cannot be empty.", "内部構成名および値を空にすることはできません。");
			// Both sides keep {0}, so the same arguments can fill either text. Example: a type
			// name passed as args[0] appears in the English or the Japanese version alike.
			this.R.d("The type {0} could not be resolved.", "型{0}を解決できませんでした。");
			// Two placeholders, {0} for the name and {1} for the allowed list, appear in both
			// texts in the same order.
			this.R.d("The value of {0} must be one of the values present in the following list: {1}", "{0}の値は、以下の一覧に存在する値のいずれかである必要があります。{1}");
			this.R.d("The Id must be specified in an update.", "IDを更新時に指定する必要があります。");
			this.R.d("Aggregate functions cannot be used with JOIN.", "JOINに集約関数を使用できません。");
			this.R.d("GROUP BY in the query is not supported by CRM 4.0.", "CRM 4.0は、クエリに含まれているGROUP BYをサポートしません。");
			this.R.d("CRM 4.0 does not support more than one aggregate function.", "CRM 4.0は、1つ以上の集約関数をサポートしません。");
			this.R.d("The column {0} does not belong to the table {1}.", "列{0}はテーブル{1}に属していません。");
			this.R.d("The current version does not support more than two tables in a JOIN.", "現バージョンは、JOIN内に2つ以上のテーブルをサポートしません。");
			this.R.d("The count of the parameters must be 1.", "パラメータの数は1でなければなりません。");
			this.R.d("* is invalid for the COUNT_DISTINCT function.", "「*」は、COUNT_DISTINCT関数に対して無効です。");
			this.R.d("The aggregate function {0} used in the query is not supported by CRM 4.0.", "CRM 4.0は、クエリに使用している集約関数{0}をサポートしません。");
			this.R.d("The column {0} must belong to the group and the aggregate functions.", "集約関数を使用する場合、列{0}がグループに属する必要があります。");
			this.R.d("An aggregation function (COUNT, SUM, AVG etc.) is required when using the GROUP BY clause.", "GROUP BY句を使う場合は、集合関数(COUNT, SUM, AVGなど)が１つ必要です。");
			// The quotes around {0} are kept in both texts, so the column name appears quoted in
			// either language.
			this.R.d("'{0}' is a combined primary key and cannot be used with any other comparison except '='.", "'{0}'は結合プライマリキーですが、'='以外の比較用に使用できません。");
			this.R.d("{0} has an invalid format in the WHERE clause.", "WHERE句に指定されている{0}の形式は無効です。");
			this.R.d("Specifying the StatusCode field in the WHERE clause is not supported.", "WHERE句にStatusCodeフィールドの指定はサポートされていません。");
			this.R.d("An Id field must be used to submit the Lookup, Customer, and Owner columns.", "Lookup、Customer、およびOwner列を提出するには、IDフィールドを使用する必要があります。");
			this.R.d("The data type {0} is not currently supported.", "現在、データ型{0}はサポートされていません。");
			this.R.d("The Id must be specified to delete an entity in Dynamics CRM.", "Dynamics CRMからエントリを削除するには、IDを指定する必要があります。");
			this.R.d("Batch UPDATE queries (UPDATE-SELECT) are not supported in CRM 4.0 and 2011.", "CRM 4.0および2011では、バッチUPDATEクエリ(UPDATE-SELECT)はサポートされていません。");
			this.R.d("Unable to determine the name of the temporary table used to perform the bulk operation.", "バルク操作を実行するために使用される一時テーブルの名前を決定することができません。");
			this.R.d("The ListMember table does not support the update operation", "ListMemberテーブルは、更新操作をサポートしません。");
			this.R.d("The CampaignItem table does not support the update operation.", "CampaignItemテーブルは、更新操作をサポートしません。");
			this.R.d("The {0} column must be specified to update an entity in Dynamics CRM.", "Dynamics CRM内のエントリを更新するには、{0}列を指定する必要があります。");
			this.R.d("Could not update the read-only column {0}.", "読み取り専用の列{0}を更新できませんでした。");
			this.R.d("You cannot include any other fields when updating StateCode and StatusCode.", "StateCodeおよびStatusCodeを更新するとき、他のフィールドを含むことはできません。");
			this.R.d("No table found in this operation.", "この操作でテーブルが見つかりませんでした。");
			this.R.d("The values do not match to the columns.", "値が列に一致しません。");
			this.R.d("The columns in the table {0} could not be found.", "テーブル{0}内の列が見つかりませんでした。");
			this.R.d("The insert/update could not be executed: The column {0} is read-only.", "列{0}は読み取り専用であるため、挿入/更新が実行できませんでした。");
			this.R.d("The Id cannot be specified when inserting an entity in Dynamics CRM.", "Dynamics CRMにエントリを挿入するとき、IDは指定できません。");
			this.R.d("The data could not be inserted: The StatusCode was specified. Update the StatusCode after the insert.", "StatusCodeが指定済みであるため、データが挿入できませんでした。挿入操作が完了後にStatusCodeを更新してください。");
			this.R.d("The data could not be inserted: The StateCode was specified. Update the StateCode after the insert.", "StateCodeが指定済みであるため、データが挿入できませんでした。挿入操作が完了後にStateCodeを更新してください。");
			this.R.d("The table specified in the JOIN criteria does not match the tables in the JOIN.", "JOIN内のテーブルは、JOIN基準に指定したテーブルに一致しません。");
			this.R.d("{0} JOIN is not supported in the current version.", "現バージョンに{0} JOINがサポートされていません。");
			this.R.d("The FetchXML specified does not correspond to the {0} table selected. Select data from the same table as the FetchXML is designed to return data from.", "指定したFetchXMLは、選択している{0}テーブルに対応しません。FetchXMLがデータを返すテーブルからデータを選択してください。");
			this.R.d("Both the StateCode and StatusCode are required to update the object's state.", "オブジェクトの状態を更新するには、StateCodeおよびStatusCodeの両方が必要です。");
			// The two bulk-operation keys differ only in the order of StatusCode and StateCode in
			// the second sentence. Each has its own Japanese value.
			this.R.d("The bulk operation could not be executed: The StatusCode was specified. StatusCode and StateCode are not supported in bulk opertaions. Update the StatusCode after you insert/update the data.", "StatusCodeが指定済みであるため、バルク操作が実行できませんでした。データの挿入/更新が完了後にStatusCodeを更新してください。");
			this.R.d("The bulk operation could not be executed: The StateCode was specified. StateCode and StatusCode are not supported in bulk opertaions. Update the StateCode after you insert/update the data.", "StateCodeが指定済みであるため、バルク操作が実行できませんでした。データの挿入/更新が完了後にStateCodeを更新してください。");
			this.R.d("The table name was not specified.", "テーブル名が指定されていません。");
			this.R.d("The number of inputs for Id and PrimaryKey must match.", "IDおよびプライマリキーの入力数は一致する必要があります。");
			this.R.d("Unknown operation {0}", "不明な操作{0}です。");
			this.R.d("Batch INSERT queries (INSERT-SELECT) aren't supported in CRM 4.0 and 2011.", "CRM 4.0および2011では、バッチINSERTクエリ(INSERT-SELECT)はサポートされていません。");
			this.R.d("The CampaignId_Id is null or empty.", "CampaignId_Idはnullまたはemptyです。");
			this.R.d("The EntityId is null or empty.", "EntityIdはnullまたはemptyです。");
			this.R.d("The ListId_Id is null or empty", "ListId_Idはnullまたはemptyです。");
			// This key ends with a period. A second entry further down has the same words without
			// the period and a different Japanese value.
			this.R.d("The security response could not be parsed.", "セキュリティ応答が解析できませんでした。");
			// These three keys match, character for character, the texts that IMK.RequestClaim
			// passes to H. That includes the missing final period on the user and password
			// messages.
			this.R.d("The URL attribute is null or empty.", "URL属性はnullまたはemptyです。");
			this.R.d("The user attribute is null or empty", "ユーザー属性はnullまたはemptyです。");
			this.R.d("The password attribute is null or empty", "パスワード属性はnullまたはemptyです。");
			// The English key names three options, while the Japanese value lists five: CRM 4.0,
			// CRM 4.0 IFD, CRM 2011, CRM 2011 IFD and CRM Online.
			this.R.d("Set the '{0}' connection string property to one of the following values: CRM 4.0, CRM 2011+, CRM Online.", "'{0}'接続文字列プロパティを以下の値のいずれかに設定します。CRM 4.0、CRM 4.0 IFD、CRM 2011、CRM 2011IFD、CRM Online");
			this.R.d("Expired Time is null.", "Expired Timeはnullです。");
			this.R.d("The OrganizationName attribute is null or empty.", "OrganizationName属性はnullまたはemptyです。");
			this.R.d("The CRMTicket is null or empty.", "CRMTicketはnullまたはemptyです。");
			this.R.d("Spnego authentication information is null or empty.", "Spnego認証情報はnullまたはemptyです。");
			this.R.d("Invalid authentication information.", "無効な認証情報です。");
			this.R.d("AssigneeId is null or empty.", "AssigneeIdはnullまたはemptyです。");
			// Matches the text that RequestClaim passes when the URN or endpoint is missing. The
			// Japanese renders the endpoint as an STS endpoint.
			this.R.d("The urnAddress or ralranorEndpoint could not be obtained.", "URNアドレスまたはSTSエンドポイントを取得できませんでした。");
			this.R.d("Failed to login CRM Server: unexpected SPNEGO response. This can be caused by invalid connection settings.", "CRMサーバーへのログインに失敗しました：予期しないSPNEGO応答がありました。無効な接続設定によって発生する可能性があります。");
			// The wrapper key used by IMK.Oz. Its {0} holds the inner error text from AC.Fr in
			// either language.
			this.R.d("Failed to login CRM Server: {0}", "CRMサーバーへのログインに失敗しました：{0}");
			this.R.d("Specify the organization name for Dynamics CRM 4.0 with IFD authentication.", "IFD認証でDynamics CRM 4.0用の会社名を指定してください。");
			this.R.d("The connection string is invalid: Check the URL and the CRM Version properties.", "接続文字列は無効です。URLおよびCRM Versionプロパティを確認してください。");
			this.R.d("The specified organization name does not match the organization name in the URL {0}", "指定した会社名がURL{0}内の会社名と違っています。");
			this.R.d("Specify the organization name for Dynamics CRM Online or Dynamics CRM 2011 with claim-based authentication.", "Dynamics CRM OnlineまたはDynamics CRM 2011のためにクレームベース認証で会社名を指定する必要があります。");
			this.R.d("Unable to obtain an id for the organization '{0}'", "会社'{0}'のためにIDを取得できません。");
			this.R.d("Either the SoapBody or RequestName must be specified.", "SoapBodyまたはRequestNameのいずれかを指定する必要があります。");
			this.R.d("The new GUID {0} is illegal.", "新しいGUID {0}は無効です。");
			this.R.d("The EntitySet attribute is null or empty", "EntitySet属性はnullまたはemptyです。");
			this.R.d("The StateCode is null or empty.", "StateCodeはnullまたはemptyです。");
			this.R.d("The Id attribute is null or empty", "ID属性はnullまたはemptyです。");
			this.R.d("AssigneeId is null or empty.", "AssigneeID属性はnullまたはemptyです。");
			this.R.d("The assignee type attribute is null or empty", "AssigneeType属性はnullまたはemptyです。");
			this.R.d("Invalid ordertype format.", "ordertypeの形式は無効です。");
			this.R.d("The order by string is invalid.", "文字列の順序は無効です。");
			this.R.d("A valid URL could not be obtained from {0}", "{0}から有効なURLを取得できませんでした。");
			this.R.d("A valid import wsdl could not be obtained from {0}", "{0}から有効なImport WSDLを取得できませんでした。");
			this.R.d("The RALRANORUrl could not be obtained.", "RALRANORUrlを取得できませんでした。");
			this.R.d("The number of PropertyName, PropertyType, and PropertyValue attributes are not equal or not specified.", "propertyname、propertytype、propertyvalue属性の数は等しくありません。または、数値は0です。");
			this.R.d("The PropertyName or PropertyType is null or empty", "propertynameまたはpropertytypeはnullまたはemptyです。");
			this.R.d("The {0}_LogicalName and {0}_Id are both required to set {0}.", "{0}を設定するには、{0}_LogicalNameおよび{0}_Idの両方が必要です。");
			this.R.d("ProofToken is null or empty.", "ProofTokenはnullまたはemptyです。");
			this.R.d("A security token signature could not be generated. Error: {0}", "セキュリティトークンシグネチャが生成できませんでした。");
			this.R.d("A DAToken could not be obtained: {0}", "DATokenが取得できませんでした：{0}");
			this.R.d("The security token for WLID could not be obtained: {0}", "WLIDのためのセキュリティトークンが取得できませんでした：{0}");
			this.R.d("The device credentials could not be saved. The file already exists.", "デバイス情報を保存できませんでした。ファイルは既に存在しています。");
			this.R.d("The device name and password could not be saved: {0}", "デバイス名およびパスワードを保存できませんでした：{0}");
			this.R.d("Invalid device password.", "無効なデバイスパスワードです。");
			this.R.d("The Device Name and Password could not be loaded: {0}", "デバイス名およびパスワードを読み込みませんでした：{0}");
			this.R.d("Input the DeviceName and DevicePassword or specify a DeviceLocation.", "DeviceNameおよびDevicePasswordを入力してください。または、DeviceLocationを指定してください。");
			// The form without a final period. It is a separate key from the earlier entry that
			// ends with a period.
			this.R.d("The security response could not be parsed", "セキュリティ応答の解析に失敗しました。");
			this.R.d("The device could not be registered: {0} {1}", "デバイスが登録できませんでした：{0} {1}");
			this.R.d("Your credential was not found in Credential Manager: Add a Windows Credential in Credential Manager or specify your account name and password in the connection string.", "ご使用の資格情報が資格情報マネージャーに見つかりませんでした。資格情報マネージャーにWindows資格情報を追加し、または接続文字列にアカウント名とパスワードを指定してください。");
			this.R.d("The server requested authentication: Specify the account name and password in the connection string.", "サーバーから認証のリクエストがありました。接続文字列にアカウント名とパスワードを指定してください。");
			this.R.d("Data could not be obtained from {0}", "{0}からデータを取得できませんでした。");
			// Matches the text GetUrnAddress passes when no known host is found in the URL.
			this.R.d("The URN address could not be obtained from the Dynamics CRM URL.", "Dynamics CRM URLからURNアドレスを取得できませんでした。");
			this.R.d("{0} could not be parsed to a datetime.", "{0}はdatetimeに解析できませんでした。");
			// The Japanese text uses {0} in both places, as the English does, so the two format
			// alike with the same arguments.
			this.R.d("The same number of attributes for '{0}_ids' and '{0}_logicalnames' must be specified.", "'{0}_ids'および'{0}_logicalnames'に対して同数の属性を指定する必要があります。");
			// Uses {0} and {1} in the same order in both texts, so the two array names fill the
			// same slots.
			this.R.d("The array lengths of '{0}' and '{1}' are not equal.", "'{0}'と'{1}'の配列長さは等しいではありません。");
			this.R.d("This request is only supported in the CRM 4.0 web service", "このリクエストはCRM 4.0 webサービスのみにサポートされています。");
			this.R.d("The primary key of the table should be set in MSCRM 4.0.", "MSCRM 4.0にテーブルのプライマリキーを指定する必要があります。");
			this.R.d("Input a value of User or Team for the assignee type.", "AssigneeTypeにUserまたはTeamの値を入力してください。");
			this.R.d("The TargetOwned type could not be found for the the entity set named {0}.", "{0}というエンティティセットのTargetOwnedのタイプが見つかりませんでした。");
			this.R.d("The fetchXML is null or empty.", "fetchXMLはnullまたはemptyです。");
			this.R.d("The XML could not be parsed: {0}", "XMLが解析できませんでした：{0}");
			this.R.d("The XML could not be parsed: The xpath could not be processed.", "XMLが解析できませんでした。xpathが処理できませんでした。");
			this.R.d("The nonce value could not be obtained", "nonce値が取得できませんでした。");
			this.R.d("The HTTP XML signature could not be built.", "HTTP XMLシグネチャがビルドできませんでした。");
			this.R.d("The HTTPS XML Signature could not be built.", "HTTPS XMLシグネチャがビルドできませんでした。");
			this.R.d("The HTTP XML Digest could not be built.", "HTTP XMLダイジェストがビルドできませんでした。");
			this.R.d("The keyed hash could not be computed.", "キー付きハッシュが計算できませんでした。");
			this.R.d("The PricingDecimalPrecision attribute is null or empty.", "PricingDecimalPrecision属性はnullまたはemptyです。");
			this.R.d("An error ocurred during response XML parsing: {0}", "応答XMLの解析でエラーがありました：{0}");
			this.R.d("The scale for the type was invalid.", "タイプ用のスケールは無効です。");
			// {0} appears twice in each text, so a single argument fills both places. The next
			// entry mirrors this one with the CRM versions swapped.
			this.R.d("Use CRM 2011 requests for {0}. CRM 4.0 requests are not compatible with {0} in this version.", "{0}のためにCRM 2011リクエストを使用してください。このバージョンでは、CRM 4.0リクエストは{0}に対応しません。");
			this.R.d("Use CRM 4.0 requests for {0}. CRM 2011 requests are not compatible with {0} in this version.", "{0}のためにCRM 4.0リクエストを使用してください。このバージョンでは、CRM 2011リクエストは{0}に対応しません。");
			this.R.d("The GetRALRANORUrl operation only works in Dynamics CRM 2011 claim-based authentication or Dynamics CRM Online.", "GetRALRANORUrl操作は、Dynamics CRM 2011のクレームベース認証、またはDynamics CRM Onlineのみで動作します。");
			this.R.d("Multiple adds are not supported in CRM 4.0.", "CRM 4.0では、複数の追加がサポートされていません。");
			this.R.d("Multiple updates are not supported in CRM 4.0", "CRM 4.0では、複数の更新がサポートされていません。");
			this.R.d("The EntityId_Id is null or empty", "EntityId_Idはnullまたはemptyです。");
			this.R.d("The result could not be obtained from the response XML.", "応答XMLから結果が取得できませんでした。");
			this.R.d("The entityname '{0}' cannot be used in a SetState operation.", "entityname '{0}'はSetState操作に使用できません。");
			// From here to the end of the constructor, each value repeats its key in English. For
			// these messages, u returns the same text whether or not the language matches.
			this.R.d("Dynamics CRM did not {0} this record due to a previous error.", "Dynamics CRM did not {0} this record due to a previous error.");
			this.R.d("The table '{0}' does not support BULK operations.", "The table '{0}' does not support BULK operations.");
			this.R.d("The Url must begin with 'http://' or 'https://'.", "The Url must begin with 'http://' or 'https://'.");
			// Both placeholders, {0} for the offset and {1} for the page size, keep their order,
			// and the value repeats the key.
			this.R.d("Offset:{0} Can not large than pagesize:{1}", "Offset:{0} Can not large than pagesize:{1}");
			this.R.d("Unable to get the metadata URL. Check that the value of the InternetFacingDeployment connection property is set correctly.", "Unable to get the metadata URL. Check that the value of the InternetFacingDeployment connection property is set correctly.");
			this.R.d("UseDisplayNames and UseSchemaNames are mutually exclusive. Only one of these can be set to True.", "UseDisplayNames and UseSchemaNames are mutually exclusive. Only one of these can be set to True.");
		}

		/// <summary>
		/// Only a language equal to pu.F triggers a lookup. Example: u(pu.F, "The table name was
		/// not specified.") returns the Japanese entry, while any other language returns the input
		/// text. Because language.Equals is an instance call, a null language throws a
		/// NullReferenceException.
		/// </summary>
		public string u(string language, string message)
		{
			string result = message;
			bool flag = language.Equals(pu.F);
			checked
			{
				if (flag)
				{
					string text = this.R.H(message);
					// A lookup result that AC.OJ flags leaves result as the original message, so
					// the English text is the fallback.
					flag = AC.OJ(text);
					if (!flag)
					{
						result = text;
					}
				}
				return result;
			}
		}

		/// <summary>
		/// Builds the DY through pu.i with the shared table instance and returns it without
		/// throwing. IMK throws the result in most places, but ParseFault stores it and returns it.
		/// </summary>
		public static DY H(string code, string message, params object[] args)
		{
			return pu.i(IMv.T, code, message, args);
		}

		/// <summary>
		/// Same as H but also passes an inner exception to pu.b, so the original error travels with
		/// the new DY.
		/// </summary>
		public static DY V(string code, string message, Exception inner, params object[] args)
		{
			return pu.b(IMv.T, code, message, inner, args);
		}

		/// <summary>
		/// Filled only by the constructor and read only in u through R.H.
		/// </summary>
		private Hzs<string, string> R = null;
	}
}
