/*
 * Lists the .rsb scripts in a directory and turns each one that parses to a ConnectorBlock into a
 * ConnectorEntry holding its metadata and operation blocks.
 */
using System;

namespace SqlFunctions
{
	internal sealed class ScriptLoader
	{
		private ErrorLogger2 logger = null;
		private string directory = null;
		private ObjectList scriptFiles = new ObjectList();

		public ScriptLoader(string directory)
		{
			this.directory = directory;
			// The file list is set once here, so files added later are not seen by LoadConnectors.
			scriptFiles = EngineHelpers.FilterItems(directory, "*.rsb");
		}

		public ScriptLoader(string directory, ErrorLogger2 logger) : this(directory)
		{
			this.logger = logger;
		}

		public ObjectList LoadConnectors()
		{
			ObjectList connectors = new ObjectList();

			// A file that throws is logged when a logger was given and otherwise skipped silently,
			// and the remaining files still load. A file whose root is not a ConnectorBlock adds
			// no entry.
			for (int index = 0; index < this.scriptFiles.ItemCount(); index++)
			{
				try
				{
					ConnectorEntry entry = new ConnectorEntry();
					string path = EngineHelpers.ResolvePathAgainst(directory, (string)scriptFiles.ItemAt(index));

					FileHandle file = new FileHandle(path);

					ScriptBuilder builder = new ScriptBuilder(path);
					builder.WrapDocument = false;
					builder.CheckScriptFile();

					if (builder.RootBlock is ConnectorBlock)
					{
						ConnectorBlock block = (ConnectorBlock)builder.RootBlock;

						ArrayListEnumerator keys = block.Metadata.JX();

						while (keys.HasMore())
						{
							// Keys are lowercased and tested in this order, and the first match
							// wins: "description" takes the desc branch. Keys matching nothing are
							// ignored.
							string key = ((string)keys.NextItem()).ToLower();
							string value = (string)block.Metadata.JY(key);

							if (key.Equals("title"))
							{
								entry.metadata.i = value;
							}
							else if (key.StartsWith("desc"))
							{
								entry.metadata.Trademark = value;
							}
							else if (key.StartsWith("ver"))
							{
								entry.metadata.c = value;
							}
							else if (key.StartsWith("prod"))
							{
								entry.metadata.Url = value;
							}
							else if (key.StartsWith("conf"))
							{
								entry.metadata.Company = value;
							}
							else if (key.StartsWith("comp"))
							{
								entry.metadata.Version = value;
							}
							else if (key.StartsWith("copy"))
							{
								entry.metadata.Copyright = value;
							}
							else if (key.StartsWith("keyword"))
							{
								entry.metadata.Keywords = value;
							}
							else if (key.StartsWith("url"))
							{
								entry.metadata.Y = value;
							}
						}

						// Description and Title always come from the file name and full path,
						// whatever the metadata holds.
						entry.metadata.Description = file.GetFileName();
						entry.metadata.Title = path;

						for (int childIndex = 0; childIndex < builder.RootBlock.Children.ItemCount(); childIndex++)
						{
							ScriptBlock operation = (ScriptBlock)builder.RootBlock.Children.ItemAt(childIndex);
							// Each descriptor gets the block's bare operation name, without the
							// dotted prefix that ScriptConnector builds.
							operation.GetInfo().OperationName = operation.OperationName;
							entry.operations.Add(operation);
						}
						connectors.Add(entry);
					}
				}
				catch (System.Exception ex)
				{
					if (this.logger != null)
					{
						this.logger.LogException("script_connector_failed_to_load", ex);
					}
				}
			}
			ObjectList result = connectors;
			return result;
		}
	}
}
