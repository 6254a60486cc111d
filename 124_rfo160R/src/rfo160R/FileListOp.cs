/*
 * Lists the entries of one directory, optionally recursively, through the object stored under
 * 'file.service', and records one group of attributes per entry. h reads the options into fields,
 * may split a wildcard path into a parent and a mask, checks the parent with ny and nr, and then
 * calls processEntry. processEntry asks yn for the files and the directories matching the mask and
 * hands each array to pushEntries. pushEntries sets name, fullname, extension, the times,
 * attributes, size, isdir and rss:guid for each entry, then calls nS.
 */
using System;
using System.IO;

namespace rfo160R
{
	internal class FileListOp:DS, Pe
	{
		public string j()
		{
			string xmlInfo="<rsb:info desc='Lists the files and directories in the specified path.'>" +
				"<ns prefix='file' name='http://www.vendor.example/ns?FileOps/2.0'/>" +
				"<input name='path' desc='The path whose directories and files will be listed.' default='.' required=true/>" +
				"<input name='mask' desc='The pattern that will be used for filtering the result entries.' default='*'/>" +
				"<input name='recurse' desc='To list entries recursively.' default='false' values='false,true'/>" +
				"<input name='fileordir' desc='To list only files or directories.' default='all' values='all,files,dirs'/>" +
				"<output name='fullname' desc='The full path of the file or directory in the current entry.'/>" +
				"<output name='name' desc='The name of the file or directory in the current entry.'/>" +
				"<output name='mtime' desc='The time at which the file or directory in the current entry was written to.'/>" +
				"<output name='ctime' desc='The time at which the file or directory in the current entry was created.'/>" +
				"<output name='atime' desc='The time at which the file or directory in the current entry was last read from or written to.'/>" +
				"<output name='attributes' desc='A list of attributes of the file or directory in the current entry.'/>" +
				"<output name='extension' desc='The extension of the entry.'/>" +
				"<output name='size' desc='The size of the file in bytes.'/>" +
				"<output name='isdir' desc='Whether the entry is a file or directory.'/>" +
				"</rsb:info>";
			return (xmlInfo);
		}

		private bool includefile=true;
		private bool includedir=true;
		private bool recurse=false;
		private string mask="*";
		private DDX request=null;

		public void h(DDX xmlIn)
		{
			request=xmlIn;
			zz service=(Dvv)xmlIn.bK("file.service");
			string path="";
			try
			{
				path = DgD.D(xmlIn.bn(xmlIn.by("path")),"utf-8");
			}
			catch(Exception e)
			{
				throw new iB("file:listDir",DgD.U(e));
			}
			string fcf = xmlIn.by("fileordir");
			if (fcf == null) fcf="";
			// 'files' clears includedir and 'dirs' clears includefile; 'all', or any other value,
			// keeps both.
			if (fcf.Equals("files")) includedir = false;
			else if (fcf.Equals("dirs")) includefile=false;
			mask = xmlIn.by("mask");
			this.recurse=fcg.H(xmlIn.by("recurse"));
			// A '*' or '?' means the pattern is part of the path. The raw input, less one trailing
			// DBQ.H(), is cut at its last DBQ.H(). The part before it becomes the path, through bn
			// but without the UTF-8 decoding above, and the part after it becomes the mask.
			if (path.IndexOf('*')!=-1||path.IndexOf('?')!=-1)
			{
				// A mask input other than '*' given alongside a wildcard path is rejected.
				if (mask==null || mask.Equals("*"))
				{
					string input = xmlIn.by("path");
					if (input.EndsWith(DBQ.H())) input=DHR.k(input,0,input.Length-1);
					int index = input.LastIndexOf(DBQ.H());
					if (index != -1)
					{
						path = xmlIn.bn(DHR.k(input,0,index));
						mask = DHR.k(input,index+1,input.Length);
					}
					else DgD.C("Can't find parent path and mask");
				}
				else DgD.C("Mask cannot be repeated both as part of the source path and as an input attribute.");
			}
			try
			{
				if (!service.ny(path, "")) DgD.C("The source path \""+path+"\" specified does not exist."); 
				else if (!service.nr(path, "").Equals("dir")) DgD.C("The source path \""+path+"\" specified is not a valid directory.");

				this.processEntry(path, service);
			}
			catch(IOException e)
			{
				DgD.M(e, "Unable to list directory \""+path+"\". Error: "+DgD.U(e)+".");
			}
		}

		public void nj(Diu cursor)
		{

		}

		private void processEntry(string path, zz service)
		{
			if (this.includefile) this.pushEntries(service.yn(path,mask,"file"));
			if (this.includedir) this.pushEntries(service.yn(path,mask,"dir"));

			// Recursion lists subdirectories with '*' rather than the mask, so every subdirectory
			// is visited and the mask filters only the entries pushed at each level.
			if (this.recurse)
			{
				zn[] entries=service.yn(path,"*","dir");
				if (entries!=null)
				{
					for(int i=0;i<entries.Length;i++)
					{
						processEntry(entries[i].J, service);
					}
				}
			}
		}
		private void pushEntries(zn[] entry)
		{
			// A null array from yn is skipped.
			if (entry==null) return;
			for(int i=0;i<entry.Length;i++)
			{
				request.nA("name",entry[i].S);
				request.nA("fullname", entry[i].J);
				string extension="";
				// A name without a '.' gets an empty extension.
				int pindex = entry[i].S.LastIndexOf('.');
				if (pindex>=0)
					extension = DHR.W(entry[i].S, pindex);
				request.nA("extension", extension);
				request.nA("ctime", entry[i].A);
				request.nA("atime", entry[i].G);
				request.nA("mtime", entry[i].h);
				request.nA("attributes", entry[i].Y);
				// size is d only where r is 'file'; other entries report '0'.
				request.nA("size", (entry[i].r.Equals("file"))?""+entry[i].d:"0");
				request.nA("isdir", entry[i].r.Equals("dir")?"true":"false");
				request.nA("rss:guid", entry[i].J +"-"+ entry[i].I);
				request.nS(entry[i].J, entry[i].S+(entry[i].r.Equals("dir")?" (directory)":" (file)"));
			}
		}
	}
}
