using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using jaltaRen.Common;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Lookup;

using Elderix.Routing.Workflow.Common;
using Elderix.Routing.Workflow.Common.Prompt;
using paths = jaltaRen.BAL.Settings.Common;

namespace jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Prompts
{
	/// <summary>
	///     Collection of System prompts
	/// </summary>
	[Serializable]
	public class PromptSystemRecordingCollection : EntityCollection<PromptSystemRecordingCollection, PromptRecording>
	{
		private static string m_systemDirectory;
		private int m_totalCustomRecords;

		public static string SystemDirectory
		{
			get
			{
				// The directory path is cached in a static field on first use, so later changes to
				// the media directory setting are not picked up by this process.
				if (string.IsNullOrEmpty(m_systemDirectory))
					m_systemDirectory = Path.Combine(paths.MediaDir, PromptTypes.System.ToString());

				// The existence check runs on every access, so a folder deleted after start-up is
				// recreated on the next read.
				if (!Directory.Exists(m_systemDirectory))
				{
					try
					{
						Directory.CreateDirectory(m_systemDirectory);
					}
					catch (Exception ex)
					{
						// Any failure to create the folder surfaces as DirectoryNotFoundException,
						// with the original error kept as the inner exception.
						throw new DirectoryNotFoundException($"{m_systemDirectory} does not exist and could not be created.", ex);
					}
				}

				return m_systemDirectory;
			}
		}

		/// <summary>
		/// Get the records in litsening by language
		/// </summary>
		/// <param name="langauge"></param>
		/// <returns></returns>
		public List<PromptRecording> FilterOnLanguage(Languages langauge)
		{
			return FindAll(c => c.Language == langauge);
		}

		/// <summary>
		/// Total number of recordings in the system
		/// </summary>
		public override int GetTotalRecordCount()
		{
			// Returns the count of .wav files found on disk during loading, not the number of
			// items currently in the collection.
			return m_totalCustomRecords;
		}

		/// <summary>
		/// Loads the recording in the System Directory
		/// </summary>
		protected void LoadRecording()
		{
			// Every language value is visited; a language with no folder under the system
			// directory contributes no recordings and no error.
			foreach (Languages type in Enum.GetValues(typeof(Languages)))
			{
				var path = Path.Combine(SystemDirectory, type.GetStringValue());
				if (Directory.Exists(path))
				{
					var files = Directory.GetFiles(path, "*.wav");
					m_totalCustomRecords += files.Length;

					AddRecordings(files, type);

					// Also load the files in the subdirectories
					foreach (string directory in Directory.GetDirectories(path))
					{
						files = Directory.GetFiles(directory, "*.wav");
						m_totalCustomRecords += files.Length;

						AddRecordings(files, type);
					}
				}
			}
		}

		private void AddRecordings(IEnumerable<string> recordings, Languages lang)
		{
			foreach (var file in recordings)
			{
				var recording = new PromptRecording(file, lang, true)
				{ PromptType = PromptTypes.System };

				Add(recording);
				// Each recording is marked old right after it is added, so it is treated as
				// existing rather than new and is not picked up as a pending insert.
				recording.MarkOld();
			}
		}

		/// <summary>
		///     Default implementation. There will be times when the business developer
		///     will probably need to override this method.
		/// </summary>
		// ReSharper disable once RedundantOverridenMember
		protected override void DataPortal_Fetch(object criteria)
		{
			LoadRecording();
		}

		/// <summary>
		///     This should be a default implementation. There will be times when the business
		///     developer will need to override this method.
		/// </summary>
		protected override string TableName => string.Empty;
	}
}
