/*
 * Maps a SubroutineActivity element from its 7.X shape onto the 8.X form. The 8.X class derives
 * from SubroutineActivitySchema7000, and its constructor pairs each property with itself through a
 * transformation. Identity, audit, media, name and annotation values pass through unchanged in
 * form. Bookmark and TargetActivity go through the Constants8X reference transforms, while
 * SubroutineId and ResetRepeatCount use the Guid and bool pass-through helpers.
 */
namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Singleton
{
    using System;

    /// <summary>
    /// Unlike the fax and SMS 8.X schemas, this one also declares the mrwae prefix for the
    /// Extensions clr-namespace.
    /// </summary>
    [jaltaRen.Xml.Utilities.Workflow.Attributes.PFXmlVersion("8.X")]
    [jaltaRen.Xml.Utilities.Workflow.Attributes.PFXmlName("SubroutineActivity", "clr-namespace:Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [jaltaRen.Xml.Utilities.Workflow.Attributes.PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    [jaltaRen.Xml.Utilities.Workflow.Attributes.PFXmlNamespace("sap2010", "http://schemas.microsoft.com/netfx/2010/xaml/activities/presentation")]
    [jaltaRen.Xml.Utilities.Workflow.Attributes.PFXmlNamespace("mrwais", "clr-namespace:Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [jaltaRen.Xml.Utilities.Workflow.Attributes.PFXmlNamespace("mrwae", "clr-namespace:Elderix.Routing.Workflow.Activities.Extensions;assembly=jaltaRen.Routing.Workflow.Activities")]
    [jaltaRen.Xml.Utilities.Workflow.Attributes.PFXmlNamespace("mrwab", "clr-namespace:Elderix.Routing.Workflow.Activities.Base;assembly=jaltaRen.Routing.Workflow.Activities")]
    public class SubroutineActivitySchema8000 : SubroutineActivitySchema7000
    {
        /// <summary>
        /// The properties named here have no class prefix and resolve through the base classes,
        /// which means each Update uses the same property object as both source and target.
        /// </summary>
        public SubroutineActivitySchema8000()
        {
            this.Update<SubroutineActivitySchema8000>(ID, ID, Transformations.PassThroughValue);
            this.Update<SubroutineActivitySchema8000>(SystemName, SystemName, Transformations.PassThroughValue);
            this.Update<SubroutineActivitySchema8000>(DisplayName, DisplayName, Transformations.PassThroughValue);
            this.Update<SubroutineActivitySchema8000>(Bookmark, Bookmark, Constants8X.Transformations.BookmarkReferenceTransform);

            this.Update<SubroutineActivitySchema8000>(MediaRecord, MediaRecord, Transformations.PassThroughValue);
            this.Update<SubroutineActivitySchema8000>(LastModifiedOn, LastModifiedOn, Transformations.PassThroughValue);
            this.Update<SubroutineActivitySchema8000>(LastModifiedBy, LastModifiedBy, Transformations.PassThroughValue);
            this.Update<SubroutineActivitySchema8000>(CreatedOn, CreatedOn, Transformations.PassThroughValue);
            this.Update<SubroutineActivitySchema8000>(CreatedBy, CreatedBy, Transformations.PassThroughValue);

            // SubroutineId goes through PassThroughGuid with a fallback delegate that ignores its
            // argument c and always returns Guid.Empty.
            this.Update<SubroutineActivitySchema8000>(SubroutineId, SubroutineId, Transformations.PassThroughGuid(c => Guid.Empty));
            this.Update<SubroutineActivitySchema8000>(SubroutineName, SubroutineName, Transformations.PassThroughValue);
            this.Update<SubroutineActivitySchema8000>(ResetRepeatCount, ResetRepeatCount, Transformations.PassThroughBool(false)); // new property data, needs default value.

            this.Update<SubroutineActivitySchema8000>(TargetActivity, TargetActivity, Constants8X.Transformations.TargetReferenceTransform); // new reference in 8.0 needs to be resolved.
            this.Update<SubroutineActivitySchema8000>(AnnotationText, AnnotationText, Transformations.PassThroughValue);
        }
    }
}
