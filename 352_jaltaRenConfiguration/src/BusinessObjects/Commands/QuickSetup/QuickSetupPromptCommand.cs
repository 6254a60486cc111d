using System;
using System.Collections.Generic;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Prompts;
using jaltaRen.Configuration.BusinessObjects.QuickSetup;

namespace jaltaRen.Configuration.BusinessObjects.Commands.QuickSetup
{
    /// <summary>
    /// Builds one prompt per row of the uploaded file-to-prompt table, each carrying a single
    /// custom recording that takes its name and site from that row.
    /// </summary>
    [Serializable]
    internal class QuickSetupPromptCommand : QuickSetUpCommand<QuickSetupInfoPrompt, PromptCollection, Prompt>
    {
        /// <summary>
        /// Info.Start and Info.End are row indexes into FilePromptMapping; End is exclusive, and
        /// Start equal to End creates no prompts.
        /// </summary>
        internal QuickSetupPromptCommand(QuickSetupInfoPrompt aInfo)
            : base(aInfo)
        {
            
        }

        /// <summary>
        /// Left empty because Run is overridden and builds every prompt from the table rows, not
        /// from a running number.
        /// </summary>
        protected override void PopulateEntity(int aEntityNumber, Prompt aEntity)
        {
        }

        /// <summary>
        /// overrded run
        /// </summary>
        protected override List<IEntityCollection> Run()
        {
            // create enity collection
            var entities = new PromptCollection();
            // core variables
            // create variables for looping
            dynamic counter = Info.Start;
            // loop
            while(counter < Info.End)
            {
                // create new entity
                var entity = Entity<Prompt>.New();
                // name
                entity.Name = (string)Info.FilePromptMapping.Rows[counter]["PromptName"];
                // site ref id
                entity.SiteRefId = (Guid)Info.FilePromptMapping.Rows[counter]["PromptSite"];
                // create new custom recording
                var customRecording = Entity<PromptRecording>.New();
                // name
                customRecording.Name = (string)Info.FilePromptMapping.Rows[counter]["FileName"];
                // file name
                customRecording.Filename = customRecording.Name;
                // file data
                customRecording.FileData = (byte[])Info.FilePromptMapping.Rows[counter]["FileData"];
                // language
                customRecording.Language = Info.Language;
                // type
                customRecording.PromptType = global::Elderix.Routing.Workflow.Common.Prompt.PromptTypes.Prompt;
                // site ref id
                customRecording.SiteRefId = (Guid) Info.FilePromptMapping.Rows[counter]["PromptSite"];
                // add custom recording to entity
                entity.AddToGroup(new List<IEntity> {customRecording}.ToArray());
                // set custom recording
                var group = new PromptCustomRecordingCollection();
                // The recording is also attached as a one-item custom recording collection, after
                // the group call above. Both hold the same recording object.
                group.Add(customRecording);
                entity.SetCustomRecordingCollection(group);
                // add entity to collection
                entities.Add(entity);
                // increment counter
                counter++;
            }
            // return 
            return new List<IEntityCollection> {entities};
        }
    }
}
