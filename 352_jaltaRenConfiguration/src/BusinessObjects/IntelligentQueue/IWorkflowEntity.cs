/*
 * Contract for a workflow entity that is also an IEntity and an IFileCheck. Besides settable
 * settings such as Type, WorkflowData and SimultaneousCalls, it exposes its prompt members, its
 * XAML, the agent-group ordering, and folder and compiled-directory paths. It also has calls to
 * raise property changes, reset state and manage grammar files.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Markup;
using Csla;
using Csla.Serialization;
using Elderix.Routing.Workflow.Common;

using jaltaRen.Lookup;

namespace jaltaRen.Configuration.BusinessObjects.IntelligentQueue
{
    public interface IWorkflowEntity : jaltaRen.Configuration.BusinessObjects.IFileCheck, jaltaRen.Configuration.BusinessObjects.IEntity
    {
        WorkflowType Type { get; set; }
        bool EnableValidationRule { get; set; }
        string WorkflowData { get; set; }
        bool ContinuouslyExecute { get; set; }
        string LatestFilename { get; set; }
        bool ReadOnly { get; set; }
        int SimultaneousCalls { get; set; }

        jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Prompts.PromptWorkflowMemberCollection GetPromptWorkflowMemberCollection();

        string GetXamlFile();
        List<Guid> GetAgentGroupMembersOrder();
        string GetFolderPath();
        void FirePropertyChanged(string PropertyName);
        void ResetState();
        /// <summary>
        /// Grammar files are keyed by an activity Guid and an object Guid; clear is optional and
        /// false when omitted.
        /// </summary>
        void ManageGrammarFiles(Guid activityId, Guid objectId, String fileName, byte[] fileData, bool clear = false);
        string GetCompiledDirectory();
    }
}
