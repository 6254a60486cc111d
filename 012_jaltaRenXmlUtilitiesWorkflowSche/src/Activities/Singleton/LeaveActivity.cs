/*
 * Describes the LeaveActivity workflow element in its 7.x and 8.x forms. LeaveActivitySchema7000
 * declares its property set directly on PFXmlSchema, drawing most entries from Constants6X and
 * Constants7X. It also adds the bookmark node to the children it processes.
 * LeaveActivitySchema8000 inherits that set and maps each property from the 7.x schema, passing
 * values through unchanged except the bookmark, which goes through BookmarkReferenceTransform.
 */
using System.Collections.Generic;
using System.Xml;
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Base;
using System.Linq;
using Constants6X = jaltaRen.Xml.Utilities.Workflow.Schemas.Constants6X;
using Constants = jaltaRen.Xml.Utilities.Workflow.Schemas.Constants7X;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Singleton {
  [ PFXmlVersion("8.X") ]
  [ PFXmlName("LeaveActivity", "clr-namespace:Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
  [ PFXmlNamespace("x", @"http://schemas.microsoft.com/winfx/2006/xaml") ]
  [ PFXmlNamespace("sap2010", @"http://schemas.microsoft.com/netfx/2010/xaml/activities/presentation") ]
  [ PFXmlNamespace("mrwais", "clr-namespace:Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities") ]
  [ PFXmlNamespace("mrwab", "clr-namespace:Elderix.Routing.Workflow.Activities.Base;assembly=jaltaRen.Routing.Workflow.Activities") ]
  public class LeaveActivitySchema8000 : LeaveActivitySchema7000
  {
    public LeaveActivitySchema8000() : base( )
    {
      // Unlike the language schema of the same version, this one calls Add for its own type before
      // declaring mappings. No field is redeclared, so each target resolves to the inherited 7.x
      // static and is the same object as its source.
      this.Add<LeaveActivitySchema8000>( );

      this.Update<LeaveActivitySchema8000>( ID, LeaveActivitySchema7000.ID, Transformations.PassThroughValue );
      this.Update<LeaveActivitySchema8000>( SystemName, LeaveActivitySchema7000.SystemName, Transformations.PassThroughValue );
      this.Update<LeaveActivitySchema8000>( DisplayName, LeaveActivitySchema7000.DisplayName, Transformations.PassThroughValue );
      // Only the bookmark passes through BookmarkReferenceTransform; every other property is
      // copied as is.
      this.Update<LeaveActivitySchema8000>( Bookmark, LeaveActivitySchema7000.Bookmark, Constants8X.Transformations.BookmarkReferenceTransform );
      this.Update<LeaveActivitySchema8000>( MediaRecord, LeaveActivitySchema7000.MediaRecord, Transformations.PassThroughValue );
      this.Update<LeaveActivitySchema8000>( Timeout, LeaveActivitySchema7000.Timeout, Transformations.PassThroughValue );
      this.Update<LeaveActivitySchema8000>( LastModifiedOn, LeaveActivitySchema7000.LastModifiedOn, Transformations.PassThroughValue );
      this.Update<LeaveActivitySchema8000>( LastModifiedBy, LeaveActivitySchema7000.LastModifiedBy, Transformations.PassThroughValue );
      this.Update<LeaveActivitySchema8000>( CreatedOn, LeaveActivitySchema7000.CreatedOn, Transformations.PassThroughValue );
      this.Update<LeaveActivitySchema8000>( CreatedBy, LeaveActivitySchema7000.CreatedBy, Transformations.PassThroughValue );
      this.Update<LeaveActivitySchema8000>( AnnotationText, LeaveActivitySchema7000.AnnotationText, Transformations.PassThroughValue );
    }
  }

  /// <summary>
  /// No 6.x predecessor is declared, so this schema derives straight from PFXmlSchema and carries
  /// no Remove or Update calls.
  /// </summary>
  [ PFXmlVersion("7.X") ]
  [ PFXmlName("LeaveActivity", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
  [ PFXmlNamespace("x", @"http://schemas.microsoft.com/winfx/2006/xaml") ]
  [ PFXmlNamespace("prwais", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities") ]
  [ PFXmlNamespace("prwab", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Base;assembly=jaltaRen.Routing.Workflow.Activities") ]
  public class LeaveActivitySchema7000 : PFXmlSchema
  {
    public LeaveActivitySchema7000() : base( )
    {
      this.Add<LeaveActivitySchema7000>( );
    }

    /// <summary>
    /// Appends the converted element's bookmark node to the base children; Union keeps one entry if
    /// the base list already returns that node.
    /// </summary>
    public override IEnumerable<XmlNode> ChildrenToProcess( XmlNode converted, XmlProcessContext context )
    {
      return base.ChildrenToProcess( converted, context ).Union( new List<XmlNode>( ) { LeaveActivitySchema7000.Bookmark[converted] } );
    }

    public static XmlProperty ID = Constants6X.Properties.ID;

    public static XmlProperty SystemName = Constants.Properties.SystemName;

    public static XmlProperty DisplayName = Constants.Properties.DisplayName;

    public static XmlProperty Bookmark = Constants.Properties.Bookmark;

    public static XmlProperty MediaRecord = Constants.Properties.MediaRecord;

    /// <summary>
    /// Timeout is generated locally with "3000" instead of being taken from Constants7X.
    /// </summary>
    public static XmlProperty Timeout = XmlProperty.Generate("Timeout", "3000");

    public static XmlProperty LastModifiedOn = Constants6X.Properties.LastModifiedOn;

    public static XmlProperty CreatedOn = Constants6X.Properties.CreatedOn;

    public static XmlProperty LastModifiedBy = Constants6X.Properties.LastModifiedBy;

    public static XmlProperty CreatedBy = Constants6X.Properties.CreatedBy;

    public static XmlProperty AnnotationText = Constants.Properties.AnnotationText;
  }
}
