/*
 * Holds one list column as collected by ListFields.AddField and read back for outputs; text fields
 * start empty and flags start false.
 */
namespace SharePointOperations
{
	internal sealed class FieldInfo
	{
		public string displayName = "";

		public string internalName = "";

		public string description = "";

		public string typeName = "";

		public string typeDetail = "";

		public string termStoreId = "";

		public string termSetId = "";

		public string anchorId = "";

		public bool isFromBaseType = false;

		public bool isRequired = false;

		public bool isHidden = false;

		public bool isKey = false;

		public bool isReadOnly = false;
	}
}
