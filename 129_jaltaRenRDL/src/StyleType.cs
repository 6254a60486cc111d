/*
 * Maps a report-definition Style element to one list per child element name, so a style that
 * repeats a property, such as two Color elements, keeps every value. The three border lists hold
 * BorderColorStyleWidthType objects and the background-image list holds BackgroundImageType
 * objects; all the other lists map their elements as strings. XmlSerializer fills the
 * double-underscore fields, which carry the element mappings. Code uses the matching XmlIgnore'd
 * properties, each of which creates an empty collection on first read so nothing is emitted twice
 * and no caller sees null. Attributes that match no mapping go to AnyAttr, and an unmatched child
 * element goes to Any.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Xml;
using System.Xml.Schema;

namespace jaltaRen.RDL
{
	/// <remarks/>
	[System.Xml.Serialization.XmlType(TypeName="StyleType", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
	[System.SerializableAttribute()]
	[System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
	public class StyleType {
		
		
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAnyAttributeAttribute()]
		public System.Xml.XmlAttribute[] AnyAttr;
		
		/// <summary>
		/// BorderColor items use the same item type as BorderStyle and BorderWidth, so only the
		/// element name decides which of the three fields an item is read into.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("BorderColor", Type=typeof(BorderColorStyleWidthType), IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
		[System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		public BorderColorStyleWidthTypeCollection __BorderColorCollection;
		
		/// <summary>
		/// Kept apart from __BorderColorCollection even though the item type matches. Moving an
		/// item from one list to the other changes the element name it is written under.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("BorderStyle", Type=typeof(BorderColorStyleWidthType), IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
		[System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		public BorderColorStyleWidthTypeCollection __BorderStyleCollection;
		
		/// <summary>
		/// This is the third border list. Like the other two, it is reached through its property,
		/// which supplies an empty collection while this field is still null.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("BorderWidth", Type=typeof(BorderColorStyleWidthType), IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
		[System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		public BorderColorStyleWidthTypeCollection __BorderWidthCollection;
		
		/// <summary>
		/// DataType="string" maps the text of each BackgroundColor element to one string item, and
		/// nothing here parses it as a color.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("BackgroundColor", Type=typeof(string), IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
		[System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		public BackgroundColorCollection __BackgroundColorCollection;
		
		/// <summary>
		/// Holds the text of each BackgroundGradientType element. This class does not check the
		/// values against any set of gradient names.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("BackgroundGradientType", Type=typeof(string), IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
		[System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		public BackgroundGradientTypeCollection __BackgroundGradientTypeCollection;
		
		/// <summary>
		/// Nothing in this class ties this list to __BackgroundGradientTypeCollection, so either
		/// list can be filled while the other stays empty.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("BackgroundGradientEndColor", Type=typeof(string), IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
		[System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		public BackgroundGradientEndColorCollection __BackgroundGradientEndColorCollection;
		
		/// <summary>
		/// Apart from the border lists, this is the only mapping whose items are objects rather
		/// than strings. Each BackgroundImage element is read into a BackgroundImageType.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("BackgroundImage", Type=typeof(BackgroundImageType), IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
		[System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		public BackgroundImageTypeCollection __BackgroundImageCollection;
		
		/// <summary>
		/// FontStyle text is kept as read, and the class supplies no default when the list is
		/// empty.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("FontStyle", Type=typeof(string), IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
		[System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		public FontStyleCollection __FontStyleCollection;
		
		/// <summary>
		/// Each FontFamily element becomes one string, so a value holding several names separated
		/// by commas stays a single item.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("FontFamily", Type=typeof(string), IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
		[System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		public FontFamilyCollection __FontFamilyCollection;
		
		/// <summary>
		/// FontSize is stored as text rather than a number, so a size and its unit stay together in
		/// one string item.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("FontSize", Type=typeof(string), IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
		[System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		public FontSizeCollection __FontSizeCollection;
		
		/// <summary>
		/// FontWeight values pass through as strings, whether the XML holds a name or a number.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("FontWeight", Type=typeof(string), IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
		[System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		public FontWeightCollection __FontWeightCollection;
		
		/// <summary>
		/// Format strings are stored exactly as read. This class never applies them to any value.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("Format", Type=typeof(string), IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
		[System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		public FormatCollection __FormatCollection;

		/// <summary>
		/// TextDecoration text is kept as strings, like the other text-style lists.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("TextDecoration", Type=typeof(string), IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
		[System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		public TextDecorationCollection __TextDecorationCollection;
		
		/// <summary>
		/// Horizontal alignment has its own list, separate from VerticalAlign, so each keeps its
		/// element name on output.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("TextAlign", Type=typeof(string), IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
		[System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		public TextAlignCollection __TextAlignCollection;
		
		/// <summary>
		/// Vertical alignment values are read from VerticalAlign elements only, never from
		/// TextAlign.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("VerticalAlign", Type=typeof(string), IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
		[System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		public VerticalAlignCollection __VerticalAlignCollection;
		
		/// <summary>
		/// Color has its own list, separate from BackgroundColor, because each element name maps to
		/// exactly one field.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("Color", Type=typeof(string), IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
		[System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		public ColorCollection __ColorCollection;
		
		/// <summary>
		/// This is one of four padding lists, one per side. Each side is read and written
		/// independently of the other three.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("PaddingLeft", Type=typeof(string), IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
		[System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		public PaddingLeftCollection __PaddingLeftCollection;
		
		/// <summary>
		/// The right padding list is filled only from PaddingRight elements.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("PaddingRight", Type=typeof(string), IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
		[System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		public PaddingRightCollection __PaddingRightCollection;
		
		/// <summary>
		/// The top padding list is filled only from PaddingTop elements.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("PaddingTop", Type=typeof(string), IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
		[System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		public PaddingTopCollection __PaddingTopCollection;
		
		/// <summary>
		/// The bottom padding list completes the four sides. An empty list means no PaddingBottom
		/// element is present.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("PaddingBottom", Type=typeof(string), IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
		[System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		public PaddingBottomCollection __PaddingBottomCollection;
		
		/// <summary>
		/// LineHeight text is kept as a string, with any unit left inside the value.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("LineHeight", Type=typeof(string), IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
		[System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		public LineHeightCollection __LineHeightCollection;
		
		/// <summary>
		/// WritingMode values are stored as plain strings, and no direction is worked out from them
		/// here.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("WritingMode", Type=typeof(string), IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
		[System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		public WritingModeCollection __WritingModeCollection;
		
		/// <summary>
		/// Language elements map to strings, separate from NumeralLanguage, which has its own list.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("Language", Type=typeof(string), IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
		[System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		public LanguageCollection __LanguageCollection;
		
		/// <summary>
		/// UnicodeBiDi text is held as strings, with no effect on other lists in this class.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("UnicodeBiDi", Type=typeof(string), IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
		[System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		public UnicodeBiDiCollection __UnicodeBiDiCollection;
		
		/// <summary>
		/// Calendar names are stored as strings, and no calendar object is built from them.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("Calendar", Type=typeof(string), IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
		[System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		public CalendarCollection __CalendarCollection;
		
		/// <summary>
		/// NumeralLanguage is kept apart from Language, so the two can differ within one style.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("NumeralLanguage", Type=typeof(string), IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
		[System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		public NumeralLanguageCollection __NumeralLanguageCollection;
		
		/// <summary>
		/// NumeralVariant is the last named mapping. Elements not matched by any mapping fall
		/// through to Any.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("NumeralVariant", Type=typeof(string), IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
		[System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		public NumeralVariantCollection __NumeralVariantCollection;
		
		/// <summary>
		/// Receives a child element that matches none of the named element mappings above.
		/// </summary>
		[System.Xml.Serialization.XmlAnyElementAttribute()]
		public System.Xml.XmlElement Any;


		/// <summary>
		/// XmlIgnore keeps this property out of serialization, because the field it wraps already
		/// carries the BorderColor mapping.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore()]
		public BorderColorStyleWidthTypeCollection BorderColorCollection 
		{
			// Creates and stores an empty collection on the first read, so later reads and the
			// serializer see the same instance.
			get
			{
				if (__BorderColorCollection == null)
				{
					__BorderColorCollection = new BorderColorStyleWidthTypeCollection();				
				}
				return __BorderColorCollection;
			}
			// Null is accepted here; the next read replaces it with a new empty collection.
			set
			{
				__BorderColorCollection = value;
			}
		}

		/// <summary>
		/// Follows the same lazy pattern over __BorderStyleCollection, so reading it on an empty
		/// style is enough to make that field non-null.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore()]
		public BorderColorStyleWidthTypeCollection BorderStyleCollection
		{
			get
			{
				if (__BorderStyleCollection == null)
				{
					__BorderStyleCollection = new BorderColorStyleWidthTypeCollection();				
				}
				return __BorderStyleCollection;
			}
			// Assigning a collection here changes what the serializer writes for BorderStyle,
			// since it reads the field this sets.
			set
			{
				__BorderStyleCollection = value;
			}
		}

		/// <summary>
		/// Wraps __BorderWidthCollection. Callers can add items straight away without checking for
		/// null.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore()]
		public BorderColorStyleWidthTypeCollection BorderWidthCollection
		{
			get
			{
				if (__BorderWidthCollection == null)
				{
					__BorderWidthCollection = new BorderColorStyleWidthTypeCollection();				
				}
				return __BorderWidthCollection;
			}
			set
			{
				__BorderWidthCollection = value;
			}
		}

		/// <summary>
		/// This is the first of the string-mapped wrappers. Each one below guards its own field the
		/// same way and shares no state with the others.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore()]
		public BackgroundColorCollection BackgroundColorCollection
		{
			// The null check runs on every read, but it allocates only while the field is still
			// empty.
			get
			{
				if (__BackgroundColorCollection == null)
				{
					__BackgroundColorCollection = new BackgroundColorCollection();				
				}
				return __BackgroundColorCollection;
			}
			set
			{
				__BackgroundColorCollection = value;
			}
		}

		/// <summary>
		/// Exposes the gradient-type list. Reading it does not create the gradient end-color list.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore()]
		public BackgroundGradientTypeCollection BackgroundGradientTypeCollection
		{
			get
			{
				if (__BackgroundGradientTypeCollection == null)
				{
					__BackgroundGradientTypeCollection = new BackgroundGradientTypeCollection();				
				}
				return __BackgroundGradientTypeCollection;
			}
			set
			{
				__BackgroundGradientTypeCollection = value;
			}
		}

		/// <summary>
		/// Exposes the gradient end-color list, which is created on demand and separately from the
		/// gradient-type list.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore()]
		public BackgroundGradientEndColorCollection BackgroundGradientEndColorCollection
		{
			get
			{
				if (__BackgroundGradientEndColorCollection == null)
				{
					__BackgroundGradientEndColorCollection = new BackgroundGradientEndColorCollection();				
				}
				return __BackgroundGradientEndColorCollection;
			}
			set
			{
				__BackgroundGradientEndColorCollection = value;
			}
		}

		/// <summary>
		/// Returns the list of BackgroundImageType objects, creating it if XML reading found no
		/// BackgroundImage element.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore()]
		public BackgroundImageTypeCollection BackgroundImageCollection
		{
			get
			{
				if (__BackgroundImageCollection == null)
				{
					__BackgroundImageCollection = new BackgroundImageTypeCollection();				
				}
				return __BackgroundImageCollection;
			}
			set
			{
				__BackgroundImageCollection = value;
			}
		}

		/// <summary>
		/// Wraps the FontStyle list. Setting null and reading again yields a fresh empty list, not
		/// the old contents.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore()]
		public FontStyleCollection FontStyleCollection
		{
			get
			{
				if (__FontStyleCollection == null)
				{
					__FontStyleCollection = new FontStyleCollection();				
				}
				return __FontStyleCollection;
			}
			set
			{
				__FontStyleCollection = value;
			}
		}

		/// <summary>
		/// Gives access to FontFamily strings, in the order the elements appeared when they were
		/// read.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore()]
		public FontFamilyCollection FontFamilyCollection
		{
			get
			{
				if (__FontFamilyCollection == null)
				{
					__FontFamilyCollection = new FontFamilyCollection();				
				}
				return __FontFamilyCollection;
			}
			set
			{
				__FontFamilyCollection = value;
			}
		}

		/// <summary>
		/// Wraps FontSize. The getter never returns null, even after the setter is given null.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore()]
		public FontSizeCollection FontSizeCollection
		{
			get
			{
				if (__FontSizeCollection == null)
				{
					__FontSizeCollection = new FontSizeCollection();				
				}
				return __FontSizeCollection;
			}
			set
			{
				__FontSizeCollection = value;
			}
		}

		/// <summary>
		/// Gives access to FontWeight strings through the same lazy getter.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore()]
		public FontWeightCollection FontWeightCollection
		{
			get
			{
				if (__FontWeightCollection == null)
				{
					__FontWeightCollection = new FontWeightCollection();				
				}
				return __FontWeightCollection;
			}
			set
			{
				__FontWeightCollection = value;
			}
		}

		/// <summary>
		/// Wraps the Format list. The XmlIgnore on this property is needed because the field
		/// already maps the element name.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore()]
		public FormatCollection FormatCollection
		{
			get
			{
				if (__FormatCollection == null)
				{
					__FormatCollection = new FormatCollection();				
				}
				return __FormatCollection;
			}
			set
			{
				__FormatCollection = value;
			}
		}

		/// <summary>
		/// Gives access to TextDecoration strings, creating the list on first use.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore()]
		public TextDecorationCollection TextDecorationCollection
		{
			get
			{
				if (__TextDecorationCollection == null)
				{
					__TextDecorationCollection = new TextDecorationCollection();				
				}
				return __TextDecorationCollection;
			}
			set
			{
				__TextDecorationCollection = value;
			}
		}

		/// <summary>
		/// Wraps the TextAlign list; an assignment replaces the whole list, not single items.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore()]
		public TextAlignCollection TextAlignCollection
		{
			get
			{
				if (__TextAlignCollection == null)
				{
					__TextAlignCollection = new TextAlignCollection();				
				}
				return __TextAlignCollection;
			}
			set
			{
				__TextAlignCollection = value;
			}
		}

		/// <summary>
		/// Gives access to VerticalAlign strings through the shared lazy pattern.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore()]
		public VerticalAlignCollection VerticalAlignCollection
		{
			get
			{
				if (__VerticalAlignCollection == null)
				{
					__VerticalAlignCollection = new VerticalAlignCollection();				
				}
				return __VerticalAlignCollection;
			}
			set
			{
				__VerticalAlignCollection = value;
			}
		}

		/// <summary>
		/// Wraps the Color list, which is separate from the background color wrapper above.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore()]
		public ColorCollection ColorCollection
		{
			get
			{
				if (__ColorCollection == null)
				{
					__ColorCollection = new ColorCollection();				
				}
				return __ColorCollection;
			}
			set
			{
				__ColorCollection = value;
			}
		}

		/// <summary>
		/// Wraps the left padding list. All four padding properties are independent, so setting one
		/// leaves the others unchanged.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore()]
		public PaddingLeftCollection PaddingLeftCollection
		{
			get
			{
				if (__PaddingLeftCollection == null)
				{
					__PaddingLeftCollection = new PaddingLeftCollection();				
				}
				return __PaddingLeftCollection;
			}
			set
			{
				__PaddingLeftCollection = value;
			}
		}

		/// <summary>
		/// Gives access to the right padding list through its own field.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore()]
		public PaddingRightCollection PaddingRightCollection
		{
			get
			{
				if (__PaddingRightCollection == null)
				{
					__PaddingRightCollection = new PaddingRightCollection();				
				}
				return __PaddingRightCollection;
			}
			set
			{
				__PaddingRightCollection = value;
			}
		}

		/// <summary>
		/// Gives access to the top padding list through its own field.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore()]
		public PaddingTopCollection PaddingTopCollection
		{
			get
			{
				if (__PaddingTopCollection == null)
				{
					__PaddingTopCollection = new PaddingTopCollection();				
				}
				return __PaddingTopCollection;
			}
			set
			{
				__PaddingTopCollection = value;
			}
		}

		/// <summary>
		/// Gives access to the bottom padding list through its own field.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore()]
		public PaddingBottomCollection PaddingBottomCollection
		{
			get
			{
				if (__PaddingBottomCollection == null)
				{
					__PaddingBottomCollection = new PaddingBottomCollection();				
				}
				return __PaddingBottomCollection;
			}
			set
			{
				__PaddingBottomCollection = value;
			}
		}

		/// <summary>
		/// Wraps the LineHeight list, creating it empty if the XML had no LineHeight element.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore()]
		public LineHeightCollection LineHeightCollection
		{
			get
			{
				if (__LineHeightCollection == null)
				{
					__LineHeightCollection = new LineHeightCollection();				
				}
				return __LineHeightCollection;
			}
			set
			{
				__LineHeightCollection = value;
			}
		}

		/// <summary>
		/// Gives access to WritingMode strings, created on the first read.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore()]
		public WritingModeCollection WritingModeCollection
		{
			get
			{
				if (__WritingModeCollection == null)
				{
					__WritingModeCollection = new WritingModeCollection();				
				}
				return __WritingModeCollection;
			}
			set
			{
				__WritingModeCollection = value;
			}
		}

		/// <summary>
		/// Wraps the Language list; a null assignment is undone by the next read.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore()]
		public LanguageCollection LanguageCollection
		{
			get
			{
				if (__LanguageCollection == null)
				{
					__LanguageCollection = new LanguageCollection();				
				}
				return __LanguageCollection;
			}
			set
			{
				__LanguageCollection = value;
			}
		}

		/// <summary>
		/// Gives access to the UnicodeBiDi strings through the same lazy getter.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore()]
		public UnicodeBiDiCollection UnicodeBiDiCollection
		{
			get
			{
				if (__UnicodeBiDiCollection == null)
				{
					__UnicodeBiDiCollection = new UnicodeBiDiCollection();				
				}
				return __UnicodeBiDiCollection;
			}
			set
			{
				__UnicodeBiDiCollection = value;
			}
		}

		/// <summary>
		/// Wraps the Calendar list and keeps the field and the property pointing at one instance.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore()]
		public CalendarCollection CalendarCollection
		{
			get
			{
				if (__CalendarCollection == null)
				{
					__CalendarCollection = new CalendarCollection();				
				}
				return __CalendarCollection;
			}
			set
			{
				__CalendarCollection = value;
			}
		}

		/// <summary>
		/// Gives access to NumeralLanguage strings, independent of LanguageCollection.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore()]
		public NumeralLanguageCollection NumeralLanguageCollection
		{
			get
			{
				if (__NumeralLanguageCollection == null)
				{
					__NumeralLanguageCollection = new NumeralLanguageCollection();				
				}
				return __NumeralLanguageCollection;
			}
			set
			{
				__NumeralLanguageCollection = value;
			}
		}

		/// <summary>
		/// This is the last wrapper. Like the others, it is ignored by the serializer so that only
		/// its field produces NumeralVariant elements.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore()]
		public NumeralVariantCollection NumeralVariantCollection
		{
			get
			{
				if (__NumeralVariantCollection == null)
				{
					__NumeralVariantCollection = new NumeralVariantCollection();				
				}
				return __NumeralVariantCollection;
			}
			set
			{
				__NumeralVariantCollection = value;
			}
		}

	}
}
