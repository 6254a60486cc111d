/*
 * Turns display-message markup into a parsed model of static and variable text segments, and
 * renders those segments with the current variable values and colors. UpdateMessage escapes bare
 * ampersands and wraps the text in a versioned Message root. It also replaces each name-based
 * Variable tag with an id-based VARIABLE tag. Initialize then parses that string and builds three
 * things from it: the segment list, the effect list, and a table of VariableInstance slots keyed
 * by VariableKey. Callers fill those slots through VariableValues, and each segment reads them
 * back when its text is produced. MessageText reverses the id conversion for editing, and segment
 * colors come from per-variable overrides held in VariableDefinitionInstance.
 */
namespace jaltaRen.BAL.MessageDefinition
{
	using System;
	using System.Text;
	using System.Data;
	using System.Xml;
	using System.Drawing;
	using System.ComponentModel;
	using System.Collections;
	using System.Collections.Generic;
	using System.Security.Permissions;
	using System.Text.RegularExpressions;
	using System.Runtime.Serialization;
	using jaltaRen.Framework;
	using jaltaRen.Framework.Common;
	using jaltaRen.Framework.Common.Collections;
	using jaltaRen.WinForms.Wizards.Common;

	#region MsgDefinition class

	// (e) MsgDefinition represents the definition of a display-message
	[Serializable]
	public class MsgDefinition : ISerializable, ICloneable
	{
		#region private data

		/// <summary>
		/// Resolves variable names to ids and holds each variable's alarm and message colors;
		/// replacing it through VariableDefinitions re-parses the message.
		/// </summary>
		private VariableDefinitionCollection m_varCollection;
		/// <summary>
		/// Keys under which GetObjectData stores the message string and effect flags, and under
		/// which the deserializing constructor reads them back.
		/// </summary>
		private const string STR_MESSAGE = "m_strMessage";
		private const string APPLIED_EFFECTS = "m_appliedEffects";
		//
		//this is the static text for a message
		private string m_strMessage;

		//array contains which of the possible effects are present in the message
		public bool[] m_appliedEffects;

		//XML version of the message (must be derived from m_strMessage)
		private XmlDocument m_docMessage;

		//variable for the font property
		private Font m_defaultFont = new Font("Microsoft Sans Serif", 8.25f);
		//variable for the color property
		private Color m_defaultColor = Color.Black;
		//enumerated list of the applied message effects
		private eMessageEffects[] m_effects;

		//ordered list of evaluated message segments
		private TextSegmentCollection m_textSegments;
		//list of variables contained in this message
		private ArrayList m_containedVariables;

		//collection of textual substitions for this message
		public Hashtable m_hVariableValues;

		//collection of actual variable values
		private VariableValueCollection m_varValueCollection;

		//collection of lookup sources for this message
		private readonly Hashtable m_hLookupSources;
		#endregion

		#region ctor

		public MsgDefinition( VariableDefinitionCollection varDefCollection )
		{
			// One flag per effect index; populateEffectsList reads indexes 0 to 10, so the array
			// needs at least eleven entries.
			m_appliedEffects = new bool[11];
			m_varCollection = varDefCollection;
			m_hLookupSources = new Hashtable();
			// An empty message still parses, because buildInternalMessage always wraps the text in
			// a Message root; the result is a document with no segments.
			UpdateMessage( String.Empty );
		}

		/// <summary>
		/// Restores only the message string and effect flags. The variable collection, parsed
		/// document and segments stay unset until VariableDefinitions is assigned, and its setter
		/// runs Initialize.
		/// </summary>
		[SecurityPermission( SecurityAction.Demand, SerializationFormatter = true )]
		[ SecurityPermission (SecurityAction.LinkDemand,Flags=SecurityPermissionFlag.SerializationFormatter)]
		public MsgDefinition(SerializationInfo info, StreamingContext context )
		{
			m_appliedEffects = (bool[]) info.GetValue( APPLIED_EFFECTS, typeof ( bool[] ) );
			m_strMessage = info.GetString( STR_MESSAGE );
			// Rewrites separators inside FONT start tags of the restored string before anything
			// parses it; see DelocalizeFontFormats.
			DelocalizeFontFormats();
			m_hLookupSources = new Hashtable();
		}

		/// <summary>
		/// Backs Clone. The effects array and the lookup table map are copied, the variable
		/// collection is shared, and Initialize rebuilds everything from the already internal
		/// message string.
		/// </summary>
		protected MsgDefinition( string strMessage, bool[] appliedEffects, VariableDefinitionCollection varDefCollection, Hashtable hLookupSources )
		{
			m_appliedEffects = appliedEffects.Clone() as bool[];
			m_varCollection = varDefCollection;
			m_strMessage = strMessage;
			m_hLookupSources = hLookupSources.Clone() as Hashtable;
			Initialize();
		}

		#endregion

		#region public members

		// (a) Populates the objects internal data structure from the Message Definition Data
		public void UpdateMessage( string strMessage )
		{
			// strMessage is expected in the editable name-based form, such as MessageText returns;
			// the XML parse throws an XmlException if the text is not well-formed once wrapped.
			m_strMessage = buildInternalMessage( strMessage );
			Initialize();
		}

		public void Initialize()
		{
			// Every call starts with fresh variable slots, so values already set through
			// VariableValues are dropped and must be supplied again.
			m_hVariableValues = new Hashtable();
			m_containedVariables = new ArrayList();
			m_docMessage = new XmlDocument();
			m_docMessage.PreserveWhitespace = true;
			m_docMessage.LoadXml( m_strMessage );

			populateEffectsList();
			populateTextAndVariables();

			// Reads the parent's value table on each lookup, so it always sees the current slots.
			m_varValueCollection = new VariableValueCollection( this );
		}

		/// <summary>
		/// Scans the message's variables and returns the non-empty MessageColor with the latest
		/// MessageColorChangedTime. On equal times the variable met later wins, because the test is
		/// &gt;=. Example: A set red at 10:00 and B set blue at 10:05 give blue. If no variable has
		/// a color, Color.Empty comes back and segments keep their own colors.
		/// </summary>
		public Color getMessageColor()
		{
			DateTime dtColorChangeTime = DateTime.MinValue;
			Color colorRetVal = Color.Empty;

			foreach ( Guid guidVarID in m_containedVariables)
			{
				if ( m_varCollection.ContainsVariable(guidVarID) )
				{
					VariableDefinitionInstance varDef = m_varCollection[guidVarID];
					if ( varDef.MessageColor.ToArgb() != Color.Empty.ToArgb()	// If varDef.MessageColor is Color.Empty, we've not done our update, so don't take this variable into account
						&&	varDef.MessageColorChangedTime >= dtColorChangeTime )
					{
						colorRetVal = varDef.MessageColor;
						dtColorChangeTime = varDef.MessageColorChangedTime;
					}
				}
			}
			return colorRetVal;
		}

		public Color DefaultColor
		{
			get { return m_defaultColor; }
		}

		public Font DefaultFont
		{
			get { return m_defaultFont; }
		}

		// (c) the update routine for font and color
		public void SetDefaultFontAndColor( Font defaultFont, Color defaultColor )
		{
			bool bNeedsUpdate = false;

			if ( m_defaultColor != defaultColor )
			{
				m_defaultColor = defaultColor;
				bNeedsUpdate = true;
			}

			if ( m_defaultFont != defaultFont )
			{
				m_defaultFont = defaultFont;
				bNeedsUpdate = true;
			}

			// Segments are rebuilt only when something changed. Existing variable values survive
			// the rebuild, because processElement adds table entries only for keys not yet
			// present.
			if ( bNeedsUpdate )
			{
				populateTextAndVariables();
			}
		}

		// (e) update routine for m_varCollection
		public VariableDefinitionCollection VariableDefinitions
		{
			get { return m_varCollection; }
			set
			{
				// Re-parsing is needed because VARIABLE ids are resolved against this collection;
				// ids it does not contain are left out of the segments and the variable table.
				m_varCollection = value;
				Initialize();
			}
		}

		// (f) enumerated list of the applied message effects
		public eMessageEffects[] AppliedEffects
		{
			// Holds the set effect flags as enum values in ascending index order; for example,
			// flags 1 and 4 set give (eMessageEffects)1 and (eMessageEffects)4.
			get { return m_effects; }
		}

		// (g) property returning the message in a collection of evaluated segments
		public TextSegmentCollection TextSegments
		{
			get { return m_textSegments; }
		}

		// (h) highlevel view of the message, shows text and variable placeholders
		public string MessageText
		{
			get
			{
				StringBuilder sbRetVal = new StringBuilder();

				// Parses the stored string afresh rather than reusing m_docMessage. VARIABLE ids
				// are written back as Variable tags holding escaped names. A message without a
				// version attribute gets its default format and viewer filled in.
				XmlDocument docMessage = new XmlDocument();
				docMessage.PreserveWhitespace = true;
				docMessage.LoadXml( m_strMessage);
				getMessageNode( docMessage.DocumentElement,sbRetVal , !docMessage.DocumentElement.HasAttribute( "version" ) );

				return sbRetVal.ToString();
			}
		}

		/// <summary>
		/// Copies the keys of the value table into a new list, so changing the list does not change
		/// the message.
		/// </summary>
		public IList Variables { get { return new ArrayList( m_hVariableValues.Keys ); } }

		public VariableValueCollection VariableValues { get { return m_varValueCollection; } }

		/// <summary>
		/// Strips each variable's tags from the stored string and drops its value slot. Segments
		/// and contained-variable ids stay as they were until Initialize runs again.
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
	        // Every matching element is removed, so a variable used twice disappears from both
	        // places.
	        return removeVarRegex.Replace( aMessageText, string.Empty );
	    }

	    public DataTable GetLookupSource( string strTableName )
		{
			// Null when nothing is stored under the name, or when the stored object is not a
			// DataTable.
			return m_hLookupSources[ strTableName ] as DataTable;
		}

		public void SetLookupSource( string strTableName, DataTable table )
		{
			// Stores or replaces the table under that name; clones made earlier keep their own
			// copy of the name-to-table map.
			m_hLookupSources[ strTableName ] = table;
		}

		public override string ToString()
		{
			// Concatenates each segment's current text, so the result changes as variable values
			// change.
			return TextSegments.ToString();
		}

		#endregion

		#region ISerializable implementation

		[SecurityPermission( SecurityAction.Demand, SerializationFormatter = true )]
		[ SecurityPermission (SecurityAction.LinkDemand,Flags=SecurityPermissionFlag.SerializationFormatter)]
		public void GetObjectData( SerializationInfo info, StreamingContext context )
		{
			// Only the internal message string and the effect flags are written; lookup sources,
			// fonts, colors and variable values are not serialized.
			info.AddValue( STR_MESSAGE, m_strMessage );
			info.AddValue( APPLIED_EFFECTS, m_appliedEffects );
		}

		#endregion

		#region Cloning

		public object Clone()
		{
			// The clone shares the variable collection and the DataTables themselves, but gets its
			// own effect flags and its own name-to-table map. Its segments and variable slots are
			// built fresh, so values are not carried over.
			return new MsgDefinition( m_strMessage, m_appliedEffects, m_varCollection, m_hLookupSources );
		}

		#endregion

		#region private members

		/// <summary>
		/// Matches an opening FONT tag whose attributes use only letters, digits, quotes, =,
		/// semicolons, commas, periods and spaces.
		/// </summary>
		private static readonly Regex mFontTag = new Regex("<FONT([a-zA-Z0-9='\";,. ]*>)");
		/// <summary>
		/// Matches point-size text made of digits and commas followed by pt, such as 8,25pt.
		/// </summary>
		private static readonly Regex mFontSizeFontElement = new Regex("(?:[0-9]*[,]*[0-9]*)+pt");

	    private string buildInternalMessage( string strMessage )
		{
			// replace ampersand with XML entity in strMessage before wrapping with Message root element
			strMessage = Regex.Replace( strMessage, "&(?!(amp|apos|quot|lt|gt);)", "&amp;" );

			//wrap the message in the message element
			string strDocument = string.Format( @"<Message>{0}</Message>", strMessage );

			StringBuilder sbRetVal = new StringBuilder();
			// The version attribute marks the string as internal. Its presence later switches off
			// default formatting in populateTextAndVariables and MessageText.
			sbRetVal.Append( @"<Message version='4.5.5.64'>" );

			//parse it as an XML document
			XmlDocument docMessage = new XmlDocument();
			docMessage.PreserveWhitespace = true;
			docMessage.LoadXml(strDocument);

			buildInternalMessageNode( docMessage.DocumentElement, sbRetVal );

			sbRetVal.Append( "</Message>" );

			return sbRetVal.ToString();
		}

		/// <summary>
		/// Copies the tree into sbRetVal and rewrites each Variable element, in any letter case,
		/// into an id-based VARIABLE that keeps its format attribute and viewer child. A Variable
		/// with no text child, or whose name the collection does not resolve, produces no output
		/// and so drops from the message.
		/// </summary>
		private void buildInternalMessageNode( XmlNode root, StringBuilder sbRetVal )
		{
			// iterate through the children
			foreach ( XmlNode child in root.ChildNodes )
			{
				if ( child.NodeType == XmlNodeType.Element && child is XmlElement )
				{
					XmlElement eChild = (XmlElement) child;

					if ( eChild.Name.ToUpper() == "VARIABLE" )
					{
						// get the variable name (an attribute or content, old or new)
						XmlText valueNode = child.SelectSingleNode( "text()" ) as XmlText;
						if ( valueNode != null )
						{
							// replace the variable tag:
							//		<Variable>IVR_Status</Variable> becomes
							//		<Variable id='cd1b6893-7afa-4adc-82df-293b646d65de'/>
							Guid varID = m_varCollection.GetVariableID( valueNode.Value );
							if ( varID != Guid.Empty )
							{
								string strFormat;
								string strFormatting = string.Empty;
								if ( eChild.HasAttribute( "format" ) )
								{
									strFormatting = string.Format( " format='{0}'", eChild.GetAttribute( "format" ) );
								}

								string strViewer = string.Empty;
								XmlElement eViewer = child.SelectSingleNode( "viewer" ) as XmlElement;
								if ( eViewer != null )
								{
									strViewer = eViewer.OuterXml;
									strFormat = "<VARIABLE id='{0}'{1}>{2}</VARIABLE>";
								}
								else
								{
									strFormat = "<VARIABLE id='{0}'{1}/>";
								}
								sbRetVal.AppendFormat( strFormat, varID, strFormatting, strViewer );
							}
						}
					}
					else
					{
						// output the start tag
						sbRetVal.AppendFormat( @"<{0}", child.Name );

						// iterate through attributes
						foreach ( XmlAttribute attr in eChild.Attributes )
						{
							sbRetVal.AppendFormat( " {0}", attr.OuterXml );
						}

						sbRetVal.Append( '>' );

						buildInternalMessageNode( child, sbRetVal );

						// output the closing tag
						sbRetVal.AppendFormat( @"</{0}>", child.Name );
					}
				}
				else
				{
					// Text, whitespace and other non-element nodes are written back in escaped XML
					// form, so the result stays parseable.
					sbRetVal.Append( child.OuterXml );
				}
			}
		}

		#region serialization support

		private void DelocalizeFontFormats()
		{
			// A null message is left unchanged.
			if ( null != m_strMessage )
			{
				StringBuilder builder = new StringBuilder( m_strMessage );

				// Matches come from a snapshot of the text taken before any replacement, so their
				// Index values refer to that snapshot. Swapping one character for one character
				// keeps all lengths the same.
				MatchCollection matches = mFontTag.Matches( builder.ToString() );
				foreach ( Match match in matches )
				{
					string matchValue = match.ToString();
					// Every occurrence of this exact tag text gets its semicolons turned into
					// commas; for example, 'Arial; 8pt' becomes 'Arial, 8pt'.
					builder.Replace( matchValue, matchValue.Replace( ';', ',' ) );
					Match fontSizeMatch = mFontSizeFontElement.Match( matchValue );
					int commaPosition = fontSizeMatch.ToString().IndexOf( ',' );
					if ( 0 < commaPosition )
					{
						int indexOfComma = match.Index + commaPosition;
						builder[ indexOfComma ] = '.';
					}
				}

				m_strMessage = builder.ToString();
			}
		}

		#endregion

		// (a) populates the internal list of message effects
		private void populateEffectsList()
		{
			// Index i of m_appliedEffects maps to the enum value whose number is i, so flag order
			// must follow the eMessageEffects numbering.
			ArrayList setList = new ArrayList( 11 );
			for ( int iLast = 0; iLast < 11; iLast++ )
			{
				if ( m_appliedEffects[ iLast ] )
				{
					setList.Add( (eMessageEffects) iLast );
				}
			}

			m_effects = (eMessageEffects[]) setList.ToArray( typeof ( eMessageEffects ) );
		}

		// (b) populates the internal list of message text segments and variables
		private void populateTextAndVariables()
		{
			m_textSegments = new TextSegmentCollection();
			// A message without a version attribute, which buildInternalMessage never produces,
			// gets default variable formats and viewers; a versioned one uses only what its tags
			// carry.
			this.processElement( m_docMessage.DocumentElement, m_defaultFont, m_defaultColor, !m_docMessage.DocumentElement.HasAttribute("version") );
		}

		// recursive function for processing each element
		private void processElement( XmlNode element, Font font, Color color, bool insertDefaultFormat )
		{
			// statSeg gathers adjacent text nodes into one StaticSegment. It is reset after every
			// element, so the text on each side of a variable or FONT becomes a separate segment.
			// Example: 'Hi <VARIABLE/> there' yields a static, a variable and a static segment.
			// Font and color from a FONT apply only to its own children.
			StaticSegment statSeg = null;
			foreach ( XmlNode child in element.ChildNodes )
			{
				XmlElement xeChild;

				// Node kinds not listed here, such as comments, are skipped.
				switch ( child.NodeType )
				{
					case XmlNodeType.Element:
						xeChild = ( XmlElement ) child;
						if ( child.Name.ToUpper() == "FONT" )
						{
							statSeg = null;

							// Both attributes are read as invariant-culture converter strings, the
							// form that FontConverter and ColorConverter produce with
							// ConvertToInvariantString.
							Font segFont = ( Font ) TypeDescriptor.GetConverter( typeof ( Font ) ).ConvertFromInvariantString( xeChild.GetAttribute( "style" ) );
							Color segColor = ( Color ) TypeDescriptor.GetConverter( typeof ( Color ) ).ConvertFromInvariantString( xeChild.GetAttribute( "color" ) );

							this.processElement( xeChild, segFont, segColor, insertDefaultFormat );
						}
						else if ( child.Name.ToUpper() == "VARIABLE" )
						{
							statSeg = null;

							Guid varID = Guid.Empty;
							try
							{
								// A missing or malformed id yields Guid.Empty, and the variable is
								// then kept only if the collection contains that id.
								varID = new Guid( xeChild.GetAttribute( "id" ) );
							}
							catch ( FormatException )
							{
								varID = Guid.Empty;
							}

							// Each occurrence gets its own segment, but all occurrences share one
							// value slot and one contained-id entry, so a single value feeds every
							// place the variable appears.
							if ( m_varCollection.ContainsVariable( varID ) )
							{
								VariableDefinitionInstance varDef = m_varCollection[ varID ];
								VariableSegment varSeg = FormatVarNode( xeChild, font, color, varDef.varKey, varID, insertDefaultFormat );
								m_textSegments.addTextSegment( varSeg );

								if ( !m_hVariableValues.ContainsKey( varDef.varKey ) )
								{
									m_hVariableValues.Add( varDef.varKey, new VariableInstance() );
								}

								if ( !m_containedVariables.Contains( varID ) )
								{
									m_containedVariables.Add( varID );
								}
							}
						}
						else if ( child.Name.ToUpper() == "VAR" )
						{
							statSeg = null;

							VariableKey varKey = new VariableKey();
							// VAR names a built-in variable by enum member name, ignoring case; an
							// unknown name makes Enum.Parse throw. Its key always uses Guid.Empty
							// as the device id. VAR ids are never added to m_containedVariables,
							// so they take no part in getMessageColor.
							varKey.varName = (eVARIABLE_NAME) Enum.Parse( typeof ( eVARIABLE_NAME ), xeChild.GetAttribute( "type" ), true );
							varKey.deviceID = Guid.Empty;
							VariableSegment varSeg = FormatVarNode( xeChild, font, color, varKey, Guid.Empty, insertDefaultFormat );
							m_textSegments.addTextSegment( varSeg );

							if ( !m_hVariableValues.ContainsKey( varKey ) )
							{
								m_hVariableValues.Add( varKey, new VariableInstance() );
							}
						}
						else
						{
							// Any other element name aborts the parse.
							throw new XmlException( string.Format( "unknown element type: {0}", child.Name ) );
						}
						break;

					case XmlNodeType.CDATA:
					case XmlNodeType.Text:
					case XmlNodeType.Whitespace:
					case XmlNodeType.SignificantWhitespace:
						if ( statSeg == null )
						{
							statSeg = new StaticSegment( this, font, color );
							m_textSegments.addTextSegment( statSeg );
						}

						statSeg.m_textParts.Add( child.Value );
						break;
				}
			}
		}

		/// <summary>
		/// Builds the segment and picks its viewer and format. The element's own viewer, when it
		/// has a type attribute, wins over the default viewer. The element's format attribute wins
		/// over the default format. Defaults are fetched only when insertDefaultFormat is true.
		/// </summary>
		private VariableSegment FormatVarNode( XmlElement elementNode, Font font, Color color, VariableKey varKey, Guid varID, bool insertDefaultFormat )
		{
			string strNodeFormat = string.Empty;
			string strViewer = string.Empty;

			if ( insertDefaultFormat )
			{
				DefaultVariableFormatters.getDefaultFormattingForVar( varKey.varName, out strNodeFormat, out strViewer );
			}

			VariableSegment varSeg = new VariableSegment( this, font, color, varKey, varID );

			XmlElement eViewer = elementNode.SelectSingleNode("viewer") as XmlElement;
			if ( ( eViewer == null ) || ( eViewer.HasAttribute( "type" ) == false ) )
			{
				if ( strViewer.Length > 0 )
				{
					XmlDocument viewerNode = new XmlDocument();
					viewerNode.LoadXml( strViewer );
					eViewer = viewerNode.DocumentElement;
				}
			}

			if ( ( eViewer != null ) && ( eViewer.HasAttribute( "type" ) == true ) )
			{
				// Type.GetType returns null for a name it cannot resolve, and the as cast gives
				// null for a type that is not an IVariableViewer. In either case the segment keeps
				// no viewer.
				Type viewerType = Type.GetType( eViewer.GetAttribute( "type" ) );
				if ( viewerType != null )
				{
					IVariableViewer viewer = Activator.CreateInstance( viewerType ) as IVariableViewer;
					// Lookup viewers are handed this definition, which holds the tables set
					// through SetLookupSource.
					if ( viewer is LookupVarViewer )
					{
						( viewer as LookupVarViewer ).SetMsgDefinition( this );
					}

					if ( viewer != null )
					{
						viewer.Configure( eViewer );
						varSeg.VariableViewer = viewer;
					}
				}
			}

			if ( elementNode.HasAttribute( "format" ) )
			{
				varSeg.StringFormat = elementNode.GetAttribute( "format" );
			}
			else
			{
				if ( strNodeFormat.Length > 0 )
				{
					varSeg.StringFormat = strNodeFormat;
				}
			}
			return varSeg;
		}

		/// <summary>
		/// Copies the internal tree back out, turning VARIABLE ids into Variable tags with escaped
		/// names and VAR tags back into Var tags. A VARIABLE whose id the collection no longer
		/// contains is left out.
		/// </summary>
		private void getMessageNode( XmlNode root, StringBuilder sbRetVal, bool insertDefaultFormat)
		{
			// iterate through the children
			foreach ( XmlNode child in root.ChildNodes )
			{
				if ( child.NodeType == XmlNodeType.Element )
				{
					XmlElement eChild = (XmlElement) child;

					// substitute variable names when necessary
					if ( child.Name == "VARIABLE" )
					{
						Guid varID;
						try
						{
							varID = new Guid(eChild.GetAttribute( "id" ) );
						}
						catch (FormatException)
						{
							varID = Guid.Empty;
						}

						if ( m_varCollection.ContainsVariable( varID ) )
						{
							VariableDefinitionInstance varDef = m_varCollection[ varID ];

							// Template slots: {0} is the escaped name, {1} the format attribute
							// text, {2} the viewer XML; for example, <Variable format='N2'>Queue
							// Size<viewer .../></Variable>.
							OutputVarNodeWithFormatting( sbRetVal, @"<Variable{1}>{0}{2}</Variable>",
                                     eChild,
                                     varDef.varKey.varName,
                                     System.Security.SecurityElement.Escape( m_varCollection.GetVariableName( varID ) ),
                                     insertDefaultFormat );
						}
					}
					else if ( child.Name.ToUpper() == "VAR" )
					{
						eVARIABLE_NAME varName = (eVARIABLE_NAME) Enum.Parse( typeof ( eVARIABLE_NAME ), eChild.GetAttribute( "type" ), true );
						// Here {0} is the enum name, and the content slot {2} holds only the
						// viewer XML.
						OutputVarNodeWithFormatting( sbRetVal, @"<Var type='{0}'{1}>{2}</Var>", eChild, varName, varName, insertDefaultFormat );
					}
					else
					{
						sbRetVal.AppendFormat( @"<{0}", child.Name );
						foreach ( XmlAttribute attr in eChild.Attributes )
						{
							sbRetVal.AppendFormat( " {0}", attr.OuterXml );
						}

						sbRetVal.Append( '>' );

						this.getMessageNode( child, sbRetVal, insertDefaultFormat);

						sbRetVal.AppendFormat( @"</{0}>", child.Name );
					}
				}
				else
				{
					sbRetVal.Append( child.OuterXml );
				}
			}
		}

		/// <summary>
		/// Fills the template's three slots. The element's own viewer and format attribute override
		/// the defaults that are fetched when insertDefaultFormat is true.
		/// </summary>
		private static void OutputVarNodeWithFormatting( StringBuilder sbRetVal, string strNodeFormat, XmlElement nodeElement, eVARIABLE_NAME varName, object varContent, bool insertDefaultFormat )
		{
			string strFormatting = string.Empty;
			string strViewer = string.Empty;

			if ( insertDefaultFormat )
			{
				DefaultVariableFormatters.getDefaultFormattingForVar( varName, out strFormatting, out strViewer );
			}

			XmlElement eNewViewer = nodeElement.SelectSingleNode( "viewer" ) as XmlElement;
			if ( null != eNewViewer )
			{
				strViewer = eNewViewer.OuterXml;
			}

			if ( nodeElement.HasAttribute( "format" ) )
			{
				strFormatting = string.Format( @" format='{0}'", nodeElement.GetAttribute( "format" ) );
			}
			else
			{
				if ( strFormatting.Length > 0 )
				{
					strFormatting = string.Format( @" format='{0}'", strFormatting );
				}
			}
			sbRetVal.AppendFormat( strNodeFormat, varContent, strFormatting, strViewer );
		}
		
		#endregion
	}

    #endregion

	#region VariableDefinition class

	/// <summary>
	/// Per-variable state: the key used for value slots plus two optional color overrides.
	/// Color.Empty means no override, and MessageColorChangedTime decides which message color wins
	/// in getMessageColor.
	/// </summary>
	[Serializable]
	public class VariableDefinitionInstance
	{
		private VariableKey m_varKey;
		private Color m_alarmColor;
		private Color m_messageColor;
		private DateTime m_dtMessageColor;

		public VariableDefinitionInstance( VariableKey varKey )
			: this( varKey, Color.Empty, Color.Empty, DateTime.MinValue ) { }

		public VariableDefinitionInstance( VariableKey varKey, Color AlarmColor, Color MessageColor, DateTime MessageColorChangedTime )
		{
			m_varKey = varKey;
			m_alarmColor = AlarmColor;
			m_messageColor = MessageColor;
			m_dtMessageColor = MessageColorChangedTime;
		}

		public VariableKey varKey
		{
			get
			{
				return m_varKey;
			}
			set
			{
				m_varKey = value;
			}
		}

		public Color AlarmColor
		{
			get
			{
				return m_alarmColor;
			}
			set
			{
				m_alarmColor = value;
			}
		}

		public Color MessageColor
		{
			get
			{
				return m_messageColor;
			}
			set
			{
				m_messageColor = value;
			}
		}

		public DateTime MessageColorChangedTime
		{
			get
			{
				return m_dtMessageColor;
			}
			set
			{
				m_dtMessageColor = value;
			}
		}
	}
	#endregion

	#region TextSegment classes

	// (a) Text segment abstract class (Static or Variable)
	public abstract class TextSegment
	{
		// the TextSegment parent is the data container of the definition
		protected MsgDefinition m_parent;

		// the font and color of the segment
		private readonly Font m_font;
		private readonly Color m_color;

		/// <summary>
		/// Font and color are fixed at parse time, either from the enclosing FONT element or from
		/// the definition's defaults; subclasses may override TextColor.
		/// </summary>
		protected internal TextSegment( MsgDefinition parent, Font font, Color color )
		{
			m_parent = parent;
			m_font = font;
			m_color = color;
		}

		/// <summary>
		/// Appends this segment's current text; TextSegmentCollection.ToString calls it on one
		/// shared builder for the whole message.
		/// </summary>
		protected internal abstract void SetText( StringBuilder sbText );

		public virtual Font TextFont
		{
			get { return m_font; }
		}

		public virtual Color TextColor
		{
			get { return m_color; }
		}

		public string Text
		{
			get
			{
				StringBuilder sbText = new StringBuilder();
				SetText( sbText );
				return sbText.ToString();
			}
		}
	}

	// (b) StaticSegment class
	public class StaticSegment : TextSegment
	{
		// the text in the segment
		internal ArrayList m_textParts;

		protected internal StaticSegment( MsgDefinition parent, Font font, Color color )
			: base( parent, font, color )
		{
			m_textParts = new ArrayList();
		}

		/// <summary>
		/// Joins the text nodes gathered by processElement, in document order.
		/// </summary>
		protected internal override void SetText( StringBuilder sbText )
		{
			foreach ( string messagePart in m_textParts )
			{
				sbText.Append( messagePart );
			}
		}

		public override Color TextColor
		{
			get
			{
				// default color (set from main function) is used unless there is an active
				// Message Color override set by any of the variables in the message

				Color retVal = base.TextColor;

				// Any variable's message color recolors static text too; a color whose ARGB equals
				// that of Color.Empty counts as no override.
				Color msgColor = m_parent.getMessageColor();

				// Ignore null coloring
				if ( msgColor.ToArgb() != Color.Empty.ToArgb() )
				{
					retVal = msgColor;
				}

				return retVal;
			}
		}
	}

	// (c) VariableSegment class
	public class VariableSegment : TextSegment
	{
		// the variable this segment contains
		private readonly VariableKey m_varKey;
		private readonly Guid m_varID;

		// the string format for the variable
		private string m_strFormat;

		private IVariableViewer m_varViewer;

		protected internal VariableSegment( MsgDefinition parent, Font font, Color color, VariableKey varKey, Guid varID )
			: base( parent, font, color )
		{
			m_varKey = varKey;
			m_varID = varID;
			m_strFormat = null;
			m_varViewer = null;
		}

		protected internal IVariableViewer VariableViewer
		{
			set
			{
				m_varViewer = value;
			}
		}

		protected internal string StringFormat
		{
			set
			{
				m_strFormat = value;
			}
		}

		/// <summary>
		/// Appends nothing when the key has no slot or the value is null. A viewer takes
		/// precedence. Otherwise a format string is used as a composite format, so 'N2' with
		/// 3.14159 gives '3.14' in the current culture. With neither, the value's ToString is used.
		/// </summary>
		protected internal override void SetText( StringBuilder sbText )
		{
			if ( m_parent.m_hVariableValues.ContainsKey( m_varKey ) )
			{
				VariableInstance varInst = (VariableInstance) m_parent.m_hVariableValues[ m_varKey ];
				if ( varInst.Value != null )
				{
					if ( m_varViewer != null )
					{
						sbText.Append( m_varViewer.GetDisplayValue( varInst.Value ) );
						return;
					}
					
					if ( m_strFormat != null )
					{
						sbText.AppendFormat( "{0:" + m_strFormat + "}", varInst.Value );
					}
					else
					{
						sbText.Append( varInst.Value.ToString() );
					}
				}
			}
		}

		public override Color TextColor
		{
			get
			{
				Color retVal = base.TextColor;

				// default color (set from main function) is used unless there is an active
				// alarm color override set by the variable, or there is an active
				// Message Color override set by any of the variables in the message

				bool bUseMsgColor = true;	// Will always be true unless we have an alarm running

				// Precedence runs from the variable's own alarm color, to the latest message color
				// of any variable in the message, to the segment's parse-time color. Only
				// variables with a definition id can have an alarm color; VAR segments carry
				// Guid.Empty.
				if ( m_parent.VariableDefinitions != null
					&& m_parent.VariableDefinitions.ContainsVariable( m_varID ) )
				{
					VariableDefinitionInstance varInst = (VariableDefinitionInstance)m_parent.VariableDefinitions[ m_varID ];
					if ( varInst.AlarmColor != Color.Empty )
					{
						retVal = varInst.AlarmColor;
						bUseMsgColor = false;
					}
				}

				Color msgColor = m_parent.getMessageColor();
				if ( bUseMsgColor && msgColor != Color.Empty )
				{
					retVal = msgColor;
				}

				return retVal;
			}
		}

		public bool HasCustomFormatting
		{
			get
			{
				// True when the tag or the defaults supplied a format, or when a viewer was
				// created.
				return m_strFormat != null || m_varViewer != null;
			}
		}

		public object VariableValue
		{
			get
			{
				// An empty string comes back when the key has no slot, but null when the slot
				// exists and no value has been set yet.
				object retVal = string.Empty;

				if ( m_parent.m_hVariableValues.ContainsKey( m_varKey ) )
				{
					VariableInstance varInst = (VariableInstance) m_parent.m_hVariableValues[ m_varKey ];
					retVal = varInst.Value;
				}
				return retVal;
			}
		}
	}

	#endregion

	#region TextSegmentCollection and VariableCollection

	// (a) TextSegmentCollection class
	public class TextSegmentCollection : ReadOnlyCollectionBase
	{
		/// <summary>
		/// Only this assembly can create or fill the collection; outside code sees it read-only.
		/// </summary>
		internal TextSegmentCollection()
		{
		}

		internal void addTextSegment( TextSegment segment )
		{
			this.InnerList.Add( segment );
		}

		public TextSegment this[ int index ]
		{
			get { return ( TextSegment ) this.InnerList [ index ]; }
		}

		/// <summary>
		/// Concatenates the current text of all segments, in order, into one builder.
		/// </summary>
		public override string ToString()
		{
			StringBuilder sbText = new StringBuilder();
			foreach ( TextSegment seg in this.InnerList )
			{
				seg.SetText( sbText );
			}

			return sbText.ToString();
		}
	}
	// (b) VariableInstance class
	public class VariableInstance
	{
		// (a) Variable data structure: contains the value of the variable (used for substitutions)
		private object m_varValue;


		/// <summary>
		/// New slots start with a null value, which VariableSegment renders as nothing.
		/// </summary>
		internal VariableInstance()
		{
			m_varValue = null;
		}

		public object Value
		{
			get { return m_varValue; }
			set { m_varValue = value; }
		}
	}

	#endregion

	#region VariableValueCollection

	public class VariableValueCollection
	{
		private readonly MsgDefinition m_parent;

		internal VariableValueCollection( MsgDefinition parent )
		{
			m_parent = parent;
		}

		/// <summary>
		/// Looks up by enum name with Guid.Empty as the device id, which is the key processElement
		/// builds for VAR tags.
		/// </summary>
		public VariableInstance this [ eVARIABLE_NAME varName ]
		{
			get
			{
				return this[ varName, Guid.Empty ];
			}
		}

		public VariableInstance this[ eVARIABLE_NAME varName, Guid deviceID ]
		{
			get
			{
				VariableKey varKey = new VariableKey();
				varKey.varName = varName;
				varKey.deviceID = deviceID;
				return this[ varKey ];
			}
		}

		/// <summary>
		/// Returns null when the message has no slot for the key, so callers must check before
		/// setting Value. Setting Value on a returned slot changes what every segment using that
		/// key displays.
		/// </summary>
		public VariableInstance this[ VariableKey varKey ]
		{
			get
			{
				VariableInstance retVal = null;
				if ( m_parent.m_hVariableValues.ContainsKey( varKey ) )
				{
					retVal = m_parent.m_hVariableValues[ varKey ] as VariableInstance;
				}
				return retVal;
			}
		}
	}
	#endregion
}
