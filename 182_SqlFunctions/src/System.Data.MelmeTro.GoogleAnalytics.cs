/*
 * Implements a cache directive that must sit directly under a script element. It validates its
 * attributes once in the constructor, and then ProcessOutput decides per request whether a cached
 * copy is fresh enough to reuse or whether output should be captured. ProcessOutput sets cacheFile
 * or cacheKey, and ServeFromCache depends on those values, while CompleteCache depends on the
 * teeStream it may open, so it has to run before both. A fresh file cache is either copied
 * straight to the parent output or loaded back as items (RSS feed or SQLite table).
 * CacheResultHandler passes each result item to a report handler through a writable adapter.
 */
namespace SqlFunctions
{
	using System;


	internal sealed class CacheTag : DirectiveBase
	{
		private ElementNode element;
		private TeeStream teeStream = null;
		private string priority = "default";
		/// <summary>
		/// Minutes of cache lifetime from the duration attribute; -1 means the attribute was not
		/// given.
		/// </summary>
		internal long Duration = -1L;
		private AttributeValue fileAttribute = null;
		private AttributeValue dependencyAttribute = null;
		private AttributeValue keyAttribute = null;
		private string cacheFile = null;
		private string tableName = null;
		private string cacheKey = null;
		public bool AllowCaching = true;
		private bool contentReady = false;
		/// <summary>
		/// 0 selects the RSS feed format and 1 selects the SQLite table format; these are set only
		/// from the format attribute.
		/// </summary>
		private int format = 0;
		public CacheTag(ElementNode node)
		{
			element = node;
			CommandFactory.Create(element.GetParent());
			ArrayListEnumerator attributes;
			QualifiedAttribute attribute;
			string name;
			string value;
			bool flag = element.GetParent().GetNamespace().Equals("script");
			if (!flag)
			{
				throw new ScriptSyntaxException("rsb:cache", "Only results of a script can be cached, rsb:cache cannot be a child of " + element.GetParent().GetLocalName() + ".", element);
			}
			attributes = element.Attributes.ToEnumerator();
			while (attributes.HasMore())
			{
				attribute = (QualifiedAttribute)attributes.NextItem();
				name = attribute.GetLocalName();
				value = attribute.GetValue();
				flag = !name.Equals("duration");
				if (!flag)
				{
					try
					{
						// A non-numeric value or one outside the int range throws, and it is
						// reported as a syntax error below.
						Duration = int.Parse(value);
					}
					catch (Exception)
					{
						throw new ScriptSyntaxException("rsb:cache", "Duration is specifed as number of minutes a feed may be cached before it is refreshed, '" + value + "' does not represent minutes.", element);
					}
				}
				else
				{
					flag = !name.Equals("file");
					if (!flag)
					{
						fileAttribute = new AttributeValue(value, element);
					}
					else
					{
						flag = !name.Equals("key");
						if (!flag)
						{
							this.keyAttribute = new AttributeValue(value, element);
						}
						else
						{
							flag = !name.Equals("priority");
							if (!flag)
							{
								value = value.ToLower();
								// Both spellings, "notremoveable" and "notremovable", are accepted
								// after lower-casing.
								flag = value.Equals("low") || value.Equals("belownormal") || value.Equals("normal") || value.Equals("abovenormal") || value.Equals("high") || value.Equals("notremoveable") || value.Equals("notremovable");
								if (!flag)
								{
									throw new ScriptSyntaxException("rsb:cache", "Cache priority must be one of the following: Low, BelowNormal, Normal, AboveNormal, High, NotRemovable.", element);
								}
								priority = value;
							}
							else
							{
								flag = !name.Equals("dependency");
								if (!flag)
								{
									this.dependencyAttribute = new AttributeValue(value, element);
								}
								else
								{
									flag = !name.Equals("format");
									if (!flag)
									{
										value = value.ToLower();
										flag = !value.Equals("rss");
										if (!flag)
										{
											format = 0;
										}
										else
										{
											flag = !value.Equals("sqlite");
											if (!flag)
											{
												format = 1;
											}
											else
											{
												throw new ScriptSyntaxException("rsb:cache", "Format must be one of the following: Rss, Sqlite.", element);
											}
										}
									}
									else
									{
										flag = !name.Equals("table");
										if (!flag)
										{
											tableName = value;
										}
										else
										{
											throw new ScriptSyntaxException("rsb:cache", "Unknown attribute " + name + ".", element);
										}
									}
								}
							}
						}
					}
				}
			}
			// Fails only when a file is given with neither a duration nor a dependency; a key-only
			// cache needs neither.
			flag = Duration != -1L || dependencyAttribute != null || fileAttribute == null;
			if (!flag)
			{
				throw new ScriptSyntaxException("rsb:cache", "The 'duration' (in minutes) or dependency must be specified to use the file cache.", element);
			}
			flag = fileAttribute != null || keyAttribute != null;
			if (!flag)
			{
				throw new ScriptSyntaxException("rsb:cache", "Either a file or a key must be specified to cache contents.", element);
			}
		}
		public void ServeFromCache(RequestContext context, ObjectList items)
		{
			// Writes only when nothing was served from cache and a file or key was resolved by
			// ProcessOutput.
			bool flag = contentReady || cacheFile == null && cacheKey == null;
			if (!flag)
			{
				try
				{
					flag = cacheFile == null;
					if (!flag)
					{
						flag = !(format == 1);
						if (!flag)
						{
							CacheSerializer.SaveCache(context, items, cacheFile, tableName);
						}
						else
						{
							FeedCache.WriteFeedToFile(context, items, cacheFile);
						}
					}
				}
				catch (Exception)
				{
				}
			}
		}
		private void LoadKeyedCache(RequestContext context)
		{
		}
		public void ProcessOutput(RequestContext context)
		{
			string fileName = null;
			IFileService fileService;
			long current;
			long expires;
			bool exists;
			long cacheTime;
			long dependencyTime;
			Exception error;
			string dependencies;
			FileHandle scriptFile;
			bool usable;
			FileCacheStream cacheStream;
			TeeStream tee;
			// Caching is switched off when the owning script ends in .rst or .aspx and a parent
			// output exists.
			bool flag = element.Owner.cnu == null || !element.Owner.cnu.EndsWith(".rst") && !element.Owner.cnu.EndsWith(".aspx") || context.GetParentOutput() == null;
			if (!flag)
			{
				AllowCaching = false;
			}
			flag = keyAttribute == null;
			if (!flag)
			{
				// The key is scoped by the current base URL, so the same key value under different
				// base URLs gives different entries.
				cacheKey = EngineHelpers.GetCurrentBaseUrl() + "_" + keyAttribute.lK(context);
				this.LoadKeyedCache(context);
			}
			else
			{
				fileName = fileAttribute.lK(context);
				cacheFile = EngineHelpers.ResolvePath(context, fileName);
				fileService = (IFileService)context.CreateService("file.service");
				current = 0L;
				expires = 0L;
				exists = false;
				cacheTime = 0L;
				dependencyTime = 0L;
				try
				{
					// If the cache file cannot be queried, the exception leaves exists false and
					// the cache counts as missing.
					cacheTime = fileService.GetSize(cacheFile);
					exists = true;
				}
				catch (Exception ex)
				{
					error = ex;
				}
				flag = dependencyAttribute == null;
				if (!flag)
				{
					dependencies = dependencyAttribute.lK(context);
					flag = dependencies.Equals("");
					if (!flag)
					{
						dependencyTime = this.GetDependencyTime(dependencies, fileService);
					}
					else
					{
						throw new ScriptException("rsb:cache", "The dependency list should not be empty.");
					}
					// With dependencies, the cache is stale once the newest dependency value
					// reaches the cache file's value.
					current = dependencyTime;
					expires = cacheTime;
				}
				else
				{
					current = SystemHelper.CurrentUnixMillis();
					// For example, Duration 5 adds 5 * 60 * 1000 = 300000 ms to the cache file's
					// value.
					expires = cacheTime + Duration * 60L * 1000L;
				}
				scriptFile = new FileHandle(element.Owner.cnu);
				// Regeneration also happens when the script file was written at or after the cache
				// value, so edits to the script invalidate it.
				flag = !exists || current >= expires || !(scriptFile.LastWriteUnixMillis() < cacheTime);
				if (!flag)
				{
					usable = this.IsCacheUsable(context, fileName, cacheTime);
					flag = !usable;
					if (!flag)
					{
						// With caching allowed, the cached data is turned back into items;
						// otherwise the stored bytes are copied to the parent output as is.
						flag = !AllowCaching;
						if (!flag)
						{
							flag = !(format == 1);
							if (!flag)
							{
								this.LoadFromTable(context);
							}
							else
							{
								this.ParseCachedFeed(context, fileService);
							}
						}
						else
						{
							this.CopyCachedFile(context, fileService);
						}
					}
					else
					{
						// The cache is treated as ready without any content being loaded.
						contentReady = true;
					}
				}
				else
				{
					// When the cache is stale and caching is disabled, a TeeStream is placed in
					// front of the parent output so the output is sent and stored at once.
					flag = AllowCaching;
					if (!flag)
					{
						try
						{
							cacheStream = new FileCacheStream(cacheFile, context);
							tee = new TeeStream(context.GetParentOutput(), cacheStream, context);
							this.teeStream = tee;
							context.SetParentOutput((StreamWrapper)tee);
						}
						catch (Exception ex)
						{
							error = ex;
							// If the cache file cannot be opened, the error is reported and output
							// continues without a tee.
							context.engineOptions.Jf("Could not open the cache file " + cacheFile + ".", error);
						}
					}
				}
			}
		}
		/// <summary>
		/// Returns the larger of latest and the newest file value under path. A directory is
		/// scanned one level deep only, because the children are visited with recurse false. Kinds
		/// other than file or dir leave latest unchanged.
		/// </summary>
		private long GetLatestTime(string path, DirectoryFileService service, long latest, bool recurse)
		{
			long result = latest;
			string kind = service.GetKind(path, "");
			long time;
			FileEntry[] entries;
			int index;
			long value;
			bool flag = !kind.Equals("file");
			if (!flag)
			{
				time = ((IFileService)service).GetSize(path);
				flag = time <= result;
				if (!flag)
				{
					result = time;
				}
			}
			else
			{
				flag = !kind.Equals("dir") || !recurse;
				if (!flag)
				{
					entries = service.ListEntries(path, "*", "");
					flag = entries == null;
					if (!flag)
					{
						index = 0;
						while (index < entries.Length)
						{
							// Passing result as the floor means each child call already returns
							// the running maximum.
							time = this.GetLatestTime(entries[index].FullPath, service, result, false);
							flag = time <= result;
							if (!flag)
							{
								result = time;
							}
							index++;
						}
					}
				}
			}
			value = result;
			return value;
		}
		/// <summary>
		/// Splits the comma-separated list and returns the largest value found, or 0 for an empty
		/// list. Any failing path stops the whole check with a ScriptException that names it.
		/// </summary>
		private long GetDependencyTime(string dependencies, IFileService service)
		{
			long latest = 0L;
			ObjectList paths = EngineHelpers.SplitTokens(dependencies, ",");
			int index = 0;
			while (index < paths.ItemCount())
			{
				string path = (string)paths.ItemAt(index);
				long time;
				long result;
				bool flag;
				try
				{
					time = 0L;
					// Directory walking needs DirectoryFileService; other services are asked only
					// about the path itself.
					flag = !((object)service is DirectoryFileService);
					if (!flag)
					{
						time = this.GetLatestTime(path, (DirectoryFileService)(object)service, latest, true);
					}
					else
					{
						time = service.GetSize(path);
					}
					flag = time <= latest;
					if (!flag)
					{
						latest = time;
					}
				}
				catch (Exception ex)
				{
					throw new ScriptException("rsb:cache", "Could not check the last modified time for the dependency: " + path + ". The error was " + CodedException.MessageOf(ex));
				}
				index++;
			}
			return latest;
		}
		private void LoadFromTable(RequestContext context)
		{
			try
			{
				// contentReady is set only if the load completes without throwing.
				CacheSerializer.LoadCache(context, cacheFile, tableName);
				contentReady = true;
			}
			catch (Exception)
			{
			}
		}
		/// <summary>
		/// Streams the cache file to the parent output in 2048-byte chunks until ReadBuffer returns
		/// -1.
		/// </summary>
		private void CopyCachedFile(RequestContext context, IFileService service)
		{
			StreamWrapper stream = null;
			byte[] buffer;
			int read;
			bool flag;
			bool wrote = false;
			try
			{
				buffer = new byte[2048];
				stream = (StreamWrapper)service.OpenRead(cacheFile, "r", false);
				read = 0;
				while ((read = stream.ReadBuffer(buffer)) != -1)
				{
					wrote = true;
					context.GetParentOutput().WriteRange(buffer, 0, read);
				}
				// contentReady is set only after the whole file is copied. If the copy fails
				// after output was written, the request is aborted with an error.
				contentReady = true;
			}
			catch (Exception ex)
			{
				// A failure before any bytes are written leaves contentReady false and raises
				// nothing.
				if (wrote)
				{
					throw new ScriptException("rsb:cache", "Could not read the cache file " + cacheFile + ". The error was " + CodedException.MessageOf(ex));
				}
			}
			finally
			{
				flag = stream == null;
				if (!flag)
				{
					try
					{
						stream.Close();
					}
					catch (Exception)
					{
					}
				}
			}
		}
		/// <summary>
		/// Each 2048-byte chunk is decoded with the default encoding and passed to the parser as it
		/// is read; contentReady is set only after the whole file has been parsed.
		/// </summary>
		private void ParseCachedFeed(RequestContext context, IFileService service)
		{
			StreamWrapper stream = null;
			FeedParser parser = new FeedParser(context);
			byte[] buffer;
			int read;
			bool flag;
			try
			{
				buffer = new byte[2048];
				stream = (StreamWrapper)service.OpenRead(cacheFile, "r", false);
				read = 0;
				while ((read = stream.ReadBuffer(buffer)) != -1)
				{
					parser.ParseFeed(ConversionHelper.DecodeDefaultRange(buffer, 0, read));
				}
				contentReady = true;
			}
			catch (Exception)
			{
			}
			finally
			{
				flag = stream == null;
				if (!flag)
				{
					try
					{
						stream.Close();
					}
					catch (Exception)
					{
					}
				}
			}
		}
		private bool IsCacheUsable(RequestContext context, string fileName, long cacheTime)
		{
			return true;
		}
		public bool IsContentReady()
		{
			return contentReady;
		}
		public void CompleteCache(RequestContext context, Exception error)
		{
			try
			{
				// The tee is finished only when it was opened and the request ended without an
				// error.
				bool flag = this.teeStream == null || error != null;
				if (!flag)
				{
					this.teeStream.ToArray2();
				}
			}
			catch (Exception ex)
			{
				// Failures while finishing the cache are reported through the engine options
				// rather than thrown.
				context.engineOptions.Jf("Could not write to the cache.", ex);
			}
		}
	}


	/// <summary>
	/// Adapts each result item for the report handler; nothing is done when the handler is null.
	/// </summary>
	internal sealed class CacheResultHandler : IFeedWriter
	{
		private IReportHandler handler = null;
		public CacheResultHandler(IReportHandler handler)
		{
			this.handler = handler;
		}
		public void HandleResult(RequestContext context, DataItem item)
		{
			RsbItemAdapter adapter;
			bool flag = this.handler == null;
			if (!flag)
			{
				adapter = new RsbItemAdapter(item);
				// The adapter is marked writable before it reaches the handler.
				adapter.SetWritable(true);
				this.handler.l(adapter);
			}
		}
	}
}
