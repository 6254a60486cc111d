/*
 * Maps the ManagementActivity element from its 7.x form to the 8.x form under the Elderix
 * namespaces. The constructor declares one Update per property. Most values pass through
 * unchanged. The bookmark is rewritten by BookmarkReferenceTransform, ResetRepeatCount is passed
 * as a boolean with false given to PassThroughBool, and TargetActivity is carried over as a whole
 * node by PassThroughNode.
 */
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Base;
using Constants = jaltaRen.Xml.Utilities.Workflow.Schemas.Constants7X;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Singleton {
  [ PFXmlVersion("8.X") ]
  [ PFXmlName("ManagementActivity", "clr-namespace:Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
  [ PFXmlNamespace("x", @"http://schemas.microsoft.com/winfx/2006/xaml") ]
  [ PFXmlNamespace("sap2010", @"http://schemas.microsoft.com/netfx/2010/xaml/activities/presentation") ]
  [ PFXmlNamespace("mrwais", "clr-namespace:Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities") ]
  [ PFXmlNamespace("mrwab", "clr-namespace:Elderix.Routing.Workflow.Activities.Base;assembly=jaltaRen.Routing.Workflow.Activities") ]
  public class ManagementActivitySchema8000 : ManagementActivitySchema7000
  {
    public ManagementActivitySchema8000() : base()
    {
      // Several entries, such as ID, SystemName and Bookmark, name the same property as target and
      // source. They differ from the base mapping only by the schema type argument and the
      // transformation.
      this.Update<ManagementActivitySchema8000>( ManagementActivitySchema6000.ID, ManagementActivitySchema6000.ID, Transformations.PassThroughValue );
      this.Update<ManagementActivitySchema8000>( SystemName, SystemName, Transformations.PassThroughValue );
      this.Update<ManagementActivitySchema8000>( DisplayName, DisplayName, Transformations.PassThroughValue );
      this.Update<ManagementActivitySchema8000>( Bookmark, Bookmark, Constants8X.Transformations.BookmarkReferenceTransform );
      this.Update<ManagementActivitySchema8000>( MediaRecord, MediaRecord, Transformations.PassThroughValue );
      this.Update<ManagementActivitySchema8000>( LastModifiedOn, ManagementActivitySchema6000.LastModifiedOn, Transformations.PassThroughValue );
      this.Update<ManagementActivitySchema8000>( LastModifiedBy, ManagementActivitySchema6000.LastModifiedBy, Transformations.PassThroughValue );
      this.Update<ManagementActivitySchema8000>( CreatedOn, ManagementActivitySchema6000.CreatedOn, Transformations.PassThroughValue );
      this.Update<ManagementActivitySchema8000>( CreatedBy, ManagementActivitySchema6000.CreatedBy, Transformations.PassThroughValue );
      this.Update<ManagementActivitySchema8000>( SubroutineId, SubroutineId, Transformations.PassThroughValue );
      this.Update<ManagementActivitySchema8000>( SubroutineName, ManagementActivitySchema6000.SubroutineName, Transformations.PassThroughValue );
      // PassThroughBool is the only transformation here that takes an argument, false in this
      // case.
      this.Update<ManagementActivitySchema8000>( ResetRepeatCount, ManagementActivitySchema6000.ResetRepeatCount, Transformations.PassThroughBool(false) );
      this.Update<ManagementActivitySchema8000>( TargetActivity, TargetActivity, Transformations.PassThroughNode );
      this.Update<ManagementActivitySchema8000>( AnnotationText, AnnotationText, Transformations.PassThroughValue );
    }
  }
}
