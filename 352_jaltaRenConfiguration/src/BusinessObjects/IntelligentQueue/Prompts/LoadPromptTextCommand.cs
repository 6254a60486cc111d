/*
 * Loads user-message prompt recordings on the server when the client cannot read them itself.
 * DataPortal_Execute takes the media directory from server settings, logs it and fills Collection
 * from its UserMessage subfolder; Collection travels back to the caller inside the executed
 * command.
 */
using jaltaRen.BAL.Settings;
using jaltaRen.Framework.Common.Logging;
using Csla;
using Elderix.Routing.Workflow.Common.Prompt;
using System;

namespace jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Prompts
{
	[Serializable]
	public class LoadPromptTextCommand : CommandBase
	{
		public string TextDirectory { get; set; }
		public PromptTextCollection Collection { get; set; }

		public LoadPromptTextCommand()
		{
			this.Collection = new PromptTextCollection();
		}

		[ForceRunServer]
		protected override void DataPortal_Execute()
		{
			this.TextDirectory = jaltaRen.BAL.Settings.Common.MediaDir;
			Logger.Log(Level.Warning, "Using {0} on server to retrieve recordings", TextDirectory);
			PromptTextCollection.LoadRecordings(System.IO.Path.Combine(TextDirectory, PromptTypes.UserMessage.ToString()), this.Collection);
		}
	}
}
