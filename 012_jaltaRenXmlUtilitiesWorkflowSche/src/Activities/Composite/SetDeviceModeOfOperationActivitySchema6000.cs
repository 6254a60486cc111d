/*
 * Declares the 6.X form of the device mode-of-operation activity as a PFXmlSchema. Its attributes
 * give the XML element name and namespaces, its static XmlProperty fields give the properties with
 * their defaults, and the constructor passes this type to Add. The 7.X device schema derives from
 * it and uses these fields as the sources for its own property mappings.
 */
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Base;
using System;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Composite
{
  using Constants6X = jaltaRen.Xml.Utilities.Workflow.Schemas.Constants6X;

  [PFXmlVersion("6.X")]
  [PFXmlName("ActivitySetDeviceModeOfOperation", "clr-namespace:jaltaRen.Ivr.Workflow.Activities;Assembly=jaltaRen.Ivr.Workflow.Activities")]
  [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
  [PFXmlNamespace("clr-namespace:jaltaRen.Ivr.Workflow.Activities;Assembly=jaltaRen.Ivr.Workflow.Activities")]
  public class SetDeviceModeOfOperationActivitySchema6000 : PFXmlSchema
  {
    public static XmlProperty ID = Constants6X.Properties.ID;
    public static XmlProperty Name = Constants6X.Properties.Name;
    public static XmlProperty FriendlyName = Constants6X.Properties.FriendlyName;
    public static XmlProperty Description = Constants6X.Properties.Description;
    public static XmlProperty LastModifiedOn = Constants6X.Properties.LastModifiedOn;
    public static XmlProperty CreatedOn = Constants6X.Properties.CreatedOn;
    public static XmlProperty LastModifiedBy = Constants6X.Properties.LastModifiedBy;
    public static XmlProperty CreatedBy = Constants6X.Properties.CreatedBy;
    public static XmlProperty Timeout = XmlProperty.Generate("Timeout", "3000");
    public static XmlProperty InputVariable = XmlProperty.Generate("InputVariable", string.Empty);
    public static XmlProperty DeviceType = XmlProperty.Generate("DeviceType", "Any");
    public static XmlProperty InputVariableRefId = XmlProperty.Generate("InputVariableRefId", Guid.Empty.ToString());
    /// <summary>
    /// Defaults to "Emergency", whereas the 6.X system mode-of-operation schema defaults to
    /// "Normal"; Timeout here defaults to "3000" and DeviceType to "Any".
    /// </summary>
    public static XmlProperty ModeOfOperation = XmlProperty.Generate("ModeOfOperation", "Emergency");

    public SetDeviceModeOfOperationActivitySchema6000()
      : base()
    {
      // A base constructor body runs before a subclass body, so the 7.X schema's Remove, Add and
      // Update calls always come after this call.
      this.Add<SetDeviceModeOfOperationActivitySchema6000>();
    }
  }
}
