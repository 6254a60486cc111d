/*
 * Describes the LanguageActivity workflow element across format generations and converts between
 * them. LanguageActivitySchema6000 declares the 6.x property set. LanguageActivitySchema7000
 * inherits that set, drops the properties listed in Constants7X.Properties.RemovedIn7X, and maps
 * each remaining 7.x property back to its 6.x source. LanguageActivitySchema8000 maps the 7.x set
 * forward and rewrites only the bookmark. BuggedLanguageActivitySchema7005 matches only nodes
 * whose Language value fails the parse that LanguageActivitySchema7000.IsMatch requires, so a node
 * with that element name fits at most one of the two; LanguageActivitySchema7000.ConvertObsolete
 * rebuilds those nodes.
 */
using System.Globalization;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using jaltaRen.Framework.Common;
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Base;
using jaltaRen.Xml.Utilities.Workflow.Interfaces;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Singleton {
  [ PFXmlVersion("8.X") ]
  [ PFXmlName("LanguageActivity", "clr-namespace:Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities") ]
  [ PFXmlNamespace( "x", @"http://schemas.microsoft.com/winfx/2006/xaml" ) ]
  [ PFXmlNamespace( "sap2010", "http://schemas.microsoft.com/netfx/2010/xaml/activities/presentation" ) ]
  [ PFXmlNamespace( "mrwais", "clr-namespace:Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities" ) ]
  [ PFXmlNamespace("mrwab", "clr-namespace:Elderix.Routing.Workflow.Activities.Base;assembly=jaltaRen.Routing.Workflow.Activities") ]
  public class LanguageActivitySchema8000 : LanguageActivitySchema7000
  {
    public LanguageActivitySchema8000() : base()
    {
      // No field is redeclared in this class, so each target such as ID resolves to the inherited
      // static and is the same XmlProperty as its source; an entry differs from the 7.x mapping
      // only by the schema type argument and the transformation.
      this.Update<LanguageActivitySchema8000>( ID, LanguageActivitySchema6000.ID, Transformations.PassThroughValue );
      this.Update<LanguageActivitySchema8000>( SystemName, LanguageActivitySchema7000.SystemName, Transformations.PassThroughValue );
      this.Update<LanguageActivitySchema8000>( DisplayName, LanguageActivitySchema7000.DisplayName, Transformations.PassThroughValue );
      // The bookmark is the only property passed through
      // Constants8X.Transformations.BookmarkReferenceTransform; every other value is copied
      // unchanged.
      this.Update<LanguageActivitySchema8000>( Bookmark, LanguageActivitySchema7000.Bookmark, Constants8X.Transformations.BookmarkReferenceTransform );
      this.Update<LanguageActivitySchema8000>( MediaRecord, LanguageActivitySchema7000.MediaRecord, Transformations.PassThroughValue );
      this.Update<LanguageActivitySchema8000>( Timeout, LanguageActivitySchema7000.Timeout, Transformations.PassThroughValue );
      this.Update<LanguageActivitySchema8000>( LastModifiedOn, LanguageActivitySchema6000.LastModifiedOn, Transformations.PassThroughValue );
      this.Update<LanguageActivitySchema8000>( LastModifiedBy, LanguageActivitySchema6000.LastModifiedBy, Transformations.PassThroughValue );
      this.Update<LanguageActivitySchema8000>( CreatedOn, LanguageActivitySchema6000.CreatedOn, Transformations.PassThroughValue );
      this.Update<LanguageActivitySchema8000>( CreatedBy, LanguageActivitySchema6000.CreatedBy, Transformations.PassThroughValue );
      this.Update<LanguageActivitySchema8000>( Language, LanguageActivitySchema6000.Language, Transformations.PassThroughValue );
      this.Update<LanguageActivitySchema8000>( AnnotationText, LanguageActivitySchema7000.AnnotationText, Transformations.PassThroughValue );
    }
  }

  /// <summary>
  /// Via IMakeObsolete, this schema also owns conversion of nodes matched by
  /// BuggedLanguageActivitySchema7005.
  /// </summary>
  [ PFXmlVersion( "7.0.0.5-7.X" ) ]
  [ PFXmlName("LanguageActivity", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities") ]
  [ PFXmlNamespace( "x", @"http://schemas.microsoft.com/winfx/2006/xaml" ) ]
  [ PFXmlNamespace( "prwais", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities" ) ]
  [ PFXmlNamespace("prwab", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Base;assembly=jaltaRen.Routing.Workflow.Activities") ]
  public class LanguageActivitySchema7000 : LanguageActivitySchema6000, IMakeObsolete<BuggedLanguageActivitySchema7005>
  {
    public LanguageActivitySchema7000() : base()
    {
      // Removal filters the static properties of the 6.x type by membership in RemovedIn7X; Add
      // then brings in this type's own statics before the mappings are declared.
      this.Remove<LanguageActivitySchema7000>( XmlProperty.GetStaticXmlProperties<LanguageActivitySchema6000>( this ).Where( xp => Constants7X.Properties.RemovedIn7X.Contains(xp) ) );
      this.Add<LanguageActivitySchema7000>();
      this.Update<LanguageActivitySchema7000>( ID, LanguageActivitySchema6000.ID, Transformations.PassThroughValue );
      // Renamed properties: the 6.x Name becomes SystemName and FriendlyName becomes DisplayName,
      // with values unchanged.
      this.Update<LanguageActivitySchema7000>( SystemName, LanguageActivitySchema6000.Name, Transformations.PassThroughValue );
      this.Update<LanguageActivitySchema7000>( DisplayName, LanguageActivitySchema6000.FriendlyName, Transformations.PassThroughValue );
      // Timeout has no 6.x counterpart, so it maps onto itself; Bookmark, MediaRecord and
      // AnnotationText, also absent from 6.x, get no mapping here.
      this.Update<LanguageActivitySchema7000>( Timeout, Timeout, Transformations.PassThroughValue );
      this.Update<LanguageActivitySchema7000>( LastModifiedOn, LanguageActivitySchema6000.LastModifiedOn, Transformations.PassThroughValue );
      this.Update<LanguageActivitySchema7000>( LastModifiedBy, LanguageActivitySchema6000.LastModifiedBy, Transformations.PassThroughValue );
      this.Update<LanguageActivitySchema7000>( CreatedOn, LanguageActivitySchema6000.CreatedOn, Transformations.PassThroughValue );
      this.Update<LanguageActivitySchema7000>( CreatedBy, LanguageActivitySchema6000.CreatedBy, Transformations.PassThroughValue );
      this.Update<LanguageActivitySchema7000>( Language, LanguageActivitySchema6000.Language, Transformations.PassThroughValue );
    }

    /// <summary>
    /// Appends the converted node's Bookmark child to the base list so it is processed too; Union
    /// keeps a single entry if the base list already returns that same node instance.
    /// </summary>
    public override IEnumerable<XmlNode> ChildrenToProcess( XmlNode converted, XmlProcessContext context )
    {
      return base.ChildrenToProcess( converted, context ).Union( new List<XmlNode>( ) { LanguageActivitySchema7000.Bookmark[converted] } );
    }

    /// <summary>
    /// The parse is case-sensitive, so a member name written in a different letter case fails and
    /// is left to BuggedLanguageActivitySchema7005. Enum.TryParse also accepts a numeric string, so
    /// a value such as "0" matches here.
    /// </summary>
    public override bool IsMatch( XmlNode node )
    {
      Lookup.Languages language = default( Lookup.Languages );
      return XmlName.IsMatch( node ) && Enum.TryParse<Lookup.Languages>( LanguageActivitySchema6000.Language[node].Value, false, out language );
    }

    /// <summary>
    /// Builds a fresh 7.x node in context.CurrentDocument with GenerateNode. It then copies the
    /// plain values property by property, imports the bookmark content, and finally maps the stored
    /// Language text back to an enum name.
    /// </summary>
    public XmlNode ConvertObsolete( XmlNode obsolete, BuggedLanguageActivitySchema7005 obsoleteSchema, XmlConversionContext context )
    {
      XmlNode converted = null;
      converted = this.GenerateNode( context.CurrentDocument, context );
      LanguageActivitySchema6000.ID[converted].Value = BuggedLanguageActivitySchema7005.ID[obsolete].Value;
      LanguageActivitySchema7000.SystemName[converted].Value = BuggedLanguageActivitySchema7005.SystemName[obsolete].Value;
      LanguageActivitySchema7000.DisplayName[converted].Value = BuggedLanguageActivitySchema7005.DisplayName[obsolete].Value;
      LanguageActivitySchema7000.AnnotationText[converted].Value = BuggedLanguageActivitySchema7005.AnnotationText[obsolete].Value;
      LanguageActivitySchema7000.Timeout[converted].Value = BuggedLanguageActivitySchema7005.Timeout[obsolete].Value;
      LanguageActivitySchema7000.MediaRecord[converted].Value = BuggedLanguageActivitySchema7005.MediaRecord[obsolete].Value;
      LanguageActivitySchema6000.CreatedBy[converted].Value = BuggedLanguageActivitySchema7005.CreatedBy[obsolete].Value;
      LanguageActivitySchema6000.CreatedOn[converted].Value = BuggedLanguageActivitySchema7005.CreatedOn[obsolete].Value;
      LanguageActivitySchema6000.LastModifiedBy[converted].Value = BuggedLanguageActivitySchema7005.LastModifiedBy[obsolete].Value;
      LanguageActivitySchema6000.LastModifiedOn[converted].Value = BuggedLanguageActivitySchema7005.LastModifiedOn[obsolete].Value;
      // The new bookmark's current first child is captured so it can be swapped out; if the
      // obsolete node has no bookmark, that child stays.
      XmlNode toReplace = LanguageActivitySchema7000.Bookmark[converted].FirstChild;
      if ( BuggedLanguageActivitySchema7005.Bookmark[obsolete] != null )
      {
        // ImportNode makes a deep copy owned by the target document, because ReplaceChild accepts
        // only nodes of the same document. Only the first child of the old bookmark is carried
        // over.
        XmlNode imported = converted.OwnerDocument.ImportNode( BuggedLanguageActivitySchema7005.Bookmark[obsolete].FirstChild, true );
        LanguageActivitySchema7000.Bookmark[converted].ReplaceChild( imported, toReplace );
      }

      // The raw obsolete text is by definition not a parseable enum name, so it goes through
      // ObsoleteLanguageTransform instead of being copied.
      LanguageActivitySchema6000.Language[converted].Value = ObsoleteLanguageTransform( BuggedLanguageActivitySchema7005.Language[obsolete].Value, context );
      return converted;
    }

    /// <summary>
    /// Dispatches to the typed overload and throws for any other schema; a null schema also fails
    /// the type test and throws.
    /// </summary>
    public XmlNode ConvertObsolete( XmlNode obsolete, PFXmlSchema obsoleteSchema, XmlConversionContext context )
    {
      if ( obsoleteSchema is BuggedLanguageActivitySchema7005 )
      {
        return this.ConvertObsolete( obsolete, obsoleteSchema as BuggedLanguageActivitySchema7005, context );
      }

      throw new Exception( "Unknown Obsolete Conversion Path" );
    }

    public static XmlProperty SystemName = Constants7X.Properties.SystemName;

    public static XmlProperty DisplayName = Constants7X.Properties.DisplayName;

    public static XmlProperty Bookmark = Constants7X.Properties.Bookmark;

    public static XmlProperty Timeout = Constants7X.Properties.Timeout;

    public static XmlProperty MediaRecord = Constants7X.Properties.MediaRecord;

    public static XmlProperty AnnotationText = Constants7X.Properties.AnnotationText;

    /// <summary>
    /// Each Lookup.Languages member's string value is used as a culture name, and the localized
    /// lookup table for that culture is searched for an entry whose text equals old, ignoring case.
    /// The first hit returns that entry's enum name, so a text shared by several entries resolves
    /// to the earliest culture in enum order. With no hit, the result is "English_UnitedStates",
    /// the text also given to XmlProperty.Generate for Language.
    /// </summary>
    private static Func<string, XmlConversionContext, string> ObsoleteLanguageTransform = ( old, context ) =>
    {
      // Each string value must be a culture name the CultureInfo constructor accepts, since it
      // throws on an unknown culture.
      foreach ( string key in ((Lookup.Languages[])Enum.GetValues(typeof(Lookup.Languages))).Cast<Lookup.Languages>( ).Select( l => StringEnum.GetStringValue( l ) ).ToList( ) )
      {
        IEnumerable<KeyValuePair<Lookup.Languages, string>> languages = Common.LocalizableEnumConverter<Lookup.Languages>.GetLocalizedLookupTable( new CultureInfo( key ) ).ToList( );
        foreach ( KeyValuePair<Lookup.Languages, string> kvp in languages )
        {
          if ( String.Compare( old, kvp.Value, true ) == 0 )
          {
            return kvp.Key.ToString( );
          }
        }
      }

      return "English_UnitedStates";
    };
  }

  /// <summary>
  /// Names LanguageActivitySchema7000 as its replacement; the conversion itself lives there through
  /// IMakeObsolete.
  /// </summary>
  [ PFXmlVersion( "7.0.0.5" ) ]
  [ PFXmlMadeObsoleteBy( typeof(LanguageActivitySchema7000) ) ]
  [ PFXmlName("LanguageActivity", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities") ]
  [ PFXmlNamespace( "x", @"http://schemas.microsoft.com/winfx/2006/xaml" ) ]
  [ PFXmlNamespace( "prwais", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities" ) ]
  [ PFXmlNamespace("prwab", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Base;assembly=jaltaRen.Routing.Workflow.Activities") ]
  public class BuggedLanguageActivitySchema7005 : PFXmlSchema
  {
    public BuggedLanguageActivitySchema7005() : base()
    {
      this.Add<BuggedLanguageActivitySchema7005>();
    }

    public override bool IsMatch( XmlNode node )
    {
      jaltaRen.Lookup.Languages lang;
      // Inverse of LanguageActivitySchema7000.IsMatch on the same element name: only nodes whose
      // Language fails the case-sensitive parse match.
      return base.XmlName.IsMatch( node ) && !Enum.TryParse<Lookup.Languages>( BuggedLanguageActivitySchema7005.Language[node].Value, false, out lang );
    }

    public static XmlProperty ID = Constants6X.Properties.ID;

    public static XmlProperty SystemName = Constants7X.Properties.SystemName;

    public static XmlProperty DisplayName = Constants7X.Properties.DisplayName;

    public static XmlProperty Bookmark = Constants7X.Properties.Bookmark;

    public static XmlProperty Timeout = Constants7X.Properties.Timeout;

    public static XmlProperty MediaRecord = Constants7X.Properties.MediaRecord;

    public static XmlProperty AnnotationText = Constants7X.Properties.AnnotationText;

    public static XmlProperty LastModifiedOn = Constants6X.Properties.LastModifiedOn;

    public static XmlProperty CreatedOn = Constants6X.Properties.CreatedOn;

    public static XmlProperty LastModifiedBy = Constants6X.Properties.LastModifiedBy;

    public static XmlProperty CreatedBy = Constants6X.Properties.CreatedBy;

    public static XmlProperty Language = XmlProperty.Generate("Language", "English_UnitedStates");
  }

  [ PFXmlVersion("6.X") ]
  [ PFXmlName("ActivityLanguage", "clr-namespace:jaltaRen.Ivr.Workflow.Activities;Assembly=jaltaRen.Ivr.Workflow.Activities") ]
  [ PFXmlNamespace("vcm", "clr-namespace:jaltaRen.Ivr.Workflow;Assembly=jaltaRen.Ivr.Workflow") ]
  [ PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml") ]
  [ PFXmlNamespace("clr-namespace:jaltaRen.Ivr.Workflow.Activities;Assembly=jaltaRen.Ivr.Workflow.Activities") ]
  public class LanguageActivitySchema6000 : PFXmlSchema
  {
    public LanguageActivitySchema6000() : base()
    {
      this.Add<LanguageActivitySchema6000>();
    }

    public static XmlProperty ID = Constants6X.Properties.ID;

    public static XmlProperty Name = Constants6X.Properties.Name;

    public static XmlProperty FriendlyName = Constants6X.Properties.FriendlyName;

    public static XmlProperty Description = Constants6X.Properties.Description;

    public static XmlProperty IsDirty = Constants6X.Properties.IsDirty;

    public static XmlProperty LastModifiedOn = Constants6X.Properties.LastModifiedOn;

    public static XmlProperty CreatedOn = Constants6X.Properties.CreatedOn;

    public static XmlProperty LastModifiedBy = Constants6X.Properties.LastModifiedBy;

    public static XmlProperty CreatedBy = Constants6X.Properties.CreatedBy;

    /// <summary>
    /// Language is the one 6.x property generated here instead of taken from Constants6X; the 7.x
    /// and 8.x mappings keep using this same object.
    /// </summary>
    public static XmlProperty Language = XmlProperty.Generate("Language", "English_UnitedStates");

    public static XmlProperty HasWarnings = Constants6X.Properties.HasWarnings;

    public static XmlProperty HasErrors = Constants6X.Properties.HasErrors;

    public static XmlProperty Warnings = Constants6X.Properties.Warnings;

    public static XmlProperty Errors = Constants6X.Properties.Errors;
  }
}
