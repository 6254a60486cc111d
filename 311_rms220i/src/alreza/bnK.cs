/*
 * Turns a retrieve-multiple reply into bDD records. Au follows each Entity's Attributes,
 * FormattedValues, LogicalName and the entities nested in a collection value. AL reads the type
 * attribute when a value element opens, and ft copies element text into the shared AttributeInfo.
 * When a pair closes, AddAttribute writes that info into the current bDD under keys chosen by its
 * type and resets it; when an Entity closes, FlushEntity hands the bDD to X and starts a new one.
 */
using System;

namespace alreza
{
	internal sealed class bnK : bnC
	{
		/// <summary>
		/// Scratch record for one key/value pair. Fields starting with Inner come from the Value
		/// nested in a typed value, Related ones from an entity collection, and Alias ones from an
		/// aliased value.
		/// </summary>
		private sealed class AttributeInfo
		{
			public string Key = "";

			public string ValueType = "";

			public string Value = "";

			public string ResolvedValue = "";

			public string EntityLogicalName = "";

			public string ReferenceId = "";

			public string ReferenceName = "";

			public string ReferenceLogicalName = "";

			public string RelatedKey = "";

			public string RelatedIds = "";

			public string RelatedNames = "";

			public string RelatedLogicalNames = "";

			public string AliasEntityLogicalName = "";

			public string AliasAttributeLogicalName = "";

			public string Tag = "";

			public string InnerValue = "";

			public string InnerValueType = "";

			public string InnerPlainValue = "";

			public string InnerReferenceId = "";

			public string InnerReferenceName = "";

			public string InnerReferenceLogicalName = "";

			public string FormattedKey = "";

			public string FormattedValue = "";

			public void Reset()
			{
				this.Key = string.Empty;
				this.ValueType = string.Empty;
				this.Value = string.Empty;
				this.ResolvedValue = string.Empty;
				this.EntityLogicalName = string.Empty;
				this.ReferenceId = string.Empty;
				this.ReferenceName = string.Empty;
				this.ReferenceLogicalName = string.Empty;
				this.RelatedKey = string.Empty;
				this.RelatedIds = string.Empty;
				this.RelatedNames = string.Empty;
				this.RelatedLogicalNames = string.Empty;
				this.AliasEntityLogicalName = string.Empty;
				this.AliasAttributeLogicalName = string.Empty;
				this.Tag = string.Empty;
				this.InnerValue = string.Empty;
				this.InnerValueType = string.Empty;
				this.InnerPlainValue = string.Empty;
				this.InnerReferenceId = string.Empty;
				this.InnerReferenceName = string.Empty;
				this.InnerReferenceLogicalName = string.Empty;
				this.FormattedKey = string.Empty;
				this.FormattedValue = string.Empty;
			}

			public AttributeInfo()
			{
				this.Reset();
			}

			public AttributeInfo(bnK.AttributeInfo b)
			{
				this.Key = b.Key;
				this.ValueType = b.ValueType;
				this.Value = b.Value;
				this.ResolvedValue = b.ResolvedValue;
				this.ReferenceId = b.ReferenceId;
				this.ReferenceName = b.ReferenceName;
				this.ReferenceLogicalName = b.ReferenceLogicalName;
				this.RelatedIds = b.RelatedIds;
				this.RelatedKey = b.RelatedKey;
				this.RelatedNames = b.RelatedNames;
				this.RelatedLogicalNames = b.RelatedLogicalNames;
				this.AliasEntityLogicalName = b.AliasEntityLogicalName;
				this.AliasAttributeLogicalName = b.AliasAttributeLogicalName;
				this.Tag = b.Tag;
				this.InnerValueType = b.InnerValueType;
				this.InnerValue = b.InnerValue;
				this.InnerPlainValue = b.InnerPlainValue;
				this.InnerReferenceId = b.InnerReferenceId;
				this.InnerReferenceName = b.InnerReferenceName;
				this.InnerReferenceLogicalName = b.InnerReferenceLogicalName;
				this.FormattedKey = b.FormattedKey;
				this.FormattedValue = b.FormattedValue;
			}
		}

		/// <summary>
		/// The record being filled; it is replaced by a new bDD after each flush rather than
		/// cleared.
		/// </summary>
		private bDD entity = null;

		/// <summary>
		/// One shared instance that AddAttribute resets after each Attributes pair, which also
		/// clears EntityLogicalName. LogicalName must therefore close after the entity's last
		/// attribute pair for FlushEntity to see it.
		/// </summary>
		private bnK.AttributeInfo attribute = null;

		/// <summary>
		/// Holds a copy of each pair keyed by Key for the current entity and is cleared on every
		/// flush.
		/// </summary>
		private buo attributes = new buo();

		public bnK(bps b) : base(b)
		{
			this.entity = new bDD();
			this.attribute = new bnK.AttributeInfo();
			this.attributes = new buo();
		}

		/// <summary>
		/// State 21 is an attribute's value element and 30 the Value nested inside it. The type
		/// read here decides how AddAttribute stores the pair; a type of "a:money" makes ValueType
		/// "money".
		/// </summary>
		protected internal override void AL(int b, string c)
		{
			bool flag = b != 21;
			if (flag)
			{
				flag = (b != 30);
				if (!flag)
				{
					this.attribute.InnerValueType = this.B();
				}
			}
			else
			{
				this.attribute.ValueType = this.B();
			}
		}

		protected internal override void ft(int b, string c, string e)
		{
			// Text goes through Cr.Kz before any case uses it; case 8 rereads bxl instead.
			e = Cr.Kz(e);
			int i = b;
			bool flag;
			switch (i)
			{
			case 1:
				break;
			// State 4 closes the result element. The record sent here holds whatever was set since
			// the last Entity flush, such as MoreRecords in P and PagingCookie in bxc, which are
			// siblings of Entities and not inside any Entity.
			case 4:
				this.FlushEntity();
				break;
			case 7:
				this.entity.P = e;
				break;
			case 8:
			{
				// Only one of the two "&;" rewrites runs: a leading match takes precedence, and
				// the trailing check happens only when the text does not start with it.
				string text = this.bxl.ToString();
				flag = text.StartsWith("&;");
				if (flag)
				{
					text = Cr.U(text, "&;", "&lt;");
				}
				else
				{
					flag = text.EndsWith("&;");
					if (flag)
					{
						text = Cr.U(text, "&;", "&gt;");
					}
				}
				this.entity.bxc = Cr.Kz(text);
				this.entity.bxc = Cr.KF(this.entity.bxc);
				flag = this.entity.bxc.StartsWith("&amp;");
				if (flag)
				{
					// The escaped ampersand is replaced with "&lt;" in bxc.
					this.entity.bxc = this.entity.bxc.Replace("&amp;", "&lt;");
				}
				break;
			}
			// Closing an Entity sends the record built from its pairs and LogicalName.
			case 11:
				this.FlushEntity();
				break;
			case 16:
				this.attribute.EntityLogicalName = e;
				break;
			// State 18 is an Attributes pair closing; its key, value and nested fields have all
			// been set by then.
			case 18:
				this.AddAttribute();
				break;
			// Formatted pairs are written to the record as they close and never pass through
			// AddAttribute.
			case 19:
				this.entity.C(this.attribute.FormattedKey, this.attribute.FormattedValue);
				break;
			case 20:
				this.attribute.Key = e;
				break;
			case 21:
				this.attribute.Value = e;
				break;
			case 22:
				this.attribute.FormattedKey = e;
				break;
			case 23:
				this.attribute.FormattedValue = e;
				break;
			case 25:
				this.attribute.AliasAttributeLogicalName = e;
				break;
			case 26:
				this.attribute.AliasEntityLogicalName = e;
				break;
			case 27:
				this.attribute.ReferenceId = e;
				break;
			case 28:
				this.attribute.ReferenceLogicalName = e;
				break;
			case 29:
				this.attribute.ReferenceName = e;
				break;
			// This is the Value inside a value element: the amount of a money or option set value,
			// or the payload of an aliased value.
			case 30:
				this.attribute.InnerValue = e;
				break;
			case 32:
				this.attribute.InnerReferenceId = e;
				break;
			case 33:
				this.attribute.InnerReferenceLogicalName = e;
				break;
			case 34:
				this.attribute.InnerReferenceName = e;
				break;
			case 35:
				this.attribute.InnerPlainValue = e;
				break;
			case 38:
				this.attribute.RelatedKey = e;
				break;
			// Related fields get bDh.k after each item, skipping pairs whose key matches bDh.kP.
			// Two references give "id1", bDh.k, "id2", bDh.k.
			case 40:
				flag = Cr.Wv(this.attribute.RelatedKey, bDh.kP);
				if (!flag)
				{
					this.attribute.RelatedIds = this.attribute.RelatedIds + e + bDh.k;
				}
				break;
			case 41:
				flag = Cr.Wv(this.attribute.RelatedKey, bDh.kP);
				if (!flag)
				{
					this.attribute.RelatedNames = this.attribute.RelatedNames + e + bDh.k;
				}
				break;
			case 42:
				flag = Cr.Wv(this.attribute.RelatedKey, bDh.kP);
				if (!flag)
				{
					this.attribute.RelatedLogicalNames = this.attribute.RelatedLogicalNames + e + bDh.k;
				}
				break;
			}
		}

		/// <summary>
		/// States follow element nesting: 11 is an Entity, 18 an Attributes pair with key 20 and
		/// value 21, 19 a formatted pair, and 24 to 42 the entities inside a collection value.
		/// Nested pairs use their own states 37 to 39, so they never trigger AddAttribute or
		/// overwrite the outer Key.
		/// </summary>
		protected internal override int Au(int b, string c)
		{
			int result = 255;
			int i = b;
			bool flag;
			switch (i)
			{
			case 0:
				flag = !c.Equals("Envelope");
				if (!flag)
				{
					result = 1;
				}
				break;
			case 1:
				flag = !c.Equals("Body");
				if (!flag)
				{
					result = 2;
				}
				break;
			case 2:
				flag = !c.Equals("RetrieveMultipleResponse");
				if (!flag)
				{
					result = 3;
				}
				break;
			case 3:
				flag = !c.Equals("RetrieveMultipleResult");
				if (!flag)
				{
					result = 4;
				}
				break;
			case 4:
				flag = !c.Equals("Entities");
				if (!flag)
				{
					result = 5;
				}
				else
				{
					flag = !c.Equals("EntityName");
					if (!flag)
					{
						result = 6;
					}
					else
					{
						flag = !c.Equals("MoreRecords");
						if (!flag)
						{
							result = 7;
						}
						else
						{
							flag = !c.Equals("PagingCookie");
							if (!flag)
							{
								result = 8;
							}
							else
							{
								flag = !c.Equals("TotalRecordCount");
								if (!flag)
								{
									result = 9;
								}
								else
								{
									flag = !c.Equals("TotalRecordCountLimitExceeded");
									if (!flag)
									{
										result = 10;
									}
								}
							}
						}
					}
				}
				break;
			case 5:
				flag = !c.Equals("Entity");
				if (!flag)
				{
					result = 11;
				}
				break;
			case 11:
				flag = !c.Equals("Attributes");
				if (!flag)
				{
					result = 12;
				}
				else
				{
					flag = !c.Equals("EntityState");
					if (!flag)
					{
						result = 13;
					}
					else
					{
						flag = !c.Equals("FormattedValues");
						if (!flag)
						{
							result = 14;
						}
						else
						{
							flag = !c.Equals("Id");
							if (!flag)
							{
								result = 15;
							}
							else
							{
								flag = !c.Equals("LogicalName");
								if (!flag)
								{
									result = 16;
								}
								else
								{
									flag = !c.Equals("RelatedEntities");
									if (!flag)
									{
										result = 17;
									}
								}
							}
						}
					}
				}
				break;
			case 12:
				flag = !c.Equals("KeyValuePairOfstringanyType");
				if (!flag)
				{
					result = 18;
				}
				break;
			case 14:
				flag = !c.Equals("KeyValuePairOfstringstring");
				if (!flag)
				{
					result = 19;
				}
				break;
			case 18:
				flag = !c.Equals("key");
				if (!flag)
				{
					result = 20;
				}
				else
				{
					flag = !c.Equals("value");
					if (!flag)
					{
						result = 21;
					}
				}
				break;
			case 19:
				flag = !c.Equals("key");
				if (!flag)
				{
					result = 22;
				}
				else
				{
					flag = !c.Equals("value");
					if (!flag)
					{
						result = 23;
					}
				}
				break;
			case 21:
				flag = !c.Equals("AttributeLogicalName");
				if (!flag)
				{
					result = 25;
				}
				else
				{
					flag = !c.Equals("Entities");
					if (!flag)
					{
						result = 24;
					}
					else
					{
						flag = !c.Equals("EntityLogicalName");
						if (!flag)
						{
							result = 26;
						}
						else
						{
							flag = !c.Equals("Id");
							if (!flag)
							{
								result = 27;
							}
							else
							{
								flag = !c.Equals("LogicalName");
								if (!flag)
								{
									result = 28;
								}
								else
								{
									flag = !c.Equals("Name");
									if (!flag)
									{
										result = 29;
									}
									else
									{
										flag = !c.Equals("Value");
										if (!flag)
										{
											result = 30;
										}
									}
								}
							}
						}
					}
				}
				break;
			case 24:
				flag = !c.Equals("Entity");
				if (!flag)
				{
					result = 31;
				}
				break;
			case 30:
				flag = !c.Equals("Id");
				if (!flag)
				{
					result = 32;
				}
				else
				{
					flag = !c.Equals("Name");
					if (!flag)
					{
						result = 34;
					}
					else
					{
						flag = !c.Equals("Value");
						if (!flag)
						{
							result = 35;
						}
						else
						{
							flag = !c.Equals("LogicalName");
							if (!flag)
							{
								result = 33;
							}
						}
					}
				}
				break;
			case 31:
				flag = !c.Equals("Attributes");
				if (!flag)
				{
					result = 36;
				}
				break;
			case 36:
				flag = !c.Equals("KeyValuePairOfstringanyType");
				if (!flag)
				{
					result = 37;
				}
				break;
			case 37:
				flag = !c.Equals("key");
				if (!flag)
				{
					result = 38;
				}
				else
				{
					flag = !c.Equals("value");
					if (!flag)
					{
						result = 39;
					}
				}
				break;
			case 39:
				flag = !c.Equals("Id");
				if (!flag)
				{
					result = 40;
				}
				else
				{
					flag = !c.Equals("Name");
					if (!flag)
					{
						result = 41;
					}
					else
					{
						flag = !c.Equals("LogicalName");
						if (!flag)
						{
							result = 42;
						}
					}
				}
				break;
			}
			return result;
		}

		/// <summary>
		/// Chooses how one pair is stored. Money and option set values store ResolvedValue. An
		/// entity reference becomes Key_id, Key_name and Key_logicalname, and an entity collection
		/// becomes the _ids, _names and _logicalnames lists. An aliased value goes through entity.b
		/// with its alias names according to InnerValueType. Any other type stores ResolvedValue,
		/// or the raw Value when that is empty.
		/// </summary>
		private void AddAttribute()
		{
			// ResolvedValue takes the nested Value text when there is one, except for aliased
			// values, which are read through the Inner fields instead. For a money pair with
			// nested Value 12.5, ResolvedValue becomes 12.5.
			bool flag = Cr.KY(this.attribute.InnerValue) || Cr.Wv(this.attribute.ValueType, "aliasedvalue");
			if (!flag)
			{
				this.attribute.ResolvedValue = this.attribute.InnerValue;
			}
			flag = (!Cr.Wv(this.attribute.ValueType, "money") && !Cr.Wv(this.attribute.ValueType, "optionsetvalue"));
			if (flag)
			{
				flag = !Cr.Wv(this.attribute.ValueType, "entityreference");
				if (flag)
				{
					flag = !Cr.Wv(this.attribute.ValueType, "entitycollection");
					if (flag)
					{
						flag = !Cr.Wv(this.attribute.ValueType, "aliasedvalue");
						if (flag)
						{
							this.entity.V(this.attribute.Key, Cr.KY(this.attribute.ResolvedValue) ? this.attribute.Value : this.attribute.ResolvedValue, this.attribute.ValueType);
						}
						else
						{
							// Aliased values dispatch on the type of their nested Value rather
							// than on ValueType.
							flag = !Cr.Wv(this.attribute.InnerValueType, "money");
							if (flag)
							{
								flag = !Cr.Wv(this.attribute.InnerValueType, "optionsetvalue");
								if (flag)
								{
									flag = !Cr.Wv(this.attribute.InnerValueType, "entityreference");
									if (flag)
									{
										flag = !Cr.Wv(this.attribute.InnerValueType, "entitycollection");
										if (flag)
										{
											// Other aliased types store InnerValue together with
											// the alias entity and attribute names.
											this.entity.b(this.attribute.Key, this.attribute.InnerValue, this.attribute.InnerValueType, this.attribute.AliasEntityLogicalName, this.attribute.AliasAttributeLogicalName);
										}
									}
									else
									{
										this.entity.b(this.attribute.Key + "_id", this.attribute.InnerReferenceId, this.attribute.InnerValueType, this.attribute.AliasEntityLogicalName, this.attribute.AliasAttributeLogicalName);
										this.entity.b(this.attribute.Key + "_name", this.attribute.InnerReferenceName, this.attribute.InnerValueType, this.attribute.AliasEntityLogicalName, this.attribute.AliasAttributeLogicalName);
										this.entity.b(this.attribute.Key + "_logicalname", this.attribute.InnerReferenceLogicalName, this.attribute.InnerValueType, this.attribute.AliasEntityLogicalName, this.attribute.AliasAttributeLogicalName);
									}
								}
								else
								{
									// Aliased money and option set values use InnerPlainValue, the
									// Value nested one level deeper in state 35.
									this.entity.b(this.attribute.Key, this.attribute.InnerPlainValue, this.attribute.InnerValueType, this.attribute.AliasEntityLogicalName, this.attribute.AliasAttributeLogicalName);
								}
							}
							else
							{
								this.entity.b(this.attribute.Key, this.attribute.InnerPlainValue, this.attribute.InnerValueType, this.attribute.AliasEntityLogicalName, this.attribute.AliasAttributeLogicalName);
							}
						}
					}
					else
					{
						this.entity.V(this.attribute.Key + "_ids", this.attribute.RelatedIds, this.attribute.ValueType);
						this.entity.V(this.attribute.Key + "_names", this.attribute.RelatedNames, this.attribute.ValueType);
						this.entity.V(this.attribute.Key + "_logicalnames", this.attribute.RelatedLogicalNames, this.attribute.ValueType);
					}
				}
				else
				{
					this.entity.V(this.attribute.Key + "_id", this.attribute.ReferenceId, this.attribute.ValueType);
					this.entity.V(this.attribute.Key + "_name", this.attribute.ReferenceName, this.attribute.ValueType);
					this.entity.V(this.attribute.Key + "_logicalname", this.attribute.ReferenceLogicalName, this.attribute.ValueType);
				}
			}
			else
			{
				this.entity.V(this.attribute.Key, this.attribute.ResolvedValue, this.attribute.ValueType);
			}
			// A copy is stored because attribute is reset on the next line and reused for the next
			// pair.
			this.attributes.r(this.attribute.Key, new bnK.AttributeInfo(this.attribute));
			this.attribute.Reset();
		}

		/// <summary>
		/// Sets the record's T from the scratch record's EntityLogicalName, passes it to X and
		/// starts a new bDD. Unlike A and P, a failure here overwrites M.
		/// </summary>
		private void FlushEntity()
		{
			try
			{
				this.entity.T = this.attribute.EntityLogicalName;
				this.X(this.entity);
				this.attributes.Clear();
				this.entity = new bDD();
			}
			catch (System.Exception ex)
			{
				this.M = Cr.Wo("The XML could not be parsed: {0}", new string[]
				{
					Cr.wI(ex)
				});
			}
		}
	}
}
