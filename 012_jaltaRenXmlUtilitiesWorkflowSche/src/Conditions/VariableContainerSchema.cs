/*
 * Describes the VariableContainer element across 6.X, 7.X and 8.X and how it moves between them.
 * The 6.X schema has CallVariable and Action. The 7.X schema drops CallVariable, adds
 * CallVariableName and CallVariableID, and fills CallVariableID from the old CallVariable value.
 * The 8.X schema copies Action and CallVariableID through unchanged.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using jaltaRen.Xml.Utilities.Workflow.Base;
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Interfaces;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Conditions
{
    [PFXmlVersion("8.X")]
    [PFXmlName("VariableContainer", "clr-namespace:Elderix.Routing.Workflow.Activities.Inbound.Arguments;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("mrwaia", "clr-namespace:Elderix.Routing.Workflow.Activities.Inbound.Arguments;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    public class VariableContainerSchema8000 : VariableContainerSchema7000
    {
        public VariableContainerSchema8000() : base()
        {
        
            this.Update<VariableContainerSchema8000>(VariableContainerSchema6000.Action, VariableContainerSchema6000.Action, Transformations.PassThroughValue);
            this.Update<VariableContainerSchema8000>(VariableContainerSchema7000.CallVariableID, VariableContainerSchema7000.CallVariableID, Transformations.PassThroughValue);
        }
    }
   
    

    [PFXmlVersion("7.X")]
    [PFXmlName("VariableContainer", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.Arguments;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("prwaia", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.Arguments;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    public class VariableContainerSchema7000 : VariableContainerSchema6000
    {
        public static XmlProperty CallVariableName = XmlProperty.Generate("CallVariableName", "");
        /// <summary>
        /// Defaults to the same Guid.Empty string as CallVariable in 6.X, so the renamed property
        /// keeps the old default.
        /// </summary>
        public static XmlProperty CallVariableID = XmlProperty.Generate("CallVariableID", Guid.Empty.ToString());

        public VariableContainerSchema7000() : base()
        {
            // The inherited CallVariable property is removed before Add registers this version.
            // Its value then reaches CallVariableID through the update rule below.
            this.Remove<VariableContainerSchema7000>(VariableContainerSchema6000.CallVariable);
            this.Add<VariableContainerSchema7000>();
            this.Update<VariableContainerSchema7000>(VariableContainerSchema6000.Action, VariableContainerSchema6000.Action, Transformations.PassThroughValue);
            // Here target and source differ: the value read from the 6.X CallVariable is written
            // unchanged into CallVariableID.
            this.Update<VariableContainerSchema7000>(CallVariableID, VariableContainerSchema6000.CallVariable, Transformations.PassThroughValue);
        }
    }
    
    [PFXmlVersion("6.X")]
    [PFXmlName("VariableContainer", "clr-namespace:jaltaRen.Ivr.Workflow.Activities.Telephony;Assembly=jaltaRen.Ivr.Workflow")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    [PFXmlNamespace("clr-namespace:jaltaRen.Ivr.Workflow.Activities.Telephony;Assembly=jaltaRen.Ivr.Workflow")]
    public class VariableContainerSchema6000 : PFXmlSchema
    {
        /// <summary>
        /// Both 6.X properties are generated with defaults: a Guid.Empty string for CallVariable
        /// and an empty string for Action.
        /// </summary>
        public static XmlProperty CallVariable = XmlProperty.Generate("CallVariable", Guid.Empty.ToString());
        public static XmlProperty Action = XmlProperty.Generate("Action", "");

        public VariableContainerSchema6000() : base()
        {
            this.Add<VariableContainerSchema6000>();
        }
    }

    
}
