/*
 * Lists the columns of a SharePoint list. A ListsClient built with this object as its IFieldHost
 * runs GetFields, and AddField appends one FieldInfo per reported column to the fields list.
 * Execute then sorts that list and pushes one output item per column, with key columns first and
 * the rest in name order. Calculated columns report their result type inside the type output, and
 * taxonomy columns also report term store, term set and anchor IDs. Library failures are logged
 * with the exchange and rethrown as ActionException before anything is pushed.
 */
using System;
using nsoftware.InSP;

namespace SharePointOperations
{
	internal class ListFields : OperationBase, IFieldHost
	{
		public void Execute(ActionContext context)
		{
			this.context = context;
			this.client = new ListsClient(this);
			SharePointConnectorConfig.PopulateOptionsU(context, this.client);
			bool flag = CommonHelper.IsRestrictedPlatform();
			if (flag)
			{
				CommonHelper.ConfigurePlatform(context, null);
				this.client.Config("UsePlatformHTTPClient=true");
			}
			try
			{
				this.client.GetFields(context.GetInput("list"));
			}
			catch (InSPException ex)
			{
				SharePointConnectorConfig.LogExchangeAndErrorU(context, this.client, ex);
				throw new ActionException(ex);
			}
			this.fields = this.SortFields(this.fields);
			for (int i = 0; i < this.fields.GetCount(); i++)
			{
				FieldInfo field = (FieldInfo)this.fields.Get(i);
				this.context.SetOutput("name", field.internalName);
				// A Calculated column with result type Number is reported as Calculated(Number);
				// with no result type only Calculated is written.
				bool flag2 = field.typeName.Equals("Calculated") && !field.typeDetail.Equals("");
				if (flag2)
				{
					this.context.SetOutput("type", field.typeName + "(" + field.typeDetail + ")");
				}
				else
				{
					this.context.SetOutput("type", field.typeName);
				}
				// The three taxonomy outputs are set only for taxonomy columns.
				bool flag3 = field.typeName.Equals("TaxonomyFieldType");
				if (flag3)
				{
					this.context.SetOutput("termstoreid", field.termStoreId);
					this.context.SetOutput("termsetid", field.termSetId);
					this.context.SetOutput("anchorid", field.anchorId);
				}
				this.context.SetOutput("displayname", field.displayName);
				// Appending an empty string turns each flag into True or False text.
				this.context.SetOutput("isrequired", field.isRequired + "");
				this.context.SetOutput("hidden", field.isHidden + "");
				this.context.SetOutput("iskey", field.isKey + "");
				this.context.SetOutput("readonly", field.isReadOnly + "");
				this.context.SetOutput("frombasetype", field.isFromBaseType + "");
				this.context.PushItem(field.internalName, "");
			}
			SharePointConnectorConfig.LogExchangeU(context, this.client);
		}

		public string BuildDescription()
		{
			string result = string.Concat(new string[]
			{
				"<rsb:info desc='Lists all the columns of a list on a SharePoint site.'>",
				ResourceStrings.FormatHeader(SharePointConnectorConfig.ConnectorPrefix),
				SharePointConnectorConfig.AllInputsDescription,
				SharePointConnectorConfig.ListInputDescription,
				ResourceStrings.CommonInputs,
				ResourceStrings.CommonOutputs,
				"<output name=displayname\t" + "  " + "desc='User friendly column name.' /><output name=isrequired   " + '\t' + "desc='Indicates whether it is a required value.' /><output name=name         " + '\t' + "desc='The internal name of the column. This can be used to pass into the &apos;GetListItem&apos; operation.' /><output name=type         " + '\t' + "desc='The data type of the column.' /><output name=termstoreid   " + '\t' + "desc='TermStore ID that TermSets belong to.' /><output name=termsetid     " + '\t' + "desc='The termSetId of the specified term.' /><output name=anchorid     " + '\t' + "desc='The anchorId of the term column.' /><output name=hidden     " + '\t' + "  " + "desc='Boolean describing if the column is a hidden column.' /><output name=iskey     " + '\t' + "    " + "desc='Boolean describing if the column is the primary key.' /><output name=readonly     " + '\t' + "desc='Boolean indicating if the column is read only.' /></rsb:info>"
			});
			return result;
		}

		private FieldList SortFields(FieldList source)
		{
			FieldList keyFields = new FieldList();
			FieldList sortedFields = new FieldList();
			for (int i = 0; i < source.GetCount(); i++)
			{
				FieldInfo field = (FieldInfo)source.Get(i);
				// A column counts as a key if the library marked it so or if its internal name is
				// id in any case. The flag is set on the shared FieldInfo, so iskey is also output
				// as True for such a column.
				bool isKey = field.isKey || field.internalName.ToLower().Equals("id");
				if (isKey)
				{
					field.isKey = true;
					keyFields.Add(field);
				}
				else
				{
					bool inserted = false;
					for (int j = 0; j < sortedFields.GetCount(); j++)
					{
						FieldInfo other = (FieldInfo)sortedFields.Get(j);
						// Insertion sort: the column goes before the first entry with a larger
						// name by string CompareTo, so equal names keep their arrival order and a
						// name larger than all others goes to the end.
						bool flag3 = field.internalName.CompareTo(other.internalName) < 0;
						if (flag3)
						{
							sortedFields.Insert(field, j);
							inserted = true;
							break;
						}
					}
					bool flag4 = !inserted;
					if (flag4)
					{
						sortedFields.Add(field);
					}
				}
			}
			for (int k = 0; k < keyFields.GetCount(); k++)
			{
				FieldInfo key = (FieldInfo)keyFields.Get(k);
				// Each key goes to the front in turn, so keys end up in reverse arrival order;
				// keys ID then Key2 give Key2, ID, then the sorted rest.
				sortedFields.InsertAt(0, key);
			}
			return sortedFields;
		}

		public void AddField(string type, string name, string displayName, bool required, string description)
		{
			FieldInfo field = new FieldInfo();
			// The column being reported is taken to be the last one the client holds, so with 5
			// fields the index is 4 and the taxonomy keys read ListFields[4].
			int index = this.client.GetFieldCount() - 1;
			field.typeName = type;
			bool flag = type.Equals("Calculated");
			if (flag)
			{
				field.typeDetail = this.client.EvaluateXPath(SharePointConnectorConfig.BuildAttributeXPath("ResultType"));
			}
			else
			{
				bool flag2 = type.Equals("TaxonomyFieldType");
				if (flag2)
				{
					field.termStoreId = this.client.Config("ListFields[" + index + "].SspId");
					field.termSetId = this.client.Config("ListFields[" + index + "].TermSetId");
					field.anchorId = this.client.Config("ListFields[" + index + "].AnchorId");
				}
			}
			// The internal name is decoded before storage, so sorting, the id key test and the
			// name output all use the decoded form.
			field.internalName = CommonHelper.DecodeName(name);
			field.displayName = displayName;
			field.description = description;
			field.isRequired = required;
			field.isHidden = this.client.IsFieldHidden(index);
			field.isKey = this.client.IsFieldKey(index);
			field.isReadOnly = this.client.IsFieldReadOnly(index);
			field.isFromBaseType = this.client.IsFieldFromBaseType(index);
			this.fields.Add(field);
		}

		public void OnListInfo(string first, string second, string third, string fourth, string fifth)
		{
		}

		public void OnItemInfo(string first, string second, string third, string fourth, int number)
		{
		}

		public void OnError(int code, string message)
		{
		}

		public void OnDetailInfo(string first, int second, int third, string fourth, string fifth, string sixth, string seventh, int eighth, string ninth)
		{
		}

		public void OnHeader(string name, string value)
		{
		}

		public void OnEntry(string first, string second, string third, string fourth)
		{
		}

		public void HandleData(byte[] data, string first, string second, string third, bool[] flags)
		{
			try
			{
				flags[0] = FileContentHandler.Write(this.context, data, flags[0]);
			}
			catch (Exception)
			{
			}
		}

		public void OnWarning(string message)
		{
		}

		private ActionContext context;

		private ListsClient client;

		/// <summary>
		/// Filled only by AddField and replaced by the sorted list in Execute.
		/// </summary>
		private FieldList fields = new FieldList();
	}
}
