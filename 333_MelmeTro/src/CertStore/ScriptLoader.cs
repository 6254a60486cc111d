/*
 * Builds a ScriptPackage for each script name the constructor gets for its folder with the "*.rsb"
 * pattern. That list is taken once, so LoadScripts sees only the names known at construction. Each
 * file is parsed, its header entries fill the package metadata, and its operations are collected.
 * A file that throws is skipped and reported to the logger, if one was given, and the other files
 * are still processed.
 */
using MelmeTro;
using System;

namespace CertStore
{
	internal sealed class ScriptLoader
	{
		private JM logger = null;
		private string folder = null;
		private ItemList scriptFiles = new ItemList();
		public ScriptLoader(string folder)
		{
			this.folder = folder;
			this.scriptFiles = XmlUtil.z(folder, "*.rsb");
		}
		public ScriptLoader(string folder, JM logger) : this(folder)
		{
			this.logger = logger;
		}
		public ItemList LoadScripts()
		{
			ItemList packages = new ItemList();
			int index = 0;
			while (index < this.scriptFiles.GI())
			{
				try
				{
					ScriptPackage package = new ScriptPackage();
					string path = XmlUtil.GG(this.folder, (string)this.scriptFiles.Gk(index));
					kH file = new kH(path);
					Bk script = new Bk(path);
					script.aqe = false;
					script.GI();
					if (script.aqb is WN)
					{
						WN header = (WN)script.aqb;
						MappingEnumerator keys = header.t.Ht();
						while (keys.Gv())
						{
							string name = (string)keys.GI();
							string key = name.ToLower();
							string value = (string)header.t.GB(name);
							// Header keys are lower-cased and matched either exactly ("title") or
							// by prefix, so "Description" and "desc" fill the same field.
							if (key.Equals("title"))
							{
								package.Metadata.B = value;
							}
							else if (key.StartsWith("desc"))
							{
								package.Metadata.E = value;
							}
							else if (key.StartsWith("ver"))
							{
								package.Metadata.s = value;
							}
							else if (key.StartsWith("prod"))
							{
								package.Metadata.W = value;
							}
							else if (key.StartsWith("conf"))
							{
								package.Metadata.G = value;
							}
							else if (key.StartsWith("comp"))
							{
								package.Metadata.t = value;
							}
							else if (key.StartsWith("copy"))
							{
								package.Metadata.H = value;
							}
							else if (key.StartsWith("keyword"))
							{
								package.Metadata.N = value;
							}
							else if (key.StartsWith("url"))
							{
								package.Metadata.J = value;
							}
						}
						package.Metadata.P = file.Gv();
						package.Metadata.c = path;
						int position = 0;
						while (position < script.aqb.amm.GI())
						{
							ResourceReference operation = (ResourceReference)script.aqb.amm.Gk(position);
							operation.GA().arr = operation.amk;
							package.Operations.Add(operation);
							position++;
						}
						packages.Add(package);
					}
				}
				catch (System.Exception ex)
				{
					if (this.logger != null)
					{
						this.logger.Gu("script_connector_failed_to_load", ex);
					}
				}
				index++;
			}
			return packages;
		}
	}
}
