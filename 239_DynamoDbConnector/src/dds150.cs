/*
 * Clients for two query-style web services built on QueryServiceBase: SimpleDbService issues
 * domain, attribute and select actions against an sdb host, and SqsQueueService issues queue and
 * message actions against a queue host. Each request method calls P, adds name/value pairs through
 * W, calls q (directly or through SendRequest), then reads the reply through XmlNavigator paths.
 * Results go into ObjectList fields and are also passed, record by record, to a listener that is
 * present only when the owner object implements the matching listener interface.
 * SimpleDbAttribute, SimpleDbItem, QueueMessage and QueueInfo are the records those lists hold,
 * and each constructor runs Reset to set defaults.
 */
using System;

namespace DynamoDbConnector
{
	/// <summary>
	/// Groups four independent TextBuilder fields, each written only through its own Append method,
	/// which passes the string to u. Clone uses MemberwiseClone, so the copy holds the very same
	/// four TextBuilder instances as the original, and appends made through either object act on
	/// those shared builders.
	/// </summary>
	internal sealed class TextBuffers : System.ICloneable
	{
		private TextBuilder header = new TextBuilder();

		private TextBuilder body = new TextBuilder();

		private TextBuilder footer = new TextBuilder();

		private TextBuilder trailer = new TextBuilder();

		public TextBuffers()
		{
		}

		public void AppendBody(string value)
		{
			body.u(value);
		}

		public void AppendHeader(string value)
		{
			header.u(value);
		}

		public void AppendFooter(string value)
		{
			footer.u(value);
		}

		public void AppendTrailer(string value)
		{
			trailer.u(value);
		}

		public object Clone()
		{
			object copy = MemberwiseClone();
			return copy;
		}
	}

	/// <summary>
	/// Groups eight TextBuilder fields written by the Add and Append methods. AppendResult hands
	/// back whatever result.u returns and ReadResult reads that same builder through k; the other
	/// Add methods discard u's return value. Clone is shallow, like TextBuffers.Clone, so a clone
	/// shares every builder with its source.
	/// </summary>
	internal sealed class ResponseFields : System.ICloneable
	{
		private TextBuilder actions = new TextBuilder();

		private TextBuilder keys = new TextBuilder();

		private TextBuilder values = new TextBuilder();

		private TextBuilder types = new TextBuilder();

		private TextBuilder codes = new TextBuilder();

		private TextBuilder messages = new TextBuilder();

		private TextBuilder result = new TextBuilder();

		private TextBuilder details = new TextBuilder();

		public ResponseFields()
        {
		}

		public string ReadResult()
		{
			string text;
			text = result.k();
			return text;
		}

		public void AddAction(string value)
		{
			actions.u(value);
		}

		public void AddKey(string value)
		{
			keys.u(value);
		}

		public int AppendResult(string value)
		{
			int status;
			status = result.u(value);
			return status;
		}

		public void AddValue(string value)
		{
			values.u(value);
		}

		public void AddType(string value)
		{
			types.u(value);
		}

		public void AddCode(string value)
		{
			codes.u(value);
		}

		public void AddMessage(string value)
		{
			messages.u(value);
		}

		public object Clone()
		{
			object copy = MemberwiseClone();
			return copy;
		}
	}

	/// <summary>
	/// Sends SimpleDB-style actions. Inputs live in fields (domainName, nextToken, attributes,
	/// items) set before the call, and each action method calls P, adds its parameters, calls q,
	/// reads the reply, then calls ReadMetadata with the response root name. Results are both
	/// stored (itemNames, attributes, items, nextToken) and raised to the listener as they are
	/// read.
	/// </summary>
	internal sealed class SimpleDbService : QueryServiceBase
	{
		/// <summary>
		/// Sent as MaxNumberOfDomains by ListDomains; Reset sets it to 100 and the
		/// MaxNumberOfDomains setting can read or replace it.
		/// </summary>
		private int maxDomains = 0;

		/// <summary>
		/// Chooses between the https and http host prefix in UpdateUrl; Reset turns it on through
		/// SetSecure(true).
		/// </summary>
		private bool secure = false;

		private bool pending = false;

		/// <summary>
		/// Holds SimpleDbItem records: SelectItems clears and refills it, while BatchPutAttributes
		/// and the Items.AttrReplace setting read it.
		/// </summary>
		private ObjectList items = new ObjectList();

		/// <summary>
		/// Holds SimpleDbAttribute records shared by several actions: PutAttributes and
		/// DeleteAttributes send whatever it contains, while GetAttributes clears and refills it,
		/// so a GetAttributes call between filling this list and sending it replaces the pending
		/// entries.
		/// </summary>
		private ObjectList attributes = new ObjectList();

		/// <summary>
		/// Domain names from the last ListDomains call; it starts as an empty array and
		/// ResizeItemNames replaces it as a whole.
		/// </summary>
		private string[] itemNames = new string[0];

		private TextBuilder region = new TextBuilder();

		private TextBuilder reserved = new TextBuilder();

		private TextBuilder reservedText = new TextBuilder();

		private TextBuilder domainName = new TextBuilder();

		/// <summary>
		/// Paging token used by both ListDomains and SelectItems; because the same builder serves
		/// both, a token left by a reply to one action is sent by the next call of either one.
		/// </summary>
		private TextBuilder nextToken = new TextBuilder();

		/// <summary>
		/// Stays null unless the owner implements ISimpleDbListener, in which case every Raise
		/// method forwards to it.
		/// </summary>
		private ISimpleDbListener listener = null;

		public SimpleDbService(object owner, object context) : base(owner, context)
		{
            bool flag = !(owner is ISimpleDbListener);
            if (!flag)
            {
                this.listener = (ISimpleDbListener)owner;
            }
            this.bpd = true;
            this.pending = false;
            // A ServiceException thrown by Reset is caught and dropped, so construction finishes
            // with whatever defaults Reset had set before the throw; other exception types still
            // propagate to the caller.
            try
            {
                this.Reset();
            }
            catch (ServiceException)
            {
            }
        }

		/// <summary>
		/// Returns whatever nextToken.u returns; setting it before ListDomains or SelectItems makes
		/// that call send it as NextToken.
		/// </summary>
		public int SetNextToken(string value)
		{
			int result;
			result = this.nextToken.u(value);
			return result;
		}

		public int SetDomainName(string value)
		{
			int result;
			result = domainName.u(value);
			return result;
		}

		/// <summary>
		/// Rebuilds the service URL at once through UpdateUrl, so no extra call is needed after
		/// changing secure; the return value is always 0.
		/// </summary>
		public int SetSecure(bool value)
		{
			this.secure = value;
			this.UpdateUrl();
			int result = 0;
			return result;
		}

		public string GetNextToken()
		{
			string result;
			result = this.nextToken.k();
			return result;
		}

		public ObjectList GetAttributeList()
		{
			ObjectList result;
			result = this.attributes;
			return result;
		}

		internal int GetItemCount()
		{
			int result;
			result = this.itemNames.Length;
			return result;
		}

		/// <summary>
		/// Returns -1 when index lies outside 0 to GetItemCount() - 1 and 0 otherwise; with three
		/// names stored, index 2 gives 0, while index 3 or -1 gives -1.
		/// </summary>
		internal int CheckIndex(int index)
		{
			int result;
			bool flag;

		    flag = index < 0 || index >= this.GetItemCount();

		    if (flag)
			{
				result = -1;
			}
			else
			{
				result = 0;
			}
			return result;
		}

		/// <summary>
		/// Replaces itemNames with a new array of size entries, all null, dropping every name
		/// stored before; the return value is always 0, and a negative size makes the array
		/// allocation throw.
		/// </summary>
		internal int ResizeItemNames(int size)
		{
			this.itemNames = new string[size];
			int result = 0;
			return result;
		}

		/// <summary>
		/// Writes only when CheckIndex passes; an out-of-range index returns -1 and leaves the
		/// array untouched, so callers grow itemNames first, as ListDomains does with Array.Resize.
		/// </summary>
		internal int SetItemName(int index, string value)
		{
			int result2;
			bool flag;

		    flag = CheckIndex(index) != 0;

		    if (flag)
		    {
				result2 = -1;
			}
			else
			{
				this.itemNames[index] = value;
				result2 = 0;
			}

		    return result2;
		}

		/// <summary>
		/// Like SetSecure, this calls UpdateUrl immediately, so the new region is reflected in the
		/// URL passed to base.k without any further call.
		/// </summary>
		public void SetRegion(string value)
		{
			region.u(value);
			this.UpdateUrl();
		}

		public int Reset()
		{
			// region.x runs before SetSecure(true), because SetSecure calls UpdateUrl, which reads
			// region.g(); the URL is therefore built from region as it stands after x.
			region.x();
			SetSecure(true);
			this.u("2009-04-15");
			O("/Response/Errors/Error/Code");
			E("/Response/Errors/Error/Message");
			H();
			P();
			// Results of earlier calls are dropped here: the attribute list, the name array
			// (resized to length 0) and the item list.
			this.attributes.Clear();
			ResizeItemNames(0);
			this.items.Clear();
			this.pending = false;
			this.maxDomains = 100;
			return 0;
		}

		/// <summary>
		/// Requests one page of domain names. Every name found in the reply is appended to
		/// itemNames and raised through RaiseDomain; a NextToken child updates nextToken for the
		/// next page. Always returns 0; failures surface from q or ReadMetadata rather than through
		/// the return value.
		/// </summary>
		public int ListDomains()
		{
			int result = 0;
			P();
			W.I("Action", "ListDomains");

		    // NextToken is added only when nextToken.g() is above 0, so the first call, made with
		    // an untouched token, asks for the first page.
		    bool flag = nextToken.g() > 0;

		    if (flag)
			{
				W.I("NextToken", nextToken.k());
			}

		    TextBuilder maxCount;
            maxCount = new TextBuilder();
			maxCount.I(maxDomains);
			W.I("MaxNumberOfDomains", maxCount.k());
			q();
			// x runs only after q, so the token already added to this request came from the
			// previous page, and the loop below may store a fresh one from this reply.
			nextToken.x();
			XmlNavigator.fU("/ListDomainsResponse/ListDomainsResult");
			TextBuilder path = new TextBuilder();
			ResizeItemNames(0);
			// The loop visits children 1 through the count mf returned, inclusive; a count of 0
			// skips the loop and leaves itemNames at length 0 from the ResizeItemNames call just
			// above.
			int i = XmlNavigator.mf();
			int i2 = 1;

		    while (i2 <= i)
			{
				path.u("[");
				path.I(i2);
				path.M("]");
				XmlNavigator.fU(path.k());

			    // A NextToken child in the reply overwrites the stored token, so the next
			    // ListDomains call continues from it. The token is cleared once the reply
			    // arrives, so it stays empty after the last page.
			    flag = u("NextToken", XmlNavigator.mS()) == 0;

			    if (flag)
				{
					nextToken.u(XmlNavigator.mP());
				}				
				else
				{

					// Children matching neither NextToken nor DomainName through u are skipped;
					// the loop then passes "../" to fU and moves on.
					flag = u("DomainName", XmlNavigator.mS()) == 0;

				    if (flag)
					{
						int count = GetItemCount();
						// The name array grows to count + 1 for each domain, keeping the names
						// stored so far, and the new one goes at index count.
						Array.Resize(ref this.itemNames, count + 1);
						SetItemName(count, XmlNavigator.mP());
						// The listener receives the same mP text that was just stored at index
						// count.
						RaiseDomain(XmlNavigator.mP());
					}
				}

			    XmlNavigator.fU("../");
				i2++;
			}
			ReadMetadata("ListDomainsResponse");

		    return result;
		}

		/// <summary>
		/// Throws ServiceException 601 when domainName.H("") is true; at that point P has already
		/// run but no parameter has been added and nothing has been sent.
		/// </summary>
		public int DeleteDomain()
		{
			int result = 0;
			P();
			bool flag = domainName.H("");

		    if (flag)
			{
				throw new ServiceException(601, "You must set the DomainName property before attempting to delete a Domain.");
			}

		    W.I("Action", "DeleteDomain");
			W.I("DomainName", domainName.k());
			q();
			ReadMetadata("DeleteDomainResponse");

		    return result;
		}

		/// <summary>
		/// Mirrors DeleteDomain, differing only in the Action value, the error text and the
		/// response root given to ReadMetadata.
		/// </summary>
		public int CreateDomain()
		{
			int result = 0;
			P();
		    bool flag = domainName.H("");

		    if (flag)
			{
				throw new ServiceException(601, "You must set the DomainName property before attempting to create a Domain.");
			}

		    W.I("Action", "CreateDomain");
			W.I("DomainName", domainName.k());
			q();
			ReadMetadata("CreateDomainResponse");

		    return result;
		}

		/// <summary>
		/// Sends every entry of the attributes list for itemName in domainName. Parameter keys are
		/// assembled from "Attribute.", the zero-based list index i and a ".Name", ".Value" or
		/// ".Replace" suffix, so list order decides the numbering; an empty list sends only Action,
		/// ItemName and DomainName.
		/// </summary>
		public int PutAttributes(string itemName)
		{
			int result2 = 0;
			P();
			bool flag = domainName.H("");

		    if (flag)
			{
				throw new ServiceException(601, "You must set the DomainName property before attempting to put attributes.");
			}

		    W.I("Action", "PutAttributes");
			W.I("ItemName", itemName);
			W.I("DomainName", domainName.k());
			int i = 0;

		    while (i < attributes.A())
			{
				TextBuilder key = new TextBuilder();
				key.u("Attribute.");
				key.I(i);
				key.M(".Name");
				// Each list entry must be a SimpleDbAttribute, otherwise this cast throws
				// InvalidCastException partway through building the request.
				SimpleDbAttribute attribute = (SimpleDbAttribute)attributes.t(i);
				W.I(key.k(), attribute.GetName());
				key.u("Attribute.");
				key.I(i);
				key.M(".Value");
				W.I(key.k(), attribute.GetValue());

			    // The Replace parameter is added only for attributes whose flag is true; a false
			    // flag adds nothing rather than sending "false".
			    flag = attribute.IsReplace();

			    if (flag)
				{
					key.u("Attribute.");
					key.I(i);
					key.M(".Replace");
					W.I(key.k(), "true");
				}
				i++;
			}
			q();
			ReadMetadata("PutAttributesResponse");

		    return result2;
		}

		/// <summary>
		/// Sends all items with their attributes in one request. Keys combine "Item.", the
		/// zero-based item index i, ".Attribute." and the zero-based attribute index j; an item's
		/// ItemName is added even when it has no attributes. The items list is the one SelectItems
		/// refills, so a select between filling it and this call replaces what is sent.
		/// </summary>
		public int BatchPutAttributes()
		{
			int result2 = 0;

		    P();

		    bool flag = domainName.H("");

		    if (flag)
			{
				throw new ServiceException(601, "You must set the DomainName property before attempting to put attributes.");
			}

		    W.I("Action", "BatchPutAttributes");
			W.I("DomainName", domainName.k());
			int i = 0;
			while (i < items.A())
			{
				SimpleDbItem item = (SimpleDbItem)items.t(i);
				TextBuilder key = new TextBuilder();
				key.u("Item.");
				key.I(i);
				key.M(".ItemName");
				W.I(key.k(), item.GetItemName());
				int j = 0;

			    while (j < item.GetAttributeCount())
				{
					TextBuilder prefix = new TextBuilder();
					TextBuilder nameKey = new TextBuilder();
					TextBuilder valueKey = new TextBuilder();
					// SimpleDbItem reads name, value and replace through its attribute cursor, so
					// the cursor is moved to j first; as a side effect, each item's cursor is left
					// on its last attribute afterwards.
					item.SetAttributeIndex(j);
					prefix.u("Item.");
					prefix.I(i);
					prefix.M(".Attribute.");
					prefix.I(j);
					nameKey.u(prefix.k());
					nameKey.M(".Name");
					W.I(nameKey.k(), item.GetAttributeName());
					valueKey.u(prefix.k());
					valueKey.M(".Value");
					W.I(valueKey.k(), item.GetAttributeValue());

				    flag = item.IsAttributeReplace();

					if (flag)
					{
						// prefix already holds the Item and Attribute indexes, so the Replace key
						// reuses it by adding the suffix.
						prefix.M(".Replace");
						W.I(prefix.k(), "true");
					}
					j++;
				}
				i++;
			}

		    q();
			ReadMetadata("BatchPutAttributesResponse");

		    return result2;
		}

		/// <summary>
		/// Reads all attributes of itemName into the attributes list, replacing its contents, and
		/// raises each one. The guard here tests domainName.g() &lt;= 0 rather than H(""); it still
		/// stops with ServiceException 601 before anything is sent.
		/// </summary>
		public int GetAttributes(string itemName)
		{
			int result2 = 0;
			P();
		    bool flag = domainName.g() <= 0;

		    if (flag)
			{
				throw new ServiceException(601, "You must set the DomainName property before attempting to get attributes.");
			}

		    W.I("Action", "GetAttributes");
			W.I("DomainName", domainName.k());
			W.I("ItemName", itemName);
			q();
			XmlNavigator.fU("/GetAttributesResponse/GetAttributesResult");
			int i = XmlNavigator.mf();
			TextBuilder path = new TextBuilder();
			TextBuilder attributeName = new TextBuilder();
			TextBuilder attributeValue = new TextBuilder();
			// The list is cleared only after q returns, so if q throws, the attributes from before
			// the call remain.
			attributes.Clear();
			int j = 1;

		    while (j <= i)
			{
				// Each child is reached through absolute paths rebuilt for its index j, once for
				// Name and once for Value, so nothing depends on where the previous pass ended.
				path.u("/GetAttributesResponse/GetAttributesResult/[");
				path.I(j);
				path.M("]/Name");
				XmlNavigator.fU(path.k());
				attributeName.u(XmlNavigator.mP());
				path.u("/GetAttributesResponse/GetAttributesResult/[");
				path.I(j);
				path.M("]/Value");
				XmlNavigator.fU(path.k());
				attributeValue.u(XmlNavigator.mP());
				// The parameterless constructor is used, so every attribute read back has its
				// replace flag false.
				SimpleDbAttribute attribute = new SimpleDbAttribute();
				attribute.SetName(attributeName.k());
				attribute.SetValue(attributeValue.k());
				attributes.Add(attribute);
				RaiseAttribute(itemName, attributeName.k(), attributeValue.k());
				j++;
			}
			ReadMetadata("GetAttributesResponse");
			return result2;
		}

		/// <summary>
		/// Sends the attributes list as the names and values to remove from itemName. Each Name and
		/// Value is added only when the IParameterValidator g result for it is above 0, so an entry
		/// may contribute a Name without a Value; an empty list sends only the item.
		/// </summary>
		public int DeleteAttributes(string itemName)
		{
			int result2 = 0;
			P();
			bool flag = domainName.H("");

		    if (flag)
			{
				throw new ServiceException(601, "You must set the DomainName property before attempting to delete attributes.");
			}

		    W.I("Action", "DeleteAttributes");
			W.I("DomainName", domainName.k());
			W.I("ItemName", itemName);
			int i = 0;

		    while (i < attributes.A())
			{
				TextBuilder key = new TextBuilder();
				SimpleDbAttribute attribute = (SimpleDbAttribute)attributes.t(i);

			    // Indexes stay tied to list position even when parts are skipped, so entry 2 keeps
			    // index 2 whether or not entries 0 and 1 were sent.
			    flag = ((IParameterValidator)this).g(attribute.GetName()) > 0;

				if (flag)
				{
					key.u("Attribute.");
					key.I(i);
					key.M(".Name");
					W.I(key.k(), attribute.GetName());
				}

			    flag = ((IParameterValidator)this).g(attribute.GetValue()) > 0;

				if (flag)
				{
					key.u("Attribute.");
					key.I(i);
					key.M(".Value");
					W.I(key.k(), attribute.GetValue());
				}
				i++;
			}
			q();
			ReadMetadata("DeleteAttributesResponse");

		    return result2;
		}

		/// <summary>
		/// Runs a select expression, refilling items with one SimpleDbItem per Item child and
		/// copying each Name/Value pair of that item into it. Events fire as data is read:
		/// RaiseItem once per item, then RaiseAttribute per attribute. Paging through nextToken
		/// works exactly as in ListDomains.
		/// </summary>
		public int SelectItems(string expression)
		{
			int result2 = 0;
			P();
			W.I("Action", "Select");
			W.I("SelectExpression", expression);
			// Items are cleared before q, so if q throws, the list stays empty.
			items.Clear();
		    bool flag = nextToken.g() > 0;

		    if (flag)
			{
				W.I("NextToken", nextToken.k());
			}

		    q();
			TextBuilder path = new TextBuilder();
			nextToken.x();
			XmlNavigator.fU("/SelectResponse/SelectResult");
			int i = XmlNavigator.mf();
			int i2 = 1;
			while (i2 <= i)
			{
				path.u("[");
				path.I(i2);
				path.M("]");
				XmlNavigator.fU(path.k());

			    flag = u("NextToken", XmlNavigator.mS()) == 0;

			    if (flag)
				{
					nextToken.u(XmlNavigator.mP());
				}
                else
                {

                    flag = u("Item", XmlNavigator.mS()) == 0;

                    if (flag)
					{
						TextBuilder itemName = new TextBuilder();
						// fU("Name") is the item's own name; the attribute paths below start with
						// "../" since their parent is the Item.
						XmlNavigator.fU("Name");
						itemName.u(XmlNavigator.mP());
						SimpleDbItem item = new SimpleDbItem();
						item.SetItemName(itemName.k());
						items.Add(item);
						RaiseItem(itemName.k());
						// j starts at 1 and rises until fP reports no "../Attribute[j]" path, so
						// an item without attributes is added with none.
						int j = 1;
						while (true)
						{
							path.u("../Attribute[");
							path.I(j++);
							path.M("]");
							flag = XmlNavigator.fP(path.k());
							if (!flag)
							{
								break;
							}
							TextBuilder attributeName = new TextBuilder();
							TextBuilder attributeValue = new TextBuilder();
							path.M("/Name");
							// The path handed to fU is "../Attribute[j]/Name"; "../Value" then
							// points at the sibling, and the ".." after it points at the Attribute
							// element, whose parent is again the Item for the next
							// "../Attribute[j+1]".
							XmlNavigator.fU(path.k());
							attributeName.u(XmlNavigator.mP());
							XmlNavigator.fU("../Value");
							attributeValue.u(XmlNavigator.mP());
							RaiseAttribute(itemName.k(), attributeName.k(), attributeValue.k());
							XmlNavigator.fU("..");
							// AddAttribute appends an empty attribute and points the item's cursor
							// at it, so the two setters that follow fill that new entry rather
							// than an earlier one.
							SimpleDbItem lastItem = (SimpleDbItem)items.I();
							lastItem.AddAttribute();
							lastItem.SetAttributeName(attributeName.k());
							lastItem.SetAttributeValue(attributeValue.k());
						}						
					}
				}

			    XmlNavigator.fU("..");
				XmlNavigator.fU("..");
				i2++;
			}
			ReadMetadata("SelectResponse");

		    return result2;
		}

		/// <summary>
		/// Raises RequestId and BoxUsage for a reply whose root is action. Both paths are built as
		/// "/" plus action plus a ResponseMetadata suffix; BoxUsage is looked up only after
		/// RequestId is found, and nothing is raised unless both texts pass the H("") check. Always
		/// returns 0.
		/// </summary>
		private int ReadMetadata(string action)
		{
			int result = 0;
			TextBuilder requestId = new TextBuilder();
			TextBuilder boxUsage = new TextBuilder();
			TextBuilder path = new TextBuilder();
			path.u("/");
			path.M(action);
			path.M("/ResponseMetadata/RequestId");

		    bool flag = XmlNavigator.fP(path.k());
		    if (flag)
			{
				XmlNavigator.fU(path.k());
				requestId.u(XmlNavigator.mP());
				path.u("/");
				path.M(action);
				path.M("/ResponseMetadata/BoxUsage");
				flag = XmlNavigator.fP(path.k());

			    if (flag)
				{
					XmlNavigator.fU(path.k());
					boxUsage.u(XmlNavigator.mP());
				}

			    // The listener sees metadata only when neither builder satisfies H(""), so a reply
			    // without BoxUsage raises nothing.
			    flag = requestId.H("") || boxUsage.H("");

			    if (!flag)
				{
					RaiseMetadata(requestId.k(), boxUsage.k());
				}
			}

		    return result;
		}

		/// <summary>
		/// Passes base.k one of two forms: when region.g() is 0, a fixed sdb host chosen by secure;
		/// otherwise the https or http "sdb." prefix, then region.k(), then ".amazonaws.com/".
		/// </summary>
		private void UpdateUrl()
		{
		    bool flag = this.region.g() == 0;

            if (flag)
            {
                base.k(secure ? "https://sdb.amazonaws.com/" : "http://sdb.amazonaws.com/");
            }
            else
            {
                TextBuilder url;
                url = new TextBuilder();
                url.u(secure ? "https://sdb." : "http://sdb.");
                url.M(region.k());
                url.M(".amazonaws.com/");
                base.k(url.k());
            }
        }

        /// <summary>
        /// Handles five setting names; each branch uses setting.b() to choose between returning the
        /// current value and storing a new one, and stores return "". Names not listed here fall
        /// through to base.ReadSetting.
        /// </summary>
        protected internal override string ReadSetting(ConfigSetting setting)
        {
            SimpleDbItem item;
            string result;

            string otherAttribute = "MaxNumberOfDomains";

            bool flag = setting.R(otherAttribute);
            if (flag)
            {
                flag = setting.b();
                if (flag)
                {
                    int i = maxDomains;
                    // string.Concat renders the int as decimal text, so the Reset default yields
                    // "100".
                    result = string.Concat(i);
                }
                else
                {
                    maxDomains = setting.R();
                    result = "";
                }
            } else {

                flag = setting.R("Url");
                if (flag)
                {
                    flag = setting.b();
                    if (flag)
                    {
                        // Reading Url always returns "" here, not the URL that was set.
                        result = "";
                    }
                    else
                    {
                        // The URL set here is replaced the next time UpdateUrl runs, which happens
                        // through SetSecure, SetRegion or Reset.
                        base.k(setting.I());
                        result = "";
                    }
                }
                else
                {

                    flag = setting.R("Region");
                    if (flag)
                    {
                        flag = setting.b();
                        if (flag)
                        {
                            result = region.k();
                        }
                        else
                        {
                            SetRegion(setting.I());
                            result = "";
                        }
                    }
                    else
                    {

                        flag = setting.R("BatchPutAttributes");
                        if (flag)
                        {
                            flag = setting.b();
                            if (flag)
                            {
                                // BatchPutAttributes is run only when setting.b() is true, and the
                                // branch returns "" in both cases.
                                this.BatchPutAttributes();
                            }
                            result = "";
                        }
                        else
                        {

                            flag = setting.R("Items.AttrReplace");
                            if (flag)
                            {
                                // The item is chosen by setting.j(), and the flag is read or
                                // written at that item's current attribute cursor, which
                                // BatchPutAttributes and AddAttribute move.
                                item = ((SimpleDbItem)items.t(setting.j()));
                                flag = setting.b();
                                if (flag)
                                {
                                    // string.Concat on a bool gives "True" or "False".
                                    result = string.Concat(item.IsAttributeReplace());
                                }
                                else
                                {
                                    item.SetAttributeReplace(setting.u());
                                    result = "";
                                }
                            }
                            else
                            {
                                result = base.ReadSetting(setting);
                            }
                        }
                    }
                }
            }

            return result;
        }

		/// <summary>
		/// Each Raise method does nothing when no listener was found at construction, so events are
		/// optional and the stored lists are filled regardless.
		/// </summary>
		private void RaiseDomain(string domain)
		{
		    bool flag = this.listener == null;

            if (!flag)
            {
                this.listener.Fa(domain);
            }
        }

        private void RaiseAttribute(string itemName, string name, string value)
        {
            bool flag = this.listener == null;

            if (!flag)
            {
                this.listener.QT(itemName, name, value);
            }
        }

        private void RaiseItem(string itemName)
        {
            bool flag = this.listener == null;

            if (!flag)
            {
                this.listener.Fw(itemName);
            }
        }

        private void RaiseMetadata(string requestId, string boxUsage)
        {
            bool flag = this.listener == null;

            if (!flag)
            {
                this.listener.mn(requestId, boxUsage);
            }
        }

        /// <summary>
        /// The base handler runs first, then the listener, if any, gets the same index and value.
        /// </summary>
        public override void NotifyUpdate(int index, string value)
        {
            base.NotifyUpdate(index, value);
            bool flag = this.listener == null;

            if (!flag)
            {
                this.listener.oz(index, value);
            }
        }
	}

	/// <summary>
	/// One name/value pair plus a replace flag. The flag is false unless the three-argument
	/// constructor or SetReplace sets it, and only PutAttributes and BatchPutAttributes read it.
	/// Clone is shallow, so a clone shares the name and value builders with its source.
	/// </summary>
	internal sealed class SimpleDbAttribute : System.ICloneable
	{
		private bool replace;

		private TextBuilder name = new TextBuilder();

		private TextBuilder value = new TextBuilder();

		public SimpleDbAttribute()
		{
			replace = false;
		}

		public SimpleDbAttribute(string name)
		{
			replace = false;
			this.name.u(name);
		}

		public SimpleDbAttribute(string name, string value, bool replace)
		{
			this.replace = replace;
			this.name.u(name);
			this.value.u(value);
		}

		public string GetName()
		{
			string result;
			result = name.k();
			return result;
		}

		public bool IsReplace()
		{
			bool result = replace;
			return result;
		}

		public string GetValue()
		{
			string result;
			result = value.k();
			return result;
		}

		public void SetName(string text)
		{
			name.u(text);
		}

		public void SetReplace(bool flag)
		{
			replace = flag;
		}

		public void SetValue(string text)
		{
			value.u(text);
		}

		public object Clone()
		{
			object copy;
			copy = this.MemberwiseClone();
			return copy;
		}
	}

	/// <summary>
	/// An item name plus an ordered attribute list reached through a single cursor, attributeIndex:
	/// every Get, Is and Set method acts on the attribute at the cursor, so callers position it
	/// with SetAttributeIndex or AddAttribute first. Clone is shallow, so the attribute list is
	/// shared with the copy.
	/// </summary>
	internal sealed class SimpleDbItem : System.ICloneable
	{
		/// <summary>
		/// Cursor into attributes; starts at 0 and is never range-checked here.
		/// </summary>
		private int attributeIndex = 0;

		private ObjectList attributes = new ObjectList();

		private TextBuilder itemName = new TextBuilder();

		public SimpleDbItem()
		{
			this.attributeIndex = 0;
		}

		public string GetItemName()
		{
			string result;
			result = itemName.k();
			return result;
		}

		public void SetItemName(string value)
		{
			itemName.u(value);
		}

		public int GetAttributeCount()
		{
			int result;
			result = this.attributes.A();
			return result;
		}

		public string GetAttributeName()
		{
			SimpleDbAttribute attribute = (SimpleDbAttribute)this.attributes.t(this.attributeIndex);
			string result = attribute.GetName();
			return result;
		}

		public string GetAttributeValue()
		{
			SimpleDbAttribute attribute = (SimpleDbAttribute)this.attributes.t(this.attributeIndex);

			string result = attribute.GetValue();
			return result;
		}

		public bool IsAttributeReplace()
		{
			SimpleDbAttribute attribute = (SimpleDbAttribute)this.attributes.t(this.attributeIndex);
			bool result = attribute.IsReplace();
			return result;
		}

		public void SetAttributeIndex(int index)
		{
			this.attributeIndex = index;
		}

		public void SetAttributeName(string value)
		{
			SimpleDbAttribute attribute = (SimpleDbAttribute)this.attributes.t(this.attributeIndex);
			attribute.SetName(value);
		}

		public void SetAttributeValue(string value)
		{
			SimpleDbAttribute attribute = (SimpleDbAttribute)this.attributes.t(this.attributeIndex);
			attribute.SetValue(value);
		}

		public void SetAttributeReplace(bool value)
		{
			SimpleDbAttribute attribute = (SimpleDbAttribute)this.attributes.t(this.attributeIndex);
			attribute.SetReplace(value);
		}

		/// <summary>
		/// Appends empty SimpleDbAttribute entries while A() is below count, then calls W(count) on
		/// the list.
		/// </summary>
		public void EnsureAttributes(int count)
		{
			while (this.attributes.A() < count)
			{
				this.attributes.Add(new SimpleDbAttribute());
			}
			this.attributes.W(count);
		}

		/// <summary>
		/// Grows the list by one and moves the cursor to the end; with two attributes,
		/// EnsureAttributes(3) runs and the cursor becomes 3 - 1 = 2, the new entry.
		/// </summary>
		public void AddAttribute()
		{
			this.EnsureAttributes(this.attributes.A() + 1);
			this.attributeIndex = this.attributes.A() - 1;
		}

		public object Clone()
		{
			object copy;
			copy = MemberwiseClone();
			return copy;
		}
	}

	/// <summary>
	/// Sends SQS-style queue and message actions. baseUrl holds the host; SendRequest appends a
	/// queue path and calls q. ListQueues and ReceiveMessages refill queues and messages and raise
	/// each record, while messageAttributes holds the descriptors sent with SendMessage and
	/// ReceiveMessages and filled from replies. The Notify overrides forward base events to the
	/// listener.
	/// </summary>
	internal sealed class SqsQueueService : QueryServiceBase
	{
		/// <summary>
		/// Sent as DefaultVisibilityTimeout or VisibilityTimeout when above -1; Reset sets 0, so it
		/// is sent unless set to a negative value.
		/// </summary>
		private int visibilityTimeout = 0;

		/// <summary>
		/// Sent as MaxNumberOfMessages by ReceiveMessages; Reset sets it to 1.
		/// </summary>
		private int maxMessages = 0;

		private bool secure = false;

		private ObjectList messages = new ObjectList();

		private ObjectList queues = new ObjectList();

		private ObjectList reservedList = new ObjectList();

		/// <summary>
		/// FieldDescriptor entries sized by the MessageAttributeCount setting and edited by index
		/// through the MessageAttribute settings; ReceiveMessages writes kind and alias into
		/// entries whose name matches a reply attribute.
		/// </summary>
		private ObjectList messageAttributes = new ObjectList();

		private TextBuilder reservedText = new TextBuilder();

		private TextBuilder queueNamePrefix = new TextBuilder();

		private TextBuilder queueUrl = new TextBuilder();

		private TextBuilder messageId = new TextBuilder();

		/// <summary>
		/// Host prefix for every request; SendRequest and CreateQueue copy it, so it is read at
		/// request time.
		/// </summary>
		private TextBuilder baseUrl = new TextBuilder();

		private ISqsListener listener = null;

		internal TextBuilder sharedBuffer = new TextBuilder();

		public SqsQueueService(object owner, object context) : base(owner, context)
		{
            bool flag = !(owner is ISqsListener);

            if (!flag)
            {
                listener = (ISqsListener)owner;
            }

            bpd = true;

            // As in SimpleDbService, a ServiceException from Reset is swallowed so construction
            // completes.
            try
            {
                Reset();
            }
            catch (ServiceException)
            {
            }
        }

		public int SetQueueNamePrefix(string value)
		{
			int result = queueNamePrefix.u(value);
			return result;
		}

		/// <summary>
		/// No range check is made; any value above -1 is sent, and -1 or below omits the parameter.
		/// </summary>
		public int SetVisibilityTimeout(int value)
		{
			visibilityTimeout = value;
			int result = 0;
			return result;
		}

		public int SetMaxMessages(int value)
		{
			maxMessages = value;
			int result = 0;

			return result;
		}

		/// <summary>
		/// Only baseUrl is rewritten, with no call to k, so the change takes effect at the next
		/// SendRequest or CreateQueue; it also overwrites any URL stored through the Url setting.
		/// </summary>
		public int SetSecure(bool value)
		{
			secure = value;
		    bool flag = !secure;

            if (!flag)
            {
                baseUrl.u("https://queue.amazonaws.com/");
			}
			else
			{
				baseUrl.u("http://queue.amazonaws.com/");
			}
			int result = 0;
			return result;
		}

		public ObjectList GetMessages()
		{
			ObjectList result = messages;
			return result;
		}

		/// <summary>
		/// k receives baseUrl's http value right away, and SetSecure(false) later rewrites baseUrl
		/// alone. messages and queues are not touched here; their own calls clear them.
		/// </summary>
		public int Reset()
		{
			messageAttributes.Clear();
			baseUrl.u("http://queue.amazonaws.com/");
			u("2009-02-01");
			k(baseUrl.k());
			O("/ErrorResponse/Error/Code");
			E("/ErrorResponse/Error/Message");
			H();
			P();
			secure = false;
			SetSecure(false);
			maxMessages = 1;
			visibilityTimeout = 0;
		    return 0;
		}

		/// <summary>
		/// Adds "/" through M when url.j("/") is false, then appends queuePath when it is not null;
		/// ListQueues passes null and gets the bare host. Always returns 0.
		/// </summary>
		private int SendRequest(string queuePath)
		{
			int result2 = 0;
			TextBuilder url = new TextBuilder();
			url.u(baseUrl.k());
		    bool flag;
		    flag = !url.j("/");

		    if (flag)
			{
				url.M("/");
			}
		    flag = queuePath != null;

		    if (flag)
			{
				url.M(queuePath);
				k(url.k());
			}
			else
			{
				k(url.k());
			}
			q();
			return result2;
		}

		public int ListQueues()
		{
			int result = 0;
			P();
			// queues is cleared before sending, so if SendRequest throws the list is left empty.
			queues.Clear();
			W.I("Action", "ListQueues");

		    bool flag = queueNamePrefix.g() > 0;
            
			if (flag)
			{
				W.I("QueueNamePrefix", queueNamePrefix.k());
			}

		    SendRequest(null);
			XmlNavigator.fU("/ListQueuesResponse/ListQueuesResult");
			int i = XmlNavigator.mf();
			int i2 = 1;

		    while (i2 <= i)
			{
				TextBuilder path = new TextBuilder();
				TextBuilder url = new TextBuilder();
				TextBuilder name = new TextBuilder();
				QueueInfo queue = new QueueInfo();
				// Each queue's text is read from an absolute path rebuilt for index i2, running
				// from 1 to the mf count.
				path.u("/ListQueuesResponse/ListQueuesResult/[");
				path.I(i2);
				path.M("]");
				XmlNavigator.fU(path.k());
				url.u(XmlNavigator.mP());
				name.u(url.k());
				// The name starts as a copy of the url and is then passed through O with
				// url.j('/', 8) + 1.
				name.O(url.j('/', 8) + 1);
				RaiseQueue(name.k(), url.k());
				// The stored QueueInfo gets the full url as its url and the short name as its
				// name, matching what is passed to RaiseQueue above.
				queue.SetUrl(url.k());
				queue.SetName(name.k());
				queues.Add(queue);
				i2++;
			}
			return result;
		}

		/// <summary>
		/// Creates queueName and returns text taken from the reply's QueueUrl after the same
		/// O/j('/', 8) + 1 step ListQueues uses; the result also stays in the queueUrl field. It
		/// builds the base URL with the trailing-slash step but adds no queue path, unlike
		/// SendRequest.
		/// </summary>
		public string CreateQueue(string queueName)
		{
			P();
			W.I("Action", "CreateQueue");
			W.I("QueueName", queueName);

		    bool flag = visibilityTimeout > -1;

		    if (flag)
			{
				TextBuilder timeout = new TextBuilder();
				timeout.I(visibilityTimeout);
				W.I("DefaultVisibilityTimeout", timeout.k());
			}
			TextBuilder url = new TextBuilder();
			url.u(baseUrl.k());
			flag = !url.j("/");
            
			if (flag)
			{
				url.M("/");
			}
			k(url.k());
			q();
			XmlNavigator.fU("/CreateQueueResponse/CreateQueueResult/QueueUrl");
			queueUrl.u(XmlNavigator.mP());
			queueUrl.O(queueUrl.j('/', 8) + 1);
			string result = queueUrl.k();
			return result;
		}

		/// <summary>
		/// Sends body to queuePath along with whatever messageAttributes holds via W.v, and returns
		/// the MessageId from the reply, also kept in messageId.
		/// </summary>
		public string SendMessage(string queuePath, string body)
		{
			P();
			W.I("Action", "SendMessage");
			W.I("MessageBody", body);
			W.v("MessageAttribute", messageAttributes);
			SendRequest(queuePath);
			XmlNavigator.fU("/SendMessageResponse/SendMessageResult/MessageId");
			messageId.u(XmlNavigator.mP());
			string result = messageId.k();
			return result;
		}

		/// <summary>
		/// Receives up to maxMessages messages from queuePath, replacing messages. For each reply
		/// entry, MessageId, ReceiptHandle, Body and MD5OfBody are read through absolute paths for
		/// index i2, message attributes are matched into messageAttributes, then the message is
		/// raised and stored. Always returns 0.
		/// </summary>
		public int ReceiveMessages(string queuePath)
		{
			int result = 0;
			TextBuilder count = new TextBuilder();
			P();
			messages.Clear();
			W.I("Action", "ReceiveMessage");
			count.I(maxMessages);
			W.I("MaxNumberOfMessages", count.k());
			W.y("MessageAttributeName", messageAttributes, true);

		    bool flag = visibilityTimeout > -1;

			if (flag)
			{
				TextBuilder timeout = new TextBuilder();
				timeout.I(visibilityTimeout);
				W.I("VisibilityTimeout", timeout.k());
			}
			SendRequest(queuePath);
			XmlNavigator.fU("/ReceiveMessageResponse/ReceiveMessageResult");
			int i = XmlNavigator.mf();
			int i2 = 1;
			while (i2 <= i)
			{
				TextBuilder id = new TextBuilder();
				TextBuilder receiptHandle = new TextBuilder();
				TextBuilder body = new TextBuilder();
				TextBuilder md5 = new TextBuilder();
				TextBuilder path = new TextBuilder();
				QueueMessage message = new QueueMessage();
				path.u("/ReceiveMessageResponse/ReceiveMessageResult/[");
				path.I(i2);
				path.M("]/MessageId");
				XmlNavigator.fU(path.k());
				id.u(XmlNavigator.mP());
				path.u("/ReceiveMessageResponse/ReceiveMessageResult/[");
				path.I(i2);
				path.M("]/ReceiptHandle");
				XmlNavigator.fU(path.k());
				receiptHandle.u(XmlNavigator.mP());
				path.u("/ReceiveMessageResponse/ReceiveMessageResult/[");
				path.I(i2);
				path.M("]/Body");
				XmlNavigator.fU(path.k());
				body.u(XmlNavigator.mP());
				path.u("/ReceiveMessageResponse/ReceiveMessageResult/[");
				path.I(i2);
				path.M("]/MD5OfBody");
				XmlNavigator.fU(path.k());
				md5.u(XmlNavigator.mP());
				path.u("/ReceiveMessageResponse/ReceiveMessageResult/[");
				path.I(i2);
				path.M("]/MessageAttribute");
				// The attribute block runs only when fP finds the MessageAttribute path; entries
				// are visited as MessageAttribute[1], [2] and so on until fP fails.
				flag = XmlNavigator.fP(path.k());

			    if (flag)
				{
					int i3 = 1;
					path.M("[");
					// prefixLength is taken right after "[" is added and is given to vv before
					// each next index, so every pass starts again from the same prefix.
					int prefixLength = path.g();
					path.I(i3);
					path.M("]");

				    while (XmlNavigator.fP(path.k()))
					{
						TextBuilder name = new TextBuilder();
						TextBuilder dataType = new TextBuilder();
						TextBuilder value = new TextBuilder();
						// num is taken after the closing bracket and handed to vv before each
						// suffix, so "/Name", "/Value/DataType" and the value suffix each follow
						// the same attribute prefix.
						int num = path.g();
						path.M("/Name");
						XmlNavigator.fU(path.k());
						name.u(XmlNavigator.mP());
						path.vv(num);
						path.M("/Value/DataType");
						XmlNavigator.fU(path.k());
						dataType.u(XmlNavigator.mP());
						path.vv(num);
						int num2 = FieldDescriptor.TextToKind(dataType.k());
						// TextToKind's result chooses the element read: kind 2 reads BinaryValue,
						// any other kind reads StringValue.
						flag = num2 == 2;

					    if (flag)
						{
							path.M("/Value/BinaryValue");
						}
                        else {

                            path.M("/Value/StringValue");
						}

					    XmlNavigator.fU(path.k());
						value.u(XmlNavigator.mP());
						// Only the first descriptor whose name matches through u gets the kind and
						// value; reply attributes with no matching descriptor are read and then
						// dropped.
						for (int i4 = 0; i4 < messageAttributes.A(); i4++)
						{
							FieldDescriptor descriptor = (FieldDescriptor)messageAttributes.t(i4);

						    flag = u(descriptor.GetName(), name.k()) == 0;

							if (flag)
							{
								descriptor.SetKind(num2);
								descriptor.SetAlias(value.k());
								break;
							}
						}

					    i3++;
						path.vv(prefixLength);
						path.I(i3);
						path.M("]");
					}
				}
				RaiseMessage(id.k(), receiptHandle.k(), body.k(), md5.k());
				// The message is filled from the parsed fields in the same order the listener
				// call just above gets them, so the stored message and the event agree.
				message.SetId(id.k());
				message.SetReceiptHandle(receiptHandle.k());
				message.SetBody(body.k());
				message.SetMd5(md5.k());
				messages.Add(message);
				i2++;
			}

		    int result2 = result;
			return result2;
		}

		/// <summary>
		/// Always returns 0; an error surfaces only if SendRequest throws.
		/// </summary>
		public int DeleteQueue(string queuePath)
		{
			int result = 0;
			P();
			W.I("Action", "DeleteQueue");
			SendRequest(queuePath);
			int result2 = result;
			return result2;
		}

		public int DeleteMessage(string queuePath, string receiptHandle)
		{
			int result = 0;
			P();
			W.I("Action", "DeleteMessage");
			W.I("ReceiptHandle", receiptHandle);
			SendRequest(queuePath);
			int result2 = result;
			return result2;
		}

        /// <summary>
        /// Handles Url and the four MessageAttribute settings by the same read-or-write pattern as
        /// SimpleDbService.ReadSetting, falling through to base.ReadSetting otherwise. Url reads
        /// and writes baseUrl directly, so SetSecure or Reset later overwrites it.
        /// </summary>
        protected internal override string ReadSetting(ConfigSetting setting)
		{
			int num;
			int num2;

		    bool flag = setting.R("Url");

			string result;
			if (flag)
			{
				flag = setting.b();

                if (flag)
				{
					result = baseUrl.k();
				}
				else
				{
					baseUrl.u(setting.I());
					result = "";
				}
			}
			else
			{

			    flag = setting.R("MessageAttributeCount");

				string result5;
				if (flag)
				{
					flag = setting.b();
					if (flag)
					{
						result = string.Concat(messageAttributes.A());
					}
					else
					{
						// Shrinking calls W with the new count; growing appends new
						// FieldDescriptor entries until A() reaches it, so going from 2 to 5 adds
						// three empty descriptors.
						num = messageAttributes.A();
						num2 = setting.R();

						flag = num > num2;
                        
                        if (flag)
						{
							messageAttributes.W(num2);
						}
						else
						{
							while (num < num2)
							{
								FieldDescriptor descriptor = new FieldDescriptor();
								messageAttributes.Add(descriptor);
								num = messageAttributes.A();
							}
						}
						result = "";
					}
				}
				else
				{

				    flag = setting.R("MessageAttributeName");

				    if (flag)
					{
						num2 = setting.j();

						// An index at or beyond the current count returns "" for a read and
						// ignores a write, so MessageAttributeCount must be raised first.
						flag = num2 >= messageAttributes.A();
						if (flag)
						{
							result5 = "";
						}
                        else
                        {

                            FieldDescriptor descriptor2 = (FieldDescriptor)messageAttributes.t(num2);
							
							flag = setting.b();

						    if (flag)
							{
								result5 = descriptor2.GetName();
							}
							else
							{
								descriptor2.SetName(setting.q());
								result5 = "";
							}
						}
					}
					else
					{

					    flag = setting.R("MessageAttributeDataType");

						string result6;
						if (flag)
						{
							num2 = setting.j();

						    flag = num2 >= messageAttributes.A();

						    if (flag)
							{
								result6 = "";
							}
                            else
                            {

                                FieldDescriptor descriptor3 = (FieldDescriptor)messageAttributes.t(num2);

							    flag = setting.b();
								if (flag)
								{
									result6 = string.Concat(descriptor3.GetKind());
								}
								else
								{
									descriptor3.SetKind(setting.R());
									result6 = "";
								}
							}
						}
						else
						{

						    flag = setting.R("MessageAttributeValue");

							string result7;
							if (flag)
							{
								num2 = setting.j();

							    flag = num2 >= messageAttributes.A();

							    if (flag)
								{
									result7 = "";
								}
                                else
                                {

                                    FieldDescriptor descriptor4 = (FieldDescriptor)messageAttributes.t(num2);

									flag = setting.b();

								    if (flag)
									{
										result7 = descriptor4.GetAlias();
									}
									else
									{
										descriptor4.SetAlias(setting.q());
										result7 = "";
									}
								}
							}
							else
							{
								result7 = base.ReadSetting(setting);
							}
							result6 = result7;
						}
						result5 = result6;
					}
					result = result5;
				}
			}
			return result;
		}

		/// <summary>
		/// This override and those below all follow one pattern: base handler first, then the
		/// listener method with the same arguments when a listener exists.
		/// </summary>
		public override void NotifyIndexedValue(int index, string value)
		{
			base.NotifyIndexedValue(index, value);
		    bool flag = listener == null;

		    if (!flag)
            {
                listener.mo(index, value);
            }
        }

		private void RaiseMessage(string id, string receiptHandle, string body, string md5)
		{
		    bool flag = listener == null;

		    if (!flag)
            {
                listener.p(id, receiptHandle, body, md5);
            }
        }

        private void RaiseQueue(string name, string url)
        {
            bool flag = this.listener == null;

            if (!flag)
            {
                this.listener.mm(name, url);
            }
        }

        public override void NotifyIndexedString(int index, string value)
        {
            base.NotifyIndexedString(index, value);
            bool flag = this.listener == null;

            if (!flag)
            {
                this.listener.mQ(index, value);
            }
        }

        public override void NotifyMessageAttribute(int index, string value)
        {
            base.NotifyMessageAttribute(index, value);
            bool flag = this.listener == null;

            if (!flag)
            {
                this.listener.mL(index, value);
            }
        }

        public override void NotifyNamedValue(string name, string value)
        {
            base.NotifyNamedValue(name, value);
            bool flag = this.listener == null;

            if (!flag)
            {
                this.listener.mU(name, value);
            }
        }

        public override void NotifyCountChanged(int count)
        {
            base.NotifyCountChanged(count);
            bool flag = this.listener == null;

            if (!flag)
            {
                this.listener.FX(count);
            }
        }

        public override void NotifyIndexChanged(int index)
        {
            base.NotifyIndexChanged(index);
            bool flag = this.listener == null;

            if (!flag)
            {
                this.listener.Fs(index);
            }
        }

        public override void NotifyBinaryData(int index, long position, int length, byte[] data)
        {
            base.NotifyBinaryData(index, position, length, data);
            bool flag = this.listener == null;

            if (!flag)
            {
                this.listener.s(index, position, length, data);
            }
        }

        public override void NotifyQueueAttribute(string name, int index, string value)
        {
            base.NotifyQueueAttribute(name, index, value);
            bool flag = this.listener == null;

            if (!flag)
            {
                this.listener.Qh(name, index, value);
            }
        }

        public override void NotifyStatusText(string text)
        {
            base.NotifyStatusText(text);
            bool flag = this.listener == null;

            if (!flag)
            {
                this.listener.Fp(text);
            }
        }

        public override void NotifyBatch(byte[] data, string first, string second, string third, bool[] flags)
        {
            base.NotifyBatch(data, first, second, third, flags);
            bool flag = this.listener == null;

            if (!flag)
            {
                this.listener.a(data, first, second, third, flags);
            }
        }
    }

	/// <summary>
	/// Holds the four text fields of one received message, set by ReceiveMessages in the same order
	/// it raises them; Clone is shallow, sharing the builders.
	/// </summary>
	internal sealed class QueueMessage : System.ICloneable
	{
		private TextBuilder id = new TextBuilder();

		private TextBuilder receiptHandle = new TextBuilder();

		private TextBuilder body = new TextBuilder();

		private TextBuilder md5 = new TextBuilder();

		public QueueMessage()
        {
		}

		public string GetId()
		{
			string result;
			result = id.k();
			return result;
		}

		public string GetReceiptHandle()
		{
			string result;
			result = receiptHandle.k();
			return result;
		}

		public string GetBody()
		{
			string result;
			result = body.k();
			return result;
		}

		public string GetMd5()
		{
			string result;
			result = md5.k();
			return result;
		}

		public void SetId(string value)
		{
			id.u(value);
		}

		public void SetReceiptHandle(string value)
		{
			receiptHandle.u(value);
		}

		public void SetBody(string value)
		{
			body.u(value);
		}

		public void SetMd5(string value)
		{
			md5.u(value);
		}

		public object Clone()
		{
			object result = MemberwiseClone();
			return result;
		}
	}

	/// <summary>
	/// Holds one queue's url and name from ListQueues; Clone is shallow, sharing both builders.
	/// </summary>
	internal sealed class QueueInfo : System.ICloneable
	{
		private TextBuilder url = new TextBuilder();

		private TextBuilder name = new TextBuilder();

		public QueueInfo()
		{
		}

		public void SetUrl(string value)
		{
			url.u(value);
		}

		public void SetName(string value)
		{
			name.u(value);
		}

		public object Clone()
		{
			object result = MemberwiseClone();
			return result;
		}
	}
}
