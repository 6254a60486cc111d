/*
 * Reads a public chat client's JavaScript configuration into sections, each a dictionary of
 * key/value strings, and works out which client version the file belongs to.
 * PopulateClientConfigSections is the entry point. It loads DefaultConfig, calls
 * UpdateClientVersion when the version is Unknown, picks the admin and global capture patterns for
 * that version, then loads the admin, global and queue sections. UpdateClientVersion infers the
 * version from how many keys DefaultConfig holds and which marker keys it has. Both methods share
 * the mChatConfigSections field and store it back on clientConfig.ConfigSections, and a section
 * already present is not reloaded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using Ccmwa.Common.Enums;
using Ccmwa.Models;
using Ccmwa.Services;
using jaltaRen.Ccmwa;
using jaltaRen.Framework.Common.Logging;

namespace Ccmwa.Infrastructure
{
	public class ClientConfigurationParserChatPublic : IClientConfigurationParser
	{
		/// <summary>
		/// Pulls each section out of the raw config by regex and splits it into key/value pairs;
		/// every section loaded here goes through it.
		/// </summary>
		private readonly IClientConfigurationLoader mClientConfigLoader;
		private readonly IClientConfigurationMetaData mClientConfigMetaData;
		/// <summary>
		/// Chosen by version in PopulateClientConfigSections; it stays empty for versions with no
		/// admin section, which skips that load.
		/// </summary>
		private string mAdminConfigPattern = string.Empty;
		private string mAdminConfigPattern1 = "if \\(\\!window\\.chat\\) \\{(?:\\s)*? window\\.chat = \\{\\};(?:\\s)*?\\}([\\S\\s]*?)\\/\\*";
		/// <summary>
		/// Captures the body of the window.chat.config.publicUI.admin object literal, up to its
		/// first closing brace.
		/// </summary>
		private string mAdminConfigPattern2 = "window.chat.config.publicUI.admin\\s=\\s\\{([\\S\\s]*?)\\}";
		private char mAdminKeyValueDelimeterPattern;
		/// <summary>
		/// Replaced by UpdateClientVersion, so after that call it refers to the dictionary that
		/// method stored on clientConfig.
		/// </summary>
		private SortedDictionary<ClientConfigurationSection, Dictionary<string, string>> mChatConfigSections;
		private string mGlobalConfigPattern = string.Empty;
		/// <summary>
		/// The four global patterns each capture the text between an options object's opening brace
		/// and its DefaultConfig entry; they differ only in the variable the object is assigned to.
		/// </summary>
		private string mGlobalConfigPattern1 = "var chatUIOptions = \\{([\\S\\s]*?)DefaultConfig:\\s\\{";
		private string mGlobalConfigPattern2 = "window.chatUIOptions\\s=\\s\\{([\\S\\s]*?)DefaultConfig:\\s\\{";
		private string mGlobalConfigPattern3 = "window.chat.ccmwaUIOptions\\s=\\s\\{([\\S\\s]*?)DefaultConfig:\\s\\{";
		private string mGlobalConfigPattern4 = "window.chat.config.publicUI.options\\s=\\s\\{([\\S\\s]*?)DefaultConfig:\\s\\{";
		private string mDefaultConfigPattern = "DefaultConfig:\\s\\{([\\S\\s]*?)\\}";
		/// <summary>
		/// Captures the contents of the ChatQueues array, which must be followed by the closing
		/// brace and semicolon of its enclosing object.
		/// </summary>
		private string mQueueConfigPattern = "ChatQueues:\\s\\[([\\S\\s]*?)\\]\\s*};";
		/// <summary>
		/// Admin line separator for the 8.0.x versions, whose admin assignments end in semicolons.
		/// </summary>
		private string mSemiColonPattern = "\\;";
		private string mAdminLineDelimeterPattern = string.Empty;
		private string mRecordDelimeter = "(?:\\},)+";
		/// <summary>
		/// Matches a queue's QueueId: a GUID, optionally in braces, in single or double quotes,
		/// with an optional trailing comma; group 1 holds the GUID text.
		/// </summary>
		private string mRecordKey = "QueueId:\\s*[\"']((\\{){0,1}[0-9a-fA-F]{8}\\-[0-9a-fA-F]{4}\\-[0-9a-fA-F]{4}\\-[0-9a-fA-F]{4}\\-[0-9a-fA-F]{12}(\\}){0,1})[\"'],?";

		public ClientConfigurationParserChatPublic(IClientConfigurationLoader clientConfigLoader,
			IClientConfigurationMetaData clientConfigMetaData)
		{
			mClientConfigLoader = clientConfigLoader;
			mClientConfigMetaData = clientConfigMetaData;
		}

		public void PopulateClientConfigSections(ClientConfiguration clientConfig)
		{
			// When not null, the caller's dictionary is modified in place, so sections added below
			// show on clientConfig even before the final assignment.
			mChatConfigSections = clientConfig.ConfigSections;

			if (mChatConfigSections == null)
				mChatConfigSections =
					new SortedDictionary<ClientConfigurationSection, Dictionary<string, string>>(new ClientConfigurationComparer());

			// Loaded first because UpdateClientVersion detects the version from this section's
			// keys.
			if (!mChatConfigSections.ContainsKey(mClientConfigMetaData.DefaultSectionDefinition))
				mChatConfigSections.Add(mClientConfigMetaData.DefaultSectionDefinition, mClientConfigLoader.loadConfigValues(clientConfig, false,
					mDefaultConfigPattern, ClientConfigurationManagerRegexPattern.Comma, "DefaultConfig", ClientConfigurationManagerRegexPattern.Colon,
					':'));

			//ensure the client version is one we understand
			if (clientConfig.ConfigVersion == ClientConfigurationVersion.Unknown)
				UpdateClientVersion(clientConfig);

			//set local patterns based on client version discovered
			mAdminConfigPattern = string.Empty;
			mGlobalConfigPattern = string.Empty;
			switch (clientConfig.ConfigVersion)
			{
				case ClientConfigurationVersion.v7_1_0_0:
					mAdminConfigPattern = string.Empty;
					mGlobalConfigPattern = mGlobalConfigPattern1;
					break;
				case ClientConfigurationVersion.v7_1_0_1:
					mAdminConfigPattern = string.Empty;
					mGlobalConfigPattern = mGlobalConfigPattern1;
					break;
				case ClientConfigurationVersion.v7_1_1_0:
					mAdminConfigPattern = string.Empty;
					mGlobalConfigPattern = mGlobalConfigPattern1;
					break;
				case ClientConfigurationVersion.v7_1_1_1:
					mAdminConfigPattern = string.Empty;
					mGlobalConfigPattern = mGlobalConfigPattern1;
					break;
				case ClientConfigurationVersion.v7_1_2_0:
					mAdminConfigPattern = mAdminConfigPattern1;
					mAdminLineDelimeterPattern = ClientConfigurationManagerRegexPattern.Comma;
					mAdminKeyValueDelimeterPattern = '=';
					mGlobalConfigPattern = mGlobalConfigPattern2;
					break;
				case ClientConfigurationVersion.v7_1_2_1:
					mAdminConfigPattern = mAdminConfigPattern1;
					mAdminLineDelimeterPattern = ClientConfigurationManagerRegexPattern.Comma;
					mAdminKeyValueDelimeterPattern = '=';
					mGlobalConfigPattern = mGlobalConfigPattern2;
					break;
				case ClientConfigurationVersion.v7_1_3_0:
					mAdminConfigPattern = mAdminConfigPattern1;
					mAdminLineDelimeterPattern = ClientConfigurationManagerRegexPattern.Comma;
					mAdminKeyValueDelimeterPattern = '=';
					mGlobalConfigPattern = mGlobalConfigPattern2;
					break;
				case ClientConfigurationVersion.v7_1_3_1:
					mAdminConfigPattern = mAdminConfigPattern1;
					mAdminLineDelimeterPattern = ClientConfigurationManagerRegexPattern.Comma;
					mAdminKeyValueDelimeterPattern = '=';
					mGlobalConfigPattern = mGlobalConfigPattern2;
					break;
				case ClientConfigurationVersion.v7_1_3_2:
					mAdminConfigPattern = mAdminConfigPattern1;
					mAdminLineDelimeterPattern = ClientConfigurationManagerRegexPattern.Comma;
					mAdminKeyValueDelimeterPattern = '=';
					mGlobalConfigPattern = mGlobalConfigPattern2;
					break;
				case ClientConfigurationVersion.v8_0_0_0:
					mAdminConfigPattern = mAdminConfigPattern1;
					mAdminLineDelimeterPattern = mSemiColonPattern;
					mAdminKeyValueDelimeterPattern = '=';
					mGlobalConfigPattern = mGlobalConfigPattern2;
					break;
				case ClientConfigurationVersion.v8_0_0_1:
					mAdminConfigPattern = mAdminConfigPattern1;
					mAdminLineDelimeterPattern = mSemiColonPattern;
					mAdminKeyValueDelimeterPattern = '=';
					mGlobalConfigPattern = mGlobalConfigPattern3;
					break;
				case ClientConfigurationVersion.v8_0_1_0:
					mAdminConfigPattern = mAdminConfigPattern1;
					mAdminLineDelimeterPattern = mSemiColonPattern;
					mAdminKeyValueDelimeterPattern = '=';
					mGlobalConfigPattern = mGlobalConfigPattern3;
					break;
				case ClientConfigurationVersion.v8_1_0_0:
					mAdminConfigPattern = mAdminConfigPattern2;
					mAdminLineDelimeterPattern = ClientConfigurationManagerRegexPattern.Comma;
					mAdminKeyValueDelimeterPattern = ':';
					mGlobalConfigPattern = mGlobalConfigPattern4;
					break;
				case ClientConfigurationVersion.v8_1_0_1:
					mAdminConfigPattern = mAdminConfigPattern2;
					mAdminLineDelimeterPattern = ClientConfigurationManagerRegexPattern.Comma;
					mAdminKeyValueDelimeterPattern = ':';
					mGlobalConfigPattern = mGlobalConfigPattern4;
					break;
				case ClientConfigurationVersion.v8_1_1_1:
					mAdminConfigPattern = mAdminConfigPattern2;
					mAdminLineDelimeterPattern = ClientConfigurationManagerRegexPattern.Comma;
					mAdminKeyValueDelimeterPattern = ':';
					mGlobalConfigPattern = mGlobalConfigPattern4;
					break;
				case ClientConfigurationVersion.v8_1_2_0:
					mAdminConfigPattern = mAdminConfigPattern2;
					mAdminLineDelimeterPattern = ClientConfigurationManagerRegexPattern.Comma;
					mAdminKeyValueDelimeterPattern = ':';
					mGlobalConfigPattern = mGlobalConfigPattern4;
					break;
				case ClientConfigurationVersion.v9_0_0_0:
					mAdminConfigPattern = mAdminConfigPattern2;
					mAdminLineDelimeterPattern = ClientConfigurationManagerRegexPattern.Comma;
					mAdminKeyValueDelimeterPattern = ':';
					mGlobalConfigPattern = mGlobalConfigPattern4;
					break;
				case ClientConfigurationVersion.Unknown:
					break;
				case ClientConfigurationVersion.v7_0_0_0:
					break;
				case ClientConfigurationVersion.v7_0_0_2:
					break;
				case ClientConfigurationVersion.v7_0_1_0:
					break;
			}

			// The admin delimiters are read only when mAdminConfigPattern is non-empty, and every
			// case that sets that pattern sets both delimiters too, so values left from an earlier
			// call are not used.
			if (!mChatConfigSections.ContainsKey(mClientConfigMetaData.AdminSectionDefinition) && mAdminConfigPattern != string.Empty)
				mChatConfigSections.Add(mClientConfigMetaData.AdminSectionDefinition, mClientConfigLoader.loadConfigValues(clientConfig, false,
					mAdminConfigPattern, mAdminLineDelimeterPattern, "AdminConfig", ClientConfigurationManagerRegexPattern.Colon, mAdminKeyValueDelimeterPattern));

			// After UpdateClientVersion's 34-key branch the global section is already stored, so
			// this load is skipped.
			if (!mChatConfigSections.ContainsKey(mClientConfigMetaData.GlobalSectionDefinition) && mGlobalConfigPattern != string.Empty)
				mChatConfigSections.Add(mClientConfigMetaData.GlobalSectionDefinition, mClientConfigLoader.loadConfigValues(clientConfig, false,
					mGlobalConfigPattern, ClientConfigurationManagerRegexPattern.Comma, "GlobalConfig", ClientConfigurationManagerRegexPattern.Colon,
					':'));

			// Queue records are split with mRecordDelimeter and identified by the QueueId GUID
			// pattern; the writer later treats each entry's value as one queue record's key/value
			// text.
			if (!mChatConfigSections.ContainsKey(mClientConfigMetaData.QueueSectionDefinition))
				mChatConfigSections.Add(mClientConfigMetaData.QueueSectionDefinition, mClientConfigLoader.loadConfigRecordSet(clientConfig,
					mRecordDelimeter, mRecordKey, false, mQueueConfigPattern, ClientConfigurationManagerRegexPattern.Comma, "QueueConfig",
					ClientConfigurationManagerRegexPattern.Colon, ':'));

			// Needed when the dictionary was created here, since clientConfig.ConfigSections was
			// null.
			clientConfig.ConfigSections = mChatConfigSections;
		}

		/// <summary>
		/// Leaves iteration 1 and a version on a match, or Unknown with iteration 0 otherwise;
		/// throws for a non-ChatPublic config, or when a 34-key default section has no global
		/// section under either pattern.
		/// </summary>
		public void UpdateClientVersion(ClientConfiguration clientConfig)
		{
			mChatConfigSections = clientConfig.ConfigSections;

			clientConfig.ConfigVersionIteration = 1;

			if (mChatConfigSections == null)
				mChatConfigSections =
					new SortedDictionary<ClientConfigurationSection, Dictionary<string, string>>(new ClientConfigurationComparer());

			// Checked before any loading, so a wrong type adds no sections.
			if (clientConfig.ConfigType != ClientConfigurationType.ChatPublic)
				throw new Exception("Invalid configuration object was provided to GetClientVersion for Chat Public");

			if (!mChatConfigSections.ContainsKey(mClientConfigMetaData.DefaultSectionDefinition))
				mChatConfigSections.Add(mClientConfigMetaData.DefaultSectionDefinition, mClientConfigLoader.loadConfigValues(clientConfig, false,
					mDefaultConfigPattern, ClientConfigurationManagerRegexPattern.Comma, "DefaultConfig", ClientConfigurationManagerRegexPattern.Colon,
					':'));

			// A section returned as null counts as zero keys, which matches no branch and ends in
			// Unknown.
			int cnt = mChatConfigSections[mClientConfigMetaData.DefaultSectionDefinition] != null
				? mChatConfigSections[mClientConfigMetaData.DefaultSectionDefinition].Count()
				: 0;

			if (cnt == 11 && !mChatConfigSections[mClientConfigMetaData.DefaultSectionDefinition].ContainsKey("RequireTopic"))
				clientConfig.ConfigVersion = ClientConfigurationVersion.v7_1_1_1;
			else if (cnt == 17 && mChatConfigSections[mClientConfigMetaData.DefaultSectionDefinition].ContainsKey("GravatarSize") &&
					 !mChatConfigSections[mClientConfigMetaData.DefaultSectionDefinition].ContainsKey(
						 "ShowNumberOfAvailableAgents"))
				clientConfig.ConfigVersion = ClientConfigurationVersion.v7_1_2_1;
			else if (cnt == 22 && mChatConfigSections[mClientConfigMetaData.DefaultSectionDefinition].ContainsKey("ShowNumberOfAvailableAgents") &&
					 !mChatConfigSections[mClientConfigMetaData.DefaultSectionDefinition].ContainsKey("AllowQueuingInAfterHours"))
				clientConfig.ConfigVersion = ClientConfigurationVersion.v7_1_3_2;
			else if (cnt == 34 && mChatConfigSections[mClientConfigMetaData.DefaultSectionDefinition].ContainsKey("AllowQueuingInAfterHours"))
			{
				if (!mChatConfigSections.ContainsKey(mClientConfigMetaData.GlobalSectionDefinition))
					mChatConfigSections.Add(mClientConfigMetaData.GlobalSectionDefinition, mClientConfigLoader.loadConfigValues(clientConfig,
						false, mGlobalConfigPattern2, ClientConfigurationManagerRegexPattern.Comma,
						"GlobalConfig 7.1.2.0 to 8.0.0.0", ClientConfigurationManagerRegexPattern.Colon, ':'));

				if (mChatConfigSections[mClientConfigMetaData.GlobalSectionDefinition] != null)
					clientConfig.ConfigVersion = ClientConfigurationVersion.v8_0_0_0;
				else if ((mChatConfigSections[mClientConfigMetaData.GlobalSectionDefinition] = mClientConfigLoader.loadConfigValues(clientConfig,
					false, mGlobalConfigPattern3, ClientConfigurationManagerRegexPattern.Comma,
					"GlobalConfig 8.0.0.1 or 8.0.1.0", ClientConfigurationManagerRegexPattern.Colon,
					':')) != null)
					clientConfig.ConfigVersion = ClientConfigurationVersion.v8_0_1_0;
				else //For some reason no data was found, we don't know what version this is or how to upgrade it
					throw new Exception("globalConfig section not found in config file during upgrade migration.  May not be possible to upgrade...");
			}
			else if (cnt == 32 && mChatConfigSections[mClientConfigMetaData.DefaultSectionDefinition].ContainsKey("AllowQueuingInAfterHours") &&
					 !mChatConfigSections[mClientConfigMetaData.DefaultSectionDefinition].ContainsKey("QueueStatusDNDMsg"))
				clientConfig.ConfigVersion = ClientConfigurationVersion.v8_1_2_0;
			else
			{
				clientConfig.ConfigVersion = ClientConfigurationVersion.Unknown;
				clientConfig.ConfigVersionIteration = 0;
			}

			clientConfig.ConfigSections = mChatConfigSections;
		}
	}
}
