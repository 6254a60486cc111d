/*
 * Maps a media server's runtime type to a platform category, builds default call flows, and
 * converts variable assignments between designer containers and configuration collections. Each
 * GetDefaultWorkflow overload asks DefaultWorkflowProvider for a call flow. When the returned
 * WorkflowData is null or empty, the overload fills it with XAML produced by GetBuilderXaml from a
 * builder that GenerateNewBuilder creates for that call flow. The SetVariableContainer extensions
 * round-trip through VariableCollection: Clone reads the source into a collection and writes it
 * into a fresh container, so every entry is rebuilt from its call variable ID and action.
 */
using Elderix.Routing.Workflow.Activities.Inbound.Arguments;
using Elderix.Routing.Workflow.Presentation.Designer.Base;
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextItems;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using System;
using System.Collections.Generic;
using System.Linq;

namespace YourSiteExplorer.Utils
{
    static class WorkflowHelper
    {
        /// <summary>
        /// Compares exact runtime types with ==, so an instance of a subclass of any listed server
        /// class falls through to generic instead of matching its base class; a null server also
        /// yields generic.
        /// </summary>
        public static PlatformType GetPlatformType(MediaServerBase server)
        {
            if (server == null)
            {
                return PlatformType.generic;
            }

            Type type = server.GetType();
            if (type == typeof(ICP3300MediaServer))
            {
                return PlatformType.icp33;
            }

            if (type == typeof(jaltaRen.Configuration.BusinessObjects.SIP.SIPMediaServer))
            {
                return PlatformType.SIP;
            }

            if (type == typeof(EmailMediaServer))
            {
                return PlatformType.Email;
            }

            if (type == typeof(ChatMediaServer))
            {
                return PlatformType.Chat;
            }

            if (type == typeof(OpenMediaMediaServer))
            {
                return PlatformType.OpenMedia;
            }

            if (type == typeof(SmsMediaServer))
            {
                return PlatformType.SMS;
            }

            return PlatformType.generic;
        }


        /// <summary>
        /// generates the default workflow for the platform type and the workflow type
        /// </summary>
        public static Callflow GetDefaultWorkflow(WorkflowDesignerDefinition def, PlatformType platformType,
            WorkflowType workflowType)
        {
            Callflow callflow = DefaultWorkflowProvider.GetDefaultWorkFlow(platformType, workflowType, "");
            // A builder is generated only when the provider supplied no workflow data; data that
            // is already present is returned untouched.
            if ( callflow.WorkflowData == null || callflow.WorkflowData.Length == 0 )
            {

                if (callflow != null)
                {
                    // Of all the calls to GenerateNewBuilder in this class, this is the only one
                    // that also passes the designer definition.
                    callflow.WorkflowData = WorkflowDesignerBase.GetBuilderXaml(WorkflowEntityDataSource.GenerateNewBuilder(callflow, def));
                }
                else
                {
                    callflow.WorkflowData = WorkflowDesignerBase.GetBuilderXaml(WorkflowEntityDataSource.GenerateNewBuilder(callflow));
                }
                

            }


            return callflow;
        }

        /// <summary>
        /// this generates the workflow by the specified DefaultWorkflow enum 
        /// </summary>
        public static Callflow GetDefaultWorkflow(DefaultWorkflowProvider.DefaultWorkflow defaultWorkflow, string workflowBaseName)
        {
            Callflow callflow = DefaultWorkflowProvider.GetDefaultWorkFlow(defaultWorkflow, workflowBaseName);
            // A null result from the provider skips generation and is returned to the caller as
            // null.
            if (callflow != null && (callflow.WorkflowData == null || callflow.WorkflowData.Length == 0))
            {

                if (callflow != null)
                {
                    callflow.WorkflowData = WorkflowDesignerBase.GetBuilderXaml(WorkflowEntityDataSource.GenerateNewBuilder(callflow));
                }


            }

            return callflow;
        }

        public static Callflow GetDefaultWorkflow(string workflowBaseName, PlatformType platformType, WorkflowType workflowType)
        {
            Callflow callflow = DefaultWorkflowProvider.GetDefaultWorkFlow(workflowBaseName, platformType, workflowType);
            // Same guard as the DefaultWorkflow overload: a null call flow from the provider is
            // returned as is.
            if (callflow != null && (callflow.WorkflowData == null || callflow.WorkflowData.Length == 0))
            {

                if (callflow != null)
                {
                    callflow.WorkflowData = WorkflowDesignerBase.GetBuilderXaml(WorkflowEntityDataSource.GenerateNewBuilder(callflow));
                }


            }

            return callflow;
        }

        public static Callflow GetDefaultWorkflow(PlatformType platformType, WorkflowType workflowType, string workflowBaseName)
        {
            Callflow callflow = DefaultWorkflowProvider.GetDefaultWorkFlow(platformType, workflowType, workflowBaseName);
            if (callflow.WorkflowData == null || callflow.WorkflowData.Length == 0)
            {

                if (callflow != null)
                {
                    callflow.WorkflowData = WorkflowDesignerBase.GetBuilderXaml(WorkflowEntityDataSource.GenerateNewBuilder(callflow));
                }


            }

            return callflow;
        }

        public static Callflow GetDefaultWorkflow(WorkflowDesignerDefinition def, PlatformType platformType, WorkflowType workflowType, string workflowBaseName)
        {
            // Casting def to object makes C# bind to the provider overload whose first parameter
            // accepts object; the builder generated below is created without def.
            Callflow callflow = DefaultWorkflowProvider.GetDefaultWorkFlow((object)def, platformType, workflowType, workflowBaseName);
            if (callflow.WorkflowData == null || callflow.WorkflowData.Length == 0)
            {

                if (callflow != null)
                {
                    callflow.WorkflowData = WorkflowDesignerBase.GetBuilderXaml(WorkflowEntityDataSource.GenerateNewBuilder(callflow));
                }


            }

            return callflow;
        }

        public static Callflow GetDefaultWorkflow(PlatformType platformType,
            WorkflowType workflowType)
        {
            Callflow callflow = DefaultWorkflowProvider.GetDefaultWorkFlow(platformType, workflowType, "");
            // The provider is called with the same arguments as the definition-taking overload
            // with three parameters, but any builder here is generated without a designer
            // definition.
            if (callflow.WorkflowData == null || callflow.WorkflowData.Length == 0)
            {

                if (callflow != null)
                {
                    callflow.WorkflowData = WorkflowDesignerBase.GetBuilderXaml(WorkflowEntityDataSource.GenerateNewBuilder(callflow));
                }


            }

            return callflow;
        }

        public static Callflow GetDefaultWorkflow(DefaultWorkflowProvider.DefaultWorkflow workflowType)
        {
            // The DefaultWorkflow value selects a predefined workflow, and an empty base name is
            // passed along.
            Callflow callflow = DefaultWorkflowProvider.GetDefaultWorkFlow(workflowType, "");
            if (callflow.WorkflowData == null || callflow.WorkflowData.Length == 0)
            {

                if (callflow != null)
                {
                    callflow.WorkflowData = WorkflowDesignerBase.GetBuilderXaml(WorkflowEntityDataSource.GenerateNewBuilder(callflow));
                }


            }

            return callflow;
        }

        /// <summary>
        /// Sets the variables of a SetVariableContainer from a VariableCollection
        /// </summary>
        public static void SetVariables(this SetVariableContainer container, VariableCollection variables)
        {
            // Pairs each variable's call variable ID with its Action text; the Name is not carried
            // over, because the container resolves each ID itself through the lookup passed below.
            List<Tuple<Guid, string>> nameValues = new List<Tuple<Guid, string>>();
            foreach (Variable variable in variables)
            {
                // For example, a variable with FKCallVariable G and Action "x" becomes the tuple
                // (G, "x"), and the tuples keep the collection's enumeration order.
                nameValues.Add(new Tuple<Guid, string>(variable.FKCallVariable, variable.Action));
            }

            // The method group CallVariable.GetByID is handed to the container as the resolver
            // that turns each Guid into a call variable.
            container.SetVariables(nameValues, jaltaRen.Configuration.BusinessObjects.IntelligentQueue.CallVariable.GetByID);
        }

        /// <summary>
        /// Clones a SetVariableContainer
        /// </summary>
        public static SetVariableContainer Clone(this SetVariableContainer container)
        {
            // Only Name and the variable entries are copied; any other container property keeps
            // the value a new SetVariableContainer starts with.
            SetVariableContainer newContainer = new SetVariableContainer();
            newContainer.Name = container.Name;

            // Copying through a VariableCollection rebuilds each entry from its ID and Action and
            // looks up each ID twice, once in ToVariable and once in SetVariables.
            newContainer.SetVariables(container.ToVariableCollection());
            return newContainer;
        }

        /// <summary>
        /// Converts a SetVariableContainer into a VariableCollection
        /// </summary>
        public static VariableCollection ToVariableCollection(this SetVariableContainer container)
        {
           // Calls the private array extension below; an empty Variables array yields an empty
           // collection.
           return container.Variables.ToVariableCollection();
        }

        private static Variable ToVariable(this VariableContainer container)
        {
            Variable variable = Variable.New();
            variable.Action = container.Action;
            variable.FKCallVariable = container.CallVariableID;
            // Looks up the call variable only to fill in the display name; when no call variable
            // exists for the ID, Name keeps whatever Variable.New set while the ID and Action are
            // still copied.
            CallVariable callVar = CallVariable.GetByID(container.CallVariableID);
            if (callVar != null)
                variable.Name = callVar.Name;
            return variable;
        }
        private static VariableCollection ToVariableCollection(this VariableContainer[] variables)
        {
            VariableCollection variableCollection = new VariableCollection();
            // Adds entries in array order, so the collection lines up index by index with the
            // container's Variables array.
            foreach ( var variable in variables)
            {
                variableCollection.Add(variable.ToVariable());
            }
            return variableCollection;
        }

    }
}
