/*
 * Holds one message as an id-based XML string plus effect flags, and derives from them a parsed
 * document, a list of display segments and a table of variable values keyed by VariableKey.
 * UpdateMessage turns editable text, where variables are named, into the stored form, where they
 * are referenced by id; MessageText converts back. Initialize rebuilds every derived member from
 * the stored string and flags, so changes to either show only after it runs. The segments read
 * their values and colors back from this object each time they are displayed. Only the string and
 * flags are serialized.
 */
using System;
using System.Data;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Security;
using System.Security.Permissions;
using System.Xml;
using System.Text;
using System.Resources;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;
using jaltaRen.Framework.Common.Collections;


namespace jaltaRen.BAL.MessageDefinition
{
	/// <summary>
	/// Custom serialization uses two named entries, written by GetObjectData and read back by the
	/// constructor taking SerializationInfo.
	/// </summary>
	[Serializable]	
	public class MsgDefinition : ISerializable, ICloneable
	{
		private const string STR_MESSAGE = "m_strMessage";
		private const string APPLIED_EFFECTS = "m_appliedEffects";

		private VariableDefinitionCollection m_varCollection;
		private string m_strMessage;

		/// <summary>
		/// One flag per effect, indexed by eMessageEffects value, with NUM_OF_EFFECTS entries;
		/// AppliedEffects is derived from it only in Initialize.
		/// </summary>
		public bool[] m_appliedEffects;

		// Stuff generated from the data above
		private Font m_defaultFont = new Font ("Microsoft Sans Serif", (float) 8.25);
		private Color m_defaultColor = Color.Black;
		private XmlDocument m_docMessage;
		private eMessageEffects[] m_effects;
		private TextSegmentCollection m_textSegments;
		private ArrayList m_containedVariables;
		/// <summary>
		/// Shared value table: each VariableKey maps to one VariableInstance, so every segment
		/// showing the same key reads the same value. It is replaced by an empty table on each
		/// Initialize, which drops values set earlier.
		/// </summary>
		public Hashtable m_hVariableValues;
		private VariableValueCollection m_varValueCollection;
		/// <summary>
		/// Lookup tables by name; not serialized, and a clone gets a shallow copy.
		/// </summary>
		Hashtable m_hLookupSources;

		public System.Drawing.Color DefaultColor { get {return m_defaultColor;}}
		public System.Drawing.Font DefaultFont { get {return m_defaultFont;}}
		/// <summary>
		/// Rebuilds the segments only when the font or color differs. The value table is kept,
		/// because populateTextAndVariables adds only keys that are missing.
		/// </summary>
		public void SetDefaultFontAndColor(System.Drawing.Font defaultFont, System.Drawing.Color defaultColor)
		{
			bool fChanged = false;
			if (m_defaultColor != defaultColor)
			{
				m_defaultColor = defaultColor;
				fChanged = true;
			}
			if (m_defaultFont != defaultFont)
			{
				m_defaultFont = defaultFont;
				fChanged = true;
			}

			if (fChanged) {populateTextAndVariables();}
		}

		#region variable and messsage accessors
		public VariableDefinitionCollection VariableDefinitions 
		{
			get 
			{
				return(m_varCollection);
			}
			// Assigning definitions reruns Initialize, which is also how a deserialized instance
			// gets its derived state.
			set 
			{
				m_varCollection = value;
				Initialize();
			}
		}
		public eMessageEffects[] AppliedEffects { get {return m_effects;}}
		#endregion

		public TextSegmentCollection TextSegments { get {return m_textSegments;}}
		/// <summary>
		/// Parses the stored string on every call and writes only the content of the root, not the
		/// root itself. Each known VARIABLE becomes a Variable element holding the definition's
		/// current name. For example, &lt;VARIABLE id='...' format='N2'/&gt; for a variable named
		/// Temp yields &lt;Variable format='N2'&gt;Temp&lt;/Variable&gt;.
		/// </summary>
		public string MessageText
		{
			get
			{
				StringBuilder sbBuilder = new StringBuilder();
				XmlDocument doc = new XmlDocument();
				doc.PreserveWhitespace = true;
				doc.LoadXml(m_strMessage);

				getMessageNode(doc.DocumentElement, sbBuilder, !doc.DocumentElement.HasAttribute("version"));

				return sbBuilder.ToString();
			}
		}
		#region edit-related functions
		/// <summary>
		/// Keys of the value table as it was filled by the last Initialize, returned as a new list.
		/// </summary>
		public IList Variables { get { return new ArrayList(m_hVariableValues.Keys); } }

		/// <summary>
		/// Each pair holds the definition id first and its key second. Only the stored string and
		/// the value table change here; the parsed document and segments follow at the next
		/// Initialize.
		/// </summary>
		internal void RemoveVariables(List<Pair<Guid, VariableKey>> aVariables)
		{
			aVariables.ForEach(lVariable =>
			                   	{
			                   		m_strMessage = DeleteVariableFrom(m_strMessage, lVariable.First);
			                   		m_hVariableValues.Remove(lVariable.Second);
			                   	});
		}

	    public static string DeleteVariableFrom( string aMessageText, Guid aVariableId )
	    {
	        // This matches the default lowercase, hyphenated Guid text, with the id in single
	        // quotes as buildInternalMessageNode writes it; the match ends with this variable's own
	        // element, so the variables after it stay.
	        var removeVarRegex = new Regex( string.Format( @"<VARIABLE\s*id='{0}'[^>]*?(/>|>.*?</VARIABLE>)", aVariableId ) );
	        return removeVarRegex.Replace( aMessageText, string.Empty );
	    }
		public VariableValueCollection VariableValues { get {return m_varValueCollection;}}
		#endregion

		public DataTable GetLookupSource(string strTableName)
		{
			return m_hLookupSources[strTableName] as DataTable;
		}

		public void SetLookupSource(string strTableName, DataTable table)
		{
			m_hLookupSources[strTableName] = table;
		}

		#region private functions
		/// <summary>
		/// Maps each set flag index to the enum value of the same number, e.g. flags set at 0 and 2
		/// give [(eMessageEffects)0, (eMessageEffects)2].
		/// </summary>
		private void populateEffectsList()
		{
			ArrayList appliedEffects = new ArrayList(VariableConstants.NUM_OF_EFFECTS);
			for(int i = 0; i < VariableConstants.NUM_OF_EFFECTS; i++)
			{
				if (m_appliedEffects[i]) {appliedEffects.Add((eMessageEffects)i);}
			}
			m_effects = (eMessageEffects[])appliedEffects.ToArray(typeof(eMessageEffects));
		}

		/// <summary>
		/// Defaults are inserted only when the root has no version attribute. Strings from
		/// buildInternalMessage always carry one, so only strings stored without it get default
		/// formats and viewers.
		/// </summary>
		private void populateTextAndVariables()
		{
			m_textSegments = new TextSegmentCollection();
			processElement(m_docMessage.DocumentElement, m_defaultFont, m_defaultColor, !m_docMessage.DocumentElement.HasAttribute("version"));
		}

		/// <summary>
		/// Walks child nodes in order, appending to m_textSegments. Consecutive text and whitespace
		/// nodes merge into one StaticSegment until an element intervenes. FONT switches font and
		/// color for its content by recursion, and VARIABLE and VAR become VariableSegments that
		/// register their keys in the value table. Any other element name throws XmlException and
		/// leaves the segment list partly built.
		/// </summary>
		private void processElement(XmlElement element, Font font, Color color, bool insertDefaultFormat)
		{
			StaticSegment curStatic = null;
			foreach(XmlNode node in element.ChildNodes)
			{
				switch(node.NodeType)
				{
					case XmlNodeType.Text:
					case XmlNodeType.CDATA:
					case XmlNodeType.Whitespace:
					case XmlNodeType.SignificantWhitespace:
						if (curStatic == null)
						{
							curStatic = new StaticSegment(this, font, color);
							m_textSegments.addTextSegment(curStatic);
						}
						curStatic.m_textParts.Add(node.Value);
						break;
					case XmlNodeType.Element:
						XmlElement elementNode = node as XmlElement;

						if (node.Name.ToUpper() == "FONT")
						{
							curStatic = null;
							Font newFont = TypeDescriptor.GetConverter(typeof(Font)).ConvertFromString(elementNode.GetAttribute("style")) as Font;
							Color newColor = (Color)TypeDescriptor.GetConverter(typeof(Color)).ConvertFromString(elementNode.GetAttribute("color"));
							processElement(elementNode, newFont, newColor, insertDefaultFormat);
						}
						else if(node.Name.ToUpper()=="VARIABLE")
						{
							curStatic = null;
							// An id that is missing or not a Guid falls back to Guid.Empty; an
							// element whose id is not in the definitions produces no segment.
							Guid varID = System.Guid.Empty;
							try
							{
								varID = new Guid(elementNode.GetAttribute("id"));
							}
							catch(FormatException)
							{
								varID = System.Guid.Empty;
							}

							if (m_varCollection.ContainsVariable(varID))
							{
								VariableDefinitionInstance varDef = this.m_varCollection[varID];
								VariableSegment varSegment = FormatVarNode(elementNode, font, color, varDef.varKey, varID, insertDefaultFormat);
								m_textSegments.addTextSegment(varSegment);

								if (!m_hVariableValues.ContainsKey(varDef.varKey))
								{
									m_hVariableValues.Add(varDef.varKey, new VariableInstance());
								}

								// Each id is recorded once, for getMessageColor.
								if (!m_containedVariables.Contains(varID)) { m_containedVariables.Add(varID); }

							}
						}
						else if(node.Name.ToUpper()=="VAR")
						{
							curStatic = null;
							VariableKey varKey;
							// The type attribute names an eVARIABLE_NAME value, matched ignoring
							// case; an unknown name makes Enum.Parse throw. The key gets an empty
							// device id, which matches the one-argument VariableValues indexer.
							varKey.varName = (eVARIABLE_NAME)Enum.Parse(typeof(eVARIABLE_NAME), elementNode.GetAttribute("type"), true);
							varKey.deviceID = System.Guid.Empty;

							VariableSegment varSegment = FormatVarNode(elementNode, font, color, varKey, System.Guid.Empty, insertDefaultFormat);
							m_textSegments.addTextSegment(varSegment);

							if (!m_hVariableValues.ContainsKey(varKey))
							{
								m_hVariableValues.Add(varKey, new VariableInstance());
							}

						}
						else
						{
							throw new XmlException(String.Format("unknown element type: {0}", node.Name));
						}
						break;
					case XmlNodeType.Attribute:
						break;
				}
			}
		}

		/// <summary>
		/// A viewer child with a type attribute wins over the default viewer XML. The type is
		/// loaded by name and instantiated; a type that is not found, or one not implementing
		/// IVariableViewer, leaves the segment without a viewer. A LookupVarViewer receives this
		/// definition before Configure. An explicit format attribute wins over the default format.
		/// </summary>
		private VariableSegment FormatVarNode(XmlElement elementNode, Font font, Color color, VariableKey varKey, Guid varID, bool insertDefaultFormat)
		{
			string strDefaultStringFormat = string.Empty;
			string strDefaultViewer = string.Empty; 
			if (insertDefaultFormat) 
			{
				DefaultVariableFormatters.getDefaultFormattingForVar(varKey.varName, out strDefaultStringFormat, out strDefaultViewer);
			}
			VariableSegment varSegment = new VariableSegment(this, font, color, varKey, varID);
			XmlElement viewerNode = elementNode.SelectSingleNode("viewer") as XmlElement;
			if (viewerNode == null || !viewerNode.HasAttribute("type"))
			{
				if (strDefaultViewer.Length > 0)
				{
					XmlDocument viewerDoc = new XmlDocument();
					viewerDoc.LoadXml(strDefaultViewer);
					viewerNode = viewerDoc.DocumentElement;
				}
			}
			if (viewerNode != null && viewerNode.HasAttribute("type"))
			{
				Type viewErType = Type.GetType(viewerNode.GetAttribute("type"));
				if (viewErType != null)
				{
					IVariableViewer varViewer = Activator.CreateInstance(viewErType) as IVariableViewer;
					if (varViewer is LookupVarViewer) {(varViewer as LookupVarViewer).SetMsgDefinition(this);}
					if (varViewer != null) 
					{
						varViewer.Configure(viewerNode);
						varSegment.VariableViewer = varViewer;
					}
				}
			}
			if (elementNode.HasAttribute("format"))
			{
				varSegment.StringFormat = elementNode.GetAttribute("format");
			}
			else if (strDefaultStringFormat.Length > 0)
			{
				varSegment.StringFormat = strDefaultStringFormat;
			}
			return varSegment;
		}

		/// <summary>
		/// Recursive worker for MessageText. VARIABLE is matched with exact case here and VAR in
		/// any case. Other elements are copied with their attributes and walked recursively, and
		/// non-element nodes are copied as raw XML.
		/// </summary>
		private void getMessageNode(XmlNode root, StringBuilder sbRetVal, bool insertDefaultFormat)
		{
			foreach(XmlNode node in root.ChildNodes)
			{
				if(node.NodeType == XmlNodeType.Element)
				{
					XmlElement elementNode = node as XmlElement; 
					
					if(node.Name=="VARIABLE")
					{
						Guid varID = System.Guid.Empty;
						try
						{
							varID = new Guid(elementNode.GetAttribute("id"));
						}
						catch(FormatException)
						{
							varID = System.Guid.Empty;
						}

						if (m_varCollection.ContainsVariable(varID))
						{
							VariableDefinitionInstance varDef = this.m_varCollection[varID];
							OutputVarNodeWithFormatting(sbRetVal, "<Variable{1}>{0}{2}</Variable>", elementNode, varDef.varKey.varName, SecurityElement.Escape(m_varCollection.GetVariableName(varID)), insertDefaultFormat);
						}
					}
					else if (node.Name.ToUpper() == "VAR")
					{
						eVARIABLE_NAME varName = (eVARIABLE_NAME)Enum.Parse(typeof(eVARIABLE_NAME), elementNode.GetAttribute("type"), true);
						OutputVarNodeWithFormatting(sbRetVal, "<Var type='{0}'{1}>{2}</Var>", elementNode, varName, varName, insertDefaultFormat);
					}
					else
					{
						sbRetVal.AppendFormat("<{0}", node.Name);
						foreach(XmlAttribute attrib in elementNode.Attributes)
						{
							sbRetVal.AppendFormat(" {0}", attrib.OuterXml);
						}
						sbRetVal.Append(">");

						getMessageNode(node, sbRetVal, insertDefaultFormat);
						sbRetVal.AppendFormat("</{0}>", node.Name);
					}
				}
				else
				{
					sbRetVal.Append(node.OuterXml);
				}
			}
		}

		/// <summary>
		/// The node format takes the content as {0}, the format attribute text as {1} and the
		/// viewer XML as {2}. A viewer child replaces the default viewer, and an explicit format
		/// replaces the default one; the format is escaped into a single-quoted attribute.
		/// </summary>
		private void OutputVarNodeWithFormatting(StringBuilder sbRetVal, string strNodeFormat, XmlElement nodeElement, eVARIABLE_NAME varName, object varContent, bool insertDefaultFormat)
		{
			string strStringFormat = string.Empty;
			string strSpecialViewer = string.Empty;
			if (insertDefaultFormat) 
			{ 
				DefaultVariableFormatters.getDefaultFormattingForVar(varName, out strStringFormat, out strSpecialViewer);
			}
			XmlElement specificViewer = nodeElement.SelectSingleNode("viewer") as XmlElement;
			if (specificViewer != null) 
			{
				strSpecialViewer = specificViewer.OuterXml; 
			}
			if (nodeElement.HasAttribute("format")) 
			{
				strStringFormat = string.Format(" format='{0}'", SecurityElement.Escape(nodeElement.GetAttribute("format")));
			}
			else if (strStringFormat.Length > 0)
			{
				strStringFormat = string.Format(" format='{0}'", SecurityElement.Escape(strStringFormat));
			}
			sbRetVal.AppendFormat(strNodeFormat, varContent, strStringFormat, strSpecialViewer);
		}

		/// <summary>
		/// The text is wrapped in a Message element for parsing, then rewritten under a new root
		/// carrying a version attribute, which later turns off default formatting. Text that is not
		/// well-formed XML makes LoadXml throw before anything is stored.
		/// </summary>
		private string buildInternalMessage(string strMessage)
		{
			string strXMLMessage = String.Format("<Message>{0}</Message>", strMessage);

			StringBuilder sbRetVal = new StringBuilder();
			sbRetVal.Append("<Message version='4.5.5.64'>");

			XmlDocument docMessage = new XmlDocument();
			docMessage.PreserveWhitespace = true;
			docMessage.LoadXml(strXMLMessage);

			buildInternalMessageNode(docMessage.DocumentElement, sbRetVal);
			sbRetVal.Append("</Message>");

			return sbRetVal.ToString();
		}

		/// <summary>
		/// Variable elements, in any case, are looked up by their text content as a definition
		/// name; elements with no text or an unknown name are dropped. Known ones become VARIABLE
		/// elements with the id and any format, e.g. &lt;Variable
		/// format='N2'&gt;Temp&lt;/Variable&gt; becomes &lt;VARIABLE id='...' format='N2'/&gt;.
		/// When there is a viewer child, it stays inside the element.
		/// </summary>
		private void buildInternalMessageNode(XmlNode root, StringBuilder sbRetVal)
		{
			foreach(XmlNode node in root.ChildNodes)
			{
				if(node.NodeType == XmlNodeType.Element)
				{
					XmlElement elementNode = node as XmlElement;

					if(elementNode.Name.ToUpper() == "VARIABLE")
					{
						XmlText nodeText = node.SelectSingleNode("text()") as XmlText;

						if (nodeText != null)
						{
							Guid varID = this.m_varCollection.GetVariableID(nodeText.Value);
							if (varID != System.Guid.Empty)
							{
								string strNodeFormat = string.Empty;
								string strFormat = string.Empty;
								if (elementNode.HasAttribute("format"))
								{
									strFormat = string.Format(" format='{0}'", SecurityElement.Escape(elementNode.GetAttribute("format")));
								}
							
								string strVarViewer = string.Empty;
								XmlElement viewerNode = node.SelectSingleNode("viewer") as XmlElement;

								if (viewerNode != null) 
								{
									strVarViewer = viewerNode.OuterXml;
									strNodeFormat = "<VARIABLE id='{0}'{1}>{2}</VARIABLE>";
								}
								else
								{
									strNodeFormat = "<VARIABLE id='{0}'{1}/>";
								}

								sbRetVal.AppendFormat(strNodeFormat, varID, strFormat, strVarViewer);
							}
						}

					}
					else
					{
						sbRetVal.AppendFormat("<{0}", node.Name);
						foreach(XmlAttribute attrib in elementNode.Attributes)
						{
							sbRetVal.AppendFormat(" {0}", attrib.OuterXml);
						}
						sbRetVal.Append(">");

						buildInternalMessageNode(node, sbRetVal);
						sbRetVal.AppendFormat("</{0}>", node.Name);						
					}
				}
				else
				{
					sbRetVal.Append(node.OuterXml);
				}
			}
		}
		#endregion

		/// <summary>
		/// Picks the non-empty message color with the latest change time among the variables in the
		/// message. Because of &gt;=, the later-listed variable wins on equal times. For example,
		/// red at time 5 and blue at time 8 give blue. Returns Color.Empty when none is set.
		/// </summary>
		public Color getMessageColor() 
		{
			DateTime dtMostRecentTime = DateTime.MinValue;
			Color retColor = Color.Empty;

			foreach (Guid varID in m_containedVariables) 
			{
				if (m_varCollection.ContainsVariable(varID)) 
				{
					VariableDefinitionInstance varDef = m_varCollection[varID];
					if (varDef.MessageColor != Color.Empty && varDef.MessageColorChangedTime >= dtMostRecentTime) 
					{
						retColor = varDef.MessageColor;
						dtMostRecentTime = varDef.MessageColorChangedTime;
					}
				}
				
			}
			return retColor;
		}

		/// <summary>
		/// On success, replaces the stored string and rebuilds all derived state; if the text fails
		/// to parse, the old string is kept.
		/// </summary>
		public void UpdateMessage(string strMessage)
		{
			m_strMessage = buildInternalMessage(strMessage);
			Initialize();
		}

		/// <summary>
		/// Order matters: the value table and contained list are reset before
		/// populateTextAndVariables fills them, and the value collection is created last.
		/// </summary>
		public void Initialize()
		{
			m_hVariableValues = new Hashtable();
			m_containedVariables = new ArrayList();
			m_docMessage = new XmlDocument();
			m_docMessage.PreserveWhitespace = true;
			m_docMessage.LoadXml(m_strMessage);

			populateEffectsList();
			populateTextAndVariables();

			m_varValueCollection = new VariableValueCollection(this);
		}

		/// <summary>
		/// Starts with all effects off and an empty message. The flags and definitions must be set
		/// before UpdateMessage, since Initialize reads both.
		/// </summary>
		public MsgDefinition(VariableDefinitionCollection varDefCollection)
		{
			m_appliedEffects = new bool[VariableConstants.NUM_OF_EFFECTS];	// all effects off by default
			m_varCollection = varDefCollection;
			m_hLookupSources = new Hashtable();
			UpdateMessage(string.Empty);
		}

		/// <summary>
		/// Restores only the string and flags; derived members stay unset until VariableDefinitions
		/// is assigned.
		/// </summary>
		[SecurityPermission(SecurityAction.Demand, SerializationFormatter=true)]
		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)] 
		public MsgDefinition(SerializationInfo info, StreamingContext context)
		{
			m_appliedEffects = (bool[])info.GetValue(APPLIED_EFFECTS, typeof(bool[]));
			m_strMessage = info.GetString(STR_MESSAGE);
			m_hLookupSources = new Hashtable();
		}
		/// <summary>
		/// Used by Clone. The flags array and lookup table are copied, the table shallowly, and the
		/// definition collection is shared. Derived state is rebuilt, so values set on the source
		/// are not carried over.
		/// </summary>
		protected MsgDefinition(string strMessage, bool[] appliedEffects, VariableDefinitionCollection varDefCollection, Hashtable hLookupSources)
		{
			m_appliedEffects = appliedEffects.Clone() as bool[];
			m_varCollection = varDefCollection;
			m_strMessage = strMessage;
			m_hLookupSources = hLookupSources.Clone() as Hashtable;
			Initialize();
		}

		/// <summary>
		/// Concatenates the current text of every segment, so the result reflects current variable
		/// values.
		/// </summary>
		public override string ToString()
		{
			return TextSegments.ToString();		
		}

		[SecurityPermission(SecurityAction.Demand, SerializationFormatter=true)]
		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)] 
		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue(STR_MESSAGE, m_strMessage);
			info.AddValue(APPLIED_EFFECTS, m_appliedEffects);
		}

		public object Clone()
		{
			return new MsgDefinition(m_strMessage, m_appliedEffects, m_varCollection, m_hLookupSources);
		}


	}
}
